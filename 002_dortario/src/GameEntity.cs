/*
 * Nested event listener for the game's global controllers. Each private method is bound by
 * attribute to a game event or a system unlock and forwards the work to the relevant GameEntity
 * controllers. Handlers cover terrain load, offline resume, coin fly effects, income
 * recalculation, five-star prompts, holiday system unlocks, and local and UTC day and week
 * rollovers. Handlers that read arguments pattern-match the expected EventArgs type and ignore or
 * log anything else. No state is held here; all data lives in DataCtrl and the other controllers.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using UnityEngine.Rendering.Universal;
using UnityEngine.Rendering;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using DG.Tweening;
using MoreMountains.Feedbacks;
using EasyPoolKit;
using Coffee.UIExtensions;
using Dortario.Game;
using Dortario.Game.Order;

// ReSharper disable InconsistentNaming
public partial class GameEntity
{
    class GameEventCenter : MonoEventBinder
    {
        #region 场景加载
      
        [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
        private void OnFinishLoadScene(BaseEventArgs args)
        {
            // Runs after a terrain finishes loading. It refreshes the terrain camera args,
            // initializes the camera and guides, settles offline income and collections, and
            // queues pop-up windows before deciding on guides and order adventurers.
            UpdateTerrainCameraArgs();
            
            CameraCtrl.InitCtrl();

            GuideCtrl.InitStoryPosRoot();
            
            GuideCtrl.TryShowGuideTaskBubble();
            GuideCtrl.TryAddViewportCheck();
            ActivityTerrain.AddMilestoneScoreWhenBackFromOffline(); // 在OfflineIncome.CalOfflineIncome之前执行
            OfflineIncome.CalOfflineIncome();
            OfflineIncome.GenerateOfflineCollection();
            WindowPop.InitPopWindow();
            
            // PopWindow reports whether a window was shown, and this result decides below whether
            // the default guide check may run.
            bool isPopWindow = WindowPop.PopWindow();
            
            // 普通场景 (LastScene == null，进游戏主场景或者从活动里退出到主场景)
            if (GameSceneCtrl.LastSceneType == null)
            {
                // In the normal-scene branch, the order adventurer is attempted whether or not a
                // window popped.
                if (!DataCtrl.TerrainData.IsInActivityScene)
                {
                    // An open common reward window counts as a pop-up, so a reward window from an
                    // offline return also holds back the guide check.
                    isPopWindow = isPopWindow || UICtrl.HasOpen<UICommonRewardWindow>(); // 是从离线进来，先宝箱>订单顾客
                    if (!isPopWindow) // 是从离线进来，先宝箱>订单顾客
                        GuideCtrl.CheckGuide(GuideCheckType.Default);

                    TryCreateOrderAdventurer();
                }
            }
            // 活动场景
            else
            {
                // 活动场景的宝箱和接订单全部做成弹窗了，不需要在生成了
                bool isInActivity = DataCtrl.TerrainData.IsInActivityScene;
                // Entering an activity scene clears the milestone upgrade animation flag and
                // checks guides keyed to that activity terrain; arriving at a non-activity terrain
                // only tries the order adventurer.
                if (isInActivity)
                {
                    ActivityTerrain.IsInMilestoneUpgradePhaseAnim = false;
                    GuideCtrl.CheckGuide(GuideCheckType.TerrainIDEquals, DataCtrl.TerrainData.CurrentActivityScene);
                }
                else
                {
                    TryCreateOrderAdventurer();
                }
            }

            // Listeners waiting on the terrain load are notified last, after all the setup above.
            GameSceneCtrl.InvokeOnFinishLoadAction(SceneType.Terrain);
        }

        [EventBinding(GameEventDefines.LoadTerrain_OnStartLoad)]
        private void OnStartLoad(BaseEventArgs args)
        {
            // Only a bool argument of true clears the activity pass collection; other argument
            // types, or false, leave it unchanged.
            if (args is not EventArgsOne<bool> argsOne) return;
            if (!argsOne.param1) return;

            DataCtrl.ActivityPass.ClearCollection();
        }

        private void TryCreateOrderAdventurer()
        {
            // An adventurer is spawned only while the current order is in progress.
            if (DataCtrl.Order.CurOrderState != OrderState.InProgress)
                return;

            Order.TryCreateOrderAdventurer();
        }

        private void UpdateTerrainCameraArgs()
        {
            // Camera args come from the current scene's terrain config and are stored under the
            // Terrain source, replacing any earlier terrain entry.
            CameraArgs terrainCameraArgs = TerrainCfgHelper.GetCameraArgs(DataCtrl.TerrainData.CurrentScene);
            CameraCtrl.AddOrUpdateCameraArgs(CameraArgsSource.Terrain, terrainCameraArgs, true);
        }
        #endregion

        #region 离线或活动结算收益

        [EventBinding(GameEventDefines.Event_ResumeFromOffline)]
        private void ResumeFromOffline(BaseEventArgs args)
        {
            // A negative duration is logged as an error and skips offline income entirely; zero or
            // positive durations proceed.
            if (args is not EventArgsOne<double> argsOne) return; 

            double offlineDuration = argsOne.param1;

            if (offlineDuration < 0)
            {
                Debug.LogError($"离线时间为{offlineDuration}s，是不是往前调了系统时间？");
                return;
            }
            
            Debug.Log("后台离线时间：" + TimeFormatUtils.ToString(offlineDuration));

            // Calculates offline income and decides whether to show the offline window; unlike the
            // terrain-load path, it does not also generate offline collections.
            OfflineIncome.CalOfflineIncomeAndCheckShowOfflineWindow();
        }
        #endregion
        
        #region 主场景切换

        [EventBinding(GameEventDefines.Event_MainTerrain_Change)]
        private void OnMainTerrainChange(BaseEventArgs args)
        {
            // Switching the main terrain resets the per-terrain monster click counts.
            DataCtrl.TerrainData.ClearMonsterClickTimes();
        }

        #endregion

        #region 飞金币动效
        /// <summary>
        /// Bound to both monster clicks and fee events, and both must send a prop id, a double and
        /// a Vector2 position. The flown prop is always Coin, whatever prop id the arguments carry.
        /// </summary>
        [EventBinding(GameEventDefines.Event_ClickMonster)]
        [EventBinding(GameEventDefines.Event_OnFee)]
        private void OnFee(BaseEventArgs args)
        {
            if (args is EventArgsThree<PropsIdEnum, double, Vector2> argsThree)
            {
                // 这个世界坐标要转3d的
                FlyAnim.PlayPropFly3dPos(PropsIdEnum.Coin, argsThree.param3, argsThree.param2);
            }
            else
            {
                Debug.LogError($"事件参数类型错误：{args}");
            }
        }
        #endregion

        #region 日常任务系统开启

        [SystemStatusEventBinding(SystemIDEnum.DailyTask)]
        private void OnDailyTaskUnlock(BaseEventArgs args)
        {
            DailyTask.InitDailyTask(); // 日常任务系统开启，开始计时
        }
        
        #endregion

        #region 商店充值

        // 商店购买教练：穿上衣服
        [EventBinding(GameEventDefines.Event_Store_PurchaseCoach_Succ)]
        private void onPurchaseCoachSucc(BaseEventArgs args)
        {
            Terrain.CreateOfflineManagerInTerrain(true).Coroutine();
        }
        #endregion

        #region 双倍收益

        // totalIncomeAddition(所有加速相关)值可能变化时 (有关键词Total1的属性)
        // 开启资源双倍，更新
        // 关闭资源双倍，更新
        // 购买永久双倍资源 更新
        // 购买满级圆桌或经理，有更新（教练和技能在逻辑上有绑定）
        // 购买双倍广告次数、三倍广告次数，无需更新(新手礼包、周末巅峰、高级通行证)，依赖广告次数的永久buff由Event_Ad_Measure_Change驱动更新
        [EventBinding(GameEventDefines.AD_OnlineRevenueOpen)]
        [EventBinding(GameEventDefines.AD_OnlineRevenueOver)]
        [EventBinding(GameEventDefines.Event_Store_ForeverDoubleRevenue_Purchase_Succ)]
        [EventBinding(GameEventDefines.Event_Store_QuadrupleRevenue_Purchase_Succ)]
        [EventBinding(GameEventDefines.Event_Store_DoubleRevenuePayInDiamond_Exchange_Succ)]
        [EventBinding(GameEventDefines.Event_Store_DoubleRevenuePayInDiamond_CountDown_End)]
        [EventBinding(GameEventDefines.Blueprint_Gear_DressedChange)]
        [EventBinding(GameEventDefines.Blueprint_ShopRank_Change)]
        private void OnTotalIncomeAdditionMayChange(BaseEventArgs args)
        {
            // All the bound events funnel into one TotalIncomeAdditionMayChange event, so income
            // listeners subscribe once instead of to each source.
            EventCtrl.TriggerEvent(GameEventDefines.TotalIncomeAdditionMayChange);
        }
        
        #endregion
        
        #region 活动场景收益相关 经理或者圆桌等级提升；切换活动；购买双倍buff
        // 经理或者圆桌等级提升
        [EventBinding(GameEventDefines.Manager_Lv_Change)]
        private void OnManagerLvChange(BaseEventArgs args)
        {
            // Manager level changes trigger recalculation only inside activity scenes and only for
            // Ordinary or Middle manager types; unknown manager ids are ignored.
            if (!DataCtrl.TerrainData.IsInActivityScene)
            {
                return;
            }

            if (args is EventArgsOne<int> argsOne)
            {
                var managerData = ManagerCfgHelper.GetManagerCfg(argsOne.param1);
                if (managerData == null)
                {
                    return;
                }

                var managerType = (ManagerType)managerData.managerType;
                if (managerType is ManagerType.Ordinary or ManagerType.Middle)
                {
                    EventCtrl.TriggerEvent(GameEventDefines.TotalIncomeAdditionMayChange);
                }
            }
        }
        #endregion
        
        #region 全五星引导

        [EventBinding(GameEventDefines.UnlockTerrain)]
        private void OnUnlockTerrain(BaseEventArgs args)
        {
            // Unlocking a non-activity terrain triggers the five-star check.
            if (args is EventArgsOne<int> argsOne)
            {
                // 活动场景玩法类型很多，统一在满积分弹窗检测
                if (ActivityTerrainCfgHelper.IsActivityTerrain(argsOne.param1))
                {
                   return;
                }
                
                FiveStarGuide.CheckCanShowFiveStar();
            }
        }
        [EventBinding(GameEventDefines.Pet_GetNew)]
        private void OnGetNewPet(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> argsOne)
            {
                int petUid = argsOne.param1;
                // Five-star checks fire only on notable gains: pets of Epic2 quality or above
                // here, gears of Exotic2 or above, any device build, and a device upgrade that
                // reaches its configured max level.
                if (DataCtrl.Pet.GetPetByUid(petUid).Quality >= EquipQuality.Epic2)
                {
                    FiveStarGuide.CheckCanShowFiveStar();
                }
            }
        }

        [EventBinding(GameEventDefines.Blueprint_Gear_Add)]
        private void OnGetNewGear(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> argsOne)
            {
                int gearId = argsOne.param1;
                DataCtrl.Blueprint.TryGetGearInfo(gearId, out var gearInfo);
                if (gearInfo.Quality >= EquipQuality.Exotic2)
                {
                    FiveStarGuide.CheckCanShowFiveStar();
                }
            }
        }
        
        [EventBinding(GameEventDefines.Event_OnDeviceBuild)]
        private void OnUnlockDevice(BaseEventArgs args)
        {
            FiveStarGuide.CheckCanShowFiveStar();
        }
        
        [EventBinding(GameEventDefines.Event_OnDeviceUpgradeLvl)]
        private void OnDeviceUpgrade(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> argsOne)
            {
                int maxLvl = DeviceCfgHelper.GetDeviceMaxLvl(argsOne.param1);
                // The level is compared for equality with the config max, so only the upgrade that
                // lands exactly on max triggers the check.
                if (GameEntity.Device.GetDeviceById(argsOne.param1).Lvl == maxLvl)
                {
                    FiveStarGuide.CheckCanShowFiveStar();
                }
            }
        }
        #endregion

        #region 万圣节系统开启

        [SystemStatusEventBinding(SystemIDEnum.Hallowmas)]
        private void OnHallowmasUnlock(BaseEventArgs args)
        {
            // Holiday systems initialize their pass task ids and initial pass level when they
            // unlock; Thanksgiving and Christmas below follow the same two steps.
            Hallowmas.InitPassTaskIds();
            DataCtrl.Hallowmas.SystemUnlockInitPassLv();
        }
        
        #endregion
        
        #region 感恩节开启

        [SystemStatusEventBinding(SystemIDEnum.Thanksgiving)]
        private void OnThanksgivingUnlock(BaseEventArgs args)
        {
            Thanksgiving.InitPassTaskIds();
            DataCtrl.Thanksgiving.SystemUnlockInitPassLv();
        }
        
        #endregion
        
        #region 圣诞节开启

        [SystemStatusEventBinding(SystemIDEnum.Christmas)]
        private void OnChristmasUnlock(BaseEventArgs args)
        {
            Christmas.InitPassTaskIds();
            DataCtrl.Christmas.SystemUnlockInitPassLv();
        }
        
        #endregion

        #region 日期切换

        [EventBinding(GameEventDefines.Event_Time_Day_Change)]
        private void OnChangeNextDay(BaseEventArgs args)
        {
            // The local day rollover resets the daily counters for sign-in, ads, turntable, store,
            // arena, blueprints, dungeons, activity passes, holiday packs and tasks, world boss
            // and the supervisor.
            Debug.Log("到达第二天");

            SignInCtrl.EnterNewDay();
            DataCtrl.AdData.ClearTodayAdTime();
            DataCtrl.ADReward.ResetAdData();
            ADReward.CheckBubbleAdTimer();
            DataCtrl.Turntable.ResetTurntableData();
            Store.ResetDataBasedOnTime();
            DataCtrl.PlayerData.ResetFiveStarUIShowDailyData();
            DataCtrl.EventTrack.ResetData_Adjust_Firebase_Daily();
            DataCtrl.Arena.ClearAllFightData();
            ArenaTask.ClearDailyData();
            DataCtrl.Blueprint.ResetData_Daily();
            Dungeon.DailyCheckTicket();
            DataCtrl.BattleAFKIncome.ResetDaily();
            DataCtrl.ActBundle.ResetDailyData();
            DataCtrl.StoreData.ResetTodayFreePropADTimes();
            DataCtrl.SprintAct.ResetDataOnDayChange();
            // Only daily task data is reset here; weekly task data is reset by the week handler.
            DailyTask.ResetDailyTask();
            DataCtrl.FlipBox.ResetTodayAlreadyTimes();
            DataCtrl.Arena.ResetDataByDayChange();
            DataCtrl.ReturnReward.ResetFreePackBuyCount();
            DataCtrl.Dungeon.ClearOpenedDungeonFlag();
            Hallowmas.ResetPassTaskData();
            DataCtrl.Hallowmas.ResetFreeAndADPackBuyCount();
            DataCtrl.Order.ResetTodayCompletedOrderCount();
            DataCtrl.ActivityPass.ResetTodayCollectionCount();
            DataCtrl.Thanksgiving.ResetFreeAndADPackBuyCount();
            Thanksgiving.ResetPassTaskData();
            DataCtrl.Tactical.ResetDailyWatchAdCount();
            DataCtrl.Christmas.ResetFreeAndADPackBuyCount();
            Christmas.ResetPassTaskData();
            WorldBoss.ClearDailyData();
            // World boss daily data is cleared before ticket recovery runs.
            WorldBoss.TryRecoverTicket();
            Decoration.ResetChristmasTreeRewardState();
            DataCtrl.ActivityPassAct.ResetTodayCollectionCount();
            CumulativePay.ClearDailyData();
            NewYear.ResetPassTaskData();
            NewYear.ResetFreeAndADPackBuyCount();
            BirthdayOne.ResetStatisticTaskData();
            BirthdayOne.ResetFreeAndADPackBuyCount();
            BirthdayOne.ResetFreeAndADTokenPackBuyCount();
            BirthdayOne.EnterNewDay();
            Easter.ResetStatisticTaskData();
            Easter.ResetFreeAndADPackBuyCount();
            
            MothersDay.ResetStatisticTaskData();
            MothersDay.ResetFreeAndADPackBuyCount();
            
            Supervisor.NewDay();
        }

        [EventBinding(GameEventDefines.Event_Time_Week_Change)]
        private void OnChangeNectWeek(BaseEventArgs args)
        {
            // Local week rollover, separate from the UTC week handler below.
            Debug.Log("到达第二周");
            
            // 周礼包重置
            GameEntity.DataCtrl.StoreData.ClearPurchasedCountByTimeCycle(TimeCycle.Week);
            
            // 重置每周的日常任务 
            GameEntity.DataCtrl.DailyTask.ResetWeeklyData();
            
            // 世界boss重置每周数据
            WorldBoss.ClearWeekData();
        }
        
        [EventBinding(GameEventDefines.UTC_Day_Change)]
        private void OnChangeNextDay_ServerTime(BaseEventArgs args)
        {

        }
        
        [EventBinding(GameEventDefines.UTC_Week_Change)]
        private void OnChangeNectWeek_ServerTime(BaseEventArgs args)
        {
            // Third-channel weekly data resets on the UTC week change, not on the local one
            // handled above.
            ThirdChannelPay.ResetWeeklyData();
        }
        #endregion
    }
}
