/*
 * A grid slot for the convert tab that wraps one PrintInfo. InitView stores the print, writes its
 * level and draws the background, icon and colour, plus an arrow when its income beats the dressed
 * print. InitEmptyView clears the slot. Clicks reach the action given to SetOnClickAction only
 * while the slot holds a print.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UIElement = Dortario.Framework.UIElement;

public class UIPrintItem2 : UIElement
{
    [UIViewBinding]
    private uiUIPrintItem2 ui;

    private Action<UIPrintItem2> onClickAction = null;

    /// <summary>
    /// This reads .Value, so it throws on an empty slot; check PrintInfo first.
    /// </summary>
    public int UniqueId => PrintInfo.Value.UniqueId;
    public PrintInfo? PrintInfo { get; private set; } = null;

    #region public funcs

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        SetSelected(false);
        SetNew(false);
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitEmptyView()
    {
        this.PrintInfo = null;
        ui.HasPrintNode.SetActive(false);
        ui.NoPrintNode.SetActive(true);
        // The arrow lies outside HasPrintNode, so it is hidden here rather than along with that
        // node.
        ui.imgArrow.SetActive(false);
    }

    public void InitView(PrintInfo printInfo)
    {
        this.PrintInfo = printInfo;
        // The prefix is lowercase, for example level 5 gives "lv.5".
        ui.lvText.SetText($"lv.{printInfo.Lv}");
        ui.HasPrintNode.SetActive(true);
        ui.NoPrintNode.SetActive(false);
        UpdateUI();
    }

    #endregion

    #region private funcs

    private void UpdateUI()
    {
        EquipQuality quality = BlueprintCfgHelper.GetPrintQuality(PrintInfo.Value.BlueprintId);
        ui.printBg.SetSpritePath(BlueprintCfgHelper.GetPrintBgPath(quality));
        ui.printIcon.SetSpritePath(BlueprintCfgHelper.GetPrintIconPath(PrintInfo.Value.BlueprintId));
        ui.printIcon.SetColor(BlueprintCfgHelper.GetPrintIconColor(PrintInfo.Value.BlueprintId));
        ui.imgArrow.SetActive(BlueprintCfgHelper.IsPrintIncomeHigherThanDressed(PrintInfo.Value));
    }

    public void SetSelected(bool isSelected)
    {
        ui.select.SetActive(isSelected);
    }

    public void SetNew(bool isNew)
    {
        ui.imgNew.SetActive(isNew);
    }

    private void OnClick()
    {
        // Empty slots swallow clicks, so the handler only ever receives an item that holds a
        // print.
        if (PrintInfo == null) return;
        onClickAction?.Invoke(this);
    }

    /// <summary>
    /// This only replaces the stored action; the button listener from OnAwake reaches it through
    /// OnClick, so it may be set before or after Awake.
    /// </summary>
    public void SetOnClickAction(Action<UIPrintItem2> a)
    {
        onClickAction = a;
    }

    #endregion
}
