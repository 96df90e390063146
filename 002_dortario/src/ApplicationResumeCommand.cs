/*
 * Handles the return from the background in a fixed order: refresh the unbiased time first so the
 * day and week checks and the login record use it, then clear local notifications. If a scene is
 * loading it stops there. Otherwise it records the terrain enter time, replenishes orders, tracks
 * the open and raises Event_ResumeFromOffline.
 */
using UnityEngine;
using Dortario.Framework;

[EventCommand("Event_Resume_Application")]
internal class ApplicationResumeCommand : BaseCommand
{
    protected override void Run(BaseEventArgs args)
    {
        //----------------------------------------------------------------
        //1. 更新时间
        GameEntity.DateTime.UpdateUnbiasedTime();
        //2. 校验跨天和跨周
        GameEntity.DataCtrl.CheckNextDay();
        GameEntity.DataCtrl.CheckNextWeek();
        //3. 记录登入时间
        GameEntity.DataCtrl.BaseData.RecordThisLoginTime(GameEntity.DateTime.Now);
        //4. 清楚本地通知
        GameEntity.NotificationCtrl.ClearAllNotifications();
        //5. 如果正在切场景，不进行操作。切换场景时会有相关的保护控制
        if (GameEntity.SceneCtrl.IsLoadingScene)
        {
            return;
        }
        
        //----------------------------------------------------------------
        //6. 记录离线计算相关的时间
        GameEntity.OfflineIncome.SaveTerrainEnterTime();
        // Kept as a double and passed as the only argument of Event_ResumeFromOffline.
        double timeDiff = GameEntity.DataCtrl.BaseData.OfflineSeconds;
        //7. 补单
        GameEntity.ThirdChannelPay.ReplenishOrders(false);
        //8. 进入游戏
        GameEntity.NativeCtrl.TrackAppLovinEvent("app_open");
        //9. 通知从后台恢复，附带离线时长
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_ResumeFromOffline", timeDiff));
    }
}
