/*
 * Asks the player which save to keep. Cancel raises the use-local-archive event and closes the
 * window; Next raises the use-remote-archive event and leaves the window open.
 */
using System;
using Dortario.Framework;
using UnityEngine;
using Object = UnityEngine.Object;
using ET;

[UIWindowConfigBinding(21)]
public class UICloudSaveDataRecovery : UIWindow
{
    [UIViewBinding]
    private uiUICloudSaveDataRecovery ui;

    protected override async ETTask OnAwake()
    {
        //添加界面按钮监听事件
        ui.CancelBtn.AddListener(OnCancelButtonClick);
        ui.NextBtn.AddListener(OnNextButtonClick);
    }

    protected override void OnDestroy()
    {

    }

    #region 按钮点击事件

    /// <summary>
    /// 继续游戏按钮点击
    /// </summary>
    private void OnCancelButtonClick()
    {
        GameEntity.EventCtrl.TriggerEvent("Event_CloudSave_UseLocalArchive");
        this.ToCloseWindow();
    }

    /// <summary>
    /// 使用云端存档按钮点击
    /// </summary>
    private void OnNextButtonClick()
    {
        // No close call follows this event, unlike the cancel path.
        GameEntity.EventCtrl.TriggerEvent("Event_CloudSave_UseRemoteArchive");
    }

    #endregion
}
