/*
 * Wraps one BattleAFKIncomeData record and changes it in place: income seconds, collected
 * blueprints, prop counts keyed by id, and a daily diamond-use counter. ResetRewardData empties
 * the reward collections but keeps the unfinished part of the income time.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using Dortario.PB;
using System;
using UnityEngine;

public class BattleAFKIncomeDataService
{
    private BattleAFKIncomeData data;
    private int GearMaterial1PropId = 301;
    
    public BattleAFKIncomeDataService(BattleAFKIncomeData d)
    {
        data = d;
    }
    public RepeatedField<PrintData> Blueprints => data.Blueprints;
    public MapField<int, double> Props => data.Props;
    public void AddIncomeSeconds(int addSeconds)
    {
        data.CurIncomeTime += addSeconds;
    }

    public int GetIncomeSeconds()
    {
        return data.CurIncomeTime;
    }
    
    public void AddBlueprint(PrintInfo info)
    {
        PrintData printData = new PrintData()
        {
            UniqueId = info.UniqueId,
            BlueprintId = info.BlueprintId,
            Lv = info.Lv
        };
        Blueprints.Add(printData);
    }
    public List<PrintInfo> GetAllBlueprints()
    {
        return Blueprints.Select(item => item.GetPrintInfo()).ToList();
    }
    /// <summary>
    /// Adds to an existing count or creates the entry, so a negative count lowers it. Only prop 301
    /// is then clamped to the range from 0 to GameEntity.BattleAFKIncome.GetMaxCapacity(); for
    /// example, 90 + 30 with a capacity of 100 stores 100.
    /// </summary>
    public void AddProp(int propId, double count)
    {
        if (Props.ContainsKey(propId))
            Props[propId] += count;
        else
            Props.Add(propId, count);
        
        if (propId == GearMaterial1PropId)
        {
            double curProp = Props[propId];
            Props[propId] = Math.Clamp(curProp, 0, GameEntity.BattleAFKIncome.GetMaxCapacity());
        }
    }

    public MapField<int, double> GetAllProps()
    {
        return Props;
    }
    public void AddUseDiamondCount()
    {
        data.TodayUseDiamondCount += 1;
    }
    public int GetUseDiamondCount()
    {
        return data.TodayUseDiamondCount;
    }
    public double GetGearMaterial1Count()
    {
        if (Props.TryGetValue(GearMaterial1PropId, out double count)) return count;
        return 0;
    }
    public void ResetRewardData()
    {
        Blueprints.Clear();
        Props.Clear();
        // Keeps only the remainder of one full period. For example, 4000 seconds with a period of
        // 3600 leaves 400.
        data.CurIncomeTime %= BattleAFKIncomeCfgHelper.GetAFKTime() * 60;
    }
    public void ResetDaily()
    {
        data.TodayUseDiamondCount = 0;
    }
}
