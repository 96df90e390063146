/*
 * Wraps the player's turntable protobuf record and reads and writes its unused spin count and its
 * two last-use timestamps. Limits and cooldowns come from TurntableCfgHelper, so that helper must
 * be initialised first.
 */
using UnityEngine;

public class TurntableDataService
{
    private Dortario.PB.TurntableData data;
    public TurntableDataService(Dortario.PB.TurntableData d)
    {
        data = d;
    }

    //每天刷新调用
    public void ResetTurntableData()
    {
        ResetTodayTurntableCount();
    }

    #region 免费转盘次数
    public bool IsCanUseFreeTurntable()
    {
        // Free and ad spins share UnusedTurntableCount. A free spin also needs its cooldown,
        // measured from LastFreeUseTurntableTime, to have run out.
        return data.UnusedTurntableCount > 0 && TurntableCfgHelper.GetFreeTurntableLeftCDSeconds() <= 0;
    }
    
    public long GetLastUseFreeTurntableTime()
    {
        return data.LastFreeUseTurntableTime;
    }

    public void SetLastUseFreeTurntableTime()
    {
        data.LastFreeUseTurntableTime = TimeUtils.getNowTicket();
    }

    public void ResetLastUseFreeTurntableTime()
    {
        // With a time of zero, the free cooldown counts as elapsed once the current time is at
        // least FreeRecoverCD.
        data.LastFreeUseTurntableTime = 0;   
    }
    #endregion

    #region 总计转盘次数
    public bool IsCanUseTurntable()
    {
        return data.UnusedTurntableCount > 0;
    }

    public long GetLastUseTurntableTime()
    {
        return data.LastUseTurntableTime;
    }

    public void SetLastUseTurntableTime()
    {
        data.LastUseTurntableTime = TimeUtils.getNowTicket();
    }

    public void ResetLastWatchAdUseTurntableTime()
    {
        data.LastUseTurntableTime = 0;
    }

    public void UseTurntable()
    {
        // The guard keeps the count from going below zero.
        if (data.UnusedTurntableCount > 0)
        {
            data.UnusedTurntableCount--;
        }
    }

    public int GetUnusedTurntableCount()
    {
        return data.UnusedTurntableCount;
    }

    public void ResetTodayTurntableCount()
    {
        data.UnusedTurntableCount = TurntableCfgHelper.GetTurntableMaxCount();
    }

    public void AddTurntableCount(int addCount)
    {
        data.UnusedTurntableCount += addCount;
        // Going over the maximum clamps the count to the maximum: with a maximum of 5, a count of
        // 4 plus 3 gives 7, which becomes 5.
        if (data.UnusedTurntableCount > TurntableCfgHelper.GetTurntableMaxCount())
        {
            ResetTodayTurntableCount();
        }
    }

    public bool TurntableCountIsMax()
    {
        return data.UnusedTurntableCount >= TurntableCfgHelper.GetTurntableMaxCount();
    }
    #endregion
}
