/*
 * Shows the detail window for one pet chest: its name, icon, the chance of each quality, and the
 * draw cost tinted by whether the backpack holds enough. OnAwake wires the buttons, and Init
 * adopts the first probability row as a template. The opener then calls RefreshUI, which stores
 * the chest id that every later refresh and the draw click read. A draw spends the cost props,
 * rolls a pet and opens the opening window; a ticket-change event re-tints the cost.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIPetBoxInfolWindow)]
public class UIPetBoxInfolWindow : UIWindow
{
    [UIViewBinding]
    private uiUIPetBoxInfolWindow ui;


    private int                        chestId;
    /// <summary>
    /// Row controllers in child order under ProbabilityGroup; index i matches child i because Init
    /// adds child 0 first and clones are appended after it.
    /// </summary>
    private List<UIPetBoxProbabilityItem> probItems = new List<UIPetBoxProbabilityItem>();
    
    
    private Text2DOutline propCountOutline;
    private Color32 propCountNormalColor = new Color32(255,255,255,255);
    private Color32 propCountNotEnoughColor = new Color32(252,90,85,255);
    private Color32 outlineNormalColor = new Color32(35,103,42,255);
    private Color32 outlineNotEnoughColor = new Color32(102,29,27,255);

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(() => { ToCloseWindow(); });
        ui.LotteryBtn.onClick.AddListener(OnLotteryBtnClick);
        Init();
    }

    protected override void OnDestroy()
    {
        for (int i = 0; i < probItems.Count; i++)
        {
            probItems[i].Destroy();
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // The existing first child is both row 0 and the template that RefreshQualityWeight
        // clones, so the prefab must hold at least one row.
        GameObject one = ui.ProbabilityGroup_Image.transform.GetChild(0).gameObject;
        UIPetBoxProbabilityItem probItem = new UIPetBoxProbabilityItem();
        probItem.Awake(one);
        probItems.Add(probItem);
        propCountOutline = ui.CostPropCount.GetComponent<Text2DOutline>();
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    public void RefreshUI(int chestId)
    {
        this.chestId = chestId;
        ui.Title.SetText(PetCfgHelper.GetChestName(chestId));
        RefreshChestIcon();
        RefreshQualityWeight();
        RefreshButtonInfo();
        
        // Rows may have just been added or hidden, so the inner group is rebuilt before the
        // background that contains it, letting the outer layout pick up the new height.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ProbabilityGroup_Image.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bg_Image.rectTransform);
    }

    /// <summary>
    /// 刷新宠物宝箱的装备的图片
    /// </summary>
    private void RefreshChestIcon()
    {
        Data_Pet_Chest chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
        if (chestCfg == null)
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return;
        }

        ui.BoxIcon.SetSpritePath(chestCfg.IconPath);
    }

    /// <summary>
    /// 刷新质量分布权重
    /// </summary>
    private void RefreshQualityWeight()
    {
        Data_Pet_Chest chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
        if (chestCfg == null)
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return;
        }

        List<KeyValuePair<EquipQuality, float>> probGroup = PetCfgHelper.GetPetChestQualityProbabilityPercentByChestId(chestId).ToList();
        var transParent = ui.ProbabilityGroup_Image.transform;
        // Only the shortfall is cloned. For example, 4 qualities with 1 existing row clones 3; 2
        // qualities with 4 rows gives a negative uiNum, clones none, and rows 2 and 3 are hidden
        // below.
        int uiNum     = probGroup.Count - transParent.childCount;
        var one       = transParent.GetChild(0).gameObject;
        for (int i = 0; i < uiNum; i++)
        {
            GameObject clone = GameObject.Instantiate(one, transParent);
            var        item  = new UIPetBoxProbabilityItem();
            item.Awake(clone);
            probItems.Add(item);
        }

        // Loops over every child, not just the entries, so rows left over from a chest with more
        // qualities are hidden instead of showing stale values.
        for (int i = 0; i < transParent.childCount; i++)
        {
            probItems[i].gameObject.SetActive((i < probGroup.Count));
            if (i < probGroup.Count)
            {
                probItems[i].RefreshUI(probGroup[i].Key, probGroup[i].Value);
            }
        }
    }

    /// <summary>
    /// 刷新抽取相关信息
    /// </summary>
    private void RefreshButtonInfo()
    {
        Data_Pet_Chest chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
        if (chestCfg == null)
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return;
        }
    
        // Affordability only changes the tint; the count shown is the cost, not the amount held.
        bool costPropIsEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(chestCfg.DrawCostPropId,chestCfg.DrawCostNum);
        ui.CostPropIcon.SetPropSprite((PropsIdEnum)chestCfg.DrawCostPropId);
        ui.CostPropCount.SetText(chestCfg.DrawCostNum.ToString());
        ui.CostPropCount.color = costPropIsEnough ? propCountNormalColor : propCountNotEnoughColor;
        propCountOutline.OutlineColor = costPropIsEnough ? outlineNormalColor : outlineNotEnoughColor;
    }

    

    /// <summary>
    /// 抽取按钮点击
    /// </summary>
    private void OnLotteryBtnClick()
    {
        Data_Pet_Chest chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
        if (chestCfg == null)
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return;
        }

        // The pet is rolled and the opening window shown only when CostProps returns true;
        // otherwise the click does nothing further.
        if (GameEntity.BackpackCtrl.CostProps(chestCfg.DrawCostPropId, chestCfg.DrawCostNum))
        {
            var petUid = GameEntity.Pet.RandomPet(chestId);
            GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(x => x.InitView(petUid, chestCfg, true));
        }
    }

    /// <summary>
    /// 宠物抽奖券发生变化
    /// </summary>
    [EventBinding("Event_PetTicket_Change")]
    private void OnPetTicketChange(BaseEventArgs args)
    {
        // Keeps the cost tint current while the window stays open.
        RefreshButtonInfo();
    }
}
