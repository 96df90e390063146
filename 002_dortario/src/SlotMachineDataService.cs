/*
 * Wraps one protobuf SlotMachineData message and reads or writes its fields directly, with no
 * state of its own. It tracks a discount, unlocked multiples, a first-extract flag and a ranking
 * round. Repeated fields are used as sets: each Add method checks Contains first. Discount, rank
 * and rank-cooldown windows are stored as absolute UTC end timestamps, built from server time plus
 * minutes. They are tested against GameEntity.DateTimeServer.TimeStamp in seconds. ClearData wipes
 * everything; ResetRankData wipes only the per-round ranking fields.
 */
using Google.Protobuf.WellKnownTypes;
using Dortario.PB;
using UnityEngine;

public class SlotMachineDataService
{
    /// <summary>
    /// Every accessor below goes through this message, so whoever else holds it sees each change at
    /// once.
    /// </summary>
    SlotMachineData data;

    public SlotMachineDataService(SlotMachineData d)
    {
        this.data = d;
    }

    /// <summary>
    /// Ids of discounts already used; AddInDiscountList keeps them unique.
    /// </summary>
    Google.Protobuf.Collections.RepeatedField<int> IsDiscountList => data.IsDiscountIds;

    Google.Protobuf.Collections.RepeatedField<int> UnlockMultipleList => data.UnlockMultipleList;
    public int UnlockRateCount => data.UnlockMultipleList.Count;

    /// <summary>
    /// Contains is a linear scan over the repeated field, so adding is O(n) in the number of stored
    /// ids.
    /// </summary>
    public void AddInDiscountList(int discountId)
    {
        if(!HasInDiscountList(discountId))
        {
            IsDiscountList.Add(discountId);
        }
    }

    public bool HasInDiscountList(int discountId)
    {
        return IsDiscountList.Contains(discountId);
    }


    /// <summary>
    /// Overwrites rather than extends any running discount. With server time 12:00 UTC and minutes
    /// 30, the end becomes 12:30 UTC.
    /// </summary>
    public void AddDiscountMinutes(int minutes)
    {
        data.DiscountEndTime = GameEntity.DateTimeServer.Now.ToUniversalTime().AddMinutes(minutes).ToTimeStramp();
    }

    /// <summary>
    /// True only while the stored end is strictly later than server time. A default Timestamp, as
    /// set by ClearData, has Seconds 0 and so reads as expired.
    /// </summary>
    public bool HasInDiscountDuring()
    {
        return data.DiscountEndTime.Seconds > GameEntity.DateTimeServer.TimeStamp;
    }

    /// <summary>
    /// Goes negative once the window has passed, for example end 1000 and now 1060 gives -60, so
    /// check HasInDiscountDuring first when a countdown must not go below zero.
    /// </summary>
    public long GetDiscountSecond()
    {
        return data.DiscountEndTime.Seconds - GameEntity.DateTimeServer.TimeStamp;
    }

    public void SetCurDiscountId(int discountId)
    {
        data.CurDiscountId = discountId;
    }

    public int GetCurDiscountId()
    {
        return data.CurDiscountId;
    }

    public bool HasInUnlockMultipleList(int multiple)
    {
        return UnlockMultipleList.Contains(multiple);
    }

    public void AddInUnlockMultipleList(int multiple)
    {
        if (!HasInUnlockMultipleList(multiple))
        {
            UnlockMultipleList.Add(multiple);
        }
    }

    public bool IsGetFirstExtract()
    {
        return data.IsGetFirstExtract;
    }

    /// <summary>
    /// This is the only place the flag becomes true; ClearData is the only place that resets it.
    /// </summary>
    public void GetFirstExtract()
    {
        data.IsGetFirstExtract = true;
    }

    /// <summary>
    /// Goes beyond ResetRankData, which keeps CircleNum and the used rank ids; this method also
    /// clears those two.
    /// </summary>
    public void ClearData()
    {
        IsDiscountList.Clear();
        data.DiscountEndTime = new Timestamp();
        data.CurDiscountId = 0;
        UnlockMultipleList.Clear();
        data.IsGetFirstExtract = false;
        ResetRankData();
        data.CircleNum = 0;
        IsRankList.Clear();
    }

    #region 排名相关

    /// <summary>
    /// NPC display names keyed by NPC id; HasInNpcNameDic searches the values to avoid giving two
    /// NPCs one name.
    /// </summary>
    Google.Protobuf.Collections.MapField<int, string> NpcNameDic => data.RankNpcNameDic;
    Google.Protobuf.Collections.RepeatedField<int> IsRankList => data.IsRankIds;
    Google.Protobuf.Collections.MapField<int, int> NpcHeadIconDic => data.RankNpcHeadIconDic;

    /// <summary>
    /// The first name stored for an id wins; later calls for the same id change nothing.
    /// </summary>
    public void AddInNpcNameDic(int npcId, string name)
    {
        //保底，以防重复
        if (!NpcNameDic.ContainsKey(npcId))
        {
            NpcNameDic.Add(npcId, name);
        }
    }

