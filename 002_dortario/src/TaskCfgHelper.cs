/*
 * Holds the task-type table and maps each task type to the key under which its progress statistic
 * is counted. Init loads the type configs into three lookups (enum to config, table string to
 * enum, enum to table string), and MainTaskCfgHelper and other callers read type configs through
 * GetTaskTypeCfg. The statistic-key methods turn a task type plus its parameters into a key
 * string, inserting the first parameter for product and dungeon tasks so each product or dungeon
 * gets its own key. IsStatisticDataCanChange stops counting for systems that are only live while
 * their event is open.
 */
using System;
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;

public static class TaskCfgHelper
{
    /// <summary>
    /// Values containing {0} are format templates filled by GetStatisticKeyIDByTask; callers
    /// receive the string value, not the constant name, so UpgradePropGetTimesKey yields
    /// "UpgradeGetTimesKey".
    /// </summary>
    public const string ProductCreateKey = "ProductCreateKey_{0}";//产品生产
    public const string ProductSellKey = "ProductSellKey_{0}"; //产品售卖
    public const string GreetingCustomersKey = "GreetingCustomers";//接待客户
    public const string FeeGetKey = "FeeGetKey";//运营收入
    public const string GameLoginTimesKey = "GameLoginTimesKey"; //登录游戏

    public const string UpdateDeviceTimesKey = "UpdateDeviceTimesKey";//刷新次数
    public const string UnlockDeviceTimesKey = "UnlockDeviceTimesKey";//解锁次数


    public const string OpenChestTimesKey = "OpenChestTimesKey"; //开宝箱
    public const string WatchAdTimesKey = "WatchAdTimesKey"; //看广告
    public const string DigTreasureTimesKey = "DigTreasureTimesKey"; //挖宝次数
    public const string WinBattleTimesKey = "WinBattleTimesKey";//ue战胜次数
    public const string BuildGearTimesKey = "BuildGearTimesKey";//打造次数
    public const string DecomposeGearTimesKey = "DecomposeGearTimesKey"; //装备分解
    public const string ManagerUpgradeTimesKey = "ManagerUpgradeTimesKey";//强化次数
    public const string DeviceRenovateTimesKey = "DeviceRenovateTimesKey";//设备改造次数
    public const string UpgradePropGetTimesKey = "UpgradeGetTimesKey"; //获得强化道具次数
    public const string UpgradePropCostTimesKey = "UpgradeCostTimesKey"; //强化消耗强化道具次数

    public const string CoinGetTimesKey = "CoinGetTimesKey";//获得金币次数
    public const string MilestonePointGetTimesKey = "MilestoneGetTimesKey";//获得里程碑积分次数
    public const string SlotMachineTimesTimerKey = "SlotMachineTimesTimerKey";//打工次数
    public const string GetTacticalTimesKey = "GetTacticalTimesKey";//获得谋略卡次数
    public const string CostPetBoneKey = "CostPetBoneKey";//消耗瑞龙骨次数
    public const string PlayTurntable_TimesKey = "PlayTurntable_TimesKey";//转盘
    public const string PlayDungeonTimesKey = "PlayDungeonTimesKey_{0}";//武道会胜利
    public const string PlayArenaTimesKey = "PlayArenaTimesKey";//武道会胜利
    public const string CostDiamondKey = "CostDiamondKey";//消耗钻石
    public const string StrengthenTacticalTimesKey = "StrengthenTacticalTimesKey";//强化谋略卡
    public const string EnterActTerrainTimesKey = "EnterActTerrainTimesKey";//活动大环境
    public const string OnlineMinutesKey = "OnlineMinutesKey";
    public const string GetAFKIncomeTimesKey = "GetAFKIncomeTimesKey";//获得挂机收益次数
    public const string WatchInvestorTimesKey = "WatchInvestorTimesKey";//查看投资者次数

    public const string SupervisorLevelUp = "SupervisorLevelUp";//督工升级
    public const string SupervisorStarUp = "SupervisorStarUp";//督工升胜
    public const string SupervisorCommonDraw = "SupervisorCommonDraw";//督工普通抽奖
    public const string SupervisorSuperDraw = "SupervisorSuperDraw";//督工卡池抽奖

