/*
 * Static lookup tables for sprint activities, built by Init from raw config arrays and then
 * queried by the UI, the comparers and the red-dot checks. Main, rank, gift, circle and exchange
 * configs are keyed by the server sprint-act id, and task configs by task id. Player progress,
 * such as buy and exchange counts, is read from GameEntity.DataCtrl keyed by the activity enum
 * cast to int. Most getters log an error and return null on a missing id. The red-dot methods
 * combine config limits with those counts to decide whether an open activity has something to
 * claim, buy or exchange.
 */
using System.Collections.Generic;
using Dortario;
using Dortario.PB;
using UnityEngine;

public static class SprintActCfgHelper
{
    /// <summary>
    /// Configs are keyed by server sprint-act id; circles are keyed by sprint-act id and then by
    /// circle id.
    /// </summary>
    private static Dictionary<int, Data_SprintAct> cfgDic = new Dictionary<int, Data_SprintAct>();
    private static Dictionary<int, List<Data_SprintAct_Rank>> rankCfgDic = new Dictionary<int, List<Data_SprintAct_Rank>>();
    private static Dictionary<int, List<Data_SprintAct_Gift>> giftCfgDic = new Dictionary<int, List<Data_SprintAct_Gift>>();
    private static Dictionary<int, Data_SprintAct_Task> taskCfgDic = new Dictionary<int, Data_SprintAct_Task>();
    private static Dictionary<int, Dictionary<int, Data_SprintAct_Circle>> circleCfgDic = new Dictionary<int, Dictionary<int, Data_SprintAct_Circle>>();
    private static Dictionary<int, List<Data_SprintAct_Convert>> convertCfgDic = new Dictionary<int, List<Data_SprintAct_Convert>>();
    public static Data_SprintAct_Consts Consts;

    /// <summary>
    /// Holds every activity enum seen in the main configs, deduplicated by the set; GetDispAct
    /// walks it.
    /// </summary>
    public static HashSet<ActivityIdEnum> SprintActEnums = new HashSet<ActivityIdEnum>();

    /// <summary>
    /// Main, task and circle configs keep the first entry for a repeated key, while rank, gift and
    /// exchange configs append to per-activity lists in array order. Init adds to whatever the
    /// tables already hold.
    /// </summary>
    public static void Init(Data_SprintAct[] cfgs,
        Data_SprintAct_Rank[] rankCfgs, Data_SprintAct_Gift[] giftCfgs,
        Data_SprintAct_Task[] taskCfgs, Data_SprintAct_Circle[] circleCfgs,
        Data_SprintAct_Convert[] covertCfgs, Data_SprintAct_Consts[] constCfgs)
    {
        foreach (var cfg in cfgs)
        {
            if (!cfgDic.ContainsKey(cfg.Id))
            {
                cfgDic.Add(cfg.Id, cfg);
            }
            SprintActEnums.Add(cfg.ActivityIdEnum);
        }

        foreach (var cfg in rankCfgs)
        {
            var list = rankCfgDic.GetOrAdd(cfg.SprintActId);
            list.Add(cfg);
        }
        
        foreach (var cfg in giftCfgs)
        {
            var list = giftCfgDic.GetOrAdd(cfg.SprintActId);
            list.Add(cfg);
        }
        
        foreach (var cfg in taskCfgs)
        {
            if (!taskCfgDic.ContainsKey(cfg.ID))
            {
                taskCfgDic.Add(cfg.ID, cfg);
            }
        }
        
        foreach (var cfg in circleCfgs)
        {
            var dic = circleCfgDic.GetOrAdd(cfg.SprintActId);
            if (!dic.ContainsKey(cfg.CircleId))
            {
                dic.Add(cfg.CircleId, cfg);
            }
        }
        
        foreach (var cfg in covertCfgs)
        {
            var list = convertCfgDic.GetOrAdd(cfg.SprintActId);
            list.Add(cfg);
        }

        // Only the first consts row is kept; an empty array throws IndexOutOfRangeException.
        Consts = constCfgs[0];
    }
    
    public static Data_SprintAct GetSprintActCfg(int sprintActId)
    {
        if (cfgDic.TryGetValue(sprintActId, out var cfg))
        {
            return cfg;
        }

        Debug.LogError($"不存在sprintActId:{sprintActId}的配置！");
        return null;
    }

    /// <summary>
    /// This getter and the following field getters read the lookup result directly, so an unknown
    /// id logs an error and then throws NullReferenceException.
    /// </summary>
    public static string GetSprintActName(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.Name;
    }
    
    public static string GetSprintActDesc(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.Desc;
    }
    
