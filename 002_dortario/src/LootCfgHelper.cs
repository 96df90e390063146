/*
 * Holds the digging (loot) config in static tables filled once by Init, and uses it to produce
 * loot and filter it. GetRandomEquip picks a quality from the rank's weight config, an equipment
 * id from BaseEquipCfgHelper and a level from weighted offsets around the player's level, and
 * re-rolls when the result is already worn. The auto-looter checks read the player's settings from
 * GameEntity.Loot.AutoLooter and combine quality, power and attribute tests into one decision.
 * Shovel costs map to system ids, so each cost option is gated by whether its system is unlocked.
 */
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class LootCfgHelper
{
    public static Data_Loot_Const Const;
    private static List<Data_Loot_EquipLv> m_EquipLvCfgs = new List<Data_Loot_EquipLv>();
    private static Dictionary<int, Data_Loot_EachLoot> m_EachLootCfgs = new Dictionary<int, Data_Loot_EachLoot>();
    private static Dictionary<int, Data_Loot_QualityWeight> m_QualityWeightCfgs = new Dictionary<int, Data_Loot_QualityWeight>();
    private static Dictionary<int, int> m_ShovelCostCfgs = new Dictionary<int, int>();

    public static void Init(Data_Loot_Const[] constCfg, Data_Loot_EquipLv[] equipLvCfgs, Data_Loot_EachLoot[]
        eachLootCfgs, Data_Loot_QualityWeight[] qualityWeightCfgs, Data_Loot_ShovelCost[] shovelCostCfgs)
    {
        // Only the first constants row is used, and an empty array throws
        // IndexOutOfRangeException. In the loops below, Dictionary.Add throws on a repeated level,
        // rank or shovel cost, and a second Init call throws there too because the tables are
        // kept.
        Const = constCfg[0];
        m_EquipLvCfgs.AddRange(equipLvCfgs);
        foreach (var cfg in eachLootCfgs)
        {
            m_EachLootCfgs.Add(cfg.Lv, cfg);
        }

        foreach (var cfg in qualityWeightCfgs)
        {
            m_QualityWeightCfgs.Add(cfg.Rank, cfg);
        }

        foreach (var cfg in shovelCostCfgs)
        {
            // Keyed by cost, with the value being the system id checked for that cost option;
            // GetShovelCostArray returns these keys in the dictionary's enumeration order.
            m_ShovelCostCfgs.Add(cfg.ShovelCost,cfg.SystemID4Loot);
        }
    }


    public static Data_Loot_EachLoot GetEachLootCfg(int playerLv)
    {
        if (!m_EachLootCfgs.TryGetValue(playerLv, out var cfg))
        {
            Debug.LogError($"不存在Lv为{playerLv}的挖宝玩法表数据");
        }
        return cfg;
    }

    /// <summary>
    /// 获取每次挖宝获得的经验
    /// </summary>
    /// <param name="playerLv">角色Lv</param>
    public static int GetExpEachLoot(int playerLv)
    {
        var cfg = GetEachLootCfg(playerLv);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.ExpGetEachLoot;
    }

    /// <summary>
    /// 获取每次挖宝获得的属性
    /// </summary>
    /// <param name="playerLv">角色Lv</param>
    public static BasePropDetail GetPropEachLoot(int playerLv)
    {
        var cfg = GetEachLootCfg(playerLv);
        if (cfg == null)
        {
            return null;
        }
        return BasePropDetail.Create(101,cfg.MinuteCoinGetEachLoot);
    }

    /// <summary>
    /// 获取挖宝玩法功能基础权重配置数据
    /// </summary>
    /// <param name="playerRank">角色Rank</param>
    public static Data_Loot_QualityWeight GetQualityWeightCfg(int playerRank)
    {
        if (!m_QualityWeightCfgs.TryGetValue(playerRank, out var cfg))
        {
            Debug.LogError($"不存在Rank为{playerRank}的挖宝玩法表数据");
        }
        return cfg;
    }

    /// <summary>
    /// 随机一个装备
    /// </summary>
    /// <param name="playerRank">角色Rank</param>
    /// <returns></returns>
    public static EquipInfo GetRandomEquip(int playerRank)
    {
        var equipInfo = new EquipInfo();
        var cfg = GetQualityWeightCfg(playerRank);

        // 构造随机一个全新的装备的方法
        EquipInfo GetEquip()
        {
            var quality = cfg.GetRandomQuality();
            int equipId;
            bool isSucceed = false;
            if (UISucai.isSucai && UISucai.IsUseGMBaseEquipType)
            {
                isSucceed = BaseEquipCfgHelper.GMRandomEquipByQualityAndSlotType(quality, UISucai.BaseEquipDropSlotType, out equipId);
            }
            else
            {
                isSucceed = BaseEquipCfgHelper.TryGetRandomEquipByQuality(quality, out equipId);
            }
            if (!isSucceed)
            {
                return equipInfo;
            }
            var Level = GetRandomEquipLv();
            var newEquipInfo = BaseEquipCfgHelper.GetEquipInfo(equipId, Level);
            return newEquipInfo;
        }

        // 如果没拿到配置数据，直接返回默认的空数据
        if (cfg == null)
        {
            return equipInfo;
        }
        // 尝试3次，找到一个玩家没穿的装备
        for (int i = 0; i < 3; ++i)
        {
            equipInfo = GetEquip();
            // 如果不是已经穿在身上的装备，就可以直接使用
            if (!GameEntity.DataCtrl.Equip.IsEquipDressed(equipInfo.slotInfo))
            {
                break;
            }
            // 否则随机一个新装备，再做下一次判断
        }
        // 最终如果找到的装备就是玩家穿在身上的装备，只能退而求其次，直接掉对应装备

        return equipInfo;
    }

    /// <summary>
    /// 随机一个装备等级
    /// </summary>
    private static int GetRandomEquipLv()
    {
        int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
        int playerMaxLv = PlayerCfgHelper.GetPlayerMaxLv();

        // Picks an index by weight among the level configs and adds that row's offset to the
        // player level, clamped to 1..max level. For example, level 10 with offset -2 gives 8, and
        // level 1 with offset -3 clamps to 1.
        int offset =
            RandomUtils.GetRandomIndexOfWeights(m_EquipLvCfgs.Select(cfg => cfg.Weight).ToArray());
        return Math.Clamp(playerLv + m_EquipLvCfgs[offset].OffsetBetweenEquipLvAndPlayerLv, 1, playerMaxLv);
    }

    /// <summary>
    /// 该装备是否符合自动搜刮器的白名单要求
    /// </summary>
    /// <returns></returns>
    public static bool IsEquipMeetsAutoLooterSettings(EquipInfo equipInfo)
    {
        // 判断品质是否符合要求
        bool isQualityMatch = IsEquipMeetsAutoLooterQualitySetting(equipInfo);
        // 判断战力是否符合要求
        bool isNeedHigherPower = GameEntity.Loot.AutoLooter.IsNeedHigherPowerEquip();
        bool isPowerMatch = IsEquipMeetsAutoLooterPowerSetting(equipInfo);
        // 判断属性是否符合要求
        bool isAttrsMatch = IsEquipMeetsAutoLooterAttrsSetting(equipInfo);


        // Quality always applies, power joins by AND or OR only when higher power is required, and
        // attributes are ANDed last. Example: quality fails, power passes and attributes pass
        // gives true in OR mode and false in AND mode.
        bool res = isQualityMatch;
        // 如果需要符合战力要求
        if (isNeedHigherPower)
        {
            // 如果选择了同时满足的方式，需要与之后才能采纳
            // 如果选择了满足其中一个，需要或之后才能采纳
            if (GameEntity.Loot.AutoLooter.GetQualityAndPowerSelectType() == AutoLooterSelectType.And)
            {
                res &= isPowerMatch;
            }
            else
            {
                res |= isPowerMatch;
            }
        }

        // 最后判断属性是否符合要求
        res &= isAttrsMatch;
        return res;
    }

    /// <summary>
    /// 该装备的品质是否符合自动搜刮器设置
    /// </summary>
    /// <param name="equipInfo">装备实例</param>
    private static bool IsEquipMeetsAutoLooterQualitySetting(EquipInfo equipInfo)
    {
        var minQuality = GameEntity.Loot.AutoLooter.GetMinimumEquipQuality();
        var equipQuality = BaseEquipCfgHelper.GetEquipQuality(equipInfo.slotInfo.BaseEquipId);
        return equipQuality >= minQuality;
    }

    /// <summary>
    /// 该装备的战力是否符合自动搜刮器设置
    /// </summary>
    /// <param name="equipInfo">装备实例</param>
    private static bool IsEquipMeetsAutoLooterPowerSetting(EquipInfo equipInfo)
    {
        // Returns true when no power requirement is set, though the combining method only reads
        // this result when one is set.
        if (!GameEntity.Loot.AutoLooter.IsNeedHigherPowerEquip())
        {
            return true;
        }
        return BaseEquipCfgHelper.IsEquipPowerHigherThanPlayerEquiped(equipInfo);
    }

    /// <summary>
    /// 该装备的属性是否符合自动搜刮器设置 (仅判断子属性的数值是否大于0)
    /// </summary>
    /// <param name="equipInfo">装备实例</param>
    private static bool IsEquipMeetsAutoLooterAttrsSetting(EquipInfo equipInfo)
    {
        //获取自动搜刮弹窗里所选择的属性
        var selectedAttrs = GameEntity.Loot.AutoLooter.GetSelectedBattleAttrs();
        //根据装备实例的ID,获取其所有属性的数值
        var battleInfo = equipInfo.battleInfo;
        // Every selected attribute must have a value above zero on the equipment, and an empty
        // selection passes.
        foreach (var attr in selectedAttrs)
        {
            if (battleInfo.GetValueByAttribute(attr) <= 0)
                return false;
        }
        return true;
    }

    // 开始：与每次探索消耗相关的方法
    public static int GetSysIDByShovelCost(int cost)
    {
        if (m_ShovelCostCfgs.ContainsKey(cost))
        {
            return m_ShovelCostCfgs[cost];
        }
        // An unknown cost logs and returns 0, which IsCostUnlock then casts to SystemIDEnum and
        // checks like any other id.
        Debug.LogError("错误的系统ID：不是与探索消耗相关的");
        return 0;
    }


    public static int[] GetShovelCostArray()
    {
        return m_ShovelCostCfgs.Keys.ToArray();
    }


    /// <summary>
    /// 该配置是否已经解锁
    /// </summary>
    /// <param name="cost">每次探索消耗的铜锄头</param>
    public static bool IsCostUnlock(int cost)
    {
        var sysId = GetSysIDByShovelCost(cost);
        return GameEntity.SystemCtrl.IsSystemUnlock((SystemIDEnum)sysId);
    }
}
