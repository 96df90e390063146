/*
 * Ticket popup whose only wired behaviour is closing the window through its close button.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding(213)]
public class UISkinTicketWindow : UIWindow
{
    [UIViewBinding] private uiUISkinTicketWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }
}