    #region 任务表格相关的数据
    /// <summary>
    /// Filled only by Init; every row is added to all three maps, so they stay consistent.
    /// </summary>
    private static Dictionary<TaskEnum, Data_TaskType> m_TaskTypeDic = new();

    private static Dictionary<string, TaskEnum> m_String2EnumDic = new();

    private static Dictionary<TaskEnum, string> m_Enum2StringDic = new();

    /// <summary>
    /// A repeated enum value or type string makes Dictionary.Add throw and stops loading the
    /// remaining rows, so each must be unique in the table.
    /// </summary>
    public static void Init(Data_TaskType[] taskTypeCfg)
    {
        foreach (Data_TaskType cfg in taskTypeCfg)
        {
            var taskEnum = cfg.TaskType;
            var taskTypeString = cfg.TypeString;
            m_TaskTypeDic.Add(taskEnum, cfg);
            m_String2EnumDic.Add(taskTypeString, taskEnum);
            m_Enum2StringDic.Add(taskEnum, taskTypeString);
        }
    }

    /// <summary>
    /// Maps the table's TypeString, not the C# enum name, to the enum; unknown strings give
    /// TaskEnum.none.
    /// </summary>
    public static TaskEnum GetTaskEnum(string taskType)
    {
        if (m_String2EnumDic.ContainsKey(taskType))
        {
            return m_String2EnumDic[taskType];
        }
        return TaskEnum.none;
    }

    public static string GetTaskTypeString(TaskEnum taskType)
    {
        if (m_Enum2StringDic.ContainsKey(taskType))
        {
            return m_Enum2StringDic[taskType];
        }
        return string.Empty;
    }

    /// <summary>
    /// Logs and returns default when the type is missing, which includes TaskEnum.none from an
    /// unmatched string unless the table defines none.
    /// </summary>
    public static Data_TaskType GetTaskTypeCfg(TaskEnum taskType)
    {
        if (m_TaskTypeDic.ContainsKey(taskType))
        {
            return m_TaskTypeDic[taskType];
        }
        Debug.LogError($"不存在的任务类型：{taskType}！");
        return default;
    }

    /// <summary>
    /// Resolves through the table-string mapping, so a string absent from the table ends in the
    /// error branch above.
    /// </summary>
    public static Data_TaskType GetTaskTypeCfg(string taskType)
    {
        return GetTaskTypeCfg(GetTaskEnum(taskType));
    }

    /// <summary>
    /// 玩法类型任务的进度是否可以更新
    /// </summary>
    public static bool IsStatisticDataCanChange(TaskSystemEnum system)
    {
        // Systems not listed here always count.
        switch (system)
        {
            case TaskSystemEnum.SprintActTask: //隔月养成，未开启则不计数
                return SprintActCfgHelper.IsRankActOpen();
            case TaskSystemEnum.SevenDay: //七日挑战，未开启则不计数
                return GameEntity.SevenDay.IsOpen();
            default:
                return true;
        }
    }



    /// <summary>
    /// 数据统计用的key需要根据任务参数
    /// </summary>
    public static string GetStatisticKeyIDByTask(TaskEnum taskType,double[] paramArray)
    {
        // Null or empty params are passed on as an empty int array.
        if (paramArray == null || paramArray.Length == 0)
            return GetStatisticKeyIDByTask(taskType, Array.Empty<int>());
        int[] array = new int[paramArray.Length];
        for (int i = 0; i < paramArray.Length; i++)
        {
            // The cast truncates toward zero: 1001.0 becomes 1001 and 3.9 becomes 3.
            array[i] = (int)paramArray[i];
        }
        return GetStatisticKeyIDByTask(taskType, array);
    }

