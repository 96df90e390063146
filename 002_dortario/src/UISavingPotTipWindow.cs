/*
 * A saving pot tip popup whose only behaviour is closing itself when its close button is pressed.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UISavingPotTipWindow)]
public class UISavingPotTipWindow : UIWindow
{
    [UIViewBinding]
    private uiUISavingPotTipWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(() => { ToCloseWindow(); });
    }

    protected override void OnDestroy()
    {
        
    }
}
