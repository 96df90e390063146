/*
 * Wraps a protobuf WeeklyRankData record so the weekly ranking feature reads and writes it through
 * typed members. Enum and time fields are converted on the way through: states and chase types are
 * stored as ints, and DateTime values are stored as UTC Timestamps and read back as local time.
 * Robot entries live in a map keyed by robot ID. Every per-robot setter looks the ID up first and
 * only logs an error when it is absent, so unknown IDs change nothing. The player's rank is held
 * only in memory here, while the player's score is read live from the backpack item count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.WellKnownTypes;
using Dortario.PB;
using UnityEngine;

public class WeeklyRankDataService
{
    private WeeklyRankData data;
    
    /// <summary>
    /// Kept in memory on this object, not in the record; it is set through SetPlayerRank and reset
    /// by ClearData.
    /// </summary>
    public int PlayerRank { get; private set; }

    /// <summary>
    /// Nothing is stored here: each read queries the backpack for the weekly rank point item count
    /// and narrows it to int.
    /// </summary>
    public int PlayerScore => (int)GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.WeeklyRankPoint, true);

    public WeeklyRankState State
    {
        get => (WeeklyRankState)data.State;
        set => data.State = (int)value;
    }

    public int PlayerRankWhenLastOpenUI
    {
        get => data.PlayerRankWhenLastOpenUI;
        set => data.PlayerRankWhenLastOpenUI = value;
    }

    public DateTime StartTime
    {
        get => data.StartTime.ToLocalDateTime();
        // Converting to UTC before ToTimestamp matters because protobuf Timestamps must be UTC;
        // the getter converts back to local time.
        set => data.StartTime = value.ToUniversalTime().ToTimestamp();
    }

    public double RobotSpecialChaseTypeExtraRate
    {
        get => data.RobotSpecialChaseTypeExtraRate;
        set => data.RobotSpecialChaseTypeExtraRate = value;
    }

    public bool IsGetReward
    {
        get => data.IsGetReward;
        set => data.IsGetReward = value;
    }
    
    // -----构造-----

    public WeeklyRankDataService(WeeklyRankData d)
    {
        data = d;
    }
    
    // -----属性-----

    public void SetPlayerRank(int playerRank)
    {
        PlayerRank = playerRank;
    }

    // -----机器人-----

    public WeeklyRankRobotInfo GetRobotInfo(int robotId)
    {
        // A missing robot yields a default-valued struct, so callers get ID 0 and zero scores
        // instead of an exception.
        if (!data.RobotsData.TryGetValue(robotId, out WeeklyRankRobotData robotData))
        {
            Debug.LogError($"机器人配置不存在: {robotId}");
            return new WeeklyRankRobotInfo();
        }

        return robotData.ToRobotInfo();
    }

    public List<WeeklyRankRobotInfo> GetRobotInfos()
    {
        return data.RobotsData.Values.Select(x => x.ToRobotInfo()).ToList();
    }

    public DateTime GetRobotScoreNextRefreshTime(int robotId)
    {
        if (!data.RobotsData.TryGetValue(robotId, out WeeklyRankRobotData robotData))
        {
            Debug.LogError($"机器人配置不存在: {robotId}");
            // The fallback is DateTime's default value (year 1), not the current time.
            return new DateTime();
        }

        return robotData.ScoreNextRefreshTime.ToLocalDateTime();
    }

    public void SetRobotBaseScore(int robotId, int baseScore)
    {
        if (!data.RobotsData.TryGetValue(robotId, out WeeklyRankRobotData robotData))
        {
            Debug.LogError($"机器人配置不存在: {robotId}");
            return;
        }

        robotData.BaseScore = baseScore;
    }

    public void SetRobotChaseScore(int robotId, int chaseScore)
    {
        if (!data.RobotsData.TryGetValue(robotId, out WeeklyRankRobotData robotData))
        {
            Debug.LogError($"机器人配置不存在: {robotId}");
            return;
        }

        robotData.ChaseScore = chaseScore;
    }

    public void SetRobotScoreNextRefreshTime(int robotId, DateTime time)
    {
        if (!data.RobotsData.TryGetValue(robotId, out WeeklyRankRobotData robotData))
        {
            Debug.LogError($"机器人配置不存在: {robotId}");
            return;
        }

        robotData.ScoreNextRefreshTime = time.ToUniversalTime().ToTimestamp();
    }

    public void SetRobotChaseCDEndTime(int robotId, DateTime chaseCDEndTime)
    {
        if (!data.RobotsData.TryGetValue(robotId, out WeeklyRankRobotData robotData))
        {
            Debug.LogError($"机器人配置不存在: {robotId}");
            return;
        }

        robotData.ChaseCDEndTime = chaseCDEndTime.ToUniversalTime().ToTimestamp();
    }

    public bool IsAnyRobotSpecialChaseType()
    {
        // Only these two chase types count as special. The stored field is an int, so the enum
        // values are cast once before the scan.
        int goldBoostId = (int)RobotChaseScoreType.GoldBoost;
        int weeklyCardId = (int)RobotChaseScoreType.WeeklyCardBoost;
        foreach (WeeklyRankRobotData robotData in data.RobotsData.Values)
        {
            if (robotData.TypeChaseScore == goldBoostId || robotData.TypeChaseScore == weeklyCardId)
            {
                return true;
            }
        }

        return false;
    }

    public void SetRobotData(WeeklyRankRobotInfo[] robotInfo)
    {
        foreach (var info in robotInfo)
        {
            // Indexer assignment inserts new IDs and overwrites existing ones, and robots missing
            // from the array are kept.
            data.RobotsData[info.ID] = info.ToRobotData();
        }
    }

    public void ClearData()
    {
        // Resets the rank to 10 and copies it into the stored last-open rank so both start equal;
        // State and RobotSpecialChaseTypeExtraRate are left unchanged.
        PlayerRank = 10;
        data.PlayerRankWhenLastOpenUI = PlayerRank;
        data.StartTime = new Timestamp();
        data.IsGetReward = false;
        data.RobotsData.Clear();
    }
}
