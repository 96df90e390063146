/*
 * Shows the result of a print conversion. InitView writes a count with the currency text format,
 * and the confirm button closes the window.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UIElement = Dortario.Framework.UIElement;
using UIWindow = Dortario.Framework.UIWindow;

[UIWindowConfigBinding(101)]
public class UIPrintConvertResultWindow : UIWindow
{
    [UIViewBinding]
    private uiUIPrintConvertResultWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.ConfirmBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitView(double count)
    {
        // Call this after OnAwake has run, since ui is bound there.
        ui.txtCount.SetCurrencyCountText(count);
    }
}