    public static ActivityIdEnum GetSprintActEnum(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.ActivityIdEnum;
    }

    public static string GetSprintActSamllBanner(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.SamllBanner;
    }

    public static string GetSprintActBigBanner(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.BigBanner;
    }
    
    public static int GetStarUpGetNum(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.StarUpGetNum;
    }
    
    public static int GetCostDimaondGetNum(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.CostDimaondGetNum;
    }
    
    public static int[] GetServeCustomerGetNum(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.ServeCustomerGetNum;
    }

    public static SystemIDEnum GetSystemIdEnum(int sprintActId)
    {
        var cfg = GetSprintActCfg(sprintActId);
        return cfg.systemOpenID;
    }

    public static List<Data_SprintAct_Rank> GetRankCfgs(int sprintActId)
    {
        if (rankCfgDic.TryGetValue(sprintActId, out var cfgs))
        {
            return cfgs;
        }

        Debug.LogError($"不存在sprintActId:{sprintActId}的Rank配置！");
        return null;
    }
    
    public static Data_SprintAct_Rank GetRankCfg(int sprintActId, int rank)
    {
        // Returns the first config, in config order, whose inclusive RankRange contains rank; for
        // example, ranges [1,3] and [4,10] map rank 4 to the second. Unknown activities and
        // unmatched ranks give null without logging.
        if (!rankCfgDic.TryGetValue(sprintActId, out var cfgs))
        {
            return null;
        }
        foreach (var cfg in cfgs)
        {
            if (rank >= cfg.RankRange[0] && rank <= cfg.RankRange[1])
            {
                return cfg;
            }
        }

        return null;
    }
    
    public static List<Data_SprintAct_Gift> GetGiftCfgs(int sprintActId)
    {
        if (giftCfgDic.TryGetValue(sprintActId, out var cfgs))
        {
            return cfgs;
        }
        
        Debug.LogError($"不存在sprintActId:{sprintActId}的Gift配置！");
        return null;
    }
    
    /// <summary>
    /// Returns the first gift with an equal Paytag in list order, or null when the activity or tag
    /// is unknown.
    /// </summary>
    public static Data_SprintAct_Gift GetGiftCfgByPaytag(int sprintActId, string paytag)
    {
        var cfgs = GetGiftCfgs(sprintActId);
        if (cfgs == null)
        {
            return null;
        }

        foreach (var cfg in cfgs)
        {
            if (cfg.Paytag == paytag)
            {
                return cfg;
            }
        }
        return null;
    }
    
    public static Data_SprintAct_Gift GetGiftCfgByGiftId(int sprintActId, int giftId)
    {
        var cfgs = GetGiftCfgs(sprintActId);
        if (cfgs == null)
        {
            return null;
        }

        foreach (var cfg in cfgs)
        {
            if (cfg.Id == giftId)
            {
                return cfg;
            }
        }
        return null;
    }

    /// <summary>
    /// An unmatched gift id logs and returns 0, which the buy checks and the gift comparer then
    /// treat as a limit already reached.
    /// </summary>
    public static int GetGiftLimitNum(int sprintActId, int giftId)
    {
        var cfgs = GetGiftCfgs(sprintActId);
        foreach (var cfg in cfgs)
        {
            if(cfg.Id == giftId)
            {
                return cfg.LimitNum;
            }
        }

        Debug.LogError($"Cannot find id={giftId} in current gift cfgs");
        return 0;
    }

    public static Data_SprintAct_Task GetTaskCfg(int taskId)
    {
        if (taskCfgDic.TryGetValue(taskId, out var cfg))
        {
            return cfg;
        }
        
        Debug.LogError($"不存在taskId:{taskId}的任务配置！");
        return null;
    }
    
    public static Data_SprintAct_Circle GetCircleCfg(int sprintActId, int circleId)
    {
        if (circleCfgDic.TryGetValue(sprintActId, out var cfgs))
        {
            if (cfgs.TryGetValue(circleId, out var cfg))
            {
                return cfg;
            }
        }
        
        Debug.LogError($"不存在sprintActId:{sprintActId},circleId:{circleId}的circle配置！");
        return null;
    }
    
    /// <summary>
    /// A missing circle gives an empty array instead of null, so callers can iterate directly.
    /// </summary>
    public static int[] GetCircleTasks(int sprintActId, int circleId)
    {
        var cfg = GetCircleCfg(sprintActId, circleId);
        if(cfg == null)
        {
            return new int[]{};
        }
        return cfg.Tasks;
    }
    
