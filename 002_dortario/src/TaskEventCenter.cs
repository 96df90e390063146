/*
 * Turns gameplay events into task progress. Each handler is bound by EventBinding to one or more
 * named events and may read a typed payload. It may then record an amount through
 * GameEntity.TaskCtrl.StatisticGainProps under a key from TaskCfgHelper.GetStatisticKeyIDByTask,
 * and it calls CheckAllTasks with the matching TaskEnum so the task systems re-evaluate that type.
 * Where a handler both counts and checks the same type, it counts first, so the systems already
 * see the new total. A handler whose payload is not the expected type does nothing, and some
 * handlers only check a type that this class never counts.
 */
using Dortario.Framework;
using Dortario.Game.Battle;
using Dortario.PB;
using Sirenix.Utilities;
using UnityEngine;

/// <summary>
/// CheckAllTasks会调用全部tasktype的检测,确保没有遗漏
/// 统计的事件检测类
/// </summary>
internal class TaskEventCenter : MonoEventBinder {
    #region 任务检测

    /// <summary>
    /// Passes one task type to 17 controllers in a fixed order, starting with the main task
    /// controller. A task system that is not listed here never hears about these events. TaskCtrl,
    /// which receives the counters, is not one of them.
    /// </summary>
    private void CheckAllTasks(TaskEnum taskType) {
        //主线任务特殊处理
        GameEntity.MainTaskCtrl.CheckTask(taskType);
        GameEntity.BattlePassTask.CheckTask(taskType);
        GameEntity.ShopRankTask.CheckTask(taskType);
        GameEntity.ActivityTerrainTask.CheckTask(taskType);
        GameEntity.SprintActCtrl.CheckTask(taskType);
        GameEntity.DailyTask.CheckTask(taskType);
        GameEntity.SevenDay.CheckTask(taskType);
        GameEntity.ReturnRewardCtrl.CheckTask(taskType);
        GameEntity.GuideCtrl.CheckTask(taskType);
        GameEntity.Hallowmas.CheckTask(taskType);
        GameEntity.Thanksgiving.CheckTask(taskType);
        GameEntity.Christmas.CheckTask(taskType);
        GameEntity.NewYear.CheckTask(taskType);
        GameEntity.BirthdayOne.CheckTask(taskType);
        GameEntity.Easter.CheckTask(taskType);
        GameEntity.MothersDay.CheckTask(taskType);
        GameEntity.Supervisor.CheckTask(taskType);
    }
    #endregion

