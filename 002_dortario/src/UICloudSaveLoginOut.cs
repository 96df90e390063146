/*
 * Logout confirmation window: Cancel closes it, while Next closes it and then raises the
 * logout-start event.
 */
using Dortario.Framework;
using UnityEngine;
using ET;

[UIWindowConfigBinding(23)]
public class UICloudSaveLoginOut : UIWindow
{
    [UIViewBinding]
    private uiUICloudSaveLoginOut ui;

    protected override async ETTask OnAwake()
    {
        //添加界面按钮监听事件
        ui.CancelBtn.AddListener(ToCloseWindow);
        ui.NextBtn.AddListener(OnNextButtonClick);
    }

    protected override void OnDestroy()
    {

    }

    #region 按钮点击事件

    /// <summary>
    /// 登出
    /// </summary>
    private void OnNextButtonClick()
    {
        // The close is requested before the event is triggered.
        ToCloseWindow();
        GameEntity.EventCtrl.TriggerEvent("Event_Cloud_StartLogout");
    }

    #endregion
}
