/*
 * Thin accessor over a FlagData protobuf message that reads and writes it in place with no checks
 * of its own. A using id above 0 means a flag is equipped. The unlock list is appended to without
 * a duplicate test, so callers check IsFlagUnlock first, as FlagCtrl does.
 */
using System.Linq;
using Google.Protobuf.Collections;
using Dortario.PB;

public class FlagDataService
{
    private FlagData data;

    public FlagDataService(FlagData d)
    {
        data = d;
    }

    /// <summary>
    /// 切换使用的旗帜，需保证这个旗帜是已解锁的
    /// </summary>
    /// <param name="flagId"></param>
    public void SetUsingFlag(int flagId)
    {
        data.UsingFlagId = flagId;
    }
    /// <summary>
    /// 是否已装备旗帜
    /// </summary>
    /// <returns></returns>
    public bool IsDressedFlag()
    {
        //大于0即已装备
        return data.UsingFlagId > 0;
    }
    /// <summary>
    /// 获得使用中的旗帜
    /// </summary>
    /// <returns></returns>
    public int GetUsingFlag()
    {
        return data.UsingFlagId;
    }
    /// <summary>
    /// 获得所有已解锁的旗帜的ID
    /// </summary>
    /// <returns></returns>
    public int[] GetAllUnlockedFlag()
    {
        // ToArray produces a new array, so changes to the result do not touch the stored list.
        var ids = data.UnlockFlagIdList.ToArray();
        return ids;
    }
    /// <summary>
    /// 解锁旗帜
    /// </summary>
    /// <param name="flagId"></param>
    public void UnlockFlag(int flagId)
    {
        data.UnlockFlagIdList.Add(flagId);
    }

    public bool IsAnyFlagUnlock()
    {
        return data.UnlockFlagIdList.Count > 0;
    }

    public bool IsFlagUnlock(int flagId)
    {
        return data.UnlockFlagIdList.Contains(flagId);
    }

    public void AddLv(int addLv)
    {
        // There is no upper bound here; FlagCtrl checks the cap before calling.
        data.Level += addLv;
    }

    public int GetLv()
    {
        return data.Level;
    }

    public void AddRank(int addCount)
    {
        data.Rank += addCount;
    }

    public int GetRank()
    {
        return data.Rank;
    }
}