    /// <summary>
    /// Building a device involves two task types. device_unlock is checked before anything is
    /// counted. Then one unlock is added to the unlock_device_n_times counter and that type is
    /// checked, so its tasks see the raised counter.
    /// </summary>
    [EventBinding("Event_OnDeviceBuild")]
    private void OnDeviceUnlock(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.device_unlock);
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.unlock_device_n_times), true,
            1);
        CheckAllTasks(TaskEnum.unlock_device_n_times);
    }

    /// <summary>
    /// Follows the device-unlock order: device_upgrade is checked first, then the upgrade counter
    /// rises by one, and only then are update_device_n_times and upgrade_all checked.
    /// </summary>
    [EventBinding("Event_OnDeviceUpgradeLvl")]
    private void OnDeviceUpgrade(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.device_upgrade);
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.update_device_n_times), true,
            1);
        CheckAllTasks(TaskEnum.update_device_n_times);
        CheckAllTasks(TaskEnum.upgrade_all);
    }

    [EventBinding("Event_OnProductProcessed")]
    private void OnProductCreate(BaseEventArgs args) {
        // Of the two int parameters, only the second is read, as the product ID, so the counter
        // key is per product. For example, making product 12 adds one to the product_create key
        // for 12.
        if (args is EventArgsTwo<int, int> eventArgsTwo) {
            var productId = eventArgsTwo.param2;
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.product_create, productId),
                true, 1);
            CheckAllTasks(TaskEnum.product_create);
        }
    }

    [EventBinding("Event_OnProductSold")]
    private void OnProductSell(BaseEventArgs args) {
        // Sales are also counted per product, using the single int payload as the product ID.
        if (args is EventArgsOne<int> eventArgsOne) {
            var productId = eventArgsOne.param1;
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.product_sell, productId), true,
                1);
            CheckAllTasks(TaskEnum.product_sell);
        }
    }

    /// <summary>
    /// Every completed transaction counts as one greeting_customers step, and the payload is not
    /// read.
    /// </summary>
    [EventBinding("Event_OnTransactionCompleted")]
    private void OnGreetingCustomers(BaseEventArgs args) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.greeting_customers), true,
            1);
        CheckAllTasks(TaskEnum.greeting_customers);
    }

    #region 战斗系统

    [EventBinding("Battle_End")]
    private void OnChallengePass(BaseEventArgs args) {
        // Canceled battles and battles of type None are dropped before anything is counted. Only
        // PlayerWin counts: it adds one win for any battle type and also checks challenge_pass
        // when the battle type is Explore. EnemyWin, or any other result, changes nothing.
        if (args is EventArgsTwo<BattleType, BattleResult> eventArgsOne) {
            var battleType = eventArgsOne.param1;
            var battleResult = eventArgsOne.param2;
            if (battleResult == BattleResult.Canceled) return;
            if (battleType == BattleType.None) return;


            switch (battleResult) {
                case BattleResult.PlayerWin:
                    GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.win_battle_n_times),
                        true,
                        1);
                    CheckAllTasks(TaskEnum.win_battle_n_times);
                    // challenge_pass is only checked here and has no counter of its own in this
                    // class.
                    if (battleType == BattleType.Explore) CheckAllTasks(TaskEnum.challenge_pass);

                    break;
                case BattleResult.EnemyWin:
                    break;
            }
        }
    }

    #endregion

    /// <summary>
    /// Each fee event adds one to fee_get, whatever the payload holds.
    /// </summary>
    [EventBinding("Event_OnFee")]
    private void OnGetFee(BaseEventArgs args) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.fee_get), true, 1);
        CheckAllTasks(TaskEnum.fee_get);
    }

    [EventBinding("Event_OnEmployeeHired")]
    private void OnHireEmployee(BaseEventArgs args) {
        // Hiring is only checked; no counter is kept for hire_employee here.
        CheckAllTasks(TaskEnum.hire_employee);
    }

    [EventBinding("Loot_LootEnd")]
    private void OnLootEnd(BaseEventArgs args = null) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.dig_treasure_n_times), true,
            1);
        CheckAllTasks(TaskEnum.dig_treasure_n_times);
    }

    /// <summary>
    /// Two events share this handler, so using a skip-ad ticket counts exactly like a watched ad,
    /// each adding one to watch_ad_n_times.
    /// </summary>
    [EventBinding("AD_UseSkipADTicket")]
    [EventBinding("Event_AD_Watch_Success")]
    private void OnADWatchSuccess(BaseEventArgs args = null) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.watch_ad_n_times), true,
            1);
        CheckAllTasks(TaskEnum.watch_ad_n_times);
    }

    [EventBinding("Blueprint_OpenBlueprintChest")]
    private void OnPrintChestOpen(BaseEventArgs args) {
        // Of the three ints, only the middle one is used, as the amount. Opening 10 chests in one
        // event adds 10 in a single call.
        if (args is EventArgsThree<int, int, int> eventArgsOne) {
            var times = eventArgsOne.param2;
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.open_chest_n_times), true,
                times);
            CheckAllTasks(TaskEnum.open_chest_n_times);
        }
    }

    /// <summary>
    /// Each gear build event adds one to gear_build.
    /// </summary>
    [EventBinding("Blueprint_Gear_Build")]
    private void OnBlueprintGearBuild(BaseEventArgs args) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.gear_build), true, 1);
        CheckAllTasks(TaskEnum.gear_build);
    }

    [EventBinding("Blueprint_Gear_Decompose")]
    private void OnBlueprintGearDecompose(BaseEventArgs args) {
        // Acts only when the payload is EventArgsTwo<int, double>; any other payload leaves both
        // the counter and the check untouched.
        if (args is EventArgsTwo<int, double> eventArgsTwo) {
            var gearId = eventArgsTwo.param1;
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.gear_decompose), true,
                gearId);
            CheckAllTasks(TaskEnum.gear_decompose);
        }
    }

    /// <summary>
    /// Level changes for the player, shop and proficiency are only checked. These handlers keep no
    /// counter and ignore their payloads.
    /// </summary>
    [EventBinding("Player_Lv_Change")]
    private void OnPlayerLvChange(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.player_lv);
    }

    [EventBinding("Blueprint_ShopLv_Change")]
    private void OnShopLvChange(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.shop_lv);
    }

    [EventBinding("Blueprint_ProficiencyLv_Change")]
    private void OnShopProficiencyLvChange(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.proficiency_lv);
    }

    /// <summary>
    /// Manager level-ups follow the check, count, check order: manager_upgrade is evaluated before
    /// the counter rises, and manager_upgrade_n_times after it.
    /// </summary>
    [EventBinding("Manager_Lv_Change")]
    private void OnManagerUpgradeLv(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.manager_upgrade);
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.manager_upgrade_n_times),
            true, 1);
        CheckAllTasks(TaskEnum.manager_upgrade_n_times);
    }

    /// <summary>
    /// Renovation uses the same order: device_renovate is checked before the renovation counter is
    /// raised, and device_renovate_n_times after it.
    /// </summary>
    [EventBinding("DeviceRenovate_LvChange")]
    private void OnDeviceRenovate(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.device_renovate);
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.device_renovate_n_times), true,
            1);
        CheckAllTasks(TaskEnum.device_renovate_n_times);
    }

    [EventBinding("Event_UpgradePropNumChange")]
    private void OnUpgradePropCountChange(BaseEventArgs args) {
        // The payload is (id, gained, delta). A gain adds delta to the per-id actupgrade_prop_get
        // key with true. A cost adds delta to the per-id actupgrade_prop_cost key with false as
        // the second argument.
        if (args is EventArgsThree<int, bool, double> eventArgsThree) {
            var id = eventArgsThree.param1;
            var getOrCost = eventArgsThree.param2;
            var deltaNum = eventArgsThree.param3;
            if (getOrCost)
                GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.actupgrade_prop_get,
                    id), true, deltaNum);
            else GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.actupgrade_prop_cost,
                id), false, deltaNum);
            //估计不会同事进展两个，所以这里需要都更新下
            CheckAllTasks(TaskEnum.actupgrade_prop_get);
            // Both types are checked whichever branch ran.
            CheckAllTasks(TaskEnum.actupgrade_prop_cost);
        }
    }

    [EventBinding("Manager_ActiveAutomatic")]
    private void OnManagerAutomatic(BaseEventArgs args) {
        CheckAllTasks(TaskEnum.device_automation);
    }

    [EventBinding("Event_Money_Change")]
    private void OnCoinGet(BaseEventArgs args) {
        // Money changes count only while TerrainData reports the activity scene, and only gains
        // are counted. For example, earning 250 coins there adds 250 to coin_get, while spending
        // adds nothing.
        if (args is EventArgsTwo<bool, double> eventArgsTwo) {
            if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene) return;
            var isGet = eventArgsTwo.param1;
            var count = eventArgsTwo.param2;
            if (isGet) {
                GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.coin_get), true, count);
                CheckAllTasks(TaskEnum.coin_get);
            }
        }
    }

    [EventBinding("ActivityTerrain_MilestoneScoreChange")]
    private void OnMilestonePointGet(BaseEventArgs args) {
        // Only positive milestone score changes are counted; a zero or negative change does
        // nothing.
        if (args is EventArgsOne<double> eventArgsThree) {
            var count = eventArgsThree.param1;
            if (count > 0) {
                GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.milestonepoint_get), true,
                    count);
                CheckAllTasks(TaskEnum.milestonepoint_get);
            }
        }
    }

    [EventBinding("Event_OnSlotMachine_CostProp")]
    private void OnSlotMachinePlay(BaseEventArgs args) {
        // The amount comes from the slot machine's current multiple, not from the payload, so one
        // spin at multiple 3 adds 3 plays.
        var times = GameEntity.SlotMachine.GetSlotMachineMultiple();
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.play_slotMachine_times), true,
            times);
        CheckAllTasks(TaskEnum.play_slotMachine_times);
    }

    [EventBinding("Tactical_Draw_End")]
    private void OnGetTactical(BaseEventArgs args) {
        // The first int is the number drawn and the bool is unused. Draws of zero or fewer are
        // skipped.
        if (args is EventArgsTwo<int, bool> eventArgsTwo) {
            var count = eventArgsTwo.param1;
            if (count > 0) {
                GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.get_tactical_n_times),
                    true,
                    count);
                CheckAllTasks(TaskEnum.get_tactical_n_times);
            }
        }
    }

    [EventBinding("Event_PetBone_Change")]
    private void OnCostPetBone(BaseEventArgs args) {
        // Only pet bone spending with a positive amount is recorded under cost_petbone; gains and
        // zero amounts are ignored.
        if (args is EventArgsTwo<bool, double> eventArgsTwo) {
            var isGet = eventArgsTwo.param1;
            var count = eventArgsTwo.param2;
            if (!isGet) {
                if (count > 0) {
                    GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.cost_petbone), true,
                        count);
                    CheckAllTasks(TaskEnum.cost_petbone);
                }
            }
        }
    }
    
    /// <summary>
    /// Each successful general turntable reward counts as one play.
    /// </summary>
    [EventBinding("Event_Turntable_GeneralRewardSucc")]
    private void OnGetTurntableReward(BaseEventArgs args) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.play_turntable_times), true,
            1);
        CheckAllTasks(TaskEnum.play_turntable_times);
    }

    /// <summary>
    /// Bound to two events, with the int payload read as a dungeon type. The arena ID is skipped
    /// here because OnArenaTicketChange counts it. Every other type adds one under its own per-type
    /// play_dungeon_times key.
    /// </summary>
    [EventBinding("DungeonTicketConsume")]
    [EventBinding("OnEnterDungeon")]
    private void OnTicketConsume(BaseEventArgs args) {
        if (args is EventArgsOne<int> eventArgsOne) {
            var dungeonType = eventArgsOne.param1;
            if (dungeonType == ArenaCfgHelper.ARENA_DUNGEON_ID) return;
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.play_dungeon_times,
                    dungeonType),
                true, 1);
            CheckAllTasks(TaskEnum.play_dungeon_times);
        }
    }
    
    /// <summary>
    /// Listens only to DungeonTicketConsume and accepts only the arena ID. Together with the guard
    /// in OnTicketConsume, this means each DungeonTicketConsume payload is counted by exactly one
    /// of the two handlers.
    /// </summary>
    [EventBinding("DungeonTicketConsume")]
    private void OnArenaTicketChange(BaseEventArgs args) {
        if (args is EventArgsOne<int> eventArgsOne) {
            var dungeonType = eventArgsOne.param1;
            if (dungeonType != ArenaCfgHelper.ARENA_DUNGEON_ID) return;
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.play_arena_times), true, 1);
            CheckAllTasks(TaskEnum.play_arena_times);
        }
    }

    /// <summary>
    /// Only diamond spending counts, using the payload amount; gains are ignored.
    /// </summary>
    [EventBinding("Event_Diamond_Change")]
    private void OnCostDiamond(BaseEventArgs args) {
        if (args is EventArgsTwo<bool, double> eventArgsTwo) {
            var isGet = eventArgsTwo.param1;
            var count = eventArgsTwo.param2;
            if (!isGet) {
                GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.cost_diamond), true,
                    count);
                CheckAllTasks(TaskEnum.cost_diamond);
            }
        }
    }

    [EventBinding("Tactical_StrengthenCount")]
    private void OnTacticalStrengthen(BaseEventArgs args) {
        // The int payload is the number of strengthenings, added as-is to
        // strengthen_tactical_times.
        if (args is EventArgsOne<int> eventArgsOne) {
            var times = eventArgsOne.param1;
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.strengthen_tactical_times),
                true,
                times);
            CheckAllTasks(TaskEnum.strengthen_tactical_times);
        }
    }

    [EventBinding("LoadTerrain_OnLoadDone")]
    private void OnTerrainLoadDone(BaseEventArgs args) {
        // Loading a terrain counts as entering the activity terrain only when GameEntity.Terrain
        // marks it as an activity terrain; other loads record nothing.
        if (GameEntity.Terrain.IsActivityTerrain) {
            GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.enter_actterrain_times),
                true,
                1);
            CheckAllTasks(TaskEnum.enter_actterrain_times);
        }
    }

    [EventBinding("Event_OnlineMinutes_Change")]
    private void OnlineMinutesChange(BaseEventArgs args) {
        // Each change event adds one to online_minutes, and the payload is not read.
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.online_minutes), true,
            1);
        CheckAllTasks(TaskEnum.online_minutes);
    }

    /// <summary>
    /// Collecting AFK income, whether through props or by spending diamonds, counts as one
    /// collection.
    /// </summary>
    [EventBinding("Event_AFKIncome_OnPropGet")]
    [EventBinding("Event_AFKIncome_OnCostDiamondGet")]
    private void OnGetAFKIncome(BaseEventArgs args) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.get_afkincome_times), true,
            1);
        CheckAllTasks(TaskEnum.get_afkincome_times);
    }

    [EventBinding("Event_Watch_InvestorAd")]
    private void OnWatchInvestorAd(BaseEventArgs args) {
        // Each investor ad watched adds one to watch_investor_n_times.
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.watch_investor_n_times), true,
            1);
        CheckAllTasks(TaskEnum.watch_investor_n_times);
    }

    /// <summary>
    /// On a day change, the battle-pass daily statistics are reset first and the controller is
    /// re-initialised afterwards. No other task system is touched and no task is checked here.
    /// </summary>
    [EventBinding("Event_Time_Day_Change")]
    private void TaskOnDayChange(BaseEventArgs args) {
        //前台活跃的跨天之后，进行统一处理
        GameEntity.BattlePassTask.ResetDailyTaskStatistic();
        GameEntity.BattlePassTask.InitCtrl();
    }
    [EventBinding("Event_LoginSuccess")]
    private void BPTaskOnLoginIn(BaseEventArgs args) {
        // A login is counted only when the bool payload is true. A false flag, or any other
        // payload, records nothing.
        if (args is EventArgsOne<bool> eventArgsOne)
        {
            var needCounter = eventArgsOne.param1;
            if (needCounter)
            {
                GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.game_login_n_times), true, 1);
                CheckAllTasks(TaskEnum.game_login_n_times);
            }
            
        }

    }
    #region 主线

    [EventBinding("ActivityTerrain_CurLevelChange")]
    private void onActivityChallengeBossVictory(BaseEventArgs args) {
        //挑战boss并胜利
        CheckAllTasks(TaskEnum.finish_activity_level);
    }

    [EventBinding("UnlockTerrain")]
    private void OnTerrainUnlock(BaseEventArgs args) {
        //解锁领地面积
        CheckAllTasks(TaskEnum.terrain_unlock);
    }

    [EventBinding("Dungeon_Dungeon2Lv_Change")]
    private void OnDungeon2Pass(BaseEventArgs args) {
        //挑战地牢2次数
        CheckAllTasks(TaskEnum.dungeon2_pass_lv);
    }

    /// <summary>
    /// Unlike watch_ad_n_times, which OnADWatchSuccess counts, nothing is recorded for this type
    /// here; it is only checked.
    /// </summary>
    [EventBinding("AD_ADCountAdd")]
    private void OnWatchAD(BaseEventArgs args) {
        //看广告计数，使用非统计计数
        CheckAllTasks(TaskEnum.watch_ad_life_n_times);
    }

    /// <summary>
    /// Each pet chest opening adds one to pet_draw_n_times before the check.
    /// </summary>
    [EventBinding("Pet_Chest_Open")]
    private void OnDrawPet(BaseEventArgs args) {
        //抽宠物蛋
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.pet_draw_n_times), true,
            1);
        CheckAllTasks(TaskEnum.pet_draw_n_times);
    }

    /// <summary>
    /// Pet level, pet ownership and tactical unlocks are only checked, with no counter kept here.
    /// </summary>
    [EventBinding("Pet_Lv_Change")]
    private void OnPetLvUp(BaseEventArgs args) {
        //宠物等级
        CheckAllTasks(TaskEnum.pet_lv);
    }

    [EventBinding("Pet_OwnedCount_Change")]
    private void OnPetOwnedChange(BaseEventArgs args) {
        //拥有宠物及品质
        CheckAllTasks(TaskEnum.pet_owned_quality);
    }

    [EventBinding("Tactical_Unlock")]
    private void OnTacticalOwnedChange(BaseEventArgs args) {
        //拥有战术及品质
        CheckAllTasks(TaskEnum.tactical_owned_quality);
    }

    [EventBinding("MainTask_ProgressUpdate")]
    [EventBinding("MainTask_StatusChange")]
    private void OnMainTaskProgressUpdateOrStatusChange(BaseEventArgs args) {
        // Passes a series of gates in order: nothing happens in the activity scene, and the shown
        // task ID must be valid, not yet in the shown-tip set, and have a config entry. After
        // that, only gear_build and dig_treasure_n_times tasks react; other types fall through.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene) return;
        var showTaskID = GameEntity.MainTaskCtrl.ShowTaskID;
        if (!GameEntity.MainTaskCtrl.IsValidTaskID(showTaskID)) return;
        if (GameEntity.MainTaskCtrl.ShownTipIdsContains(showTaskID))
            return;
        var dataTask = MainTaskCfgHelper.GetTaskCfg(showTaskID);
        if (dataTask == null) return;
        var shownTaskType = TaskCfgHelper.GetTaskEnum(dataTask.TaskType);
        switch (shownTaskType) {
            // For a gear task, completion shows the bottom window's bubble unless the Terrain tab
            // is current. The main-task tip appears whenever the gear window is open, whether or
            // not the task is complete.
            case TaskEnum.gear_build:
                var gearProgress = dataTask.GetProgress(TaskSystemEnum.MainTask);
                if (gearProgress.isComplete)
                    if (GameEntity.MainTab.CurrentTab != MainTabEnum.Terrain)
                        GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().ShowTaskCompleteBubble(true);
                if (GameEntity.UICtrl.HasOpen<UIGearWindow>()) GameEntity.TipCtrl.TipMainTask(showTaskID);
                break;
            // Dig tasks use the same bubble rule, but the tip appears only while the Explore tab
            // is current.
            case TaskEnum.dig_treasure_n_times:
                var taskProgress = dataTask.GetProgress(TaskSystemEnum.MainTask);
                if (taskProgress.isComplete)
                    if (GameEntity.MainTab.CurrentTab != MainTabEnum.Terrain)
                        GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().ShowTaskCompleteBubble(true);
                if (GameEntity.MainTab.CurrentTab == MainTabEnum.Explore) GameEntity.TipCtrl.TipMainTask(showTaskID);
                break;
        }
    }

    [EventBinding("MainTask_AfterGetTaskAward")]
    private void OnMainTaskComplete(BaseEventArgs args) {
        // After a main task award is claimed outside the activity scene, complete_terrain_tasks is
        // checked; nothing is counted here.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene) return;
        CheckAllTasks(TaskEnum.complete_terrain_tasks);
    }
    #endregion
    

    #region 主管培养相关
    
    [EventBinding("Supervisor_LevelUp")]
    private void OnSupervisorLevelUp(BaseEventArgs args) {
        // Each supervisor level-up and star-up adds one to its own counter before the matching
        // check.
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.supervisor_levelUp), true, 1);
        CheckAllTasks(TaskEnum.supervisor_levelUp);
    }
    
    [EventBinding("Supervisor_StarUp")]
    private void OnSupervisorStarUp(BaseEventArgs args) {
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.supervisor_starUp), true, 1);
        CheckAllTasks(TaskEnum.supervisor_starUp);
    }
    
    [EventBinding("Supervisor_CommonDraw")]
    private void OnSupervisorCommonDraw(BaseEventArgs args) {
        // The draw count comes from the int payload, so a ten-draw carrying 10 adds 10. Any other
        // payload returns early without a check. The super draw handler below works the same way.
        if (!(args is EventArgsOne<int> eventArgsOne)) {
            return;
        }
        var count = eventArgsOne.param1;
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.supervisor_CommonDraw), true, count);
        CheckAllTasks(TaskEnum.supervisor_CommonDraw);
    }
    
    [EventBinding("Supervisor_SuperDraw")]
    private void OnSupervisorSuperDraw(BaseEventArgs args) {
        if (!(args is EventArgsOne<int> eventArgsOne)) {
            return;
        }
        var count = eventArgsOne.param1;
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(TaskEnum.supervisor_SuperDraw), true, count);
        CheckAllTasks(TaskEnum.supervisor_SuperDraw);
    }
    #endregion
}
