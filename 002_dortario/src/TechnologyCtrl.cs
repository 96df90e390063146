/*
 * Keeps an in-memory copy of each technology buff's level. The copy is loaded from
 * DataCtrl.Technology in InitCtrl and raised by one on every Event_OnTechnologyUpgraded, and each
 * raise is also written back through AddLvl. The getters combine buff effects from
 * TechnologyCfgHelper with NormalCfgHelper values to give fee and ordering figures.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 技能Ctrl 负责技能数据的读取，计算，显示
/// </summary>
public class TechnologyCtrl : BaseCtrl {
    public IReadOnlyDictionary<TechnologyBuffEnum, int> CachedTechnologyLvl => m_CachedTechnologyLvl;

    public override void InitCtrl() {
        // Buff3 and Buff7 never enter the cache. Because entries are added with Add, calling
        // InitCtrl twice on one instance throws on the duplicate keys.
        foreach (TechnologyBuffEnum buffEnum in Enum.GetValues(typeof(TechnologyBuffEnum)))
            //Config越界跳过
            switch (buffEnum) {
                case TechnologyBuffEnum.Buff3:
                    continue;
                case TechnologyBuffEnum.Buff7:
                    continue;
                default:
                    m_CachedTechnologyLvl.Add(buffEnum, GameEntity.DataCtrl.Technology.GetLvl(buffEnum));
                    break;
            }

        GameEntity.EventCtrl.AddListener("Event_OnTechnologyUpgraded", OnTechnologyUpgraded);
    }

    private void OnDestroy() {
        GameEntity.EventCtrl.RemoveListener("Event_OnTechnologyUpgraded", OnTechnologyUpgraded);
    }

    private void UpgradeLvl(TechnologyBuffEnum Id, int upgradeNum = 1) {
        // The unlock sound plays only when the cached level is 0 before this raise.
        if (m_CachedTechnologyLvl[Id] == 0)
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.UnlockTreasure);
        m_CachedTechnologyLvl[Id] += upgradeNum;
        GameEntity.DataCtrl.Technology.AddLvl(Id, upgradeNum);
    }

    public double? GetMinCostOfUpgradeTechnologies() {
        var min = double.MaxValue;
        // Takes the cheapest next-level cost among cached buffs not yet at max level; for example,
        // costs of 120 and 80 give 80. If every buff is at max, min stays at MaxValue and null is
        // returned.
        foreach (var kvp in CachedTechnologyLvl)
            if (kvp.Value != TechnologyCfgHelper.GetMaxLvl(kvp.Key)) {
                var cost = TechnologyCfgHelper.GetCost(kvp.Key, kvp.Value);
                if (min > cost) min = cost;
            }

        if (Math.Abs(min - double.MaxValue) != 0)
            return min;
        return null;
    }

    public float FeeProbability() {
        return TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff0);
    }

    public float FeeMultiplier() {
        return NormalCfgHelper.Data.FeeRate * TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff6);
    }

    public float GetOrderingDuration() {
        return NormalCfgHelper.Data.OrderingDuration / TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff4);
    }

    private void OnTechnologyUpgraded(BaseEventArgs baseEventArgs) {
        // This is a hard cast, so a payload of any other type throws InvalidCastException. Only
        // param1 is used, and each event raises the level by exactly one.
        var Id = ((EventArgsTwo<TechnologyBuffEnum, bool>)baseEventArgs).param1;
        UpgradeLvl(Id);
    }

    //缓存当前工坊中Buff的值
    private readonly Dictionary<TechnologyBuffEnum, int> m_CachedTechnologyLvl = new();
}
