/*
 * Runs the weekly ranking: it keeps the player (id 0) and the robot ids sorted by score, updates
 * robot scores from one timer, and ends the activity from another once no time is left. Starting
 * and ending switch the stored state and raise WeeklyRank_State_Change. Scores and ranks live in
 * the weekly rank data, while WeeklyRankCfgHelper supplies the rules. Both timers survive scene
 * changes and are added only when absent, so InitCtrl and repeated starts do not stack them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.PB;
using Dortario;
using ET;
using UnityEngine;

public class WeeklyRankCtrl : BaseCtrl 
{
    const string TK_RobotUpdateScore = "RobotUpdateScoreTimer";
    const string TK_ActivityEnd = "ActivityEndTimer";
    List<int> m_SortedIds = new();
    public bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.WeeklyRank);
    WeeklyRankState State => GameEntity.DataCtrl.WeeklyRank.State;
    /// <summary>
    /// 是否播放界面动画
    /// </summary>
    public bool IsPlayAnimation { get; set; } = false;
    /// <summary>
    /// 分数从高到低排序后的Id列表
    /// </summary>
    public IReadOnlyList<int> SortedIds => m_SortedIds;
    public override void InitCtrl()
    {
        // Registered before the unlock check. The condition asks for the window only while the
        // stored state is End.
        GameEntity.WindowPop.AddWindowPopCondition(WindowPopTypeEnum.WeeklyRank, new WindowPopInfo(CheckShowWeeklyRankWindow, 1));
        if (!IsSystemUnlock)
        {
            return;
        }
        GenerateScoreListAndSortAll();
        // An ended activity still gets its sorted list for display, but no timers.
        if(GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.End)
        {
            return;
        }
        CheckRobotUpdateScoreTimer();
        CheckActivityEndTimer();
        GameEntity.EventTrackCtrl.Event_WeeklyRank(WeeklyRankScoreReportTiming.enter);
    }

    bool CheckShowWeeklyRankWindow() 
    {
        if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.End)
        {
            return true;
        }
        return false;
    }

    void CheckRobotUpdateScoreTimer()
    {
        if (GameEntity.TimerCtrl.ExistTimer(TK_RobotUpdateScore))
        {
            return;
        }
        GameEntity.TimerCtrl.AddTimer(TK_RobotUpdateScore, 1, -1, TryUpdateRobotScore, destroyOnSceneChange: false);
    }

    void CheckActivityEndTimer()
    {
        if (GameEntity.TimerCtrl.ExistTimer(TK_ActivityEnd))
        {
            return;
        }
        GameEntity.TimerCtrl.AddTimer(TK_ActivityEnd, 1, -1, TryEndActivity, destroyOnSceneChange: false);        
    }

    void TryUpdateRobotScore()
    {
        // Each robot refreshes only after its own randomized refresh time has passed; the list is
        // re-sorted on every tick even when none did.
        foreach (var robotId in WeeklyRankCfgHelper.GetRobotIds())
        {
            if (WeeklyRankCfgHelper.IsRobotNeedRefreshScore(robotId))
            {
                UpdateRobotScore(robotId);
            }
        }
        SortScoreAll();
    }

    public void AddScore_Player(int score)
    {
        // The player's score is held as the WeeklyRankPoint prop; the fly call passes
        // onlyShowAnim.
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.WeeklyRankPoint, score);
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.WeeklyRankPoint, InputUtility.PointerUIWorldPos, score, onlyShowAnim: true);
    }

    public void UpdateRobotScore(int robotId)
    {
        var info = GameEntity.DataCtrl.WeeklyRank.GetRobotInfo(robotId);
        // The base score is recomputed from elapsed time each refresh, while the chase score
        // accumulates.
        info.BaseScore = WeeklyRankCfgHelper.CalcRobotBaseScore(info);
        GameEntity.DataCtrl.WeeklyRank.SetRobotBaseScore(robotId, info.BaseScore);

        if (WeeklyRankCfgHelper.IsRobotCanChase(info))
        {
            int addChaseScore = WeeklyRankCfgHelper.CalcRobotChaseScoreAdd(info);
            info.ChaseScore += addChaseScore;
            // The cooldown starts only when the chase lifts the robot above the player; otherwise
            // the robot may chase again at its next refresh.
            if (info.Score > GameEntity.DataCtrl.WeeklyRank.PlayerScore)
            {
                SetRobotChaseCDEndTime(robotId);
            }
            GameEntity.DataCtrl.WeeklyRank.SetRobotChaseScore(robotId, info.ChaseScore);
        }
        GameEntity.DataCtrl.WeeklyRank.SetRobotScoreNextRefreshTime(robotId, WeeklyRankCfgHelper.GetRobotScoreNextRefreshTime());
    }

    void SetRobotChaseCDEndTime(int robotId)
    {
        var rankCfg = WeeklyRankCfgHelper.GetRankCfg(GameEntity.DataCtrl.WeeklyRank.PlayerRank);
        if (rankCfg == null)
        {
            return;
        }
        // The cooldown length comes from the rank row for the player's current rank.
        var chaseCDEndTime = GameEntity.DateTime.Now.AddMinutes(rankCfg.ChaseCDMinutes);
        GameEntity.DataCtrl.WeeklyRank.SetRobotChaseCDEndTime(robotId, chaseCDEndTime);
    }

    void GenerateScoreListAndSortAll()
    {
        var list = WeeklyRankCfgHelper.GetRobotIds().ToList();
        list.Add(0); // 0 表示玩家
        m_SortedIds = list;
        SortScoreAll();
    }

    public void SortScoreAll()
    {
        // Sorts in descending order by comparing b to a. List.Sort is not stable, so robots with
        // equal scores may swap places between sorts.
        int CompareScore(int a, int b)
        {
            int GetScore(int id)
            {
                if (id == 0)
                {
                    return GameEntity.DataCtrl.WeeklyRank.PlayerScore;
                }
                return GameEntity.DataCtrl.WeeklyRank.GetRobotInfo(id).Score;
            }
            return GetScore(b).CompareTo(GetScore(a));
        }

        m_SortedIds.Sort(CompareScore);
        UpdatePlayerRank();
    }

    void UpdatePlayerRank()
    {
        int cur = GameEntity.DataCtrl.WeeklyRank.PlayerRank;
        // The rank is the 1-based position of id 0; e.g. two robots ahead give rank 3. The event
        // fires only when the rank actually changes.
        int newPlayerRank = m_SortedIds.FindIndex(x => x == 0) + 1;
        if (cur != newPlayerRank)
        {
            GameEntity.DataCtrl.WeeklyRank.SetPlayerRank(newPlayerRank);
            GameEntity.EventCtrl.TriggerEvent("WeeklyRank_PlayerRank_Change");
        }
    }

    /// <summary>
    /// 如果没正在进行，尝试重开周奖励
    /// </summary>
    public void TryStartActivity()
    {
        if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.InProgress)
        {
            return;
        }
        StartActivity();
    }

    void StartActivity()
    {
        // The rank is read before ClearData and passed to CreateRobotInfos, where it selects which
        // robot may roll the special chase type.
        int curPlayerRank = GameEntity.DataCtrl.WeeklyRank.PlayerRank;

        // Checked against the previous round's robots before they are cleared. The extra rate
        // grows by 10 for each round without a special-type robot and resets to 0 after one with
        // it.
        if (GameEntity.DataCtrl.WeeklyRank.IsAnyRobotSpecialChaseType())
        {
            GameEntity.DataCtrl.WeeklyRank.RobotSpecialChaseTypeExtraRate = 0;
        }
        else 
        {
            GameEntity.DataCtrl.WeeklyRank.RobotSpecialChaseTypeExtraRate += 10;
        }
        GameEntity.DataCtrl.WeeklyRank.ClearData();
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.WeeklyRankPoint, 0);
        // Elapsed time and the window offset are both measured from this moment.
        GameEntity.DataCtrl.WeeklyRank.StartTime = GameEntity.DateTime.Now;
        GameEntity.DataCtrl.WeeklyRank.State = WeeklyRankState.InProgress;

        WeeklyRankRobotInfo[] arr = WeeklyRankCfgHelper.CreateRobotInfos(curPlayerRank);
        GameEntity.DataCtrl.WeeklyRank.SetRobotData(arr);

        // Rebuilds the id list for the new robots before the timers use it.
        GenerateScoreListAndSortAll();
        CheckRobotUpdateScoreTimer();
        CheckActivityEndTimer();
        GameEntity.EventCtrl.TriggerEvent("WeeklyRank_State_Change");
    }

    /// <summary>
    /// 尝试结束周奖励
    /// </summary>
    public void TryEndActivity()
    {
        if (GameEntity.DataCtrl.WeeklyRank.State != WeeklyRankState.InProgress)
        {
            return;
        }

        // 达到结束日期
        if (WeeklyRankCfgHelper.GetActivityLeftSeconds() > 0)
        {
            GameEntity.EventCtrl.TriggerEvent("WeeklyRank_TimerTick");
            return;
        }
        EndActivity();
    }

    void EndActivity()
    {
        GameEntity.EventTrackCtrl.Event_WeeklyRank(WeeklyRankScoreReportTiming.end);
        GameEntity.DataCtrl.WeeklyRank.State = WeeklyRankState.End;
        // Both timers are removed, so nothing ticks until the next StartActivity.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_RobotUpdateScore);
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActivityEnd);
        GameEntity.EventCtrl.TriggerEvent("WeeklyRank_State_Change");
    }

    public void GetRankReward()
    {
        // The reward follows the stored rank; a rank without a reward row gives 0, and nothing is
        // granted.
        var rewardId = WeeklyRankCfgHelper.GetRankRewardId(GameEntity.DataCtrl.WeeklyRank.PlayerRank);
        if (rewardId <= 0)
        {
            return;
        }
        GameEntity.BackpackCtrl.AddProps(rewardId, 1);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", rewardId, 1, 3));
        GameEntity.DataCtrl.WeeklyRank.IsGetReward = true;
        GameEntity.EventCtrl.TriggerEvent("WeeklyRank_GetRankReward");
    }

    public void GM_EndActivity()
    {
        // Skips the InProgress guard and the time check in TryEndActivity.
        EndActivity();
    }
}
