/*
 * Serves battle pass config lookups: pass entries, per-pass level rows and per-pass task rows are
 * loaded once by Init into static dictionaries keyed by pass id. The other methods answer level,
 * experience, reward and task questions from those tables. Methods that take no pass id read the
 * player's current pass, level and experience through BattlePassInfo. Init must run before any
 * lookup, or every query finds empty tables.
 */
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;
using Dortario.Game;

/// <summary>
/// 通行证配置表查询类
/// </summary>
public static class BattlePassCfgHelper
{
    /// <summary>
    /// Reads live player state from the battle pass controller on each access, so values follow the
    /// controller rather than being cached here.
    /// </summary>
    private static BattlePassInfo BattlePassInfo
    {
        get
        {
            return GameEntity.BattlePassCtrl.BattlePassInfo;
        }
    }

    /// <summary>
    /// Experience still missing to finish the current level, e.g. ThisLvExp 300 and CurExp 120 give
    /// 180.
    /// </summary>
    public static int NeedExp
    {
        get
        {
            return BattlePassInfo.ThisLvExp - BattlePassInfo.CurExp;
        }
    }

    private static Dictionary<int, Data_PassList> m_passListDic = new Dictionary<int, Data_PassList>();
    /// <summary>
    /// Level rows per pass id, in the order of the source array; several methods treat list
    /// position as level order.
    /// </summary>
    private static Dictionary<int, List<Data_PassLevel>> m_passLevelDic = new Dictionary<int, List<Data_PassLevel>>();
    /// <summary>
    /// Task rows per pass id; GetBattlePassTaskCfg maps a task id to a position in one of these
    /// lists.
    /// </summary>
    private static Dictionary<int, List<Data_PassTask>> m_passTaskDic = new Dictionary<int, List<Data_PassTask>>();


    /// <summary>
    /// 初始化配置表数据
    /// </summary>
    /// <param name="passListCfgs"></param>
    /// <param name="passLevelCfgs"></param>
    /// <param name="passTaskCfgs"></param>
    public static void Init(Data_PassList[] passListCfgs, Data_PassLevel[] passLevelCfgs, Data_PassTask[] passTaskCfgs)
    {
        // Dictionary.Add throws ArgumentException on a repeated pass id, and the dictionaries are
        // never cleared, so a second Init with the same data throws here.
        foreach (var d in passListCfgs)
        {
            m_passListDic.Add(d.id, d);
        }

        foreach (var d in passLevelCfgs)
        {
            // Level rows are grouped under their BattlePassID through GetOrAdd, keeping array
            // order inside each group.
            m_passLevelDic.GetOrAdd(d.BattlePassID).Add(d);
        }

        foreach (var tk in passTaskCfgs)
        {
            m_passTaskDic.GetOrAdd(tk.PassID).Add(tk);
        }
    }

    /// <summary>
    /// 检测添加到的通行证Id是不是最后一个id
    /// </summary>
    public static bool IsLastBattlePass(int passId)
    {
        // True when passId equals the number of loaded pass entries, so it matches the last pass
        // only when ids run 1..N.
        return m_passListDic.Count == passId;
    }

    #region 配置文件方法
    /// <summary>
    /// 通过Id获取一个通行证配置
    /// </summary>
    /// <param name="passID"></param>
    /// <returns></returns>
    public static Data_PassList GetBattlePassCfgById(int passID)
    {
        // On a missing id it logs an error and returns null; the wrappers below turn that into a
        // null string.
        if (m_passListDic.TryGetValue(passID, out var cfg))
        {
            return cfg;
        }
        Debug.LogError(string.Format("缺少Id为{0}的通行证数据", passID));
        return null;
    }

    /// <summary>
    /// 通行证界面Banner背景图
    /// </summary>
    /// <returns></returns>
    public static string GetBattlePassBannerPicPath(int passId)
    {
        var cfg = GetBattlePassCfgById(passId);
        if (cfg != null)    return cfg.picture;

        return null;
    }

    public static string GetBattlePassBannerEndWinPicPath(int passId)
    {
        var cfg = GetBattlePassCfgById(passId);
        if (cfg != null) return cfg.EndWinPic;
        return null;
    }

