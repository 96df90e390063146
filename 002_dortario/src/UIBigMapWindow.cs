/*
 * Big-map window: on awake the close button is wired to ToCloseWindow, and on destroy every click
 * listener on that button is removed.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(11)]
public class UIBigMapWindow : UIWindow
{
    [UIViewBinding] private uiUIBigMapWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.Close_Button.onClick.AddListener(ToCloseWindow);

    }

    protected override void OnDestroy()
    {
        ui.Close_Button.onClick.RemoveAllListeners();
    }
}
