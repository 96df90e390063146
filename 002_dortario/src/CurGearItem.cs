/*
 * Shows the gear currently dressed in a slot as a read-only card with its name, icon, level,
 * income, quality frame and affix list. InitView fills the fields at once and starts the pooled
 * affix pass without awaiting it. The card's height and affix-area visibility therefore follow the
 * affix count before any row is created. Pooled rows live until OnDestroy.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CurGearItem : UIElement
{
    [UIViewBinding] uiCurGearItem ui;

    private GearInfo m_gearInfo;
    private RectTransform m_rectTran;
    private List<UIGearAffixItem> m_affixItemList = new List<UIGearAffixItem>();  // 词缀Item数组
    private readonly float m_defaultHeight = 710;  // UI默认高度
    private readonly float m_notAffixHeight = 440; // 没有词缀时UI默认高度

    protected override async ETTask OnAwake()
    {
        m_rectTran = transform as RectTransform;
    }

    protected override void OnDestroy()
    {
        // The rows were created by updateAffixList, so this element destroys them itself.
        m_affixItemList.ForEach(item => item.Destroy());
        m_affixItemList.Clear();
    }

    public void InitView(GearInfo gearInfo)
    {
        m_gearInfo = gearInfo;

        // 武器名
        string gearName = BlueprintCfgHelper.GetGearName(gearInfo.GearId);
        ui.txtGearName.SetText(gearName);

        // 武器icon
        string iconPath = BlueprintCfgHelper.GetGearIconPath(gearInfo.GearId);
        ui.imgGearIcon.SetSpritePath(iconPath);

        // 武器等级
        ui.txtGearLv.SetText($"Lv.{gearInfo.Lv}");

        // 武器收入
        string percent = UnitUtils.ConvertCurrencyFormatDynamic(gearInfo.IncomeAdditionPercent);
        // Unlike the built-gear card, no comparison is made here, so the income text's colour and
        // outline are left as they are.
        ui.txtIncome_MyText.SetText("+" + percent + "%");

        // 品质边框
        string bgPath = EquipQualityCfgHelper.GetQualityBgPath(gearInfo.Quality);
        ui.imgQualityBg.SetSpritePath(bgPath);

        // 词缀
        updateAffixList().Coroutine();
        int affixNum = gearInfo.Affixes.Length;
        ui.sclvAffixList.SetActive(affixNum > 0);
        ui.txtNotAffix.SetActive(affixNum <= 0);
        // Height and visibility depend on the count alone, not on whether the rows have been
        // created yet.
        m_rectTran.SetSizeDeltaY(affixNum > 0 ? m_defaultHeight : m_notAffixHeight);
    }

    /// <summary>
    /// Sorts a copy of the affixes by quality, highest first, and fills pooled rows in that order.
    /// A row is created, one frame apart, only when the pool is short, and leftover rows are hidden
    /// rather than destroyed. Example: 3 rows pooled and 1 affix shows row 0 and hides rows 1 and
    /// 2.
    /// </summary>
    private async ETTask updateAffixList()
    {
        int affixNum = m_gearInfo.Affixes.Length;

        // 词缀按品质从高到低排序
        var affixList = m_gearInfo.Affixes.ToList();
        affixList.Sort((x, y) =>
        {
            var xQuality = BlueprintCfgHelper.GetAffixQuality(x);
            var yQuality = BlueprintCfgHelper.GetAffixQuality(y);
            return yQuality.CompareTo(xQuality);
        });
        for (int i = 0; i < affixNum; i++)
        {
            // 创建数不够
            if (i >= m_affixItemList.Count)
            {
                // 等待一帧，否则会卡住
                await Awaiters.NextFrame;

                var affixItem = await GameEntity.UICtrl.CreateElement<UIGearAffixItem>(ui.tranAffixList.transform,
                    "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearAffixItem.prefab");
                m_affixItemList.Add(affixItem);
            }
            m_affixItemList[i].SetActivatedState(true);
            double affixPercent = BlueprintCfgHelper.GetAffixAttrAdditionPercent(m_gearInfo.Quality, affixList[i]);
            m_affixItemList[i].InitGearView(affixList[i], affixPercent);
        }

        // 隐藏创建数超过词缀数的词缀Item
        if (affixNum < m_affixItemList.Count)
        {
            for (int i = affixNum; i < m_affixItemList.Count; i++)
            {
                m_affixItemList[i].SetActivatedState(false);
            }
        }
    }
}
