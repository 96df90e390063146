/*
 * Wraps a protobuf ArenaData message so arena code reads and changes the player's arena progress
 * through named members instead of raw fields. Each member works directly on the one message
 * passed to the constructor, so every change lands in that object. It covers the daily reward and
 * its timestamp, claimed milestone IDs, the season ID, victory and streak counters, the
 * first-purchase flag, and daily ticket counts capped by arena config. Day and season resets
 * happen only when outside code calls the Clear and Reset methods.
 */
using System;
using Google.Protobuf.Collections;
using Dortario.PB;
using Dortario.Framework;

public class ArenaDataService
{
    private ArenaData _data;

    public ArenaDataService(ArenaData d)
    {
        _data = d;
    }

    #region 公共属性

    
    [Obsolete]
    public bool DailyRewardHasPick => _data.DailyRewardHasPick;

    public long LastDailyRewardGetTime
    {
        get => _data.LastDailyRewardGetTime;
        set => _data.LastDailyRewardGetTime = value;
    }
    
    public RepeatedField<int> HasPickMilestoneIdLists => _data.HasPickMilestoneIdLists;
    
    public int CurServerSeason => _data.CurServerSeason;
    
    /// <summary>
    /// Only a true value stamps the current server time. Passing false clears the flag but keeps
    /// the last claim time, so IsTodayDailyRewardHasGet still answers from that time.
    /// </summary>
    public void SetDailyRewardHasPick(bool hasPick)
    {
        _data.DailyRewardHasPick = hasPick;
        if (hasPick)
        {
            _data.LastDailyRewardGetTime = GameEntity.DateTimeServer.TimeStamp;
        }
    }

    public void SetSeasonId(int seasonId)
    {
        _data.CurServerSeason = seasonId;
    }

    /// <summary>
    /// Duplicates are not checked, so adding the same ID twice keeps two entries;
    /// IsMilestoneRewardHasPick gives the same answer either way.
    /// </summary>
    public void HasPickArenaMilestoneRewardIdListAdd(int id)
    {
        _data.HasPickMilestoneIdLists.Add(id);
    }
    public bool IsMilestoneRewardHasPick(int id)
    {
        return _data.HasPickMilestoneIdLists.Contains(id);
    }

    /// <summary> 一键领取后数据做处理 </summary>
    public void ClearHasPickMilestoneRewardIdList()
    {
        _data.HasPickMilestoneIdLists.Clear();
    }

    /// <summary>
    /// Both times are converted to UTC before the calendar days are compared. A claim made just
    /// before UTC midnight therefore counts as not taken once the UTC date rolls over.
    /// </summary>
    public bool IsTodayDailyRewardHasGet()
    {
        var todayUtcTime = GameEntity.DateTimeServer.Now.ToUniversalTime();
        var lastUpdateTime = TimeUtils.FromLongTimeStamp(_data.LastDailyRewardGetTime).ToUniversalTime();
        return todayUtcTime.IsSameDay(lastUpdateTime);
    }
    
    public bool FirstVictoryIsCompelete => _data.VictoryCount > 0;

    public int TodayVictoryCount => _data.VictoryCount;

    public int TodayMaxVictoryStreakCount => _data.MaxVictoryStreakCount;

    public bool FirstBuyIsCompelete => _data.FirstBuy;

    #endregion

    #region 公有方法
    
    public void AddVictoryCount()
    {
        _data.VictoryCount++;
    }

    /// <summary>
    /// The current streak and the pack streak rise together, while the max only follows the current
    /// streak: current 4 with max 3 becomes current 5 with max 5.
    /// </summary>
    public void AddVictoryStreakCount()
    {
        _data.CurVictoryStreakCount++;
        _data.ArenaPackVictoryStreakCount++;
        if (_data.CurVictoryStreakCount > _data.MaxVictoryStreakCount)
        {
            _data.MaxVictoryStreakCount = _data.CurVictoryStreakCount;
        }
    }

    public void ClearVictoryStreakCount()
    {
        _data.CurVictoryStreakCount = 0;
        _data.ArenaPackVictoryStreakCount = 0;
    }

    public void SetFirstBuyState(bool state)
    {
        _data.FirstBuy = state;
    }

    /// <summary>
    /// Resets the first-purchase flag and the victory counters, which also makes
    /// FirstVictoryIsCompelete false. The pack streak counts, the last arena level and the ticket
    /// counts are left as they are.
    /// </summary>
    public void ClearAllFightData()
    {
        _data.FirstBuy = false;
        _data.VictoryCount = 0;
        _data.CurVictoryStreakCount = 0;
        _data.MaxVictoryStreakCount = 0;
    }
    
    public int ArenaPackLosingStreakCount => _data.ArenaPackLosingStreakCount;
    public int AreanaVictoryStreakCount => _data.ArenaPackVictoryStreakCount;
    public int LastArenaLevel
    {
        get
        {
            // A stored 0 is reported as level 1, so callers never see level 0 from this getter.
            return _data.LastArenaLevel != 0 ? _data.LastArenaLevel : 1;
        }
        set => _data.LastArenaLevel = value;
    }
    public void AddArenaPackLosingStreakCount()
    {
        _data.ArenaPackLosingStreakCount++;
    }
    
    public void ResetLosingStreakCount()
    {
        _data.ArenaPackLosingStreakCount = 0;
    }
    
    /// <summary>
    /// Unlike ClearVictoryStreakCount, this leaves CurVictoryStreakCount untouched.
    /// </summary>
    public void ResetVictoryStreakCount()
    {
        _data.ArenaPackVictoryStreakCount = 0;
    }

    public void AddDailyTicketAdCount(int addCount)
    {
        // Non-positive amounts are ignored, and the sum is clamped to TicketAdNum: a count of 2
        // plus 3 with a max of 4 gives 4.
        if (addCount <= 0)
            return;

        var newCount = _data.DailyTicketAdCount;
        newCount += addCount;
        var max = ArenaCfgHelper.Const.TicketAdNum;
        newCount = UnityEngine.Mathf.Clamp(newCount, 0, max);
        _data.DailyTicketAdCount = newCount;
    }

    public bool IsCanGetTicketByAd()
    {
        var max = ArenaCfgHelper.Const.TicketAdNum;
        return _data.DailyTicketAdCount < max;
    }

    public int GetDailyTicketAdCount()
    {
        return _data.DailyTicketAdCount;
    }

    public void AddDailyTicketBuyCount(int addCount)
    {
        if (addCount <= 0)
            return;

        var newCount = _data.DailyTicketBuyCount;
        newCount += addCount;
        // The purchase cap is the number of entries in TicketBuyCostNums.
        var max = ArenaCfgHelper.Const.TicketBuyCostNums.Length;
        newCount = UnityEngine.Mathf.Clamp(newCount, 0, max);
        _data.DailyTicketBuyCount = newCount;
    }

    public bool IsCanGetTicketByBuy()
    {
        var max = ArenaCfgHelper.Const.TicketBuyCostNums.Length;
        return _data.DailyTicketBuyCount < max;
    }

    public int GetDailyTicketBuyCount()
    {
        return _data.DailyTicketBuyCount;
    }

    public void ResetDataByDayChange()
    {
        _data.DailyTicketAdCount = 0;
        _data.DailyTicketBuyCount = 0;
    }
    #endregion
}
