/*
 * A window whose only control is a close button; OnAwake adds its listener and OnDestroy removes
 * it.
 */
using ET;
using Dortario.Framework;

[UIWindowConfigBinding(9)]
public class UITechnologyInfoWindow : UIWindow
{
    [UIViewBinding] private uiUITechnologyInfoWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.Close.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        ui.Close.onClick.RemoveAllListeners();
    }
}
