/*
 * Wraps one ValentinesDayData object and reads and writes its fields directly, so every change
 * lands in that shared object. It tracks a personal rose count and its claimed reward levels, a
 * global rose count and its claimed levels, claimed invitation levels, and reward counts per
 * invite code. The personal level and the max-level check come from ValentinesDayCfgHelper.
 * ClearData resets all of this except CurrentSeasonId.
 */
using System.Collections.Generic;
using Dortario.PB;

public class ValentinesDayDataService
{
    private readonly ValentinesDayData data;

    public ValentinesDayDataService(ValentinesDayData data) 
    {
        this.data = data;
    }

    /// <summary>
    /// 当前活动赛季ID
    /// </summary>
    public int CurrentSeasonId 
    {
        get => data.CurrentSeasonId;
        set => data.CurrentSeasonId = value;
    }

    public List<int> GetActivityEndRewards() => null; 
    #region 个人数据接口
    public int PersonalRoseCount => data.PersonalRoseCount;

    /// <summary>
    /// Any addCount, including zero or a negative value, is added as given.
    /// </summary>
    public void AddPersonalRoseCount(int addCount) =>  data.PersonalRoseCount += addCount; 
    /// <summary>
    /// Max level is reached once the count equals or passes the CandyCount of the top personal
    /// config; e.g. with CandyCount 100, counts of 100 and 120 both return true.
    /// </summary>
    public bool IsPersonalMaxLevel() => PersonalRoseCount >= ValentinesDayCfgHelper.GetMaxLevelPersonalCfg().CandyCount;

    /// <summary>
    /// Returns 0 when the helper yields no current config.
    /// </summary>
    public int GetPersonalLevel() => ValentinesDayCfgHelper.GetCurrentPersonalCfg()?.Lv ?? 0;
    
    /// <summary>
    /// Does not check for duplicates, so claiming the same level twice stores two entries;
    /// IsPersonalRewardGet still reports true.
    /// </summary>
    public void AddPersonalRewardGet(int level) => data.PersonalRewardGetList.Add(level);

    public bool IsPersonalRewardGet(int level) => data.PersonalRewardGetList.Contains(level);

    #endregion

    #region 全球进度数据接口
    /// <summary>
    /// 全球进度类型
    /// </summary>
    public int GlobalProgressType => data.GlobalGrowthType <= 0 ? (data.GlobalGrowthType = RandomUtils.GetRandom(1, 5)) : data.GlobalGrowthType;

    public int GlobalRoseCount => data.GlobalRoseCount;
    
    public void AddGlobalCandiesNum(int addCount)
    {
        // Zero and negative amounts are ignored.
        if (addCount <= 0) return;
        data.GlobalRoseCount += addCount;        
    }
    
    public void AddGlobalRewardGet(int level) 
    {
        // Each level is stored at most once.
        if (!data.GlobalRewardGetList.Contains(level)) 
        {
            data.GlobalRewardGetList.Add(level);
        }
    }

    public bool IsGlobalRewardGet(int level) => data.GlobalRewardGetList.Contains(level);

    public void AddInviteNewRewardGet(int level)
    {
        if(IsInviteNewRewardGet(level) == false) 
        {
            data.InvitationRewardGetList.Add(level);
        }
    }

    public bool IsInviteNewRewardGet(int lv) => data.InvitationRewardGetList.Contains(lv);

    /// <summary>
    /// Returns the count recorded for code, or 0 for a code never recorded.
    /// </summary>
    public int GetInviteCodeRewardGet(string code)
    {
        if (!data.InviteCodeRewardGetList.ContainsKey(code))
        {
            return 0;
        }

        return data.InviteCodeRewardGetList[code];
    }

    /// <summary>
    /// 记录邀请码奖励领取数量
    /// </summary>
    public void AddInviteCodeRewardGet(string code, int count)
    {
        // The first record for a code stores count, and later ones add to it; e.g. 2 then 3 gives
        // 5.
        if (!data.InviteCodeRewardGetList.ContainsKey(code))
        {
            data.InviteCodeRewardGetList.Add(code, count);
            return;
        }

        data.InviteCodeRewardGetList[code] += count;
    }

    public bool IsAllLeftRewardClaimed
    {
        get => data.IsAllLeftRewardClaimed;
        set => data.IsAllLeftRewardClaimed = value;
    }
    #endregion

    /// <summary>
    /// Setting GlobalGrowthType back to 0 makes the next GlobalProgressType read roll a new type.
    /// </summary>
    public void ClearData()
    {
        data.PersonalRoseCount = 0;
        data.GlobalRoseCount = 0;
        data.GlobalGrowthType = 0;
        data.InvitationCount = 0;
        data.IsAllLeftRewardClaimed = false;
        data.PersonalRewardGetList.Clear();
        data.GlobalRewardGetList.Clear();
        data.InvitationRewardGetList.Clear();
        data.InviteCodeRewardGetList.Clear();
    }
}
