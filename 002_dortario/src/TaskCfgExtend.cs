/*
 * Extension methods on Data_Task turn a task config row into what the task UI needs: an icon path,
 * a localized description, award details, an unlock check, and a jump action that sends the player
 * to a screen where the task can be advanced. Most methods read the row's TaskType string as a
 * TaskEnum, switch on it, and take ids and counts from TaskParams, casting its elements to int
 * where needed. Icon and description first use an explicit TaskIcon or TaskDesc, and only derive a
 * value from the type when IsStringEmpty reports that field as absent. DoJump switches main tabs
 * through SetOpenTab, which shows a lock tip and reports failure when a tab is locked.
 * IsSystemUnlock repeats several of DoJump's tab and system checks without acting on them.
 */
using Dortario;
using Dortario.PB;
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class TaskCfgExtend
{
    /// <summary>
    /// 是否OK当前数据库ID
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public static bool IsValidTaskID(this int taskId)
    {
        // Delegates entirely to the task controller, so validity is whatever TaskCtrl decides for
        // this id; the extension only lets callers write taskId.IsValidTaskID().
        return GameEntity.TaskCtrl.IsValidTaskID(taskId);
    }

    ///任务是否属于设计相关的
    private static readonly System.Collections.Generic.HashSet<TaskEnum> m_DeviceAndProductTaskSet
        = new System.Collections.Generic.HashSet<TaskEnum>()
            {
                TaskEnum.device_unlock,
                TaskEnum.device_upgrade,
                TaskEnum.product_create,
                TaskEnum.product_sell
            };

    /// <summary>
    /// 获取任务icon
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public static string GetTaskIconPath(this Data_Task cfg)
    {
        // Starts empty so that any path that assigns nothing returns string.Empty. This covers the
        // explicitly iconless types, the logged default case, and an exception caught below.
        string taskIcon = string.Empty;
        try
        {
            // A configured TaskIcon always wins over the type-based lookup. IsStringEmpty also
            // treats the literal "x" as not configured.
            if (!IsStringEmpty(cfg.TaskIcon))
            {
                taskIcon = cfg.TaskIcon;
            }
            else
            {
                // Enum.Parse throws on a TaskType that is not a TaskEnum name. Here the outer
                // catch logs the message and the method returns the empty string.
                TaskEnum taskEnum = (TaskEnum)Enum.Parse(typeof(TaskEnum), cfg.TaskType);
                switch (taskEnum)
                {
                    case TaskEnum.device_unlock:
                    case TaskEnum.device_upgrade:
                    case TaskEnum.product_create:
                    case TaskEnum.product_sell:
                        // TaskParams holds doubles; the first one is truncated to the device id,
                        // e.g. 12.0 gives 12. An empty TaskParams throws IndexOutOfRange, which
                        // the catch below turns into an empty icon.
                        int deviceId = (int)cfg.TaskParams[0];

                        // If the device has a dressed gear equip, the equip's icon is shown.
                        // Otherwise the icon comes from the product config looked up by the same
                        // device id.
                        if (BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(deviceId, out int equipId, out EquipQuality quality))
                        {
                            taskIcon = EquipCfgHelper.GetEquipIconPath(equipId);
                        }
                        else
                        {
                            taskIcon = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId).IconPath();
                        }
                        break;
                    //问候客人
                    case TaskEnum.greeting_customers:
                        taskIcon = "Assets/ResBundles/UITextures/Task/Icon_Mission1.png";
                        break;
                    //挑战通关
                    case TaskEnum.challenge_pass:
                        taskIcon = "Assets/ResBundles/UITextures/Task/Icon_Mission2.png";
                        break;
                    //服务费
                    case TaskEnum.fee_get:
                        taskIcon = "Assets/ResBundles/UITextures/Task/Icon_Mission3.png";
                        break;
                    //招募员工
                    case TaskEnum.hire_employee:
                        taskIcon = EmployeeCfgHelper.GetEmployeeIconPath((int)cfg.TaskParams[0]);
                        break;
                    //全部升级
                    case TaskEnum.upgrade_all:
                        taskIcon = "Assets/ResBundles/UITextures/Task/Icon_Mission4.png";
                        break;
                    //N次升级（沙盘）
                    case TaskEnum.update_device_n_times:
                        // The icon depends on the activity scene the terrain data currently
                        // reports, not on anything in the task row.
                        taskIcon = ActivityTerrainCfgHelper.GetTaskIconPath_update_device(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
                        break;
                    //升级管理员
                    case TaskEnum.manager_upgrade:
                        taskIcon = ManagerCfgHelper.GetManagerAvatarPath((int)cfg.TaskParams[0]);
                        break;
                    //N次管理员升级
                    case TaskEnum.manager_upgrade_n_times:
                        taskIcon = ActivityTerrainCfgHelper.GetCurManagerPieceIconPath();
                        break;
                    //设备改造
                    case TaskEnum.device_renovate:
                    case TaskEnum.device_renovate_n_times:
                        taskIcon = ActivityTerrainCfgHelper.GetTaskIconPath_device_renovate(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
                        break;
                    //获取升级材料
                    case TaskEnum.actupgrade_prop_get:
                    case TaskEnum.actupgrade_prop_cost:
                        // The icon is that of the upgrade prop configured for the current activity
                        // scene, so getting and spending the prop show the same image.
                        taskIcon = GamePropCfgHelper.GetPropsIconPath(ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentActivityScene));
                        break;
                    // 获得自动化
                    case TaskEnum.device_automation:
                        taskIcon = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Activity1_Mission3.png";
                        break;
                    //获得x金币
                    case TaskEnum.coin_get:
                        // Fixed prop ids are passed straight to GamePropCfgHelper here and in the
                        // cases below; the row's TaskParams are not read.
                        taskIcon = GamePropCfgHelper.GetPropsIconPath(1);
                        break;
                    //获得x个沙盘挑战点
                    case TaskEnum.milestonepoint_get:
                        taskIcon = ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
                        break;
                    case TaskEnum.play_slotMachine_times:
                        // This is the only case that returns directly instead of falling through
                        // to the shared return. When the current sandbox has no slot machine data
                        // it logs and returns "".
                        var slotMachineData = GameEntity.SlotMachine.GetSlotMachineData();
                        if (slotMachineData == null)
                        {
                            Debug.LogError("当前沙盘没有老虎机哦！");
                            return "";
                        }
                        // The icon comes from the slot machine's CostPropIds field, passed as is
                        // to GetPropsIconPath.
                        return GamePropCfgHelper.GetPropsIconPath(slotMachineData.CostPropIds);
                    //完成N次活动关卡挑战
                    case TaskEnum.finish_activity_level:
                        taskIcon = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/Common/Icon_Activity5_Mission3.png";
                        break;
                    //获得N个战术装备
                    case TaskEnum.get_tactical_n_times:
                        taskIcon = GamePropCfgHelper.GetPropsIconPath(5);
                        break;
                    //消耗N点宠物骨粉
                    case TaskEnum.cost_petbone:
                        taskIcon = GamePropCfgHelper.GetPropsIconPath(9);
                        break;
                    //挖宝N次
                    case TaskEnum.dig_treasure_n_times:
                        taskIcon = GamePropCfgHelper.GetPropsIconPath(3);
                        break;
                    case TaskEnum.gear_build:
                        taskIcon = "Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Icon_Main_Forge.png";
                        break;
                    // These types have no icon by design and return string.Empty without logging.
                    // This keeps them apart from the default case, which logs an error for types
                    // that nobody has handled yet.
                    case TaskEnum.terrain_unlock:
                    case TaskEnum.dungeon2_pass_lv:
                    case TaskEnum.watch_ad_life_n_times:
                    case TaskEnum.pet_draw_n_times:
                    case TaskEnum.pet_lv:
                    case TaskEnum.pet_owned_quality:
                    case TaskEnum.tactical_owned_quality:
                    case TaskEnum.complete_terrain_tasks:
                        taskIcon = string.Empty;
                        break;
                    //请补充条件
                    default:
                        // Unhandled types log the TaskType and still return the empty string.
                        // Adding a TaskEnum value without a case here only produces this log.
                        Debug.LogError("请补充逻辑:" + cfg.TaskType);
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // Only the exception message is logged, not the stack trace. taskIcon keeps whatever
            // it held before the throw.
            Debug.LogError(ex.Message);
        }

        return taskIcon;
    }

    /// <summary>
    /// 获取描述
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public static string GetTaskDesc(this Data_Task cfg)
    {
        // The whole lookup is wrapped so that a bad row yields a readable placeholder string
        // instead of an exception in the UI.
        try
        {
            // Only the explicit-TaskDesc branch assigns key. Every handled case in the switch
            // returns on its own, so key reaches the final return either translated or still null
            // from the default case.
            string key = null;
            if (!IsStringEmpty(cfg.TaskDesc))
            {
                key = GameEntity.LanguageCtrl.GetById(cfg.TaskDesc);
            }
            else
            {
                // When no explicit TaskDesc is set, the task type's Desc is used as the language
                // key. The values from TaskParams become its format arguments.
                string taskType = TaskCfgHelper.GetTaskTypeCfg(cfg.TaskType).Desc;
                string unlockDesc;
                string deviceName;
                int value;
                // Unlike the icon and jump methods, the enum comes from TaskCfgHelper.GetTaskEnum
                // rather than Enum.Parse.
                TaskEnum taskEnum = TaskCfgHelper.GetTaskEnum(cfg.TaskType);
                switch (taskEnum)
                {
                    //解锁道具X
                    //使用X自动化改造
                    case TaskEnum.device_unlock:
                    case TaskEnum.device_automation:
                        int deviceId = (int)cfg.TaskParams[0];
                        // With the Blueprint system unlocked and the player outside an activity
                        // scene, the device table name is used as returned, without a GetById
                        // call. In every other situation the product's Name() key is translated
                        // through LanguageCtrl.
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint)
                            && !GameEntity.DataCtrl.TerrainData.IsInActivityScene)
                        {
                            unlockDesc = DeviceCfgHelper.GetDeviceTableNameByDeviceId(deviceId);
                        }
                        else
                        {
                            Data_Product product = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId);
                            unlockDesc = GameEntity.LanguageCtrl.GetById(product.Name());
                        }
                        // The type's Desc key receives one argument, the device or product name.
                        return GameEntity.LanguageCtrl.GetById(taskType, unlockDesc);
                    //升级X到X级
                    case TaskEnum.device_upgrade:
                        int upgradeDeviceId = (int)cfg.TaskParams[0];
                        // The level stays a double and is passed to GetById as a double, while the
                        // counts in other cases are cast to int first. For TaskParams {12, 5} the
                        // arguments are the device name and 5.0.
                        double upgradeDeviceLevel = cfg.TaskParams[1];
                        string upgradeDeviceName;
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint)
           && !GameEntity.DataCtrl.TerrainData.IsInActivityScene)
                        {
                            upgradeDeviceName = DeviceCfgHelper.GetDeviceTableNameByDeviceId(upgradeDeviceId);
                        }
                        else
                        {
                            Data_Product product = DeviceCfgHelper.GetProductCfgByDeviceId(upgradeDeviceId);
                            upgradeDeviceName = GameEntity.LanguageCtrl.GetById(product.Name());

                        }
                        return GameEntity.LanguageCtrl.GetById(taskType, upgradeDeviceName, upgradeDeviceLevel);
                    //改造全部设备
                    //完成X次沙盘里程碑任务
                    case TaskEnum.upgrade_all:
                    case TaskEnum.complete_terrain_tasks:
                        // These descriptions take no arguments; the localized type text is used as
                        // is.
                        return GameEntity.LanguageCtrl.GetById(taskType);
                    //雇佣X角色
                    case TaskEnum.hire_employee:
                        deviceName = EmployeeCfgHelper.GetEmployeeName((int)cfg.TaskParams[0]);
                        return GameEntity.LanguageCtrl.GetById(taskType, deviceName);
                    //制作X等级X制作品X个
                    //销售X等级X制作品X个
                    case TaskEnum.product_create:
                    case TaskEnum.product_sell:
                        int deviceId2 = (int)cfg.TaskParams[0];
                        int sellCount = (int)cfg.TaskParams[1];
                        string sellName;

                        // Same equip-or-product choice as the icon. For TaskParams {7, 20} the
                        // arguments are the equip or product name and 20.
                        if (BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(deviceId2, out int equipId, out EquipQuality quality))
                        {
                            sellName = EquipCfgHelper.GetEquipName(equipId);
                        }
                        else
                        {
                            string sellNameKey = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId2).Name();
                            sellName = GameEntity.LanguageCtrl.GetById(sellNameKey);
                        }

                        return GameEntity.LanguageCtrl.GetById(taskType, sellName, sellCount);
                    case TaskEnum.challenge_pass:
                    case TaskEnum.terrain_unlock:
                        // Both params are passed as bare ints, and no name is looked up.
                        int firstParam = (int)cfg.TaskParams[0];
                        int secondParam = (int)cfg.TaskParams[1];
                        return GameEntity.LanguageCtrl.GetById(taskType, firstParam, secondParam);
                    //招募调查员
                    //服务费X
                    case TaskEnum.greeting_customers:
                    case TaskEnum.fee_get:
                    //参与X次竞技场
                    //竞技场挑战里程碑（初胜）
                    //竞技场挑战里程碑（累胜）
                    //竞技场挑战里程碑（连胜）
                    //竞技场挑战里程碑（初购）
                    //登录游戏*X次
                    //升级沙盘中任意设备X次
                    //解锁沙盘中任意设备X次
                    //打开任意宝箱*X次
                    //挖宝*X次
                    //成功挑战N次史诗或以上stage
                    //开启逃离或进行挑战n次
                    //改造了任意N个设备*N次
                    //挖宝N次
                    case TaskEnum.Arena_FirstVictory:
                    case TaskEnum.Arena_VictoryCount:
                    case TaskEnum.Arena_WinStreak:
                    case TaskEnum.Arena_FirstBuy:
                    case TaskEnum.game_login_n_times:
                    case TaskEnum.update_device_n_times:
                    case TaskEnum.unlock_device_n_times:
                    case TaskEnum.open_chest_n_times:
                    case TaskEnum.watch_ad_n_times:
                    case TaskEnum.dig_treasure_n_times:
                    case TaskEnum.win_battle_n_times:
                    case TaskEnum.gear_build:
                    case TaskEnum.gear_decompose:
                    //角色X
                    //上供销商X
                    //成长到X
                    //ManagerUpgradeNTimes美化N次
                    //DeviceRenovateNTimes改造N次
                    //获取N个战术装备
                    //消耗N点宠物骨粉
                    //进行X次老虎机
                    //进行X次竞技场
                    //消耗X水晶
                    //强化N次战术装备
                    //进入沙盘N次
                    //在线X分钟
                    // 完成离线收益X次
                    //观看投资商X次
                    case TaskEnum.player_lv:
                    case TaskEnum.shop_lv:
                    case TaskEnum.proficiency_lv:
                    case TaskEnum.manager_upgrade_n_times:
                    case TaskEnum.device_renovate_n_times:
                    case TaskEnum.get_tactical_n_times:
                    case TaskEnum.cost_petbone:
                    case TaskEnum.play_turntable_times:
                    case TaskEnum.play_arena_times:
                    case TaskEnum.cost_diamond:
                    case TaskEnum.strengthen_tactical_times:
                    case TaskEnum.enter_actterrain_times:
                    case TaskEnum.online_minutes:
                    case TaskEnum.get_afkincome_times:
                    case TaskEnum.watch_investor_n_times:
                    case TaskEnum.dungeon2_pass_lv:
                    case TaskEnum.watch_ad_life_n_times:
                    case TaskEnum.pet_draw_n_times:
                    case TaskEnum.pet_lv:
                    case TaskEnum.supervisor_levelUp:
                    case TaskEnum.supervisor_starUp:
                    case TaskEnum.supervisor_CommonDraw:
                    case TaskEnum.supervisor_SuperDraw:
                        // Every type in this long group uses only the first param, truncated to
                        // int, as the single format argument. For example, a count of 30.0 becomes
                        // 30.
                        value = (int)cfg.TaskParams[0];
                        return GameEntity.LanguageCtrl.GetById(taskType, value);
                    //升级X到X等级
                    case TaskEnum.manager_upgrade:
                        int targetManagerId = (int)cfg.TaskParams[0];
                        int upgradeManagerLv = (int)cfg.TaskParams[1];
                        string upgradeManagerName =
                            GameEntity.LanguageCtrl.GetById(ManagerCfgHelper.GetManagerCfg(targetManagerId).managerName);
                        return GameEntity.LanguageCtrl.GetById(taskType, upgradeManagerName, upgradeManagerLv);
                    //成功改造N次X设备
                    case TaskEnum.device_renovate:
                        int targetDeviceId = (int)cfg.TaskParams[0];
                        int renovateCount = (int)cfg.TaskParams[1];
                        // Unlike device_unlock and device_upgrade, this always uses the translated
                        // product name, with no check for Blueprint or activity scene.
                        string renovateDeviceName = GameEntity.LanguageCtrl.GetById(DeviceCfgHelper.GetProductCfgByDeviceId(targetDeviceId).Name());
                        return GameEntity.LanguageCtrl.GetById(taskType, renovateDeviceName, renovateCount);
                    //获取升级材料（次数
                    //消耗升级材料（次数
                    case TaskEnum.actupgrade_prop_get:
                    case TaskEnum.actupgrade_prop_cost:
                        // The amount is formatted as currency text instead of cast to int, so
                        // large counts show in the game's compact style.
                        string propCount = cfg.TaskParams[0].ConvertCurrencyFormatDynamic();
                        // The prop name comes from the upgrade prop of the current activity scene,
                        // matching the icon chosen for these types.
                        string propName = GamePropCfgHelper.GetPropName(ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentActivityScene));
                        return GameEntity.LanguageCtrl.GetById(taskType, propName, propCount);
                    //获得x金币
                    //获得x个沙盘挑战点
                    case TaskEnum.coin_get:
                    case TaskEnum.milestonepoint_get:
                        string coinDes = cfg.TaskParams[0].ConvertCurrencyFormatDynamic();
                        return GameEntity.LanguageCtrl.GetById(taskType, coinDes);
                    //进行x次老虎机
                    case TaskEnum.play_slotMachine_times:
                        string count = cfg.TaskParams[0].ConvertCurrencyFormatDynamic();
                        // The count is formatted before the slot machine check, but on the null
                        // path it is discarded along with the "" result.
                        var slotMachineData = GameEntity.SlotMachine.GetSlotMachineData();
                        if (slotMachineData == null)
                        {
                            Debug.LogError("当前沙盘没有老虎机哦！");
                            return "";
                        }
                        // Slot machine ids 1 and 2 replace the type's Desc with fixed language
                        // keys. Any other id keeps the original Desc key.
                        if (slotMachineData.Id == 1)
                        {
                            taskType = "TerrainTask_35";
                        }
                        else if (slotMachineData.Id == 2)
                        {
                            taskType = "TerrainTask_36";
                        }
                        return GameEntity.LanguageCtrl.GetById(taskType, count);
                    //完成N次活动关卡挑战
                    case TaskEnum.finish_activity_level:
                        int activity = (int)cfg.TaskParams[0];
                        int finishCount = (int)cfg.TaskParams[1];
                        return GameEntity.LanguageCtrl.GetById(taskType, activity, finishCount);
                    //累计挑战30次抗争之历练中的第1个副本
                    case TaskEnum.play_dungeon_times:
                        int dungeonId = (int)cfg.TaskParams[0];
                        int dungeonTargetCount = (int)cfg.TaskParams[1];
                        string dungeonName = DungeonCfgHelper.GetDungeonName(dungeonId);
                        return GameEntity.LanguageCtrl.GetById(taskType, dungeonName, dungeonTargetCount);
                    //拥有N个紫色宠物
                    case TaskEnum.pet_owned_quality:
                    //拥有N个紫色战术装备
                    case TaskEnum.tactical_owned_quality:
                        int targetOwendQualit = (int)cfg.TaskParams[0];
                        // The second param is cast double to int to EquipQuality. Its quality name
                        // follows the count in the argument order, the reverse of the name-first
                        // cases above.
                        string qualityName = EquipQualityCfgHelper.GetQualityName((EquipQuality)(int)cfg.TaskParams[1]);
                        return GameEntity.LanguageCtrl.GetById(taskType, targetOwendQualit, qualityName);
                    //请补充条件
                    default:
                        // Unhandled types log the TaskType and break. The method then returns key,
                        // which is still null on this path.
                        Debug.LogError("请补充逻辑: TaskType:" + cfg.TaskType);
                        break;
                }
            }
            return key;
        }
        catch (Exception) { return string.Format("task {0} error:{1}!", cfg.ID, cfg.TaskType); }
    }

    /// <summary>
    /// 获取奖励数据
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public static BasePropDetail[] GetAwardData(this Data_Task cfg)
    {
        //这检测下奖励不一致的配置
        if (cfg.TaskAwards.Length != cfg.TaskAwardNums.Length)
        {
            // When the award id and amount arrays differ in length, the row is treated as having
            // no rewards. For example, 2 ids with 3 amounts gives an empty array instead of a
            // partial pairing.
            return new BasePropDetail[0];
        }
        else
        {
            // The lengths are equal at this point, so Create can pair TaskAwards[i] with
            // TaskAwardNums[i].
            return BasePropDetail.Create(cfg.TaskAwards, cfg.TaskAwardNums);
        }
    }

    /// <summary>
    /// 跳转
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public static void DoJump(this Data_Task cfg)
    {
        // The guide check fires on every jump, before the type is parsed, so it still runs for
        // rows whose TaskType fails to parse.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.OnTaskJump);

        // Enum.Parse is not guarded here, so an unknown TaskType throws out of DoJump before any
        // windows are closed.
        TaskEnum taskEnum = (TaskEnum)Enum.Parse(typeof(TaskEnum), cfg.TaskType);

        // All windows close before routing. The later GetOpenWindow calls therefore find only
        // windows that exist after this point, and their null-conditional calls skip the action
        // when none is open.
        GameEntity.UICtrl.CloseAllWindow();
        // The type-based routing runs only when JumpType is zero or negative. For positive values,
        // DoJump ends after the guide check and the window close.
        if (cfg.JumpType <= 0)
        {
            switch (taskEnum)
            {
                //调查员（沙盘没处理
                case TaskEnum.greeting_customers:
                case TaskEnum.game_login_n_times:
                case TaskEnum.watch_ad_n_times:
                    // These types have no destination; the jump just closes the open windows.
                    break;
                //设备升级
                //解锁设备
                case TaskEnum.device_unlock:
                case TaskEnum.device_upgrade:
                    // The first param is the device id to click, using the same 0.2f argument as
                    // the other ClickDevice calls.
                    GameEntity.Device.ClickDevice((int)cfg.TaskParams[0], 0.2f);
                    break;
                //雇佣员工
                case TaskEnum.hire_employee:
                    // The upgrades window receives the remaining terrain upgrades for the current
                    // terrain id as its only open argument.
                    GameEntity.UICtrl.OpenWindow<UITerrainUpgradesWindow>(new object[] { TerrainCfgHelper.GetRemainTerrainUpgrades(GameEntity.Terrain.CurrentTerrainId) });
                    break;
                //升级一个设备（盘面左右顺序）
                case TaskEnum.upgrade_all:
                    // The current scene comes from TerrainData here, while hire_employee above
                    // reads GameEntity.Terrain.CurrentTerrainId.
                    int currTerrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
                    int[] deviceIds = DeviceCfgHelper.GetAllDeviceIdInTerrain(currTerrainId);
                    var data = GameEntity.DataCtrl.TerrainData;
                    // Devices are scanned in the order GetAllDeviceIdInTerrain returns them, and
                    // only the first one below its max level is clicked. For levels {10/10, 3/10}
                    // the second device is clicked. When every device is at max, nothing happens.
                    foreach (int deviceId in deviceIds)
                    {
                        if (data.GetDeviceLvlById(currTerrainId, deviceId) < DeviceCfgHelper.GetDeviceMaxLvl(deviceId))
                        {
                            GameEntity.Device.ClickDevice(deviceId, 0.2f);
                            // This break leaves only the foreach. The break after the loop then
                            // leaves the switch.
                            break;
                        }
                    }
                    break;
                //N次升级设备建造成本*等级最小的可建造设备
                case TaskEnum.update_device_n_times:
                    // When no device qualifies, a tip is shown with the Tips_17 text, translated
                    // through LanguageCtrl first.
                    Device upgradeDevice = GameEntity.Device.GetLeastCostUpgradeDevice();
                    if (upgradeDevice != null) { upgradeDevice.OnClick(); }
                    else
                    {
                        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_17"));
                    }
                    break;
                case TaskEnum.unlock_device_n_times:
                    Device unlockDevice = GameEntity.Device.GetALockedDevice();
                    if (unlockDevice != null) { unlockDevice.OnClick(); }
                    else
                    {
                        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_16"));
                    }
                    break;
                case TaskEnum.dig_treasure_n_times:
                    // SetOpenTab returns false after showing the tab lock tip. The explore finger
                    // is played only when the tab is available.
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        GameEntity.UICtrl.GetOpenWindow<UIExploreWindow>()?.PlayExploreFinger();
                    }
                    break;
                case TaskEnum.challenge_pass:
                case TaskEnum.win_battle_n_times:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        GameEntity.UICtrl.GetOpenWindow<UIExploreWindow>()?.PlayBattleFinger(0.75f);
                    }
                    break;
                //随机宝箱
                case TaskEnum.open_chest_n_times:
                    GameEntity.Store.JumpToShop(StoreProductEnum.ws_chest_1);
                    break;
                //熟练度升级N次
                case TaskEnum.proficiency_lv:
                    GameEntity.UICtrl.OpenWindow<UITechnicLevelWindow>(null);
                    break;
                case TaskEnum.manager_upgrade:
                    // The id is read before the window opens and captured by the callback, which
                    // sets it on the window instance.
                    int managerId = (int)cfg.TaskParams[0];
                    GameEntity.UICtrl.OpenWindow<UIManagerDetailWindow>(win =>
                    {
                        win.ManagerID = managerId;
                    }, null);
                    break;
            //管理员升级N次
            case TaskEnum.manager_upgrade_n_times:
                // Both types open the Manager_Act tab, with -1 for both extra arguments.
                case TaskEnum.actupgrade_prop_cost:
                    GameEntity.MainTab.SetTab(MainTabEnum.Manager_Act, -1, -1);
                    break;
                case TaskEnum.device_renovate:
                    int renoateDeviceId = (int)cfg.TaskParams[0];
                    // Here the second SetTab argument carries the target device id, while the
                    // _n_times variant below passes -1.
                    GameEntity.MainTab.SetTab(MainTabEnum.Device_Act, renoateDeviceId, -1);
                    break;
                case TaskEnum.device_renovate_n_times:
                    GameEntity.MainTab.SetTab(MainTabEnum.Device_Act, -1, -1);
                    break;
                //获取升级材料
                case TaskEnum.actupgrade_prop_get:
                    // A device is clicked only if some device gives the upgrade prop as a star
                    // reward. Otherwise the jump only closes windows.
                    if (ActivityTerrainCfgHelper.TryGetADeviceHaveUpgradePropAsStarReward(out int deviceId3))
                        GameEntity.Device.ClickDevice(deviceId3, 0.2f);
                    break;
                case TaskEnum.device_automation:

                    // 升级自动化
                    var automationDeviceId = (int)cfg.TaskParams[0];
                    // The window is keyed by the manager configured for the task's device, not by
                    // the device itself.
                    var managerId2 = ManagerCfgHelper.GetManagerCfgByDeviceId(automationDeviceId).managerID;
                    GameEntity.UICtrl.OpenWindow<UIManagerAutomaticWindow>(win =>
                    {
                        win.ManagerID = managerId2;
                    }, null);
                    break;
                //竞技场挑战里程碑（初购）
                case TaskEnum.Arena_FirstBuy:
                    GameEntity.MainTab.SetTab(MainTabEnum.Store, -1, -1);
                    break;
                //竞技场3项，引导一致打开竞技场挑战界面出任务面板
                case TaskEnum.Arena_FirstVictory:
                case TaskEnum.Arena_VictoryCount:
                case TaskEnum.Arena_WinStreak:
                    // The arena milestone task and milestone windows are closed explicitly, on top
                    // of CloseAllWindow above. No other window is opened for these types.
                    GameEntity.UICtrl.CloseWindow<UIArenaMilestoneTaskWindow>();
                    GameEntity.UICtrl.CloseWindow<UIArenaMilestoneWindow>();
                    break;
                //完成x次老虎机
                case TaskEnum.play_slotMachine_times:
                    GameEntity.SlotMachine.OpenWindow();
                    break;
                //完成N次活动关卡挑战
                case TaskEnum.finish_activity_level:
                    // This acts only if the activity main window is open after the close above;
                    // otherwise the call is skipped.
                    GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>()?.TaskDoJumpChallengeBtn();
                    break;
                //获得N个战术装备
                case TaskEnum.get_tactical_n_times:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Tactical))
                        {
                            // The lottery window opens from the equip window's open callback, so
                            // it comes up after, and on top of, the tactical equip window.
                            GameEntity.UICtrl.OpenWindow<UITacticalEquipWindow>(_ =>
                            {
                                GameEntity.UICtrl.OpenWindow<UITacticalBoxLotteryWindow>();
                            });
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Tactical);
                        }
                    }
                    break;
                //消耗N点宠物骨粉
                case TaskEnum.cost_petbone:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Pet))
                        {
                            // A player with no pets gets the pet box window to draw one; otherwise
                            // the pet list window opens. pet_lv and pet_owned_quality below use
                            // the same rule.
                            if (GameEntity.DataCtrl.Pet.PetUidList.Length == 0)
                            {
                                GameEntity.UICtrl.OpenWindow<UIPetBoxWindow>();
                            }
                            else
                            {
                                GameEntity.UICtrl.OpenWindow<UIPetWindow>();
                            }
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Pet);
                        }
                    }

                    break;
                //获得N个宠物
                case TaskEnum.pet_draw_n_times:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Pet))
                        {
                            GameEntity.UICtrl.OpenWindow<UIPetBoxWindow>();
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Pet);
                        }
                    }
                    break;
                //拥有N个紫色宠物
                case TaskEnum.pet_lv:
                case TaskEnum.pet_owned_quality:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Pet))
                        {
                            if (GameEntity.DataCtrl.Pet.PetUidList.Length == 0)
                            {
                                GameEntity.UICtrl.OpenWindow<UIPetBoxWindow>();
                            }
                            else
                            {
                                GameEntity.UICtrl.OpenWindow<UIPetWindow>();
                            }

                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Pet);
                        }
                    }
                    break;
                //打造X品质装备
                case TaskEnum.gear_build:
                    // The result is ignored, because no further action depends on the tab opening.
                    SetOpenTab(MainTabEnum.GearBag);
                    break;
                case TaskEnum.play_turntable_times:
                    GameEntity.UICtrl.OpenWindow<UITurntableWindow>(null);
                    break;
                case TaskEnum.play_dungeon_times:
                    if (SetOpenTab(MainTabEnum.Challenge))
                    {
                        int dungeonId = (int)cfg.TaskParams[0];
                        // The dungeon's own system id decides the unlock, and the lock tip names
                        // that system, not the Challenge tab.
                        SystemIDEnum dungeonSystem = DungeonCfgHelper.GetDungeonSysID(dungeonId);
                        if (GameEntity.SystemCtrl.IsSystemUnlock(dungeonSystem))
                        {
                            GameEntity.UICtrl.OpenWindow<UIDungeonDetailWindow>(win =>
                            {
                                // InitView is started through Coroutine(), and the callback does
                                // not wait for it to finish.
                                win.InitView(dungeonId)
                                    .Coroutine();
                            }, null);
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(dungeonSystem);
                        }
                    }

                    break;
                //参与X次竞技场
                case TaskEnum.play_arena_times:
                    if (SetOpenTab(MainTabEnum.Challenge))
                    {
                        // EnterArena is started through Coroutine() once the Challenge tab is set.
                        GameEntity.Arena.EnterArena()
                            .Coroutine();
                    }
                    break;
                case TaskEnum.cost_diamond:
                    // JumpToShop returns false when the jump fails. The Tips_4 key is then passed
                    // to Tip as is, without LanguageCtrl.
                    if(!GameEntity.Store.JumpToShop(StoreProductEnum.ws_consumable_1))
                    {
                        GameEntity.TipCtrl.Tip("Tips_4");
                    }
                    break;
                case TaskEnum.strengthen_tactical_times:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Tactical))
                        {
                            GameEntity.UICtrl.OpenWindow<UITacticalEquipWindow>();
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Tactical);
                        }
                    }
                    break;
                case TaskEnum.enter_actterrain_times:
                    // This check matches IsSystemUnlock for this type. The system must be unlocked
                    // and the activity terrain state must be Open, or the Common_91 tip shows and
                    // the case ends.
                    if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActivityTerrain)
                        || GameEntity.ActivityTerrain.State != ActivityTerrainState.Open)
                    {
                        GameEntity.TipCtrl.Tip("Common_91");
                        break;
                    }

                    var openMainWin = GameEntity.UICtrl.GetOpenMainWindow();
                    // The finger is shown only when the open main window is a MainWindow; for any
                    // other main window, nothing happens.
                    if (openMainWin is MainWindow)
                    {
                        (openMainWin as MainWindow).ShowActivityTerrainItemFinger();
                    }
                    break;
                case TaskEnum.get_afkincome_times:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Afkincome))
                        {
                            GameEntity.UICtrl.OpenWindow<UIAFKIncomeWindow>();
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Afkincome);
                        }
                    }
                    break;
                //拥有N个紫色战术装备
                case TaskEnum.tactical_owned_quality:
                    if (SetOpenTab(MainTabEnum.Explore))
                    {
                        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Tactical))
                        {
                            GameEntity.UICtrl.OpenWindow<UITacticalEquipWindow>();
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Tactical);
                        }
                    }
                    break;
                //解锁指定地图
                case TaskEnum.terrain_unlock:
                    SetOpenTab(MainTabEnum.Terrain);
                    break;
                //[dungeon2_pass_lv] 通关X抗争之历练副本X等级
                case TaskEnum.dungeon2_pass_lv:
                    if (SetOpenTab(MainTabEnum.Challenge))
                    {
                        // The dungeon id is fixed at 2, not read from TaskParams, and
                        // IsSystemUnlock uses the same id for this type.
                        int dungeonId = 2;
                        SystemIDEnum dungeonSystem = DungeonCfgHelper.GetDungeonSysID(dungeonId);
                        if (GameEntity.SystemCtrl.IsSystemUnlock(dungeonSystem))
                        {
                            GameEntity.UICtrl.OpenWindow<UIDungeonDetailWindow>(win =>
                            {
                                win.InitView(dungeonId)
                                    .Coroutine();
                            }, null);
                        }
                        else
                        {
                            GameEntity.TipCtrl.SystemLockTip(dungeonSystem);
                        }
                    }
                    break;
                //观看广告，为自己获取一个工作员次
                case TaskEnum.watch_ad_life_n_times:
                    SetOpenTab(MainTabEnum.Terrain);
                    break;
                //累计提升冒险者等级
                case TaskEnum.player_lv:
                    SetOpenTab(MainTabEnum.Explore);
                    break;
                //提升商店规模到x阶
                case TaskEnum.shop_lv:
                    SetOpenTab(MainTabEnum.GearBag);
                    break;
                //提升【编号3角色】到X级
                case TaskEnum.supervisor_levelUp:
                    // supervisor_levelUp and supervisor_starUp both go to the supervisor
                    // inventory, and the two draw types below both go to the draw shop.
                    GameEntity.Supervisor.JumpToSupervisorInventory();
                    break;
                //提升【编号11角色】到X阶
                case TaskEnum.supervisor_starUp:
                    GameEntity.Supervisor.JumpToSupervisorInventory();
                    break;
                //进行一次普通卡池抽卡
                case TaskEnum.supervisor_CommonDraw:
                    GameEntity.Supervisor.JumpToDrawShop();
                    break;
                //进行一次赞助卡池抽卡
                case TaskEnum.supervisor_SuperDraw:
                    GameEntity.Supervisor.JumpToDrawShop();
                    break;
                //请补充条件
                default:
                    // Types without a case, including the description-only ones, jump nowhere
                    // beyond closing windows.
                    break;
            }

        }
    }

    /// <summary>
    /// 设置主界面标签；返回false表示设置失败（多半是由标签未解锁引起的）
    /// </summary>
    /// <param name="tab"></param>
    /// <returns></returns>
    private static bool SetOpenTab(MainTabEnum tab)
    {
        // A locked tab shows the lock tip and reports false, so callers skip their follow-up
        // actions.
        if (!MainTabCfgHelper.IsTabUnlock(tab))
        {
            GameEntity.TipCtrl.TabLockTip(tab);
            return false;
        }
        // SetTab is called only on a change of tab. Returning true when the tab is already current
        // still lets callers continue.
        if (!GameEntity.MainTab.CurrentTab.Equals(tab))
        {
            GameEntity.MainTab.SetTab(tab);
        }
        return true;
    }
    public static bool IsSystemUnlock(this Data_Task cfg)
    {
        // As in DoJump, an unknown TaskType makes Enum.Parse throw to the caller.
        TaskEnum taskEnum = (TaskEnum)Enum.Parse(typeof(TaskEnum), cfg.TaskType);
        switch (taskEnum)
        {
            //竞技场挑战
            case TaskEnum.play_arena_times:
                // Arena tasks need both the Challenge tab and the Arena system. DoJump for
                // play_arena_times checks only the tab before entering the arena.
                return MainTabCfgHelper.IsTabUnlock(MainTabEnum.Challenge)
                    && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Arena);
            case TaskEnum.enter_actterrain_times:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActivityTerrain)
                    && GameEntity.ActivityTerrain.State == ActivityTerrainState.Open;
            case TaskEnum.play_dungeon_times:
                // The unlock follows the system of the dungeon named by the first param, matching
                // the check DoJump makes for this type.
                SystemIDEnum dungeonSystem = DungeonCfgHelper.GetDungeonSysID((int)cfg.TaskParams[0]);
                return GameEntity.SystemCtrl.IsSystemUnlock(dungeonSystem);
            //打造X品质装备
            case TaskEnum.gear_build:
                return MainTabCfgHelper.IsTabUnlock(MainTabEnum.GearBag);
            //挖宝N次
            case TaskEnum.dig_treasure_n_times:
                return MainTabCfgHelper.IsTabUnlock(MainTabEnum.Explore);
            //获得N个战术装备
            case TaskEnum.get_tactical_n_times:
            //拥有N个紫色战术装备
            case TaskEnum.tactical_owned_quality:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Tactical);
            //消耗x水晶
            case TaskEnum.cost_diamond:
                return MainTabCfgHelper.IsTabUnlock(MainTabEnum.Store);
            //获得N个宠物
            case TaskEnum.pet_draw_n_times:
            //拥有N个紫色宠物
            case TaskEnum.pet_lv:
            case TaskEnum.pet_owned_quality:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Pet);
            //[dungeon2_pass_lv] 通关X抗争之历练副本X等级
            case TaskEnum.dungeon2_pass_lv:
                // Uses the same fixed dungeon id 2 as the dungeon2_pass_lv jump.
                SystemIDEnum dungeonSystem2 = DungeonCfgHelper.GetDungeonSysID(2);
                return GameEntity.SystemCtrl.IsSystemUnlock(dungeonSystem2);
            case TaskEnum.none:
            // Every type without a case, and none, counts as unlocked.
            default:
                // 其他任务暂时默认开启
                return true;
        }
    }

    // ------------------- private ------------------- //

    private static bool IsStringEmpty(string path)
    {
        // The comparison is exact and case-sensitive. Only null, "" or the literal "x" count as
        // empty, so " " or "X" would be used as a real value.
        return string.IsNullOrEmpty(path) || path == "x";
    }

    /// <summary>
    /// 判断是否是设备（蓝图）或制造品任务
    /// </summary>
    public static bool IsDeviceOrProductTask(this Data_Task cfg)
    {
        // A null row is reported as not a device or product task instead of throwing.
        if (cfg == null)
        {
            return false;
        }

        TaskEnum taskEnum = TaskCfgHelper.GetTaskEnum(cfg.TaskType);

        // Membership is decided by the four types in m_DeviceAndProductTaskSet. These are the same
        // four that share the equip-or-product icon branch.
        return m_DeviceAndProductTaskSet.Contains(taskEnum);
    }

    /// <summary>
    /// 判断设备（蓝图）或制造品任务和设备栏位是否相关
    /// </summary>
    /// <param name="cfg"></param>
    /// <param name="slotId"></param>
    /// <returns></returns>
    public static bool IsDeviceOrProductTaskRelatedToSlotId(this Data_Task cfg, int slotId)
    {
        if (cfg == null)
        {
            return false;
        }
        // Only device and product tasks carry a device id in TaskParams[0], so other types never
        // reach the slot check.
        if (!cfg.IsDeviceOrProductTask())
        {
            return false;
        }

        // The first param is truncated to the device id, and BlueprintCfgHelper decides whether
        // that device belongs to the slot.
        return BlueprintCfgHelper.IsDeviceIdRelatedToSlotId((int)cfg.TaskParams[0], slotId);
    }
}