    /// <summary>
    /// 数据统计用的key需要根据任务参数
    /// </summary>
    public static string GetStatisticKeyIDByTask(TaskEnum taskType, params int[] paramArray)
    {
        // Product creation and sale append paramArray[0], so product_sell with 7 gives
        // "ProductSellKey_7"; play_dungeon_times likewise appends paramArray[0]. Every other
        // listed type maps to a fixed key whatever the parameters.
        switch (taskType)
        {
            case TaskEnum.product_create:
                return string.Format(ProductCreateKey, paramArray[0]);
            case TaskEnum.product_sell:
                return string.Format(ProductSellKey, paramArray[0]);
            case TaskEnum.greeting_customers:
                return GreetingCustomersKey;
            case TaskEnum.fee_get:
                return FeeGetKey;
            case TaskEnum.update_device_n_times:
                return UpdateDeviceTimesKey;
            case TaskEnum.unlock_device_n_times:
                return UnlockDeviceTimesKey;
            case TaskEnum.game_login_n_times:
                return GameLoginTimesKey;
            case TaskEnum.open_chest_n_times:
                return OpenChestTimesKey;
            case TaskEnum.watch_ad_n_times:
                return WatchAdTimesKey;
            case TaskEnum.dig_treasure_n_times:
                return DigTreasureTimesKey;
            case TaskEnum.win_battle_n_times:
                return WinBattleTimesKey;
            case TaskEnum.gear_build:
                return BuildGearTimesKey;
            case TaskEnum.gear_decompose:
                return DecomposeGearTimesKey;
            case TaskEnum.manager_upgrade_n_times:
                return ManagerUpgradeTimesKey;
            case TaskEnum.device_renovate_n_times:
                return DeviceRenovateTimesKey;
            case TaskEnum.actupgrade_prop_get:
                return UpgradePropGetTimesKey;
            case TaskEnum.actupgrade_prop_cost:
                return UpgradePropCostTimesKey;
            case TaskEnum.coin_get:
                return CoinGetTimesKey;
            case TaskEnum.milestonepoint_get:
                return MilestonePointGetTimesKey;
            case TaskEnum.play_slotMachine_times:
                return SlotMachineTimesTimerKey;
            case TaskEnum.get_tactical_n_times:
                return GetTacticalTimesKey;
            case TaskEnum.cost_petbone:
                return CostPetBoneKey;
            case TaskEnum.play_turntable_times:
                return PlayTurntable_TimesKey;
            case TaskEnum.play_dungeon_times:
                return string.Format(PlayDungeonTimesKey, paramArray[0]);
            case TaskEnum.play_arena_times:
                return PlayArenaTimesKey;
            case TaskEnum.cost_diamond:
                return CostDiamondKey;
            case TaskEnum.strengthen_tactical_times:
                return StrengthenTacticalTimesKey;
            case TaskEnum.enter_actterrain_times:
                return EnterActTerrainTimesKey;
            case TaskEnum.online_minutes:
                return OnlineMinutesKey;
            case TaskEnum.get_afkincome_times:
                return GetAFKIncomeTimesKey;
            case TaskEnum.watch_investor_n_times:
                return WatchInvestorTimesKey;
            case TaskEnum.pet_draw_n_times:
            	// This type uses its own enum name as its key.
            	return taskType.ToString();
            case TaskEnum.supervisor_levelUp:
            	return SupervisorLevelUp;
            case TaskEnum.supervisor_starUp:
            	return SupervisorStarUp ;
            case TaskEnum.supervisor_CommonDraw:
                return SupervisorCommonDraw;
            case TaskEnum.supervisor_SuperDraw:
                return SupervisorSuperDraw;
            default:
                // Unlisted types log an error but still get a key, the enum name, so counting can
                // continue.
                Debug.LogError($"未处理的实时统计的任务：{taskType}");
                return taskType.ToString();
        }
    }

    /// <summary>
    /// 通过字符串获取任务的统计ID
    /// </summary>
    public static string GetStatisticKeyIDByTask(string type, int[] paramArray)
    {
        TaskEnum taskEnum = TaskEnum.none;
        // Enum.TryParse matches C# enum names, not the table TypeString used by GetTaskEnum; a
        // failed parse returns an empty key.
        if (!Enum.TryParse(type, out taskEnum))
        {
            return string.Empty;
        }
        return GetStatisticKeyIDByTask(taskEnum, paramArray);
    }
    #endregion
}
