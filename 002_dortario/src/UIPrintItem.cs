/*
 * A grid slot showing a print together with a count. InitView stores the print and shows the
 * filled node, and InitEmptyView clears it and shows the blank node. Random prints show their
 * count and other prints show their level; the background, icon and icon colour come from
 * blueprint config. The owner sets the click callback and toggles the selection, red dot and
 * arrow.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIPrintItem : UIElement
{
    [UIViewBinding]
    private uiUIPrintItem ui;

    /// <summary>
    /// Null means the slot is empty. UpdateUI reads .Value, so it runs only after InitView has set
    /// this.
    /// </summary>
    public PrintInfoWithCount? PrintInfoWithCount{ get; private set; } = null;

    #region public funcs

    protected override async ETTask OnAwake()
    {
        SetSelected(false);
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitEmptyView()
    {
        this.PrintInfoWithCount = null;
        ui.HasPrintNode.SetActive(false);
        ui.NoPrintNode.SetActive(true);
        // The arrow lies outside HasPrintNode, so it has to be hidden separately for an empty
        // slot.
        ui.imgArrow.SetActive(false);
    }

    public void InitView(PrintInfoWithCount printInfoWithCount)
    {
        this.PrintInfoWithCount = printInfoWithCount;
        ui.HasPrintNode.SetActive(true);
        ui.NoPrintNode.SetActive(false);
        UpdateUI();
    }

    public void SetOnClickAction(Action<UIPrintItem> onClickAction)
    {
        // Earlier listeners are removed, so repeated calls leave exactly one callback.
        ui.Btn.RemoveAllListeners();
        ui.Btn.AddListener(() =>
        {
            onClickAction.Invoke(this);
        });
    }

    #endregion

    #region private funcs

    private void UpdateUI()
    {
        // Random prints show their count; others show the level, for example level 3 gives "Lv.3".
        if (PrintInfoWithCount.Value.info.IsRandomPrint())
        {
            ui.txtCount.SetActive(true);
            ui.txtLv.SetActive(false);
            ui.txtCount.SetCurrencyCountText(PrintInfoWithCount.Value.count);
        }
        else
        {
            ui.txtCount.SetActive(false);
            ui.txtLv.SetActive(true);
            ui.txtLv.SetText($"Lv.{PrintInfoWithCount.Value.info.Lv}");
        }
        // The background follows the quality, while the icon and its colour follow the blueprint
        // id.
        EquipQuality quality = BlueprintCfgHelper.GetPrintQuality(PrintInfoWithCount.Value.info.BlueprintId);
        ui.printBg.SetSpritePath(BlueprintCfgHelper.GetPrintBgPath(quality));
        ui.printIcon.SetSpritePath(BlueprintCfgHelper.GetPrintIconPath(PrintInfoWithCount.Value.info.BlueprintId));
        ui.printIcon.SetColor(BlueprintCfgHelper.GetPrintIconColor(PrintInfoWithCount.Value.info.BlueprintId));
    }

    public void SetSelected(bool isSelected)
    {
        ui.select.SetActive(isSelected);
    }

    public void SetRedDot(bool isShow)
    {
        ui.imgRedDot.SetActive(isShow);
    }
    
    public void SetArrow(bool isShow)
    {
        ui.imgArrow.SetActive(isShow);
    }

    #endregion
}
