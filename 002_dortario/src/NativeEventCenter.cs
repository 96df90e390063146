/*
 * Handles cloud-save events raised by name and turns them into loading indicators, tips and calls
 * on the cloud save controller. The start handlers check login state first, and only then show the
 * loading indicator and send the request. The matching success or failure handler hides the
 * indicator again. Recovery results either open a choice window or upload local data, and choosing
 * the remote data restarts the app.
 */
using Dortario.Framework;

public class NativeEventCenter : MonoEventBinder
{
    [EventBinding("Event_Cloud_StartLogin")]
    private void OnStartLogin(BaseEventArgs args)
    {
        // Returning before TipLoading keeps the indicator off when no login request is sent,
        // because only the result events hide it.
        if (GameEntity.CloudSaveCtrl.IsLogin)
        {
            GameEntity.TipCtrl.Tip("already login!");
            return;
        }

        GameEntity.TipCtrl.TipLoading();
        GameEntity.CloudSaveCtrl.CloudLogin();
    }

    [EventBinding("Event_CloudSave_LoginSuccess")]
    private void OnLoginSuccess(BaseEventArgs args)
    {
        GameEntity.TipCtrl.HideTipLoading();

        GameEntity.TipCtrl.Tip("UISetting_15");
    }

    [EventBinding("Event_CloudSave_LoginFail")]
    private void OnLoginFail(BaseEventArgs args)
    {
        GameEntity.TipCtrl.HideTipLoading();

        GameEntity.TipCtrl.Tip("UISetting_16");
    }

    [EventBinding("Event_Cloud_StartLogout")]
    private void OnStartLogout(BaseEventArgs args)
    {
        if (!GameEntity.CloudSaveCtrl.IsLogin)
        {
            GameEntity.TipCtrl.Tip("not login!");
            return;
        }

        GameEntity.TipCtrl.TipLoading();
        GameEntity.CloudSaveCtrl.CloudLoginOut();
    }

    [EventBinding("Event_CloudSave_LogoutSuccess")]
    private void OnLogoutSuccess(BaseEventArgs args)
    {
        GameEntity.TipCtrl.HideTipLoading();
    }

    [EventBinding("Event_CloudSave_LogoutFail")]
    private void OnLogoutFail(BaseEventArgs args)
    {
        GameEntity.TipCtrl.HideTipLoading();
    }

    /// <summary>
    /// 云端数据恢复成功
    /// </summary>
    [EventBinding("Event_CloudSave_RecoverySuccess")]
    private void OnRecoverySuccess(BaseEventArgs args)
    {
        GameEntity.TipCtrl.HideTipLoading();
        GameEntity.UICtrl.OpenWindow<UICloudSaveDataRecovery>();
    }

    /// <summary>
    /// 云端数据恢复成功,但是数据为空
    /// </summary>
    [EventBinding("Event_CloudSave_RecoveryIsEmpty")]
    private void OnRecoveryIsEmpty(BaseEventArgs args)
    {
        GameEntity.TipCtrl.HideTipLoading();
        // Upload is allowed first and the local data is then saved, since the cloud copy is empty.
        GameEntity.CloudSaveCtrl.SetCanUpload(true);
        GameEntity.CloudSaveCtrl.CloudSave();
    }

    /// <summary>
    /// 云端数据恢复失败
    /// </summary>
    [EventBinding("Event_CloudSave_RecoveryFail")]
    private void OnRecoveryFail(BaseEventArgs args)
    {
        GameEntity.TipCtrl.HideTipLoading();
        GameEntity.TipCtrl.Tip("Tips_12");
    }

    /// <summary>
    /// 仍使用本地数据
    /// </summary>
    [EventBinding("Event_CloudSave_UseLocalArchive")]
    private void OnUseLocalArchive(BaseEventArgs args)
    {
        // Only the fetched cloud data is dropped, and the loading indicator is not touched here.
        GameEntity.CloudSaveCtrl.DiscardTempData();
    }

    /// <summary>
    /// 恢复云端数据
    /// </summary>
    [EventBinding("Event_CloudSave_UseRemoteArchive")]
    private void OnUseRemoteArchive(BaseEventArgs args)
    {
        GameEntity.TipCtrl.TipLoading();
        GameEntity.TipCtrl.Tip("Tips_11");
        // The indicator is never hidden on this path; after a delay of 2, the app is restarted or
        // killed.
        GameEntity.TimerCtrl.Delay(2, () => { GameEntity.NativeCtrl.RestartOrKillApp(); }, true);
    }
}
