/*
 * A window that only closes: the close listener is added on awake and removed on destroy.
 */
using Dortario.Framework;
using ET;
using UnityEngine;

[UIWindowConfigBinding(268)]
public class UISupervisorInventoryInfoWindow : UIWindow
{
    [UIViewBinding] private uiUISupervisorInventoryInfoWindow ui;
    
    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        ui.CloseBtn.RemoveListener(ToCloseWindow);
    }
}