    /// <summary>
    /// 通行证界面标题
    /// </summary>
    /// <returns></returns>
    public static string GetBattlePassTitleTxt(int passId)
    {
        var cfg = GetBattlePassCfgById(passId);
        // The title field holds a language key, resolved in the current language.
        if (cfg != null)    return GameEntity.LanguageCtrl.GetById(cfg.title, GameEntity.LanguageCtrl.CurrentLanguage);
        return null;
    }

    public static string GetBattlePassExpIconPath(int passId)
    {
        var cfg = GetBattlePassCfgById(passId);
        // Unlike the banner path, this field also goes through the language table, so the icon
        // path can differ per language.
        if (cfg != null) return GameEntity.LanguageCtrl.GetById(cfg.expIcon, GameEntity.LanguageCtrl.CurrentLanguage);
        return null;
    }

    /// <summary>
    /// 购买VIP界面的Banner背景图
    /// </summary>
    /// <returns></returns>
    public static string GetBattlePassBuyVIPPicPath(int passId)
    {
        var cfg = GetBattlePassCfgById(passId);
        if (cfg != null) return GameEntity.LanguageCtrl.GetById(cfg.BuyVIPWinPic , GameEntity.LanguageCtrl.CurrentLanguage);
        return null;
    }

    /// <summary>
    /// 通过Id获取到一个通行证的最大等级
    /// </summary>
    /// <param name="passID"></param>
    /// <returns></returns>
    public static int GetBattlePassMaxLv(int passID)
    {
        if (m_passLevelDic.TryGetValue(passID, out var cfgList))
        {
            // The row count, which equals the highest level only when a pass's levels are numbered
            // 1..N with no gaps.
            return cfgList.Count;
        }
        Debug.LogError(string.Format("在获取通行证信息时收到了错误的通行证ID : {0}", passID));
        return 0;
    }

    /// <summary>
    /// 通过PassId获取到对应的等级配置整体
    /// </summary>
    /// <param name="passId"></param>
    /// <returns></returns>
    public static List<Data_PassLevel> GetBatllePassLevelByPassId(int passId)
    {
        if (m_passLevelDic.TryGetValue(passId, out var cfgList))
        {
            // Returns the stored list itself, so changes made by a caller alter the cached table.
            return cfgList;
        }
        Debug.LogError(string.Format("缺少Id为{0}的通行证等级组数据", passId));
        return null;
    }

    /// <summary>
    /// 获取到通行证的配置表
    /// </summary>
    /// <param name="passId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static Data_PassLevel GetPassLevelByPassIdAndLv(int passId, int lv)
    {
        var list = GetBatllePassLevelByPassId(passId);
        if (list != null)
        {
            // Linear search by PassLevel; with repeated levels, the first row in list order wins.
            var cfg = list.Find((cfg) =>
            {
                return cfg.PassLevel == lv;
            });
            if (cfg != null) return cfg;
        }
        Debug.LogError(string.Format("缺少Id为{0},等级为{1}的通行证等级数据", passId, lv));
        return null;

    }

    /// <summary>
    /// 购买一个通行证经验花费钻石数量
    /// </summary>
    /// <returns></returns>
    public static int GetBuyBattlePassLvNeedDiamond()
    {
        // Same gap as NeedExp times a scale from NormalCfgHelper; the int cast truncates, e.g. 30
        // exp at scale 0.33 gives 9.9, so 9.
        return (int)((BattlePassInfo.ThisLvExp - BattlePassInfo.CurExp) * NormalCfgHelper.GetBuyPassExpScale());
    }

    /// <summary>
    /// 获取到对应的等级需要的经验值
    /// </summary>
    /// <param name="passId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static int GetLevelNeedExpAmount(int passId, int lv)
    {
        var cfg = GetPassLevelByPassIdAndLv(passId, lv);
        if (cfg != null)
        {
            // LevelNeed is used throughout as the total experience needed to reach that level, not
            // as a per-level amount.
            return cfg.LevelNeed;
        }
        // -1 marks a missing level; the lookup has already logged an error.
        return -1;
    }

