/*
 * Caches the battle base-equipment tables and derives names, icons, qualities, bullet data,
 * per-level stats and drop rewards from them. Init indexes equipment by BaseEquipId and groups
 * those IDs by quality. It also merges three level tables into one BaseEquipId-to-level map and
 * files drop-reward rows by quality and level. Most public lookups go through GetEquipCfg or
 * GetLvCfg, which log and return null on a miss, and then fall back to -1, an empty string or a
 * default struct. Battle totals come from adding per-slot BattleInfo values with the + operator.
 */
using Google.Protobuf.Collections;
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 战斗中装备表辅助类
/// </summary>
public static class BaseEquipCfgHelper
{
    private static Dictionary<int, Data_BaseEquip> m_EquipCfgs = new Dictionary<int, Data_BaseEquip>();
    private static Dictionary<int, Dictionary<int, Data_BaseEquip_Lv>> m_EquipLvCfgs = new();
    private static Dictionary<EquipQuality, HashSet<int>> m_EquipSets = new Dictionary<EquipQuality, HashSet<int>>();
    private static Dictionary<EquipQuality, Dictionary<int, Data_BaseEquip_DropGet>> m_DropGetCfgs = new ();

    public static void Init(Data_BaseEquip[] equipCfgs, Data_BaseEquip_Lv[] equipLvCfgs, Data_BaseEquip_Lv_2[] equipLv2Cfgs, Data_BaseEquip_Lv_3[] equipLv3Cfgs, Data_BaseEquip_DropGet[] dropGetCfgs)
    {
        foreach (var cfg in equipCfgs)
        {
            // Add throws on a repeated BaseEquipId. The quality grouping happens in the same pass,
            // so every ID placed in m_EquipSets also has a config.
            m_EquipCfgs.Add(cfg.BaseEquipId, cfg);

            //记录所有相同品质的基础装备
            var set = m_EquipSets.GetOrAdd(cfg.Quality);
            set.Add(cfg.BaseEquipId);
        }

        // The three level tables are merged so that lookups see them as one. Concat needs all
        // three arrays to be non-null, and a (BaseEquipId, Lv) pair found in more than one table
        // makes Add throw below.
        equipLvCfgs = equipLvCfgs.Concat(equipLv2Cfgs).Concat(equipLv3Cfgs).ToArray();
        foreach (var cfg in equipLvCfgs)
        {
            var dic = m_EquipLvCfgs.GetOrAdd(cfg.BaseEquipId);
            dic.Add(cfg.Lv, cfg);
        }
        foreach (var cfg in dropGetCfgs)
        {
            var dic = m_DropGetCfgs.GetOrAdd(cfg.Quality);
            // Drop rows are keyed by quality, then by level; a repeated pair throws.
            dic.Add(cfg.Lv, cfg);
        }

    }

