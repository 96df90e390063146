/*
 * Holds turntable configuration in static fields: the first constant row, and the reward rows
 * keyed by id. Init must run before any getter, because Const is null until then. The
 * remaining-cooldown getters combine these constants with the last-use times stored in the
 * player's turntable data and the current time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TurntableCfgHelper
{
    private static Data_Turntable_Const Const;
    
    private static Dictionary<int, Data_Turntable_Reward> turntableAwardCfgs = new Dictionary<int, Data_Turntable_Reward>();
    public static void Init(Data_Turntable_Const[] constCfg, Data_Turntable_Reward[] awardCfg)
    {
        // Only the first constant row is used, and an empty array throws here.
        Const = constCfg[0];
        foreach (Data_Turntable_Reward reward in awardCfg)
        {
            // For duplicate ids the first row wins and later rows are skipped. Calling Init again
            // adds only ids that are new to the existing dictionary.
            if (!turntableAwardCfgs.ContainsKey(reward.id))
            {
                turntableAwardCfgs.Add(reward.id, reward);
            }
        }
    }

    /// <summary>
    /// 获取看广告转盘剩余cd时间（秒)
    /// </summary>
    public static int GetAdTurntableLeftCDSeconds()
    {
        // The remaining cooldown is last use plus cooldown minus now, floored at 0. For example,
        // last use 1000, cooldown 300 and now 1200 give 100. A last use of 0 gives 0 once now
        // reaches the cooldown.
        return Mathf.Max((int)(GameEntity.DataCtrl.Turntable.GetLastUseTurntableTime() + Const.AdRecoverCD  - TimeUtils.getNowTicket()),0);
    }

    /// <summary>
    /// 获取免费转盘剩余cd时间（秒)
    /// </summary>
    public static int GetFreeTurntableLeftCDSeconds()
    {
        return Mathf.Max((int)(GameEntity.DataCtrl.Turntable.GetLastUseFreeTurntableTime() + Const.FreeRecoverCD  - TimeUtils.getNowTicket()),0);
    }

    public static int GetTurntableMaxCount()
    {
        return Const.TurntableMaxUseCount;
    }
    
    /// <summary>
    /// 获取免费转盘cd时间
    /// </summary>
    public static long GetFreeTurntableRecoverCD()
    {
        return Const.FreeRecoverCD;
    }

    /// <summary>
    /// 获取广告转盘cd
    /// </summary>
    public static int GetAdTurntableRecoverCD()
    {
        return Const.AdRecoverCD;
    }
    
    /// <summary>
    /// 获取转盘奖励配置：根据转盘奖励配置的ID
    /// </summary>
    public static Data_Turntable_Reward GetTurntableCfg(int id)
    {
        if (turntableAwardCfgs.TryGetValue(id,out Data_Turntable_Reward value))
        {
            return value;
        }
        Debug.LogError($"[{nameof(TurntableCfgHelper)}] 不存在id为{id}的转盘奖励配置");
        // A missing id logs an error and returns null, so callers must check for null.
        return null;
    }

    public static List<int> GetAllTurntableCfgId()
    {
        // Builds a new list of the keys in the dictionary's enumeration order.
        return turntableAwardCfgs.Keys.ToList();
    }
}
