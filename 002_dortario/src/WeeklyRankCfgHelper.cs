/*
 * Static store and rule set for the weekly ranking's robot opponents; Init must run first. Init
 * indexes the constant, robot, growth-rate, chase, rank and avatar tables, and any repeated key
 * throws. CreateRobotInfos builds one robot per config with a random name, avatar, terrain, score
 * types and cardinal numbers. CalcRobotBaseScore and CalcRobotChaseScoreAdd then derive scores
 * from elapsed activity time and from the gap to the player's score. The time helpers place the
 * activity window relative to the week start of the stored start time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario;
using Dortario.PB;
using Dortario.Framework;
using UnityEngine;

public static class WeeklyRankCfgHelper 
{
    static Dictionary<int, Data_WeeklyRank_Robot> m_RobotCfgs = new();
    static Dictionary<int, Data_WeeklyRank_Robot_GrowRate> m_RobotGrowRateCfgs = new();
    static List<Data_WeeklyRank_Robot_Chase> m_RobotChaseCfgs = new();
    static Dictionary<int, Data_WeeklyRank_Rank> m_RankCfgs = new();
    static Dictionary<int, Data_WeeklyRank_Robot_Avatar> m_RobotAvatarCfgs = new();

    static int[] m_RobotIds;
    public static Data_WeeklyRank_Const Const;


    public static void Init(Data_WeeklyRank_Const[] consts, Data_WeeklyRank_Robot[] robots, Data_WeeklyRank_Robot_GrowRate[] growRates, Data_WeeklyRank_Robot_Chase[] chases, Data_WeeklyRank_Rank[] ranks, Data_WeeklyRank_Robot_Avatar[] robotAvatars)
    {
        // Only the first row of consts is kept; an empty array throws.
        Const = consts[0];

        foreach (var tempCfg in robots)
        {
            m_RobotCfgs.Add(tempCfg.Id, tempCfg);
        }

        // Robot ids are captured once here, in dictionary key order.
        m_RobotIds = m_RobotCfgs.Keys.ToArray();

        foreach(var tempCfg in growRates)
        {
            m_RobotGrowRateCfgs.Add(tempCfg.X, tempCfg);
        }

        // Chase rows keep their input order. With ascending thresholds, the backward scan in
        // GetRobotChaseCfg picks the highest threshold not above the ratio.
        foreach(var tempCfg in chases)
        {
            m_RobotChaseCfgs.Add(tempCfg);
        }

        foreach (var tempCfg in ranks)
        {
            m_RankCfgs.Add(tempCfg.PlayerRank, tempCfg);
        }

        foreach (var tempCfg in robotAvatars)
        {
            m_RobotAvatarCfgs.Add(tempCfg.AvatarPoolID, tempCfg);
        }
    }

    #region 机器人相关
    /// <summary>
    /// 所有机器人的ID
    /// </summary>
    public static IReadOnlyList<int> GetRobotIds() 
    {
        return m_RobotIds;
    }

    /// <summary>
    /// 机器人配置
    /// </summary>
    public static Data_WeeklyRank_Robot GetRobotCfg(int robotId)
    {
        // Logs an error for a missing id and returns null.
        if (!m_RobotCfgs.TryGetValue(robotId, out var cfg)) 
        {
            Debug.LogError($"每周活跃排行榜机器人配置不存在: {robotId}");
        }
        return cfg;
    }

    /// <summary>
    /// 机器人追赶分数进度上限
    /// </summary>
    public static int GetRobotChaseScoreGetLimit(int robotId) 
    {
        var cfg = GetRobotCfg(robotId);
        if (cfg == null) 
        {
            return 0;
        }
        return cfg.ChaseScoreGetLimit;
    }

    public static WeeklyRankRobotInfo[] CreateRobotInfos(int curPlayerRank)
    {
        WeeklyRankRobotInfo[] arr = new WeeklyRankRobotInfo[m_RobotCfgs.Count];
        var randomNames = ArenaRobotCfgHelper.GetRandomNames(m_RobotCfgs.Count);
        var curPlayerTerrainID = GameEntity.DataCtrl.TerrainData.CurrentTerrainScene;

        // Robots are looked up as ids 1 to count, so the robot table needs consecutive ids from 1.
        // Each id must also be a PlayerRank key in the rank table, because both indexers throw on
        // a missing key.
        for (int i = 0; i < m_RobotCfgs.Count; i++)
        {
            int tempId = i + 1;
            Data_WeeklyRank_Robot tempCfg = m_RobotCfgs[tempId];
            RobotBaseScoreType baseScoreType = GetRobotBaseScoreType(tempCfg);
            // Passes the rank row whose PlayerRank equals this robot id, so only the robot whose
            // id matches the player's current rank can roll the special chase type.
            RobotChaseScoreType chaseScoreType = GetRobotChaseScoreType(m_RankCfgs[tempCfg.Id], curPlayerRank);

            var info = new WeeklyRankRobotInfo
            {
                ID = tempCfg.Id,
                Name = randomNames[i],
                BaseScore = 0,
                ChaseScore = 0,
                Terrain = GetRobotTerrainID(curPlayerTerrainID, tempCfg),
                ScoreNextRefreshTime = GetRobotScoreNextRefreshTime(),
                TypeBaseScore = baseScoreType,
                TypeChaseScore = chaseScoreType,
                BaseScoreCardinalNum = RandomUtils.GetRandom((int)tempCfg.ValueA[0], (int)tempCfg.ValueA[1]),
                ChaseScoreCardinalNum = RandomUtils.GetRandom((int)tempCfg.ValueB[0], (int)tempCfg.ValueB[1]),
                Avatar = GetRobotRandomAvatar(tempId)
            };
            // BaseScore starts at 0 and is filled in once the info exists, because
            // CalcRobotBaseScore reads the info's type and cardinal numbers.
            info.BaseScore = CalcRobotBaseScore(info);
            arr[i] = info;
        }
        return arr;
    }

    /// <summary>
    /// Falls back to avatar 1 when the robot or its avatar pool is missing; otherwise picks one
    /// avatar from the pool by weighted index.
    /// </summary>
    static int GetRobotRandomAvatar(int robotId)
    {
        var cfg = GetRobotCfg(robotId);
        if (cfg == null)
        {
            return 1;
        }

        int poolId = cfg.AvatarPoolID;

        if (!m_RobotAvatarCfgs.TryGetValue(poolId, out var realCfg))
        {
            return 1;
        }

        int idx = RandomUtils.GetRandomIndexOfWeights(realCfg.Weights);
        return realCfg.Avatars[idx];
    }

    /// <summary>
    /// 生成随机层数
    /// </summary>
    static int GetRobotTerrainID(int playerTerrainID, Data_WeeklyRank_Robot cfg)
    {
        // Offsets the player's terrain by a random amount within the robot's range, then clamps it
        // between the weekly rank system's Param0[1] and the highest open terrain. E.g. player 10,
        // offset -3 and bounds 8..20 give 8.
        int curTerrainIndex = playerTerrainID + RandomUtils.GetRandom(cfg.TerrainIDOffsetRange[0], cfg.TerrainIDOffsetRange[1]);
        int start = SystemCfgHelper.GetSystemCfg(SystemIDEnum.WeeklyRank).Param0[1];
        int end = NormalCfgHelper.Data.OpenHighestTerrainId;
        return Math.Clamp(curTerrainIndex, start, end);
    }

    /// <summary>
    /// 计算机器人基础分数
    /// </summary>
    public static int CalcRobotBaseScore(WeeklyRankRobotInfo info)
    {
        // overSeconds holds minutes beyond the first 1440 minutes by which the start lagged the
        // window. Adding elapsed minutes and dividing by 30 rounded up gives a half-hour step.
        // E.g. a 1500-minute lag and 90 elapsed minutes give step ceil(150/30) = 5. With a step-5
        // rate of 1.5, base cardinal 100 and chase cardinal 20, the score is 170.
        double overSeconds = Math.Max(GetActivityOverSeconds() / 60 - 1440, 0);
        double tempRate = GetGrowRateByType((int)Math.Ceiling((GetActivityElapsedSeconds() / 60 + overSeconds) / 30), info.TypeBaseScore);
        var cfg = GetRobotCfg(info.ID);
        return (int)Math.Ceiling(tempRate * info.BaseScoreCardinalNum + info.ChaseScoreCardinalNum);
    }

    /// <summary>
    /// 可分数追赶
    /// </summary>
    public static bool IsRobotCanChase(WeeklyRankRobotInfo info)
    {
        return info.ChaseCDEndTime <= GameEntity.DateTime.Now;
    }

    /// <summary>
    /// 计算机器人追赶分数增加值
    /// </summary>
    public static int CalcRobotChaseScoreAdd(WeeklyRankRobotInfo info)
    {
        // Returns 0 when the robot is level with or ahead of the player. Otherwise the
        // player-to-robot ratio selects a chase row, and the gap times its rate, rounded up, is
        // capped at the robot's limit; e.g. 300 vs 200 at rate 0.2 adds 20. A robot score of 0
        // makes the ratio infinite, which matches the last chase row.
        int robotScore = info.Score;

        int playerScore = GameEntity.DataCtrl.WeeklyRank.PlayerScore;
        if (robotScore >= playerScore)
        {
            return 0;
        }
        double rate = GetChaseRateByType(playerScore * 1d / robotScore, info.TypeChaseScore);
        if (rate <= 0)
        {
            return 0;
        }

        int add = (int)Math.Ceiling((playerScore - robotScore) * rate);

        int limit = GetRobotChaseScoreGetLimit(info.ID);
        if (add > limit) 
        {
            add = limit;
        }

        return add;
    }

    static RobotBaseScoreType GetRobotBaseScoreType(Data_WeeklyRank_Robot cfg)
    {
        if (cfg == null)
        {
            return RobotBaseScoreType.Type1;
        }
        if (cfg.BaseScoreTypeRateArray.Length == 0)
        {
            return RobotBaseScoreType.Type1;
        }
        // Weighted index 0 maps to Type1, hence the +1. A missing config or an empty weight array
        // also gives Type1.
        return (RobotBaseScoreType)(RandomUtils.GetRandomIndexOfWeights(cfg.BaseScoreTypeRateArray) + 1);
    }

    static RobotChaseScoreType GetRobotChaseScoreType(Data_WeeklyRank_Rank cfg, int curPlayerRank)
    {
        if (cfg == null)
        {
            return RobotChaseScoreType.C;
        }
        if (cfg.PlayerRank != curPlayerRank)
        {
            return RobotChaseScoreType.C;
        }
        if (cfg.RobotChangeSpecialTypeBaseRate <= 0)
        {
            return RobotChaseScoreType.C;
        }
        // The special type wins when the roll falls below the base rate plus the accumulated extra
        // rate; e.g. 20 plus 10 wins on any roll below 30.
        if (cfg.RobotChangeSpecialTypeBaseRate + GameEntity.DataCtrl.WeeklyRank.RobotSpecialChaseTypeExtraRate <= RandomUtils.GetRandom(0, 100))
        {
            return RobotChaseScoreType.C;
        }
        return cfg.RobotSpecialType;
    }
    #endregion

    #region 时间
    /// <summary>
    /// 现在是否是前半周
    /// </summary>
    public static bool IsPlayerInFirstHalfWeek() 
    {
        // True when the stored start time falls within the first four days after its week start.
        var weekStart = DateTimeExtension.GetWeekStartDate(GameEntity.DataCtrl.WeeklyRank.StartTime).AddDays(4);
        return GameEntity.DataCtrl.WeeklyRank.StartTime < weekStart;
    }

    /// <summary>
    /// 活动开始时间
    /// </summary>
    /// <param name="isFirstHalfWeek">是否是前半周</param>
    /// <returns></returns>
    public static DateTime GetActivityStartTime(bool isFirstHalfWeek) 
    {
        // The first half runs from the week start plus 12 hours to the week start plus 4 days. The
        // second half runs from there to a day and 12 hours after GetWeekEndDate.
        if(isFirstHalfWeek)
        {
            return DateTimeExtension.GetWeekStartDate(GameEntity.DataCtrl.WeeklyRank.StartTime).AddHours(12);
        }
        else
        {
            return DateTimeExtension.GetWeekStartDate(GameEntity.DataCtrl.WeeklyRank.StartTime).AddDays(4);
        }
    }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    /// <param name="isFirstHalfWeek">是否是前半周</param>
    public static DateTime GetActivityEndTime(bool isFirstHalfWeek) 
    {
        if(isFirstHalfWeek)
        {
            return DateTimeExtension.GetWeekStartDate(GameEntity.DataCtrl.WeeklyRank.StartTime).AddDays(4);
        }
        else
        {
            return DateTimeExtension.GetWeekEndDate(GameEntity.DataCtrl.WeeklyRank.StartTime).AddDays(1).AddHours(12);

        }
    }

    /// <summary>
    /// 从活动开始到现在经过了几秒
    /// </summary>
    public static double GetActivityElapsedSeconds() 
    {
        return (GameEntity.DateTime.Now - GameEntity.DataCtrl.WeeklyRank.StartTime).TotalSeconds; 
    }

    /// <summary>
    /// 活动开始时到活动开始时间点偏差了几秒
    /// </summary>
    public static double GetActivityOverSeconds()
    {
        var startTime = GetActivityStartTime(IsPlayerInFirstHalfWeek());
        // Positive when the activity started after its window opened; CalcRobotBaseScore adds the
        // part beyond one day to the elapsed time.
        return (GameEntity.DataCtrl.WeeklyRank.StartTime - startTime).TotalSeconds;
    }

    /// <summary>
    /// 活动距离结束还有多久
    /// </summary>
    public static double GetActivityLeftSeconds() 
    {
        var left = (GetActivityEndTime(IsPlayerInFirstHalfWeek()) - GameEntity.DateTime.Now).TotalSeconds;
        // Clamped at 0 once the end time has passed.
        return Math.Max(0, left);
    }

    /// <summary>
    /// 机器人分数是否需要刷新
    /// </summary>
    public static bool IsRobotNeedRefreshScore(int robotId)
    {
        var nextRefreshTime = GameEntity.DataCtrl.WeeklyRank.GetRobotScoreNextRefreshTime(robotId);
        var now = GameEntity.DateTime.Now;
        return nextRefreshTime <= now;
    }

    /// <summary>
    /// 当前最高的机器人分数，没有机器人返回0
    /// </summary>
    public static int GetHighestRobotScore()
    {
        // SortedIds runs from highest score down and 0 marks the player, so the first non-zero id
        // is the top robot.
        var arr = GameEntity.WeeklyRank.SortedIds;
        for (int i = 0; i < arr.Count; i++)
        {
            int id = arr[i];
            if (id == 0)
            {
                continue;
            }
            return GameEntity.DataCtrl.WeeklyRank.GetRobotInfo(id).Score;
        }
        return 0;
    }

    #endregion

    #region 配置相关
    static Data_WeeklyRank_Robot_GrowRate GetRobotGrowRateCfg(int x)
    {
        if (!m_RobotGrowRateCfgs.TryGetValue(x, out var cfg)) 
        {
            return null;
        }
        return cfg;
    }

    /// <summary>
    /// x is the half-hour step. A step of 0 or below, or a missing row, gives a rate of 0.
    /// </summary>
    static double GetGrowRateByType(int x, RobotBaseScoreType type)
    {
        if (x <= 0)
        {
            return 0;
        }
        var cfg = GetRobotGrowRateCfg(x);
        if (cfg == null)
        {
            return 0;
        }

        switch (type)
        {
            case RobotBaseScoreType.Type1:
                return cfg.GrowRate_Type1;
            case RobotBaseScoreType.Type2:
                return cfg.GrowRate_Type2;
            case RobotBaseScoreType.Type3:
                return cfg.GrowRate_Type3;
            default:
                Debug.LogError($"每周活跃排行榜机器人成长系数配置不存在: {type}");
                return 0;
        }
    }

    static Data_WeeklyRank_Robot_Chase GetRobotChaseCfg(double playerScore2RobotRate)
    {
        for (int i = m_RobotChaseCfgs.Count - 1; i >= 0 ; i--)
        {
            var tempCfg = m_RobotChaseCfgs[i];
            if (playerScore2RobotRate >= tempCfg.PlayerScore2RobotRate)
            {
                return tempCfg;
            }
        }
        return null;
    }

    static double GetChaseRateByType(double playerScore2RobotRate,  RobotChaseScoreType type)
    {
        // A ratio of 1 or less means the player is not ahead, which gives 0.
        if(playerScore2RobotRate <= 1)
        {
            return 0;
        }
        var cfg = GetRobotChaseCfg(playerScore2RobotRate);
        if (cfg == null)
        {
            return 0;
        }
        switch (type)
        {
            case RobotChaseScoreType.A:
                // Types A and B draw a new random rate from a range on each call, while C uses a
                // fixed rate.
                return RandomUtils.GetRandomDouble(cfg.ChaseRate_A[0], cfg.ChaseRate_A[1]);
            case RobotChaseScoreType.B:
                return RandomUtils.GetRandomDouble(cfg.ChaseRate_B[0], cfg.ChaseRate_B[1]);
            case RobotChaseScoreType.C:
                return cfg.ChaseRate_C;
            default:
                Debug.LogError($"每周活跃排行榜机器人追赶系数配置不存在: {type}");
                return 0;
        }
    }

    public static Data_WeeklyRank_Rank GetRankCfg(int playerRank)
    {
        if (!m_RankCfgs.TryGetValue(playerRank, out var cfg)) 
        {
            Debug.LogError($"每周活跃排行榜玩家排名配置不存在: {playerRank}");
        }
        return cfg;
    }

    public static int GetRankRewardId(int playerRank)
    {
        var cfg = GetRankCfg(playerRank);
        if (cfg == null) 
        {
            return 0;
        }
        return cfg.RewardID;
    }
    #endregion

    #region 辅助函数
    public static bool IsWeeklyRankActivityInProgress() 
    {
        return GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.InProgress;
    }

    public static DateTime GetNowHalfHourTime(DateTime dateTime)
    {
        // Floors to the start of the current half hour and drops the seconds; e.g. 14:47:10
        // becomes 14:30:00.
        if (dateTime.Minute < 30)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0);
        }

        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 30, 0);
    }

    /// <summary>
    /// 获取机器人分数下次刷新时间
    /// </summary>
    public static DateTime GetRobotScoreNextRefreshTime()
    {
        // Takes the next half-hour boundary and adds a random offset within the configured minute
        // range. E.g. at 14:47 with a range of [-5, 5], the refresh lands between 14:55 and 15:05.
        var nextTime = GetNowHalfHourTime(GameEntity.DateTime.Now).AddMinutes(30);
        var earliestRefreshTime = nextTime.AddMinutes(Const.RobotScoreRefreshTimePointRange[0]);
        var latestRefreshTime = nextTime.AddMinutes(Const.RobotScoreRefreshTimePointRange[1]);
        return RandomUtils.GetRandomTimeBetween(earliestRefreshTime, latestRefreshTime);
    }
    #endregion
}
