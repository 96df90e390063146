/*
 * A static cache of cumulative-pay configuration, filled once by Init. It looks up activity and
 * reward tiers by id and decides which tiers can be claimed. A tier is claimable when it has not
 * been claimed and the player's cumulative paid amount reaches the tier's dollar threshold
 * converted to local price. GetAllNotClaimedRewards and IsAnyRewardCanGet scan an activity's tiers
 * through IsRewardCanGet.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CumulativePayCfgHelper
{
    /// <summary>
    /// One configuration per activity id.
    /// </summary>
    private static Dictionary<int /*activityID*/, Data_CumulativePay> m_CumulativePayCfgs =
        new Dictionary<int, Data_CumulativePay>();

    /// <summary>
    /// Reward tiers grouped first by activity id, then by tier id.
    /// </summary>
    private static Dictionary<int, Dictionary<int /*id*/, Data_CumulativePay_Reward>> m_CumulativePayRewardCfgs =
        new Dictionary<int, Dictionary<int, Data_CumulativePay_Reward>>();

    public static Data_CumulativePay_Const Const { get; private set; }

    public static void Init(Data_CumulativePay_Const[] constCfgs, Data_CumulativePay[] cumulativePayCfgs,
        Data_CumulativePay_Reward[] cumulativePayRewardCfgs)
    {
        // Only the first constants row is used; an empty array throws here.
        Const = constCfgs[0];
        foreach (var cfg in cumulativePayCfgs)
        {
            // Dictionary.Add throws on a duplicate ActivityID, and a second Init call throws too
            // because the dictionaries are never cleared.
            m_CumulativePayCfgs.Add(cfg.ActivityID, cfg);
        }

        foreach (var cfg in cumulativePayRewardCfgs)
        {
            // Groups reward rows by activity; a duplicate tier ID within one activity throws from
            // Add.
            m_CumulativePayRewardCfgs.GetOrAdd(cfg.ActivityID).Add(cfg.ID, cfg);
        }
    }

    public static Data_CumulativePay GetCfgByID(int activityID)
    {
        // Unknown activities log an error and return null, which the callers below pass on.
        if (!m_CumulativePayCfgs.ContainsKey(activityID))
        {
            Debug.LogError($"没有累充活动配置：{activityID}");
            return null;
        }

        return m_CumulativePayCfgs[activityID];
    }

    public static BaseRewardItem[] GetPreviewRewards(int activityID)
    {
        var activityCfg = GetCfgByID(activityID);
        if (activityCfg == null)
        {
            return null;
        }

        // Builds reward items from the parallel id and amount arrays.
        return BaseRewardItem.CreateByRewardIds(activityCfg.PreviewRewardIDs, activityCfg.PreviewRewardNums);
    }

    public static Data_CumulativePay_Reward GetRewardCfgByID(int activityID, int id)
    {
        // Both the activity and the tier must exist; either miss logs and returns null.
        if (!m_CumulativePayRewardCfgs.ContainsKey(activityID))
        {
            Debug.LogError($"没有累充活动配置：{activityID},{id}");
            return null;
        }

        var dict = m_CumulativePayRewardCfgs[activityID];
        if (!dict.ContainsKey(id))
        {
            Debug.LogError($"没有累充活动配置：{activityID},{id}");
            return null;
        }

        return dict[id];
    }

    public static Data_CumulativePay_Reward[] GetAllRewardCfgs(int activityID)
    {
        if (!m_CumulativePayRewardCfgs.ContainsKey(activityID))
        {
            Debug.LogError($"没有累充活动配置：{activityID}");
            return null;
        }

        return m_CumulativePayRewardCfgs[activityID].Values.ToArray();
    }

    public static BaseRewardItem[] GetRewards(int activityID, int id)
    {
        var rewardCfg = GetRewardCfgByID(activityID, id);
        if (rewardCfg == null)
        {
            return null;
        }

        return BaseRewardItem.CreateByRewardIds(rewardCfg.RewardIDs, rewardCfg.RewardNums);
    }

    /// <summary>
    /// 获取当前可领取的所有奖励
    /// </summary>
    public static BaseRewardItem[] GetAllNotClaimedRewards(int activityID, out int highestCanGetRewardID)
    {
        // 最高可领取的id
        highestCanGetRewardID = 0;
        // Unlike the other lookups, an unknown activity returns null without logging, and the out
        // value stays 0.
        if (!m_CumulativePayRewardCfgs.ContainsKey(activityID))
        {
            return null;
        }

        var rewards = new List<BaseRewardItem>();
        // 把所有已配置并且未领取的累充奖励都加进来
        foreach (var keyValuePair in m_CumulativePayRewardCfgs[activityID])
        {
            // For example, tiers 1, 2 and 3, with 1 claimed and payment covering only 2, collect
            // tier 2's rewards and report 2 as the highest.
            if (IsRewardCanGet(activityID, keyValuePair.Key))
            {
                rewards.AddRange(GetRewards(activityID, keyValuePair.Key));
                if (keyValuePair.Key > highestCanGetRewardID)
                {
                    highestCanGetRewardID = keyValuePair.Key;
                }
            }
        }

        return rewards.ToArray();
    }

    public static bool IsRewardCanGet(int activityID, int id)
    {
        // The claimed check is by tier id alone, not by activity.
        if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(id))
        {
            return false;
        }

        var payRmb = GameEntity.DataCtrl.CumulativePay.CumulativePay;
        var cfg = GetRewardCfgByID(activityID, id);
        if (cfg == null)
        {
            return false;
        }

        // The threshold is converted from dollars to local price before the comparison; reaching
        // it exactly counts as enough.
        double requireRmb = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        if (payRmb < requireRmb)
        {
            return false;
        }

        return true;
    }

    public static bool IsAnyRewardCanGet(int activityID)
    {
        if (!m_CumulativePayRewardCfgs.ContainsKey(activityID))
        {
            Debug.LogError($"没有累充活动配置：{activityID}");
            return false;
        }

        // Returns as soon as one tier qualifies.
        foreach (var keyValuePair in m_CumulativePayRewardCfgs[activityID])
        {
            if (IsRewardCanGet(activityID, keyValuePair.Key))
            {
                return true;
            }
        }

        return false;
    }
}
