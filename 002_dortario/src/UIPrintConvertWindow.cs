/*
 * Hosts the print convert tab as a child element on the window's own node. It refreshes the tab
 * before each show, clears its selection after each hide, and turns every selection change into
 * the material count shown at the top. AddPrintToConvertList passes a selection made elsewhere, by
 * unique id, through to the tab.
 */
using System.Collections.Generic;
using CircularScrollView;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(98)]
public class UIPrintConvertWindow : UIWindow
{
    [UIViewBinding]
    private uiUIPrintConvertWindow ui;
    private UIPrintConvertTab uiUIPrintConvertTab = new UIPrintConvertTab();

    #region public funcs

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
        await uiUIPrintConvertTab.Awake(ui.uiUIPrintConvertTab, this);
        
        // The invoker is set after the tab's Awake, so changes before this point are not shown.
        uiUIPrintConvertTab.SetPrintConvertListChangeInvoker(UpdateDecomposePropCount);
    }

    protected override void OnDestroy()
    {
        uiUIPrintConvertTab.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        uiUIPrintConvertTab.InitUI();
    }

    protected override async ETTask OnAfterHide()
    {
        uiUIPrintConvertTab.ClearDecomposePrintItems();
    }

    public void AddPrintToConvertList(int printUid)
    {
        uiUIPrintConvertTab.AddPrintToConvertList(printUid);
    }
    #endregion
    private void UpdateDecomposePropCount(IEnumerable<PrintInfo> prints)
    {
        // The count is the total that converting the given prints yields, so an empty selection
        // gives the count for no prints.
        int count = BlueprintCfgHelper.GetPrintsDecomposeGetPrintNums(prints);
        // The text is "x" followed by the count in the dynamic currency format.
        ui.txtPropCount.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(count));
    }
}