    /// <summary>
    /// Counts distinct circle ids for the activity; -1 marks an activity with no circle configs.
    /// </summary>
    public static int GetSprintCircleNum(int sprintActId)
    {
        if(circleCfgDic.TryGetValue(sprintActId, out var circles))
        {
            return circles.Count;
        }

        return -1;
    }

    public static List<Data_SprintAct_Convert> GetConvertCfgs(int sprintActId)
    {
        if (convertCfgDic.TryGetValue(sprintActId, out var cfgs))
        {
            return cfgs;
        }
        
        Debug.LogError($"不存在sprintActId:{sprintActId}的Convert配置！");
        return null;
    }
    
    /// <summary>
    /// Matches on the exchange entry's id; a missing item logs the same message as a missing
    /// activity.
    /// </summary>
    public static Data_SprintAct_Convert GetConvertCfg(int sprintActId, int itemId)
    {
        if (convertCfgDic.TryGetValue(sprintActId, out var cfgs))
        {
            foreach(var cfg in cfgs)
            {
                if(cfg.id == itemId)
                {
                    return cfg;
                }
            }
        }

        Debug.LogError($"不存在sprintActId:{sprintActId}的Convert配置！");
        return null;
    }

    public static int GetConvertLimitNum(int sprintActId, int itemId)
    {
        var cfg = GetConvertCfg(sprintActId, itemId);
        return cfg.LimitNum;
    }

    /// <summary>
    /// Keeps enums whose activity currently exists and is in neither the CountDown nor the End
    /// state; the order follows the set's enumeration.
    /// </summary>
    public static IReadOnlyList<ActivityIdEnum> GetDispAct()
    {
        var list = new List<ActivityIdEnum>();
        foreach (var activId in SprintActEnums)
        {
            var actInfo = GameEntity.SprintActCtrl.TryGetSprintAct(activId, out var info);
            if (actInfo && info.State != SprintActState.CountDown && info.State != SprintActState.End)
            {
                list.Add(activId);
            }
        }
        
        return list;
    }

    public static int GetGiftLimitNum(SprintAct info, int giftId)
    {
        return GetGiftLimitNum(info.ServerSprintActId, giftId);
    }

    /// <summary>
    /// Player counts are keyed by the activity enum cast to int, whereas the limit uses
    /// ServerSprintActId.
    /// </summary>
    public static int GetGiftBuyNum(SprintAct info, int giftId)
    {
        return GameEntity.DataCtrl.SprintAct.GetGiftBuyCount((int)info.activityId, giftId);
    }

    public static int GetGiftBuyLeftNum(SprintAct info, int giftId)
    {
        int buyNum = GetGiftBuyNum(info, giftId);
        var limitNum = GetGiftLimitNum(info, giftId);
        // The result is clamped at zero; for example, a limit of 3 with 5 bought gives -2, which
        // is returned as 0.
        var res = limitNum - buyNum;
        if (res < 0)
        {
            res = 0;
        }
        return res;
    }
    