    public static Data_BaseEquip GetEquipCfg(int equipId)
    {
        // The parameter is a BaseEquipId. A miss is logged, and null is returned through the out
        // default.
        if (!m_EquipCfgs.TryGetValue(equipId, out var cfg))
        {
            Debug.LogError($"没有Id为{equipId}的战斗基础装备数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获得gun对应的类型
    /// </summary>
    public static AdventurerType GetEquipAdventurerType(int equipId)
    {
        Data_BaseEquip cfg = GetEquipCfg(equipId);
        if (cfg == null)
        {
            return AdventurerType.None;
        }
        return cfg.AdventurerType();
    }

    public static WeaponType GetEquipWeaponType(int equipId)
    {
        Data_BaseEquip cfg = GetEquipCfg(equipId);
        if (cfg == null)
        {
            return WeaponType.None;
        }
        return cfg.WeaponType();
    }


    //得到装备名字
    public static string GetEquipName(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        // The value from the Name extension goes to LanguageCtrl.GetById with ChineseSimplified
        // passed; a missing config gives an empty string.
        return cfg == null ? string.Empty : GameEntity.LanguageCtrl.GetById(cfg.Name(), Dortario.Framework.Language.ChineseSimplified);
    }

    //得到装备图像
    public static string GetEquipIconPath(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        return cfg == null ? string.Empty : cfg.IconPath();
    }

    //得到装备品质
    public static EquipQuality GetEquipQuality(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        // A missing config reports Normal1, so callers cannot tell an absent equipment from one of
        // that quality.
        return cfg == null ? EquipQuality.Normal1 : cfg.Quality;
    }

    /// <summary>
    /// 获取装备类型id
    /// </summary>
    /// <returns>返回-1表示装备不存在</returns>
    public static int GetEquipId(int baseEquipId)
    {
        var cfg = GetEquipCfg(baseEquipId);
        // Maps a base-equipment ID to its equipment-type ID, or to -1 when the base config is
        // missing.
        return cfg == null ? -1 : cfg.EquipId;
    }

    /// <summary>
    /// 获取装备的发射子弹表ID，如果不能发射子弹，会返回-1
    /// </summary>
    public static int GetEquipBulletId(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        return cfg == null ? -1 : cfg.BulletId();
    }

    /// <summary>
    /// 判断装备是否能发射子弹
    /// </summary>
    public static bool IsEquipCanFireBullet(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        return cfg != null && cfg.CanFireBullet();
    }

    /// <summary>
    /// 判断是否有任意一个装备是指定的品质
    /// </summary>
    public static bool IsAnyEquipWithSpecificQuality(EquipQuality quality)
    {
        // Init creates a set only while adding an ID to it, so a set that is present is normally
        // non-empty; the Count check guards regardless.
        return m_EquipSets.TryGetValue(quality, out var set) && set.Count > 0;
    }

    /// <summary>
    /// 根据装备品质获得所有装备id列表
    /// </summary>
    public static int[] GetEquipsByQuality(EquipQuality quality)
    {
        // An unknown quality is logged and gives null; otherwise a new array is copied from the
        // set, in HashSet order.
        if(!m_EquipSets.TryGetValue(quality, out var set))
        {
            Debug.LogError($"不存在EquipQuality为{quality}的战斗基础装备");
            return null;
        }
        return set.ToArray();
    }

    /// <summary>
    /// 随机获得指定品质下的任意装备Id
    /// </summary>
    public static bool TryGetRandomEquipByQuality(EquipQuality quality, out int equipId)
    {
        equipId = -1;
        // GetEquipsByQuality has already logged an unknown quality, so this path only returns
        // false.
        var ids = GetEquipsByQuality(quality);
        if(ids == null || ids.Length == 0)
        {
            return false;
        }
        equipId = RandomUtils.GetRandomInArray(ids);
        return true;
    }

    public static bool IsEquipPowerHigherThanPlayerEquiped(EquipInfo equipInfo)
    {
        var slot = equipInfo.slotInfo.Slot;
        double playerPower = 0;
        //玩家持有该槽位的装备，获取玩家的装备信息和战力
        if (GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(slot, out var oldSlotInfo))
        {
            // With nothing in that slot, playerPower stays 0, so any equipment with positive power
            // counts as higher. Equal power returns false.
            playerPower = oldSlotInfo.GetBattleInfo().Power;
        }

        return equipInfo.battleInfo.Power > playerPower;
    }

    #region 计算装备信息 EquipInfo等

    /// <summary>
    /// 获取装备等级数据
    /// </summary>
    private static Data_BaseEquip_Lv GetLvCfg(int equipId, int lv)
    {
        // A two-step lookup. An unknown equipment returns null at once. A missing level is logged
        // and still returns null through the out default.
        if(!m_EquipLvCfgs.TryGetValue(equipId, out var dic))
        {
            Debug.LogError($"没有Id为{equipId}的战斗基础装备等级数据");
            return null;
        }

        if(!dic.TryGetValue(lv, out var cfg))
        {
            Debug.LogError($"Id为{equipId}的战斗基础装备没有等级{lv}的数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获取装备信息
    /// </summary>
    public static EquipInfo GetEquipInfo(int equipId, int lv)
    {
        // The slot part and the battle part are resolved separately, so one can be default while
        // the other is filled, for example when the base config exists but its level row does not.
        var slotInfo = GetEquipSlotInfo(equipId, lv);
        var battleInfo = GetEquipBattleInfo(equipId, lv);
        return new EquipInfo(slotInfo, battleInfo);
    }

    /// <summary>
    /// 获取装备部位信息
    /// </summary>
    public static EquipSlotInfo GetEquipSlotInfo(int equipId, int lv)
    {
        var cfg = GetEquipCfg(equipId);
        if (cfg == null) return default;
        // The slot comes through the Slot extension, which means it is read from EquipCfgHelper
        // via the EquipId.
        return new EquipSlotInfo(cfg.Slot(), equipId, lv);
    }

    /// <summary>
    /// 获取装备战斗属性
    /// </summary>
    public static BattleInfo GetEquipBattleInfo(int equipId, int lv)
    {
        var cfg = GetLvCfg(equipId, lv);
        if(cfg == null)
        {
            return default;
        }

        // Built from the level row's HP, ATK and SPEED plus its paired attribute and amount
        // arrays.
        return new BattleInfo(cfg.HP, cfg.ATK, cfg.SPEED, cfg.BattleAttributes, cfg.BattleAttributeNums);
    }

    /// <summary>
    /// 累加装备列表的战斗信息
    /// </summary>
    public static BattleInfo GetEquipsSumBattleInfo(Dictionary<EquipSlot, EquipSlotInfo> equipSlotInfos)
    {
        // The sum starts from default, so an empty dictionary yields a default BattleInfo. Each
        // slot's part comes from EquipSlotInfo.GetBattleInfo.
        BattleInfo battleInfo = default;
        foreach(var kv in equipSlotInfos)
        {
            var equipBattleInfo = kv.Value.GetBattleInfo();
            battleInfo += equipBattleInfo;
        }
        return battleInfo;
    }

    /// <summary>
    /// 根据服务器的装备槽位Id发的数据，获取每个装备部位的战斗属性值
    /// </summary>
    public static BattleInfo CalculateEquipBattleInfo(MapField<int, Dortario.PB.EquipSlotData> equipSlotData)
    {
        // A pooled dictionary is used as a scratch buffer. The server's integer keys are cast
        // straight to EquipSlot, and each value's Id and Lv become an EquipSlotInfo.
        var equipSlotInfos = DictionaryPool<EquipSlot, EquipSlotInfo>.Get();
        //实例化当前装备字典对象
        foreach (var kv in equipSlotData)
        {
            equipSlotInfos.Add((EquipSlot)kv.Key, new EquipSlotInfo((EquipSlot)kv.Key, kv.Value.Id, kv.Value.Lv));
        }

        var battleInfo = GetEquipsSumBattleInfo(equipSlotInfos);
        // The dictionary is released only after the summing has finished reading it, because the
        // pool may hand it out again.
        DictionaryPool<EquipSlot, EquipSlotInfo>.Release(equipSlotInfos);
        return battleInfo;
    }

    /// <summary>
    /// 获取已穿戴装备共计获得的属性
    /// </summary>
    public static BattleInfo GetAllDressedEquipsSumBattleInfo()
    {
        return GetEquipsSumBattleInfo(GameEntity.DataCtrl.Equip.GetAllDressedEquips());
    }

    #endregion

    #region 装备和子弹相关的方法

    /// <summary>
    /// 获取装备对应的子弹预制体路径
    /// </summary>
    public static string GetBulletPrefabPathByEquipId(int equipId)
    {
        // A missing or non-firing equipment passes -1 on to BulletCfgHelper.GetBulletPrefabPath.
        return BulletCfgHelper.GetBulletPrefabPath(GetEquipBulletId(equipId));
    }

    #endregion

    #region 装备掉落获得相关方法

    /// <summary>
    /// 获取战斗基础装备丢弃获得数据
    /// </summary>
    public static Data_BaseEquip_DropGet GetEquipDropGetCfg(EquipQuality quality, int lv)
    {
        if(!m_DropGetCfgs.TryGetValue(quality, out var dic))
        {
            Debug.LogError($"没有EquipQuality为{quality}的战斗基础装备丢弃数据");
            return null;
        }
        
        // A missing level is logged, and null is returned through the out default.
        if(!dic.TryGetValue(lv, out var cfg))
        {
            Debug.LogError($"没有EquipQuality为{quality}等级为{lv}的战斗基础装备丢弃数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获取战斗基础装备丢弃获得数据中的道具数组
    /// </summary>
    public static BaseRewardItem[] GetEquipDropGetProps(EquipQuality quality, int lv)
    {
        var cfg = GetEquipDropGetCfg(quality, lv);
        if (cfg == null)
            return new BaseRewardItem[0];

        return BaseRewardItem.CreateByRewardIds(cfg.DropGetPropIds, cfg.DropGetPropNums);
    }

    #endregion


    #region GM工具专用方法

    /// <summary>
    /// 随机获得指定品质下的任意装备Id
    /// </summary>
    public static bool GMRandomEquipByQualityAndSlotType(EquipQuality quality, EquipSlot slot, out int equipId)
    {
        equipId = -1;
        int[] ids = GetEquipsByQuality(quality);
        // Keeps only the IDs in the requested slot. GetEquipCfg cannot miss here because every ID
        // in m_EquipSets has a config. The ?. carries a null from an unknown quality through to
        // the false return.
        ids = ids?.Where(id => GetEquipCfg(id).Slot() == slot).ToArray();
        if (ids == null || ids.Length == 0)
        {
            return false;
        }
        equipId = RandomUtils.GetRandomInArray(ids);
        return true;
    }

    #endregion
}
