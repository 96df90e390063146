/*
 * Indexes the coach config table by coach id and by coach type, and answers queries about the
 * configs: single fields with fallbacks, totals over all offline coaches, the cheapest unowned
 * offline coach, and the combined income multiplier. Init must run before any lookup, because both
 * dictionaries are static and start empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class CoachCfgHelper
{
    /// <summary>
    /// Init never clears these, so if Init runs again the first config seen for an id is kept.
    /// </summary>
    private static Dictionary<int, Data_Coach> coachCfgDic = new Dictionary<int, Data_Coach>();
    private static Dictionary<CoachTypeEnum, HashSet<int>> coachIdsDic = new Dictionary<CoachTypeEnum, HashSet<int>>();
    public static void Init(Data_Coach[] coachs)
    {
        int tmpId;
        foreach (var cfg in coachs)
        {
            tmpId = cfg.coachId;
            if (!coachCfgDic.ContainsKey(tmpId))
            {
                coachCfgDic.Add(tmpId, cfg);
            }

            // Ids are grouped under their coachType; GetOrAdd supplies the set for a type seen for
            // the first time.
            if(!coachIdsDic.GetOrAdd(cfg.coachType).Contains(tmpId)){
                coachIdsDic[cfg.coachType].Add(tmpId);
            }
        }
    }

    public static Data_Coach GetCoachCfg(int coachId)
    {
        if (coachCfgDic.TryGetValue(coachId, out Data_Coach cfg))
        {
            return cfg;
        }
        // Logs and returns null. The field getters below turn that null into None, "" or 0.
        Debug.LogError(string.Format("不存在Id为：{0}的经理", coachId));
        return null;
    }

    public static List<int> GetCoachIdsByCoachType(CoachTypeEnum coachType)
    {
        if (coachIdsDic.TryGetValue(coachType, out HashSet<int> ids))
        {
            // Returns a new list on every call, in HashSet order. An unknown type logs and returns
            // null.
            return ids.ToList();
        }
        Debug.LogError(string.Format("不存在类型为：{0}的经理", coachType));
        return null;
    }

    public static CoachTypeEnum GetCoachTypeEnum(int coachId)
    {
        var cfg = GetCoachCfg(coachId);
        if (cfg == null)
        {
            return CoachTypeEnum.None;
        }
        return cfg.coachType;
    }
    public static string GetCoachBigIcon(int coachId){
        var coachCfg = GetCoachCfg(coachId);
        if (coachCfg == null)
        {
            return "";
        }
        return coachCfg.bigIcon;
    }

    public static int GetCoachAddOfflineMinutese(int coachId)
    {
        var cfg = GetCoachCfg(coachId);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.offlineMinutes;
    }

    public static int GetCoachAddBattleIncomeMinutese(int coachId)
    {
        var cfg = GetCoachCfg(coachId);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.battleIncomeMinutes;
    }

    public static int GetConvertDimaond(int coachId)
    {
        var cfg = GetCoachCfg(coachId);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.convertDiamond;
    }

    public static List<Data_Coach> GetAllCoachCfgs()
    {
        return coachCfgDic.Values.ToList();
    }

    /// <summary>
    /// Adds up the offline minutes of every configured offline coach, whether owned or not.
    /// </summary>
    public static int GetOfflineTimeByOfflineCoach()
    {
        var ids = GetCoachIdsByCoachType(CoachTypeEnum.Offline);
        int offlineTime = 0;
        for (int i = 0; i < ids.Count; i++)
        {
            offlineTime += GetCoachAddOfflineMinutese(ids[i]);
        }
        return offlineTime;
    }

    public static int GetBattleMinutesByOfflineCoach()
    {
        var ids = GetCoachIdsByCoachType(CoachTypeEnum.Offline);
        int battleMinutes = 0;
        for (int i = 0; i < ids.Count; i++)
        {
            battleMinutes += GetCoachAddBattleIncomeMinutese(ids[i]);
        }
        return battleMinutes;
    }

    /// <summary>
    /// Finds the unowned offline coach with the fewest offline minutes. offlineMinutes == 0 means
    /// nothing has been picked yet. Example: unowned A at 60 and B at 30 gives B. Returns -1 when
    /// every offline coach is owned.
    /// </summary>
    public static int GetMinIncomeCoachIdByOfflineCoach()
    {
        var ids = GetCoachIdsByCoachType(CoachTypeEnum.Offline);
        int offlineMinutes = 0;
        int coachIndex = -1;
        for (int i = 0; i < ids.Count; i++)
        {
            if (!GameEntity.DataCtrl.Coach.HaveCoachByCoachId(ids[i]))
            {
                if (offlineMinutes == 0)
                {
                    offlineMinutes = GetCoachAddOfflineMinutese(ids[i]);
                    coachIndex = i;
                }
                else
                {
                    var minutes = GetCoachAddOfflineMinutese(ids[i]);
                    if (minutes < offlineMinutes)
                    {
                        offlineMinutes = minutes;
                        coachIndex = i;
                    }
                }
            }
        }
        if (coachIndex < 0)
        {
            return -1;
        }
        return ids[coachIndex];
    }

    /// <summary>
    /// Multiplies the incomeMultiplier of every configured DoubleIncome and QuadrupleIncome coach,
    /// starting from 1, whether owned or not: 2 and 4 give 8.
    /// </summary>
    public static int GetIncomeMultiplierByIncomeCoach()
    {
        var ids = GetCoachIdsByCoachType(CoachTypeEnum.DoubleIncome);
        int incomeMultiplier = 1;
        for (int i = 0; i < ids.Count; i++)
        {
            var cfg = GetCoachCfg(ids[i]);
            incomeMultiplier *= cfg.incomeMultiplier;
        }
        ids = GetCoachIdsByCoachType(CoachTypeEnum.QuadrupleIncome);
        for (int i = 0; i < ids.Count; i++)
        {
            var cfg = GetCoachCfg(ids[i]);
            incomeMultiplier *= cfg.incomeMultiplier;
        }
        return incomeMultiplier;
    }
}
