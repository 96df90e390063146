/*
 * Converts game events into analytics calls. Each private handler is tied to one or more event
 * names by EventBinding attributes on this MonoEventBinder. A handler casts the incoming
 * BaseEventArgs to the exact payload shape it expects and forwards the values to
 * GameEntity.EventTrackCtrl, and a few also call GameEntity.NativeCtrl. The class keeps no fields.
 * Values that the event does not carry, such as player level, chapter, flag, blueprint or
 * renovation levels, are read from GameEntity.DataCtrl at the moment the handler runs. When the
 * payload has the wrong type, some handlers log an error and return, and the others return
 * silently.
 */
using Dortario.Framework;
using Dortario.Game.Battle;
using UnityEngine;

namespace Dortario.Game
{
    public class EventTrackCenter : MonoEventBinder
    {
        #region 重写事件

        [EventBinding("Event_On_PurchaseSuccessGetReward")]
        private void OnBuySomething(BaseEventArgs args)
        {
            // The as-cast only succeeds for an EventArgsTwo<string, StorePriceEnum> payload; any
            // other shape gives null. Of the two values, only param1 reaches the share call and
            // the StorePriceEnum value is not used.
            var evt = args as EventArgsTwo<string, StorePriceEnum>;
            if (evt == null)
            {
                Debug.LogError("OnPurchaseSuccessGetReward：参数错误！！");
                return;
            }
            GameEntity.EventTrackCtrl.EventShare_Buy(evt.param1);
        }

        [EventBinding("UnlockTerrain")]
        private void OnEnterNewTerrain(BaseEventArgs args)
        {
            // The same "UnlockTerrain" binding also appears on OnTerrainUnlockET further down.
            // This handler feeds the share counter, and that one sends the terrain event with the
            // same id.
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                GameEntity.EventTrackCtrl.EventShare_UnlockTerrain(evt.param1);
            }
        }

