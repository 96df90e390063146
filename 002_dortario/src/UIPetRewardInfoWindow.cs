/*
 * Shows a pet reward's name, level, icon, quality frame, first star, skill item and attribute
 * rows. Both InitView overloads end in a local async function that is started with Coroutine and
 * not awaited, so callers return before the attribute rows exist. Attribute row elements are kept
 * in m_petAttrItemList and reused on later calls, with any extra rows hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(201)]
public class UIPetRewardInfoWindow : UIWindow
{
    [UIViewBinding] private uiUIPetRewardInfoWindow ui;
    private PetRewardItem m_petRewardItem;
    private List<UIPetRewardAttrItem> m_petAttrItemList = new List<UIPetRewardAttrItem>();
    private UIPetSkillItem skillItem = new UIPetSkillItem();
    
    protected override async ETTask OnAwake()
    {
        ui.btnClose_Button.onClick.AddListener(ToCloseWindow);
        // The skill item wraps the window's existing UIPetSkillItem child and is destroyed
        // together with the window.
        await skillItem.Awake(ui.UIPetSkillItem.gameObject,this);
    }

    protected override void OnDestroy()
    {
        skillItem.Destroy();
    }

    /// <summary>
    /// 初始化界面 精灵UI
    /// </summary>
    public void InitView(BaseRewardItem rewardItem)
    {
        async ETTask InitViewAsync()
        {
            // Throws InvalidCastException if the reward is not a PetRewardItem.
            m_petRewardItem = (PetRewardItem)rewardItem;
            ui.txtPetName.SetText(PetCfgHelper.GetPetName(m_petRewardItem.PetId));
            ui.txtPetLv.SetText($"Lv.{m_petRewardItem.PetLevel}");
            ui.imgPetIcon.SetSpritePath(m_petRewardItem.IconPath);
            ui.imgQuality.SetSpritePath(m_petRewardItem.IconBgPath);
            // The first star child is shown only when the quality gives more than one star.
            ui.tranStarList.transform.GetChild(0).SetActive(EquipQualityExtend.GetStar(m_petRewardItem.PetQuality) > 1);

            if (PetCfgHelper.IsPetHasSkill(m_petRewardItem.PetId))
            {
                ui.UIPetSkillItem.SetActive(true);
                skillItem.InitView(m_petRewardItem.PetId, m_petRewardItem.PetQuality);
            }
            else
            {
                ui.UIPetSkillItem.SetActive(false);
            }
            
            await updatePetRewardAttrItemList();
            
            // Rebuilt after the rows are filled so the background fits the new content at once.
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranBg_Image.rectTransform);
        }

        InitViewAsync().Coroutine();
    }

    public void InitView(int petId, EquipQuality quality)
    {
        // Builds a level-1 pet from id and quality alone.
        PetRewardItem petRewardItem = PetRewardItem.CreateByPetInfo(new PetInfo(0, petId, 1, 0, quality, false));
        InitView(petRewardItem);
    }

    private async ETTask updatePetRewardAttrItemList()
    {
        List<KeyValuePair<BattleAttributeEnum, double>> attrs = 
             PetCfgHelper.GetPetAttrWithValues(m_petRewardItem.PetId, m_petRewardItem.PetLevel, m_petRewardItem.PetQuality).ToList();
        for (var i = 0; i < attrs.Count; i++)
        {
            // Rows are created only when the pool is short; with 3 pooled rows and 5 attributes,
            // two new rows are created.
            if (i >= m_petAttrItemList.Count)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIPetRewardAttrItem>(
                    ui.tranAttrList_Image.transform, 
                    "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetRewardAttrItem.prefab");
                m_petAttrItemList.Add(item);
            }
            UIPetRewardAttrItem petRewardAttrItem = m_petAttrItemList[i];
            petRewardAttrItem.SetActivatedState(true);
            petRewardAttrItem.InitView(attrs[i].Key, attrs[i].Value, m_petRewardItem.PetQuality);
        }
    
        // Rows left over from a longer earlier list are hidden, not destroyed.
        if (attrs.Count < m_petAttrItemList.Count)
        {
            for (int i = attrs.Count; i < m_petAttrItemList.Count; i++)
            {
                m_petAttrItemList[i].SetActivatedState(false);
            }
        }
    }
}
