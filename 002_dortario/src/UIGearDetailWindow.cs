/*
 * Detail window for a single piece of gear or a single print. The caller picks an InitView
 * overload. Both overloads choose which bottom button group is visible, start an async refresh
 * without waiting for it, and resize the background once the refresh is done. A directional print
 * is previewed through the gear it would build, showing ranges instead of fixed values. A random
 * print shows placeholder name, level range and placeholder affix rows. The button handlers act on
 * the stored m_gearInfo, m_printInfo and m_slotId, and most of them close the window afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.PB;
using System.Collections.Generic;
using System;
using Dortario.Framework;

[UIWindowConfigBindingAttribute(73)]
public class UIGearDetailWindow : UIWindow
{
    [UIViewBindingAttribute] private uiUIGearDetailWindow ui = default;
    /// <summary>
    /// Affix rows reused across refreshes. Rows that are not needed are switched off with
    /// SetActivatedState(false) and are never destroyed before OnDestroy.
    /// </summary>
    private List<UIGearAffixItem> m_affixItemList = new List<UIGearAffixItem>();
    /// <summary>
    /// Cached in OnAwake; m_updateQuality writes through it, so it needs OnAwake to have run first.
    /// </summary>
    private Text2DOutline m_txtQualityOutLine;
    /// <summary>
    /// Height of the background before the affix list and the optional button row are added in
    /// m_updateBgHeight.
    /// </summary>
    private const float WINDOW_BASE_HEIGHT = 730f;

    /// <summary>
    /// Set by the gear overload of InitView, and also when a directional print resolves to its
    /// gear. m_updateAffixList and the gear button handlers read it.
    /// </summary>
    private GearInfo m_gearInfo;
    /// <summary>
    /// Set only by the print overload; read by random-print affix counting and by the print button
    /// handlers.
    /// </summary>
    private PrintInfo m_printInfo;
    /// <summary>
    /// Set only by the gear overload; used for the unlock check when dressing and for highlighting
    /// the slot when changing gear.
    /// </summary>
    private int m_slotId;

    protected override async ETTask OnAwake()
    {
        // Each click handler is registered once here, not on each InitView.
        m_txtQualityOutLine = ui.txtGearQuality.GetComponent<Text2DOutline>();
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnDecompose.AddListener(m_onClickDecompose);
        ui.btnDress.AddListener(m_onClickDress);
        ui.btnUndress.AddListener(m_onClickUndress);
        ui.btnDecomposePrint.AddListener(m_onClickDecomposePrint);
        ui.btnBuild.AddListener(m_onClickBuild);
        ui.btnChange.AddListener(m_onClickChange);
    }

    protected override void OnDestroy()
    {
        m_clearAffixList();
    }

    /// <summary>
    /// isShowBottomBtn hides the whole button row. isFromTerrain swaps the dress/undress/decompose
    /// group for the single change button.
    /// </summary>
    public void InitView(GearInfo gearInfo, bool isShowBottomBtn = true, bool isFromTerrain = false)
    {
        m_gearInfo = gearInfo;
        // The slot is found from the gear's adventurer type and its equip slot.
        m_slotId = BlueprintCfgHelper.GetSlotIdByAdventurerTypeAndEquipSlot(BlueprintCfgHelper.GetGearAdventurerType(gearInfo.GearId), BlueprintCfgHelper.GetGearSlot(gearInfo.GearId));
        
        ui.BtnGroup.SetActive(isShowBottomBtn);
        if (isShowBottomBtn)
        {
            ui.PrintBtnGroup.SetActive(false);
            ui.TerrainBtnGroup.SetActive(isFromTerrain);
            ui.GearBtnGroup.SetActive(!isFromTerrain);
        }
        ui.imgBlueprintTypeBg.SetActive(false);
        // Fire-and-forget, so InitView returns before the view is filled. The height is only fixed
        // after the refresh completes, because it depends on the affix rows.
        UpdateViewAsync().Coroutine();

        async ETTask UpdateViewAsync()
        {
            await m_updateUIByGearInfo(gearInfo, false);
            m_updateBgHeight();
        }
    }

    public void InitView(PrintInfo printInfo, bool isShowBottomBtn = true)
    {
        m_printInfo = printInfo;
        // Opening a print's details clears its "new" mark.
        GameEntity.Blueprint.RemovePrintNew(printInfo.UniqueId);
        BlueprintType type = BlueprintCfgHelper.GetPrintType(printInfo.BlueprintId);
        ui.BtnGroup.SetActive(isShowBottomBtn);
        if (isShowBottomBtn)
        {
            ui.PrintBtnGroup.SetActive(true);
            ui.TerrainBtnGroup.SetActive(false);
            ui.GearBtnGroup.SetActive(false);
            // Random prints cannot be sent to decomposition from here; only other print types show
            // that button.
            ui.btnDecomposePrint.gameObject.SetActive(type != BlueprintType.Random);
        }
        // Rebuilt right away, because hiding btnDecomposePrint changes the group's layout.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.PrintBtnGroup.transform as RectTransform);

        // The blueprint type badge is shown for prints only; the gear overload hides it.
        ui.imgBlueprintTypeBg.SetActive(true);
        UpdateViewAsync().Coroutine();

        async ETTask UpdateViewAsync()
        {
            await m_updateUIByPrintInfo(printInfo);
            m_updateBgHeight();
        }
    }

    /// <summary>
    /// originIsPrint = true previews the gear that a directional print would build: the income is
    /// shown as a range and both dress and undress are hidden.
    /// </summary>
    private async ETTask m_updateUIByGearInfo(GearInfo gearInfo, bool originIsPrint)
    {
        //name
        string name = BlueprintCfgHelper.GetGearName(gearInfo.GearId);
        ui.txtGearName_MyText.SetText(name);

        //icon
        string iconPath = BlueprintCfgHelper.GetGearIconPath(gearInfo.GearId);
        ui.imgGearIcon.SetSpritePath(iconPath);
        ui.imgGearIcon.SetColor(Color.white);

        //lv
        ui.txtGearLv.SetText($"Lv.{gearInfo.Lv}");

        //quality
        m_updateQuality(gearInfo.Quality);

        //earn more
        if (originIsPrint)
        {
            //预览gear，显示随机范围
            var (min, max) = BlueprintCfgHelper.GetGearIncomeAdditionPercentRange(gearInfo.Quality, gearInfo.Lv);
            // If min equals max, a single "+X%" is shown; otherwise "+min%  ~  +max%".
            string text = min == max ?
                $"+{UnitUtils.ConvertCurrencyFormatDynamic(min)}%" :
                $"+{UnitUtils.ConvertCurrencyFormatDynamic(min)}%  ~  +{UnitUtils.ConvertCurrencyFormatDynamic(max)}%";
            ui.txtProfitIncrease.SetText(text);
        }
        else
        {
            //显示具体数值
            float num = gearInfo.IncomeAdditionPercent;
            ui.txtProfitIncrease.SetText("+" + UnitUtils.ConvertCurrencyFormatDynamic(num) + "%");
        }

        // Reads m_gearInfo rather than the parameter, so callers must store the same gear there
        // first (the gear overload and the directional branch both do).
        await m_updateAffixList(true);

        bool isDressed = GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
        // Outside preview, exactly one of Dress/Undress is shown, depending on whether the gear is
        // worn.
        ui.btnDress.SetActive(!originIsPrint && !isDressed);
        ui.btnUndress.SetActive(!originIsPrint && isDressed);
    }

    private async ETTask m_updateUIByPrintInfo(PrintInfo printInfo)
    {
        BlueprintType type = BlueprintCfgHelper.GetPrintType(printInfo.BlueprintId);
        // Only Random and Directional prints are filled in here; any other type leaves the body as
        // it was.
        if(type==BlueprintType.Random)
        {
            ui.txtBlueprintType.SetText("RAND");
            await m_updateUIByRandomBlueprint(printInfo);
        }
        else if(type== BlueprintType.Directional)
        {
            ui.txtBlueprintType.SetText("CONST");
            // If the print does not resolve to a gear, only the type badge is updated.
            if(BlueprintCfgHelper.TryGetDirPrintGear(printInfo, out var gearInfo))
            {
                m_gearInfo = gearInfo;
                await m_updateUIByGearInfo(gearInfo, true);
            }
        }
    }

    private async ETTask m_updateUIByRandomBlueprint(PrintInfo printInfo)
    {
        //gear信息
        ui.txtGearName_MyText.SetText("? ? ?");

        //icon
        string iconPath=BlueprintCfgHelper.GetPrintIconPath(printInfo.BlueprintId);
        ui.imgGearIcon.SetSpritePath(iconPath);
        ui.imgGearIcon.SetColor(BlueprintCfgHelper.GetPrintIconColor(printInfo.BlueprintId));

        // A single possible level is shown as one value; otherwise "Lv.min ~ Lv.max".
        var lvRange = BlueprintCfgHelper.GetRandomPrintBuildGearLvRange();
        if (lvRange.min == lvRange.max)
        {
            ui.txtGearLv.SetText($"Lv.{lvRange.min} ");
        }
        else
        {
            ui.txtGearLv.SetText($"Lv.{lvRange.min} ~ Lv.{lvRange.max}");
        }

        //quality
        EquipQuality quality = BlueprintCfgHelper.GetPrintQuality(printInfo.BlueprintId);
        m_updateQuality(quality);

        // The low end uses the lowest level's minimum and the high end uses the highest level's
        // maximum, so the range covers every level a build can roll. For example, levels 1~5 span
        // from the Lv1 minimum to the Lv5 maximum.
        var min = BlueprintCfgHelper.GetGearIncomeAdditionPercentRange(quality, lvRange.min).min;
        var max = BlueprintCfgHelper.GetGearIncomeAdditionPercentRange(quality, lvRange.max).max;
        if (min == max)
        {
            ui.txtProfitIncrease.SetText("+" + UnitUtils.ConvertCurrencyFormatDynamic(min) + "% ");
        }
        else
        {
            ui.txtProfitIncrease.SetText("+" + UnitUtils.ConvertCurrencyFormatDynamic(min) + "%  ~  +" + UnitUtils.ConvertCurrencyFormatDynamic(max) + "%");
        }

        //词缀
        await m_updateAffixList(false);
    }

    /// <summary>
    /// 更新显示品质
    /// </summary>
    /// <param name="quality"></param>
    private void m_updateQuality(EquipQuality quality)
    {
        string qualityText = EquipQualityCfgHelper.GetQualityName(quality);
        var qualityColor = EquipQualityCfgHelper.GetQualityColor(quality);
        var qualityOutlineColor = EquipQualityCfgHelper.GetQualityOutlineColor(quality);
        ui.txtGearQuality.SetText(qualityText);
        ui.txtGearQuality.color = qualityColor;
        m_txtQualityOutLine.OutlineColor = qualityOutlineColor;
        string qualityBgPath = EquipQualityCfgHelper.GetQualityBgPath(quality);
        ui.imgQualityBg.SetSpritePath(qualityBgPath);
    }

    /// <summary>
    /// With isGear, one row is shown per affix of m_gearInfo, in descending affix quality. Without
    /// it, the row count comes from the print's quality and each row is a placeholder.
    /// </summary>
    private async ETTask m_updateAffixList(bool isGear)
    {
        int showLength = 0;
        List<AffixType> affixList = new List<AffixType>();
        if (isGear)
        {
            //词缀
            showLength = m_gearInfo.Affixes.Length;
            affixList = m_gearInfo.Affixes.ToList();
            affixList.Sort((x, y) => {
                EquipQuality xQuality = BlueprintCfgHelper.GetAffixQuality(x);
                EquipQuality xQuality2 = BlueprintCfgHelper.GetAffixQuality(y);
                return xQuality2.CompareTo(xQuality);
            });
        }
        else
        {
            EquipQuality quality = BlueprintCfgHelper.GetPrintQuality(m_printInfo.BlueprintId);
            // Only a count is needed here; affixList stays empty and is never indexed on this
            // path.
            showLength = BlueprintCfgHelper.GetGearAffixNum(quality);
        }

        for (int i = 0; i < showLength; i++)
        {
            // Because i grows by one, a missing row is always created at exactly index i. Creation
            // is awaited before the row is used.
            if (i >= m_affixItemList.Count)
            {
                UIGearAffixItem gearItem = await GameEntity.UICtrl.CreateElement<UIGearAffixItem>(ui.tranAffixList.transform, "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearAffixItem.prefab");
                m_affixItemList.Add(gearItem);
            }
            m_affixItemList[i].SetActivatedState(true);
            if (isGear)
            {
                // The value depends on the gear's overall quality together with the affix type.
                double attrNum = BlueprintCfgHelper.GetAffixAttrAdditionPercent(m_gearInfo.Quality, affixList[i]);
                m_affixItemList[i].InitGearView(affixList[i], attrNum);
            }
            else
            {
                m_affixItemList[i].InitRandomBlueprint();
            }
        }

        //多余的hide
        if (showLength < m_affixItemList.Count)
        {
            for (int i = showLength; i < m_affixItemList.Count; i++)
            {
                m_affixItemList[i].SetActivatedState(false);
            }
        }
    }

    /// <summary>
    /// Final height = base + affix list height + (button height + 30 if the button row is visible).
    /// For example, 730 + 200 + (100 + 30) = 1060.
    /// </summary>
    private void m_updateBgHeight()
    {
        //先设置为默认高度
        ui.imgBg.rectTransform.sizeDelta = new Vector2(ui.imgBg.rectTransform.sizeDelta.x, WINDOW_BASE_HEIGHT);

        //词缀部分高度
        var rect = ui.tranAffixList.GetComponent<RectTransform>();
        // Forced so that rect.height already includes the rows added during this refresh.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
        float wordHeight = rect.rect.height;

        //如果显示底部按钮，底部按钮的高度+间隙
        if (ui.BtnGroup.gameObject.activeInHierarchy)
        {
            // The decompose button's height stands in for the height of the whole button row.
            var normalRect = ui.btnDecompose.image.rectTransform;
            float btnHeight = normalRect.rect.height;

            float gap = 30f;

            wordHeight += (btnHeight + gap);
        }

        // Only the height grows; the width stays unchanged.
        ui.imgBg.rectTransform.sizeDelta += new Vector2(0, wordHeight);
    }

    private void m_clearAffixList()
    {
        foreach (UIGearAffixItem gearItem in m_affixItemList)
        {
            gearItem?.Destroy();
        }
        m_affixItemList.Clear();
    }

    private void m_onClickDecompose()
    {
        // Decomposing worn gear always needs confirmation, and the red button leads to
        // m_decomposeGear.
        if (GameEntity.DataCtrl.Blueprint.IsGearDressed(m_gearInfo.UniqueId))
        {
            string title = GameEntity.LanguageCtrl.GetById("Tips_18");
            string desc = GameEntity.LanguageCtrl.GetById("Tips_19");
            string btnRight = GameEntity.LanguageCtrl.GetById("Common_3");
            string btnLeft = GameEntity.LanguageCtrl.GetById("Common_44");
            GameEntity.TipCtrl.CommonTipBox(title, desc, btnRight, btnLeft, m_decomposeGear, null, UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green);
            return;
        }

        //是否比现装备更高
        bool isHigher = BlueprintCfgHelper.IsGearIncomeHigherThanDressed(m_gearInfo);
        bool isDressed = GameEntity.DataCtrl.Blueprint.IsGearDressed(m_gearInfo.UniqueId);
        // Warns when the gear is worn or beats the worn one, unless the warning was turned off for
        // today. The toggle in the dialog is what turns it off.
        if(!GameEntity.DataCtrl.Blueprint.IsDiableNoticeToday_Gear() && (isDressed|isHigher))
        {
            string tittle = GameEntity.LanguageCtrl.GetById("UIBuildGearWindow_5");
            string desc = GameEntity.LanguageCtrl.GetById("UIDecomposeGearWindow_3");
            GameEntity.UICtrl.OpenWindow<UICommonNotification>(tip =>
            {
                tip.InitViewTwoBtn(tittle, desc,
                GameEntity.LanguageCtrl.GetById("UIDecomposeGearWindow_4"),
                GameEntity.LanguageCtrl.GetById("Common_44"),
                m_decomposeGear, null, UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green)
                .AddToggle(GameEntity.LanguageCtrl.GetById("UIPrintConvertWindow_5"), GameEntity.DataCtrl.Blueprint.SetDisableNoticeToday_Gear);
                        
            });
            return;
        }

        // No warning is needed, so the gear is decomposed at once.
        m_decomposeGear();
    }

    private void m_decomposeGear()
    {
        // The window closes right after the request, without waiting for a result.
        GameEntity.Blueprint.DecomposeGear(m_gearInfo.UniqueId);
        ToCloseWindow();
    }

    private void m_onClickDress()
    {
        // If the slot is locked, the click does nothing and the window stays open.
        if (!BlueprintCfgHelper.IsSlotUnlocked(m_slotId))
        {
            return;
        }
        GameEntity.Blueprint.DressGear(m_gearInfo.UniqueId);
        ToCloseWindow();
    }

    private void m_onClickUndress()
    {
        GameEntity.Blueprint.UndressGearByGearUniqueId(m_gearInfo.UniqueId);
        ToCloseWindow();
    }

    private void m_onClickDecomposePrint()
    {
        // The print is added to the convert list inside the open callback, after which this window
        // closes.
        GameEntity.UICtrl.OpenWindow<UIPrintConvertWindow>((win) =>
        {
            win.AddPrintToConvertList(m_printInfo.UniqueId);
        });
        ToCloseWindow();
    }

    private void m_onClickBuild()
    {
        // The gear window is opened before the current print is selected.
        GameEntity.UICtrl.OpenWindow<UIGearWindow>();
        GameEntity.Blueprint.SetCurSelectedPrint(m_printInfo.UniqueId);
        ToCloseWindow();
    }

    private void m_onClickChange()
    {
        // Closes first, then switches to the gear bag tab with argument 2 and highlights the slot
        // recorded in InitView.
        ToCloseWindow();

        GameEntity.MainTab.SetTab(MainTabEnum.GearBag, 2);
        GameEntity.Blueprint.ShineGearAndSlot(m_slotId);
    }
}