    /// <summary>
    /// 获取当前级数
    /// </summary>
    /// <param name="passId"></param>
    /// <param name="expAmount">可以传入别的经验值</param>
    /// <returns></returns>
    public static int GetBattleLvByExp(int passId, int expAmount)
    {
        // Expects rows sorted by ascending LevelNeed. Example with thresholds 0, 100, 250 for
        // levels 1, 2, 3: 150 exp passes indexes 0 and 1, fails at 2 and returns level 2; 300 exp
        // passes the last row and returns 3.
        if (m_passLevelDic.TryGetValue(passId, out var cfgList))
        {
            for (int i = 0; i < cfgList.Count; i++)
            {
                if (expAmount >= cfgList[i].LevelNeed)
                {
                    if (i == cfgList.Count - 1)  return cfgList[i].PassLevel;
                }
                else
                {
                    // Experience below the first threshold still maps to the first level instead
                    // of failing.
                    if (i == 0)    return cfgList[0].PassLevel;
                    return cfgList[i - 1].PassLevel;
                }
            }
        }
        // Reached for an unknown pass or an empty level list.
        return -1;
    }

    /// <summary>
    /// 获取当前级升到下一级需要的经验
    /// </summary>
    /// <param name="lv">不传值则获取当前级和下一级的需要经验差</param>
    /// <returns></returns>
    public static int GetCurToNextLvNeedExp(int lv = -1)
    {
        int curLv;
        int nextLv;
        // Any negative lv, not only the default, switches to the player's current level.
        if (lv < 0)
        {
            curLv = BattlePassInfo.Level;
            nextLv = BattlePassInfo.Level + 1;
        }
        else
        {
            curLv = lv;
            nextLv = lv + 1;
        }
        int curLvNeedExp = GetLevelNeedExpAmount(BattlePassInfo.PassId, curLv);
        int nextLvNeedExp = GetLevelNeedExpAmount(BattlePassInfo.PassId, nextLv);
        // Difference of cumulative thresholds, e.g. 250 - 100 = 150 from level 2 to 3. With no row
        // for the next level that side is -1, so the result turns negative.
        return nextLvNeedExp - curLvNeedExp;
    }

    //获取通行证当前等级的经验条
    public static int GetBattlePassCurExp()
    {
        int oldLvNeedExp = GetLevelNeedExpAmount(BattlePassInfo.PassId, BattlePassInfo.Level);
        // Progress inside the current level: total experience minus the cumulative threshold of
        // that level, e.g. 180 - 100 = 80.
        return BattlePassInfo.AllExp - oldLvNeedExp;
    }

    /// <summary>
    /// 获取一个通行证一定会携带的缺省奖励信息（在打开界面时读取玩家档获得下发的游戏进度）
    /// </summary>
    /// <param name="passId"></param>
    /// <returns></returns>
    public static Dictionary<int, BattlePassRewardInfo> GetBattlePassRewardInfoDic(int passId, BattlePassVIPEnum VIPEnum)
    {
        var cfgList = GetBatllePassLevelByPassId(passId);
        // Every level starts locked with the given VIP type; live status is applied elsewhere from
        // saved progress.
        Dictionary<int, BattlePassRewardInfo> dic = new Dictionary<int, BattlePassRewardInfo>();
        foreach (var cfg in cfgList)
        {
            var info = new BattlePassRewardInfo();
            info.Lv = cfg.PassLevel;
            info.RewardEnum = VIPEnum;
            info.Status = BattlePassRewardStatus.Lock;
            // With repeated level numbers only the first row is kept.
            if (!dic.ContainsKey(info.Lv))
                dic[info.Lv] = info;
        }
        return dic;
    }

    /// <summary>
    /// 通过奖励信息获取到通行证奖励
    /// </summary>
    /// <param name="passId"></param>
    /// <param name="info"></param>
    /// <returns></returns>
    public static BaseRewardItem GetBattlePassReward(int passId, BattlePassRewardInfo info)
    {
        return GetBattlePassReward(passId, info.Lv, info.RewardEnum);
    }
    