    /// <summary>
    /// Linear scan over the values, so the cost grows with the number of NPCs stored.
    /// </summary>
    public bool HasInNpcNameDic(string name)
    {
        foreach (var item in NpcNameDic)
        {
            if (item.Value == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Logs and returns null for an id that was never added, so callers must handle null.
    /// </summary>
    public string GetRankNpcName(int npcId)
    {
        if (NpcNameDic.TryGetValue(npcId, out string value))
        {
            return value;
        }
        Debug.LogError($"不存在的数据??NpcId：{npcId}");
        return null;
    }

    /// <summary>
    /// The first role id stored for an NPC is kept, as with names.
    /// </summary>
    public void AddInNpcHeadIconDic(int npcId, int roleId)
    {
        //保底，以防重复
        if (!NpcHeadIconDic.ContainsKey(npcId))
        {
            NpcHeadIconDic.Add(npcId, roleId);
        }
    }

    public bool HasInNpcHeadIconDic(int roleId)
    {
        foreach (var item in NpcHeadIconDic)
        {
            if (item.Value == roleId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns -1 for an unknown NPC id, which callers must treat as "no icon".
    /// </summary>
    public int GetRankNpcHeadIcon(int npcId)
    {
        if (NpcHeadIconDic.TryGetValue(npcId, out int value))
        {
            return value;
        }
        Debug.LogError($"不存在的数据??NpcId：{npcId}");
        return -1;
    }

    public void AddInIsRankList(int rankId)
    {
        if (!HasInIsRankList(rankId))
        {
            IsRankList.Add(rankId);
        }
    }

    public bool HasInIsRankList(int rankId)
    {
        return IsRankList.Contains(rankId);
    }

    /// <summary>
    /// Zero and negative amounts are dropped, so this method can only raise the stored score.
    /// </summary>
    public void AddRankScore(int score)
    {
        if(score <= 0)
        {
            return;
        }
        data.PlayerRankNum += score;
    }

    public int GetRankScore()
    {
        return data.PlayerRankNum;
    }

    public void SetRankStatus(SlotMachineRankStatus status)
    {
        data.RankStatus = status;
    }

    public SlotMachineRankStatus GetRankStatus()
    {
        return data.RankStatus;
    }

    public void SetRankCircleNum(int circleNum)
    {
        data.CircleNum = circleNum;
    }

    public int GetRankCircleNum()
    {
        return data.CircleNum;
    }

    /// <summary>
    /// Same end-time scheme as AddDiscountMinutes, applied to the rank window.
    /// </summary>
    public void AddRankMinutes(int minutes)
    {
        data.RankEndTime = GameEntity.DateTimeServer.Now.ToUniversalTime().AddMinutes(minutes).ToTimeStramp();
    }

    public bool HasInRankDuring()
    {
        return data.RankEndTime.Seconds > GameEntity.DateTimeServer.TimeStamp;
    }

    public long GetRankSecond()
    {
        return data.RankEndTime.Seconds - GameEntity.DateTimeServer.TimeStamp;
    }

    /// <summary>
    /// Sets the end of the cooldown after a rank round; HasInRankCDDuring compares against it in
    /// seconds.
    /// </summary>
    public void AddRankCDMinutes(int minutes)
    {
        data.RankCDTime = GameEntity.DateTimeServer.Now.ToUniversalTime().AddMinutes(minutes).ToTimeStramp();
    }

    public bool IsRankStart()
    {
        return GetRankStatus() == SlotMachineRankStatus.Start;
    }

    public bool IsRankUnstart()
    {
        return GetRankStatus() == SlotMachineRankStatus.Unstart;
    }

    public bool IsRankHasReward()
    {
        return GetRankStatus() == SlotMachineRankStatus.HasReward;
    }

    public bool IsRankGetReward()
    {
        return GetRankStatus() == SlotMachineRankStatus.GetReward;
    }

    public bool HasInRankCDDuring()
    {
        return data.RankCDTime.Seconds > GameEntity.DateTimeServer.TimeStamp;
    }

    public void SetCurRankId(int rankId)
    {
        data.CurRankId = rankId;
    }
    
    public int GetCurRankId()
    {
        return data.CurRankId;
    }

    /// <summary>
    /// Resets one round's NPCs, score, times, id and status back to Unstart. It leaves CircleNum
    /// and IsRankIds for ClearData to reset.
    /// </summary>
    public void ResetRankData()
    {
        NpcNameDic.Clear();
        NpcHeadIconDic.Clear();
        data.PlayerRankNum = 0;
        data.RankEndTime = new Timestamp();
        data.CurRankId = 0;
        data.RankStatus = SlotMachineRankStatus.Unstart;
        data.RankCDTime = new Timestamp();
    }

    #endregion


}
