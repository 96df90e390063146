/*
 * Shows the combined bonus from all currently dressed gear: the total income increase and one row
 * per affix type with its added percentage. When the window is shown, InitView sets the income
 * text, then waits for the affix rows to be created or refreshed, and only then forces a layout
 * rebuild so the background fits the rows. The rows are kept in a pool that is reused each time
 * the window is shown and destroyed together in OnDestroy.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.PB;
using Dortario.Framework;

[UIWindowConfigBindingAttribute(80)]
public class UIGearDetailSummaryWindow : UIWindow
{
    [UIViewBindingAttribute] private uiUIGearDetailSummaryWindow ui = default;
    /// <summary>
    /// Pool of affix rows, kept in the same order as the sorted affix list. It only grows; rows
    /// that are not needed are hidden, not removed, until m_clearAffixList runs.
    /// </summary>
    private List<UIGearAffixItem> m_affixItemList = new List<UIGearAffixItem>();
    private const float WINDOW_BASE_HEIGHT = 352f;

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        m_clearAffixList();
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        await InitView();
    }

    private async ETTask InitView()
    {
        m_updateProfitIncrease();
        // Awaited so that every row exists before the layout rebuild below measures the list.
        await m_updateAffixList();

        // The inner list is rebuilt before the outer background, so the background's vertical
        // layout measures the list at its new height.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranAffixList.transform as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
    }

    private void m_updateProfitIncrease()
    {
        // The formatted total is wrapped as "+<value>%".
        ui.txtProfitIncrease.SetText("+" + UnitUtils.ConvertCurrencyFormatDynamic(BlueprintCfgHelper.GetDressedGearIncomeAdditionPercent()) + "%");
    }

    private async ETTask m_updateAffixList()
    {
        //数据处理
        Dictionary<AffixType, double> affixDic = BlueprintCfgHelper.GetDressedAffixAdditionPercent();
        // The keys are copied into a list so they can be sorted; the dictionary's own order is not
        // used for display.
        List<AffixType> affixList = affixDic.Keys.ToList();
        int length = affixList.Count;
        // The comparator compares y's quality to x's, so the order is descending: higher
        // EquipQuality values come first.
        affixList.Sort((x, y) => {
            EquipQuality xQuality = BlueprintCfgHelper.GetAffixQuality(x);
            EquipQuality xQuality2=BlueprintCfgHelper.GetAffixQuality(y);
            return xQuality2.CompareTo(xQuality);
        });

        //生成
        int needInstantiateCount = length - m_affixItemList.Count;
        for (int i = 0; i < needInstantiateCount; i++)
        {
            // Each creation is awaited in turn and appended, so row i lines up with affixList[i].
            UIGearAffixItem affixItem = await GameEntity.UICtrl.CreateElement<UIGearAffixItem>(ui.tranAffixList.transform, "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearAffixItem.prefab");
            m_affixItemList.Add(affixItem);
        }

        //显示
        for (int i = 0; i < m_affixItemList.Count; i++)
        {
            // Rows past the affix count keep their old data but are deactivated by the SetActive
            // call below.
            if (i < length)
            {
                // The percentage is looked up in the dictionary by the sorted key.
                m_affixItemList[i]?.InitGearView(affixList[i], affixDic[affixList[i]]);
                m_affixItemList[i]?.SetActivatedState(true);
            }
            m_affixItemList[i].gameObject.SetActive(i < length);
        }
    }

    private void m_clearAffixList()
    {
        // Destroys every pooled row, then empties the list so a later refresh would rebuild the
        // rows from scratch.
        foreach (UIGearAffixItem gearItem in m_affixItemList)
        {
            gearItem?.Destroy();
        }
        m_affixItemList.Clear();
    }
}