    /// <summary>
    /// 获取到一个奖励内容，只需要知道类型和等级即可
    /// </summary>
    /// <param name="passId"></param>
    /// <returns></returns>
    public static BaseRewardItem GetBattlePassReward(int passId, int lv, BattlePassVIPEnum VIPEnum)
    {
        var cfg = GetPassLevelByPassIdAndLv(passId, lv);
        if (cfg != null)
        {
            // Each VIP type reads its own reward id and amount pair from the same level row.
            switch (VIPEnum)
            {
                case BattlePassVIPEnum.Normal:
                    return BaseRewardItem.CreateByRewardId(cfg.NormalReward , cfg.NormalRewardNums);
                case BattlePassVIPEnum.HighVip:
                    return BaseRewardItem.CreateByRewardId(cfg.HighVIPReward, cfg.HighVIPRewardNums);
                case BattlePassVIPEnum.LowVip:
                    return BaseRewardItem.CreateByRewardId(cfg.LowVIPReward, cfg.LowVIPRewardNums);
                default:
                    Debug.LogError(string.Format("请添加BattlePassVIPEnum：{0}的逻辑", VIPEnum));
                    return null;
            }
        }
        Debug.LogError(string.Format("不存在passId：{0}，lv：{1}的数据", passId , lv));
        return null;
    }

    //获取下一个显示的奖励等级
    public static bool GetNextShowRewardLv(int passID, int curLv, out int nextLv)
    {
        // nextLv stays 0 whenever the method returns false.
        nextLv = 0;
        if (m_passLevelDic.TryGetValue(passID, out var cfgList))
        {
            for (int i = 0; i < cfgList.Count; i++)
            {
                // First row after curLv, in list order, that is flagged for display; no later
                // flagged rows are checked.
                if (cfgList[i].PassLevel > curLv && cfgList[i].IsShowNext)
                {
                    nextLv = cfgList[i].PassLevel;
                    return true;
                }
            }
        }
        return false;
    }
    //获取通行证任务列表
    public static List<Data_PassTask> GetBattlePassTaskList(int passId)
    {
        if (m_passTaskDic.TryGetValue(passId, out var cfgList))
        {
            // The shared stored list is returned, not a copy.
            return cfgList;
        }
        Debug.LogError(string.Format("缺少Id为{0}的通行证任务组数据！", passId));
        return null;
    }
    //获取通行证任务Id列表
    public static List<int> GetBattlePassTaskIdList(int passId)
    {
        // A new list is built each call, so callers may change it freely.
        List<int> idList = new List<int>();
        if (m_passTaskDic.TryGetValue(passId, out var cfgList))
        {
            for (int i = 0; i < cfgList.Count; i++)
            {
                idList.Add(cfgList[i].ID);
            }
            return idList;
        }
        Debug.LogError(string.Format("缺少passId为{0}的通行证任务组数据！", passId));
        return null;
    }

    public static Data_PassTask GetBattlePassTaskCfg(int taskId)
    {
        // Task ids are taken as 1-based positions in the current pass's task list, e.g. task id 1
        // reads index 0, whatever the row's ID field holds.
        var tempTaskId = taskId - 1;
        // Uses the player's current pass, not a pass id argument.
        var taskList = m_passTaskDic[BattlePassInfo.PassId];
        if (tempTaskId < 0 || tempTaskId >= taskList.Count)
        {
            Debug.LogError("cannot find taskid:" + taskId);
            return null;
        }
        return taskList[tempTaskId];
    }

    /// <summary>
    /// 当前通行证中是否有任何任务可以领取
    /// </summary>
    /// <returns></returns>
    public static bool IsAnyTaskAchievable()
    {
        foreach (var task in GameEntity.BattlePassTask.CurTaskList)
        {
            if (IsTaskAchievable(task))
                return true;
        }

        return false;
    }

