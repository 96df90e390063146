/*
 * Handles the app going to the background: records logout and terrain leave times unless a scene
 * is loading, then sets a user property, reports weekly-rank exit data, saves with both flags
 * true, and schedules a local push.
 */
using System;
using UnityEngine;
using Dortario.Framework;

[EventCommand("Event_Pause_Application")]
internal class ApplicationPauseCommand : BaseCommand
{
    protected override void Run(BaseEventArgs args)
    {
        if (!GameEntity.SceneCtrl.IsLoadingScene)
        {
            //----------------------------------------------------------------
            //1. 记录上次登出时间
            GameEntity.DataCtrl.BaseData.LastLogoutTime = GameEntity.DateTime.Now;
            GameEntity.OfflineIncome.SaveTerrainLeaveTime();
        }
        GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.GearIncomeAddition);

        //----------------------------------------------------------------
        //关闭时，上报退出周赛数据
        GameEntity.EventTrackCtrl.Event_WeeklyRank(WeeklyRankScoreReportTiming.exit);
        
        //2. 数据保存.
        //设置为退出游戏
        GameEntity.DataCtrl.SaveData(true, true);
        
        // Uses the system clock, not GameEntity.DateTime, so the push is due eight hours after
        // pausing by device time.
        GameEntity.NotificationCtrl.SetNotify(GameEntity.LanguageCtrl.GetById("Push_1"), DateTime.Now.AddHours(8), false);
    }
}
