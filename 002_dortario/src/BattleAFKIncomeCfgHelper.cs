/*
 * Holds the idle-battle income tables: one constant row and income rows indexed by chapter and
 * level, loaded by Init. The constant getters read fields straight from the stored row.
 * GetGearMaterial1MinuteIncome feeds the highest passed chapter and level from BattleCfgHelper
 * into GetAFKFixedProp and divides the first fixed reward amount by the AFK time.
 */
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;

public static class BattleAFKIncomeCfgHelper
{
    public static Dictionary<int, Dictionary<int, Data_AFK_BattleIncome>> aftIncomeDic = new Dictionary<int, Dictionary<int, Data_AFK_BattleIncome>>();
    public static Data_AFK_BattleIncome_Const aftIncomeConst;

    public static void Init(Data_AFK_BattleIncome_Const[] aftConst, Data_AFK_BattleIncome[] afkIncomes)
    {
        // Only the first constant row is used, and any extra rows are ignored; an empty array
        // throws IndexOutOfRangeException.
        aftIncomeConst = aftConst[0];
        foreach (var cfg in afkIncomes)
        {
            var dic = aftIncomeDic.GetOrAdd(cfg.ChapterId);
            // Income rows are keyed by chapter, then by level; a repeated pair makes Add throw.
            dic.Add(cfg.Lv, cfg);
        }
    }

    public static Data_AFK_BattleIncome_Const GetConstCfg()
    {
        return aftIncomeConst;
    }
    //获取挂机结算最大时长
    public static int GetAFKTime()
    {
        return aftIncomeConst.AFKTime;
    }
    //获取挂机时长上限限制
    public static int GetAFKTimeLimit()
    {
        return aftIncomeConst.AFKTimeLimit;
    }

    public static int GetCostDiamondTime()
    {
        return aftIncomeConst.CostDiamondTime;
    }

    public static int GetCostDiamondLimit()
    {
        return aftIncomeConst.CostDiamondLimit;
    }

    public static int[] CostDiamindNums()
    {
        return aftIncomeConst.CostDiamindNums;
    }

    public static float GetOfflineAttenuation()
    {
        return aftIncomeConst.OfflineAttenuation;
    }

    public static int GetOfflineBuleprintInterval()
    {
        return aftIncomeConst.offlineBuleprintInterval;
    }

    public static Data_AFK_BattleIncome GetAFKIncomeCfg(int chapterId, int lv)
    {
        // A missing chapter and a missing level are each logged separately, and both return null.
        if(!aftIncomeDic.TryGetValue(chapterId, out var dic))
        {
            Debug.LogError($"章节{chapterId}没有挂机收益数据");
            return null;
        }

        if(!dic.TryGetValue(lv, out var cfg))
        {
            Debug.LogError($"不存在章节{chapterId}战斗关卡{lv}的挂机收益数据");
            return null;
        }

        return cfg;
    }

    /// <summary>
    /// 获取挂机固定收益道具
    /// </summary>
    public static (int[] propIds, double[] propNums) GetAFKFixedProp(int chapterId, int lv)
    {
        var cfg = GetAFKIncomeCfg(chapterId, lv);
        // Like GetAFKIncomeCfg, a missing chapter or level yields null for both arrays.
        if (cfg == null)
            return (null, null);
        return (cfg.PropIds, cfg.PropNums);
    }

    // 零件资源每秒收益
    public static double GetGearMaterial1MinuteIncome()
    {
        var maxchapterIdAndLevel = BattleCfgHelper.GetPassedHighestChapterAndLv();
        var chapterId = maxchapterIdAndLevel.chapterId;
        var lv = maxchapterIdAndLevel.lv;
        var propNums = GetAFKFixedProp(chapterId, lv).propNums;
        // When no income row exists for the highest passed stage, the result is 0.
        if (propNums == null)
            return 0;
        // Double division: for example, propNums[0] = 600 and AFKTime = 60 give 10. An AFKTime of
        // 0 yields infinity or NaN rather than an exception.
        return propNums[0] / GetAFKTime();
    }
}