    /// <summary>
    /// 当前通行证中通行证任务是否有可以领取的奖励
    /// </summary>
    public static bool IsTaskAchievable(int taskId)
    {
        Data_PassTask taskCfg = GetBattlePassTaskCfg(taskId);
        // The && short-circuits, so progress is read only when the reward has not been claimed.
        if (!GameEntity.DataCtrl.Task.IsAlreadyGetBattlePassTaskReward(taskId) &&
            taskCfg.GetProgress(TaskSystemEnum.BattlePassTask).isComplete)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static TaskCommonInfo GetTaskCommonInfo(int taskID)
    {
        var cfg = GetBattlePassTaskCfg(taskID);
        if (cfg == null)
        {
            // Placeholder info with id -1 stands in for an unknown task instead of null.
            return new TaskCommonInfo(-1, "", null);
        }

        return new TaskCommonInfo(taskID, cfg.TaskType, cfg.TaskParams);
    }

    /// <summary>
    /// 获得任务系统中当前（通行证）已经激活的TaskID
    /// </summary>
    public static List<int> GetTaskByType(BPTaskType taskType)
    {
        List<int> taskList = new List<int>();
        // The guard checks the level table, while the lookups below read the task table for the
        // same pass.
        if (!m_passLevelDic.ContainsKey(BattlePassInfo.PassId))
        {
            return taskList;
        }

        if (taskType == BPTaskType.DailyTask || taskType == BPTaskType.EpisodeTask)
        {
            foreach (var task in m_passTaskDic[BattlePassInfo.PassId])
            {
                if (task.StatisticType == taskType)
                {
                    taskList.Add(task.ID);
                }
            }
        }
        else if (taskType == BPTaskType.ALL)
        {
            // Task types other than DailyTask, EpisodeTask and ALL fall through and return an
            // empty list.
            foreach (var task in m_passTaskDic[BattlePassInfo.PassId])
            {
                taskList.Add(task.ID);
            }
        }

        return taskList;
    }


    public static List<int> GetAllDailyResetTasks()
    {
        List<int> taskList = new List<int>();
        if (!m_passLevelDic.ContainsKey(BattlePassInfo.PassId))
        {
            return taskList;
        }

        // Same result as GetTaskByType with DailyTask.
        foreach (var task in m_passTaskDic[BattlePassInfo.PassId])
        {
            if (task.StatisticType == BPTaskType.DailyTask)
            {
                taskList.Add(task.ID);
            }
        }

        return taskList;
    }

    
    /// <summary>
    /// 获得通行证任务的描述字符串
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public static string GetTaskDesc(this Data_PassTask cfg)
    {
        //优先使用新的逻辑
        try
        {
            string name = null;
            // A configured description key wins; otherwise text is built from the task type's
            // template.
            if (!IsStringEmpty(cfg.TaskDesc))
            {
                name = GameEntity.LanguageCtrl.GetById(cfg.TaskDesc, GameEntity.LanguageCtrl.CurrentLanguage);
            }
            else
            {
                string desc = TaskCfgHelper.GetTaskTypeCfg(cfg.TaskType).Desc;
                // Enum.Parse throws when TaskType has no TaskEnum member; the catch below then
                // returns the error string.
                TaskEnum taskEnum = (TaskEnum )System.Enum.Parse(typeof(TaskEnum),cfg.TaskType);
                switch (taskEnum)
                {
                    case TaskEnum.greeting_customers:
                    case TaskEnum.fee_get:
                    case TaskEnum.game_login_n_times:
                    case TaskEnum.update_device_n_times:
                    case TaskEnum.unlock_device_n_times:
                    case TaskEnum.open_chest_n_times:
                    case TaskEnum.watch_ad_n_times:
                    case TaskEnum.dig_treasure_n_times:
                    case TaskEnum.win_battle_n_times:
                        {
                            // For these count-style tasks the first parameter is cast to int and
                            // passed with the template key; the bracketed prefix picks one of two
                            // language keys by StatisticType.
                            int index = (int)cfg.TaskParams[0];
                            var taskType = cfg.StatisticType == BPTaskType.DailyTask ? GameEntity.LanguageCtrl.GetById("BattlePass_17", GameEntity.LanguageCtrl.CurrentLanguage) : GameEntity.LanguageCtrl.GetById("BattlePass_18", GameEntity.LanguageCtrl.CurrentLanguage);
                            string strInfo = GameEntity.LanguageCtrl.GetById(desc, index);
                            return "[" + taskType + "]" + strInfo;
                        }
                    default:
                        return TaskCfgExtend.GetTaskDesc(cfg);
                }
            }

            return name;
        }
        catch (System.Exception)
        {
            // Any exception in the lookups becomes a readable error string holding the task ID and
            // type, so text rendering never throws.
            return string.Format("task {0} error:{1}!", cfg.ID,cfg.TaskType);
        }
    }

    //判断无需进行表现的资源路径
    private static bool IsStringEmpty(string path)
    {
        if (string.IsNullOrEmpty(path))
            return true;

        // "x" counts as empty, the same as null or "".
        return path == "x";
    }

    #endregion
}