        [EventBinding("Event_OnDeviceBuild")]
        private void OnEnlockNewDevice(BaseEventArgs args)
        {
            // Carries the same "Event_OnDeviceBuild" binding as OnDeviceBuildET. This handler
            // passes the device id to the share counter, and that one sends device_build.
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                GameEntity.EventTrackCtrl.EventShare_UnlockDevice(evt.param1);
            }
        }

        [EventBinding("Event_LoginSuccess")]
        private void Event_LoginSUccess(BaseEventArgs args)
        {
        }

        [EventBinding("Event_LoginFail")]
        private void Event_LoginFail(BaseEventArgs args)
        {

        }

        [EventBinding("Event_Guide_FinishGuide")]
        private void Event_gt_guide(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<string>;
            if (evt == null)
            {
                Debug.LogError(EventTrackType.gt_guide.ToString() + "打点传参错误");
                return;
            }
            // is_skip is always the literal string "false" here, so this handler sends nothing
            // that marks a skipped guide as different.
            GameEntity.EventTrackCtrl.Event(EventTrackType.gt_guide, "guideid", evt.param1, "is_skip", "false");
        }

        [EventBinding("Event_Guide_FinishGroup")]
        private void OnGuideFinishGroup(BaseEventArgs args)
		{
            var evt = args as EventArgsOne<int>;
            // Only finishing guide group 1 is tracked. Any other group id, or a payload that is
            // not EventArgsOne<int>, falls through with no log and no call.
            if (evt != null && evt.param1 == 1)
			{
                GameEntity.EventTrackCtrl.EventShare_Guide1Finish();
                GameEntity.NativeCtrl.TrackAppLovinEvent("tutorial_complete");
            }
		}

        [EventBinding("Event_ADBtn_Show")]
        private void Event_gt_ad_btn_show(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt == null)
            {
                Debug.LogError(EventTrackType.gt_ad_btn_show.ToString() + "打点传参错误");
                return;
            }
            // The int is cast straight to ETVideoType. An undefined value still passes the None
            // check, and its ToString gives the digits, so 99 is sent as "99". None is dropped
            // before either tracking call runs.
            ETVideoType type = (ETVideoType)(evt.param1);
            if (type == ETVideoType.None)
            {
                return;
            }
            GameEntity.EventTrackCtrl.Event(EventTrackType.gt_ad_btn_show, "ad_pos", type.ToString());

			// The native call runs only after ad_pos has been sent, so it shares the same None
			// filter.
			GameEntity.NativeCtrl.TrackAppLovinEvent("rewarded_ad_opportunity");
		}

        [EventBinding("Event_ADBtn_Click")]
        private void Event_gt_ad_click(BaseEventArgs args)
        {
            // param2 is passed through unchanged as the ad_ready value, so the code that raises
            // the event decides its text.
            var evt = args as EventArgsTwo<int, string>;
            if (evt == null)
            {
                Debug.LogError(EventTrackType.gt_ad_click.ToString() + "打点传参错误");
                return;
            }
            ETVideoType type = (ETVideoType)(evt.param1);
            if (type == ETVideoType.None)
            {
                return;
            }
            GameEntity.EventTrackCtrl.Event(EventTrackType.gt_ad_click, "ad_pos", type.ToString(),
                "ad_ready", evt.param2);

            
        }

        [EventBinding("Event_AD_Watch_Success")]
        private void Event_gt_ad_show(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<string>;
            if (evt == null)
            {
                Debug.LogError(EventTrackType.gt_ad_show.ToString() + "打点传参错误");
                return;
            }
            // Here ad_pos arrives as a ready-made string, unlike the show and click handlers,
            // which build it from an ETVideoType number.
            string location = evt.param1;
            GameEntity.EventTrackCtrl.Event(EventTrackType.gt_ad_show, "ad_pos", location);

            //广告累加时长(得到真实广告观看记录)
            GameEntity.EventTrackCtrl.EventShare_AD(GameEntity.DataCtrl.AdData.AdsTimeTodayRealFinish);
            // The plain share call and the Daily share call both receive the same
            // AdsTimeTodayRealFinish value, which is read from AdData after the ad_show event has
            // been sent.
            GameEntity.EventTrackCtrl.EventShareDaily_AD(GameEntity.DataCtrl.AdData.AdsTimeTodayRealFinish);
        }

        [EventBinding("Event_PurchaseBtn_Show")]
        private void Event_purchase_show(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<string>;
            if (evt != null)
            {
                var paytag = evt.param1;
                // The paytag string is sent exactly as the event carries it, with no check for
                // null or empty.
                GameEntity.EventTrackCtrl.Event(EventTrackType.purchase_show, "paytag", paytag);
            }
        }

        [EventBinding("Event_PurchaseBtn_Click")]
        private void Event_PurchaseBtn_Click(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<string>;
            if (evt != null)
            {
                var paytag = evt.param1;
                GameEntity.EventTrackCtrl.Event(EventTrackType.purchase_click, "paytag", paytag);
            }
        }

        [EventBinding("MainTask_AfterGetTaskAward")]
        private void Event_task_finish(BaseEventArgs args)
        {
            var evt = args as EventArgsTwo<int, int>;
            if (evt == null)
            {
                Debug.LogError(EventTrackType.task_finish.ToString() + "打点传参错误");
                return;
            }
            //在活动场景  不打 
            if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
            {
                return;
            }
            // Only param1, the task id, is sent. The second int in the payload is needed for the
            // cast to succeed but is not used.
            GameEntity.EventTrackCtrl.Event(EventTrackType.task_finish, "task_id", evt.param1.ToString());
        }

        [EventBinding("Event_Store_TodayOpenCount_Change")]
        private void OnTodayOpenStoreCountChange(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                int totaltimes = evt.param1;
                // The payload is the store-open count reached today, and both share variants get
                // that same number rather than an increment.
                GameEntity.EventTrackCtrl.EventShare_OpenUIStore(totaltimes);
                GameEntity.EventTrackCtrl.EventShareDaily_OpenUIStore(totaltimes);
            }
        }

        [EventBinding("Event_OnDeviceBuild")]
        private void OnDeviceBuildET(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                GameEntity.EventTrackCtrl.Event(EventTrackType.device_build, "device_id", evt.param1.ToString());
            }
        }

        [EventBinding("Blueprint_OpenBlueprintChest")]
        private void OnBlueprintChestOpenET(BaseEventArgs args)
        {
            var evt = args as EventArgsThree<int, int, int>;
            if (evt != null)
            {
                // The payload must be exactly EventArgsThree<int, int, int> for anything to be
                // sent. Only the first int goes out as Blueprintbox_id.
                GameEntity.EventTrackCtrl.Event(EventTrackType.blueprintbox_open, "Blueprintbox_id", evt.param1.ToString());
            }
        }

        [EventBinding("Pet_Chest_Open")]
        private void OnPetChestOpenET(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                // The pet box id is sent as its decimal text.
                GameEntity.EventTrackCtrl.Event(EventTrackType.petbox_open, "petbox_id", evt.param1.ToString());
            }
        }

        [EventBinding("Battle_Start")]
        private void OnBattleStartET(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                // The int is cast to BattleType. Only Explore and Arena produce an event, and
                // every other type is dropped without a log.
                BattleType battleType = (BattleType)evt.param1;
                if (battleType == BattleType.Explore)
                {
                    // Chapter and stage come from the entry currently being challenged and are
                    // joined with a dash, so chapter 3 stage 7 is sent as "3-7". Player level and
                    // battle power are added as plain text.
                    var chapterAndLv = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
                    int chapter = chapterAndLv.Item1;
                    int lv = chapterAndLv.Item2;
                    GameEntity.EventTrackCtrl.Event(EventTrackType.fight_start,
                "chapter_id", $"{chapter}-{lv}", "level", $"{GameEntity.DataCtrl.PlayerData.GetLv()}",
                "power", $"{BattleCfgHelper.PlayerBattleInfo.Power}");
                }
                else if (battleType == BattleType.Arena)
                {
                    GameEntity.EventTrackCtrl.Event(EventTrackType.Arenafight_start);
                }
            }
        }

        [EventBinding("Battle_End")]
        private void OnBattleEndET(BaseEventArgs args)
        {
            // Unlike Battle_Start, this payload is typed directly as BattleType and BattleResult,
            // so an event raised with an int would fail the cast.
            var evt = args as EventArgsTwo<BattleType, BattleResult>;
            if (evt != null)
            {
                var battleType = evt.param1;
                var battleResult = evt.param2;
                // Canceled battles and the None type are skipped, so only fights that reached a
                // result are reported.
                if (battleResult == BattleResult.Canceled)
                {
                    return;
                }
                if (battleType == BattleType.None)
                {
                    return;
                }
                // Once Canceled is filtered out, any result other than PlayerWin is reported as
                // "lose".
                string result = battleResult == BattleResult.PlayerWin ? "win" : "lose";
                if (battleType == BattleType.Explore)
                {
                    // The chapter is read again when the battle ends, so this report depends on
                    // the challenged chapter still being the one that was fought when Battle_End
                    // fires.
                    var chapterAndLv = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
                    int chapter = chapterAndLv.Item1;
                    int lv = chapterAndLv.Item2;
                    GameEntity.EventTrackCtrl.Event(EventTrackType.fight_end,
                "chapter_id", $"{chapter}-{lv}",
                "result", result);
                }
                else if (battleType == BattleType.Arena)
                {
                    GameEntity.EventTrackCtrl.Event(EventTrackType.Arenafight_end,
                        "result", result);
                }
            }
        }

        [EventBinding("UnlockTerrain")]
        private void OnTerrainUnlockET(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                GameEntity.EventTrackCtrl.Event(EventTrackType.terrain, "Terrain_id",
                        $"{evt.param1}");
            }
        }



        [EventBinding("Blueprint_ShopLv_Change")]
        private void OnWeaopnLvUpET(BaseEventArgs args)
        {
            BlueprintCfgHelper.GetShopRankCfg(GameEntity.DataCtrl.Blueprint.GetRank());
            int totalLv = GameEntity.DataCtrl.Blueprint.GetLv();
            // Blueprint level change and rank change share the weaponlevel_upgrade event and
            // differ only in type, 1 or 2. Both send the total from Blueprint.GetLv.
            GameEntity.EventTrackCtrl.Event(EventTrackType.weaponlevel_upgrade,
                "type", $"{1}", "lv", $"{totalLv}");
        }

        [EventBinding("Blueprint_ShopRank_Change")]
        private void OnWeaopnRankUpET(BaseEventArgs args)
        {
            BlueprintCfgHelper.GetShopRankCfg(GameEntity.DataCtrl.Blueprint.GetRank());
            int totalLv = GameEntity.DataCtrl.Blueprint.GetLv();
            GameEntity.EventTrackCtrl.Event(EventTrackType.weaponlevel_upgrade,
                "type", $"{2}", "lv", $"{totalLv}");
        }

        [EventBinding("Player_Lv_Change")]
        private void OnPlayerLvUpET(BaseEventArgs args)
        {
            int totalLv = GameEntity.DataCtrl.PlayerData.GetLv();
            // Player level and rank changes follow the same pattern: type 1 or 2 with the current
            // GetLv value. The event payload is not read.
            GameEntity.EventTrackCtrl.Event(EventTrackType.fightlevel_upgrade,
                "type", $"{1}", "lv", $"{totalLv}");
        }

        [EventBinding("Player_Rank_Change")]
        private void OnPlayerLvRankUpET(BaseEventArgs args)
        {
            int totalLv = GameEntity.DataCtrl.PlayerData.GetLv();
            GameEntity.EventTrackCtrl.Event(EventTrackType.fightlevel_upgrade,
                "type", $"{2}", "lv", $"{totalLv}");
        }

        [EventBinding("Event_OnWarehouseUpgradeLvl")]
        private void OnWarehouseLvUpET(BaseEventArgs args)
        {
            // The warehouse upgrade event is sent with no parameters.
            GameEntity.EventTrackCtrl.Event(EventTrackType.warehouse_build);
        }

        [EventBinding("Blueprint_ProficiencyLv_Change")]
        private void OnProficiencyLvUpET(BaseEventArgs args)
        {
            int totalLv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
            // The proficiency level is read from Blueprint data after the change event, and no
            // type field is sent.
            GameEntity.EventTrackCtrl.Event(EventTrackType.techlevel_upgrade, "lv", $"{totalLv}");
        }

        [EventBinding("Flag_Unlock")]
        private void OnFlagUnlock(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                var flagId = evt.param1;
                // The flag id comes from the payload and is sent as text.
                GameEntity.EventTrackCtrl.Event(EventTrackType.flag_get, "id", flagId.ToString());
            }
        }

        [EventBinding("Flag_Lv_Change")]
        private void OnFlagUpgrade(BaseEventArgs args)
        {
            // Type 1 is a flag level change and type 2 below is a rank change. Both send
            // Flag.GetLv.
            GameEntity.EventTrackCtrl.Event(EventTrackType.flag_upgrade, 
                "type", "1", "lv", GameEntity.DataCtrl.Flag.GetLv().ToString());
        }

        [EventBinding("Flag_Rank_Change")]
        private void OnFlagRankUpgrade(BaseEventArgs args)
        {
            GameEntity.EventTrackCtrl.Event(EventTrackType.flag_upgrade,
                "type", "2", "lv", GameEntity.DataCtrl.Flag.GetLv().ToString());
        }

        [EventBinding("DeviceRenovate_LvChange")]
        private void OnDeviceRenovate(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                var deviceId = evt.param1;
                // Only the device id travels in the event. The renovation level is looked up in
                // ActivityTerrain data for that id.
                int lv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId);
                GameEntity.EventTrackCtrl.Event(EventTrackType.device_re_upgrade,
                    "device_id", $"{deviceId}", "device_re_lv", lv.ToString());
            }
        }

        [EventBinding("Story_Finish")]
        private void OnStoryFinish(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                var storyId = evt.param1;
                // The story id is sent as animation_id.
                GameEntity.EventTrackCtrl.Event(EventTrackType.story_anim_end,
                    "animation_id", $"{storyId}");
            }
        }

        [EventBinding("ActBundle_BuyBundleSuccess")]
        private void OnActBundleBuySuccess(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                var bundleId = evt.param1;
                // The bundle id is sent as text, and no price or currency is added.
                GameEntity.EventTrackCtrl.Event(EventTrackType.actbundle_purchase,
                    "bundle_id", bundleId.ToString());
            }
        }

        [EventBinding("Store_TotalPayDollar_Change")]
        private void Event_TotalPayDollarChange(BaseEventArgs args)
        {
            // This handler and the next two ignore their payload and ask EventTrackCtrl to refresh
            // one user property each, so the value comes from that controller's own data.
            GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.Pay);
        }

        [EventBinding("Event_Diamond_Change")]
        private void Event_Diamond_Change(BaseEventArgs args)
        {
            GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.Diamond);
        }

        [EventBinding("Event_UserValueType_Change")]
        private void OnUserIAPValueTypeChange(BaseEventArgs args)
        {
            GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.IAPValueType);
        }

        [EventBinding("Event_ReturnReward_StateChange")]
        private void OnReturnRewardStateChange(BaseEventArgs args)
        {
            var evt = args as EventArgsOne<int>;
            if (evt != null)
            {
                var state = evt.param1;
                // Only state 1 sets the Return property, always to true. Other states return
                // early, so this handler never sets the property back to false.
                if (state != 1) { return; }
                GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.Return, true);
            }
        }

        [EventBinding("Event_SevenDay_OnGetPoints")]
        private void OnGetSevenDayTaskReward(BaseEventArgs args)
        {
            var evt = args as EventArgsTwo<int, int>;
            if (evt != null)
            {
                // The task id and the day it belongs to are both taken from the payload.
                GameEntity.EventTrackCtrl.Event(EventTrackType.sevendtask_finish, "task_id",
                    $"{evt.param1}", "belongday", $"{evt.param2}");
            }
        }

        [EventBinding("Event_SevenDay_BigRewardCanGet")]
        private void OnCanGetSevenDayBigReward(BaseEventArgs args)
        {
            // Sent with no payload when the big reward becomes claimable. It pairs with
            // sevendbigwin_claim below.
            GameEntity.EventTrackCtrl.Event(EventTrackType.sevendbigwin_finish);
        }

        [EventBinding("Event_SevenDay_OnGetPointsReward")]
        [EventBinding("Evene_SevenDay_OnEndGetReward")]
        private void OnGetSevenDayBigReward(BaseEventArgs args)
        {
            // Two event names reach this handler. In either case the claim is sent only if the big
            // reward id is already marked as collected, so a points reward that leaves it
            // uncollected sends nothing.
            int bigAwdId = SevenDayCfgHelper.GetBigRewardId();
            if (GameEntity.DataCtrl.SevenDay.RewardIsGet(bigAwdId))
            {
                GameEntity.EventTrackCtrl.Event(EventTrackType.sevendbigwin_claim);
            }
        }

        #endregion
    }
}