    //是否有免费礼包未领取
    public static bool IsFreeGiftCanReceive(SprintAct act)
    {
        var cfgs = GetGiftCfgs(act.ServerSprintActId);
        if (cfgs == null)
        {
            return false;
        }

        foreach (var cfg in cfgs)
        {
            // Only Free-type gifts count here; a free gift is claimable while its bought count is
            // below its limit.
            if (cfg.SprintActLimitType == SprintActLimitType.Free)
            {
                var buyNum = GetGiftBuyNum(act, cfg.Id);
                var limitNum = GetGiftLimitNum(act, cfg.Id);
                if (buyNum < limitNum)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //是否有可以换购的道具
    public static bool IsAnyConvertItemCanReceive(SprintAct act)
    {
        // Exchanges raise the red dot only for the SprintAct_Active activity.
        if (act.activityId != ActivityIdEnum.SprintAct_Active)
        {
            return false;
        }
        
        var actbase = GetSprintActCfg(act.ServerSprintActId);
        var cfgs = GetConvertCfgs(act.ServerSprintActId);
        if(cfgs == null)
        {
            return false;
        }
        foreach(var cfg in cfgs)
        {
            if (IsConvertCanReceive(cfg, act))
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsConvertCanReceive(Data_SprintAct_Convert cfg, SprintAct act)
    {
        if (cfg == null)
        {
            return false;
        }
        // A limit of zero or less never allows exchanging here, while the exchange comparer treats
        // the same value as unlimited.
        if (cfg.LimitNum <= 0)
        {
            return false;
        }
        var num = GameEntity.BackpackCtrl.GetPropsCount(cfg.PropId, true);
        var getNum = GameEntity.DataCtrl.SprintAct.GetConvertCount((int)act.activityId, cfg.id);
        var limitNum = SprintActCfgHelper.GetConvertLimitNum(act.ServerSprintActId, cfg.id);
        // Both the exchange count and the props held must allow it; for example, a limit of 2, 1
        // exchanged, and 5 held with a cost of 3 gives true.
        var res1 = getNum < limitNum;
        //消耗支持小数
        var res2 = num >= cfg.CostNum;
        return res1 && res2;
    }

    //道具是否能购买
    public static bool IsAnyGiftCanBuy(SprintAct act)
    {
        var cfgs = GetGiftCfgs(act.ServerSprintActId);
        if (cfgs == null)
        {
            return false;
        }
        foreach (var cfg in cfgs)
        {
            // Unlike the free-gift check, gifts of every limit type count here.
            var buyNum = GetGiftBuyNum(act, cfg.Id);
            var limitNum = GetGiftLimitNum(act, cfg.Id);
            if (buyNum < limitNum)
            {
                return true;
            }
        }
        return false;
    }

    //是否有可以领取的冲榜任务
    public static bool IsAnyTaskCanGetReward(SprintAct act)
    {
        var curTasks = act.GetCurTasks();
        foreach (var taskId in curTasks)
        {
            var cfg = GetTaskCfg(taskId);
            // The claimed state is looked up with the fixed key 4, not act.activityId; a task
            // counts once it is complete but not yet claimed.
            var isGet = GameEntity.DataCtrl.SprintAct.TaskIsGetReward(4, taskId);
            if (cfg.GetProgress(TaskSystemEnum.SprintActTask).isComplete && !isGet)
            {
                return true;
            }
        }
        return false;
    }

    //是否冲榜任务
    public static bool IsCircleCanGetReward(SprintAct act)
    {
        // Returns true when every task of the current circle is claimed but that circle's own
        // reward is not; the circle number is also read with key 4.
        var circleNum = GameEntity.DataCtrl.SprintAct.GetCircleNum(4);
        var isGetReward = GameEntity.DataCtrl.SprintAct.CircleIsGetReward(4, circleNum);
        var isAllGetReward = act.CircleTasksIsAllGetReward();
        return isAllGetReward && !isGetReward;
    }

    //单个活动活动是否有红点

    public static bool IsSprintActHasRed(SprintAct actInfo)
    {
        // A null or non-Open activity never shows a dot, and activity enums other than the two
        // handled below fall through to false.
        if (actInfo == null || actInfo.State != SprintActState.Open)
        {
            return false;
        }

        if (actInfo.activityId == ActivityIdEnum.SprintAct_Active)
        {
            // Each check runs before the results are combined, so all of them are evaluated even
            // when an earlier one is true.
            var res0 = IsAnyConvertItemCanReceive(actInfo);
            var res1 = IsFreeGiftCanReceive(actInfo);
            return res0 || res1;
        }
        else if (actInfo.activityId == ActivityIdEnum.SprintAct_Rank)
        {
            var res0 = IsFreeGiftCanReceive(actInfo);
            var res2 = IsAnyTaskCanGetReward(actInfo);
            var res3 = IsCircleCanGetReward(actInfo);
            return res0 || res2 || res3;
        }
        return false;
    }

    public static bool IsAnySprintActHasRed()
    {
        // Only displayable activities are checked, and each one is looked up again to get its
        // SprintAct.
        var dispActs = GetDispAct();
        foreach (var activId in dispActs)
        {
            var actInfoRs = GameEntity.SprintActCtrl.TryGetSprintAct(activId, out var actInfo);
            if (actInfoRs && IsSprintActHasRed(actInfo))
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// 领取我的排名奖励
    /// </summary>
    /// <returns>
    ///     itemId:道具id数组
    ///     itemNum:对应道具id数量数组
    /// </returns>
    public static (int[] itemId, double[] itemNum) GetMyRankRewards(int rank)
    {
        var isExist = GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out var actInfo);
        if (!isExist)
        {
            // No rank activity yields two empty arrays, but a rank outside every configured range
            // yields two nulls through the null-conditional reads.
            return (new int[]{}, new double[]{});
        }
        var rankCfg = GetRankCfg(actInfo.ServerSprintActId, rank);
        return (rankCfg?.RewardIds, rankCfg?.RewardNums);
    }

    public static bool IsRankActOpen()
    {
        var isExist = GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out var actInfo);
        if (!isExist)
        {
            return false;
        }

        return actInfo.State == SprintActState.Open;
    }
}
