/*
 * Loads the tactical gear tables once through Init into static lookups: gear rows by id, id sets
 * per quality, per-gear level rows, chest and ad-box rows with their highest level, quality rows,
 * and a table grouping ids by draw threshold. The remaining methods answer game queries by joining
 * these tables with the player's tactical state from GameEntity.DataCtrl.Tactical. This covers
 * upgrade checks, stat totals, slot lookups, the guarantee timer and random draws. For a draw, a
 * chest level picks a quality, and the player service supplies the candidate ids and their
 * weights.
 */
using Dortario.PB;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Random = UnityEngine.Random;
using UnityEngine;

public class TacticalCfgHelper
{
    /// <summary>
    /// Taken from the first const row. SlotNum, GuaranteeLimitMinutes and GuaranteeNeedDrawCount
    /// are read from it, so every slot and guarantee query depends on Init having run.
    /// </summary>
    public static Data_Tactical_Const Const;
    /// <summary>
    /// 战术装备基础数据
    /// </summary>
    private static Dictionary<int, Data_Tactical> m_TacticalCfgs = new Dictionary<int, Data_Tactical>();
    /// <summary>
    /// Key：EquipQuality
    /// Value：key为战斗基础装备id
    /// </summary>
    private static Dictionary<EquipQuality, HashSet<int>> m_TacticalSets = new Dictionary<EquipQuality, HashSet<int>>();
    /// <summary>
    /// 战术装备等级数据
    /// </summary>
    private static Dictionary<int, Dictionary<int, Data_Tactical_Lv>> m_TacticalLvCfgs = new Dictionary<int, Dictionary<int, Data_Tactical_Lv>>();
    /// <summary>
    /// 战斗装备抽卡等级和概率对应数据
    /// </summary>
    private static Dictionary<int, Data_Tactical_Chest> m_ChestCfgs = new Dictionary<int, Data_Tactical_Chest>();
    /// <summary>
    /// Highest AdLv seen in Init, starting from 0. With no ad rows it stays 0, and IsADLvMax then
    /// reports max for any current level of 0 or more.
    /// </summary>
    private static int m_MaxADLv;
    /// <summary>
    /// Highest chest Lv seen in Init, compared with the player's chest level by IsChestLvMax. It
    /// stays 0 when there are no chest rows.
    /// </summary>
    private static int m_MaxChestLv;
    /// <summary>
    /// 大宝箱抽卡等级和概率对应数据
    /// </summary>
    private static Dictionary<int, Data_Tactical_AD> m_AdCfgs = new Dictionary<int, Data_Tactical_AD>();
    /// <summary>
    /// KEY为阈值
    /// </summary>
    public static Dictionary<int, List<int>> drawThresholdLUT = new Dictionary<int, List<int>>();
    /// <summary>
    /// Keyed by the integer value of EquipQuality rather than by the enum itself.
    /// </summary>
    private static Dictionary<int, Data_Tactical_Quality> m_QuaCfgs = new Dictionary<int, Data_Tactical_Quality>();

    public static void Init(Data_Tactical_Const[] constCfg, Data_Tactical[] tacticalCfgs, Data_Tactical_Lv[] lvCfgs,  Data_Tactical_Chest[] chestCfgs, Data_Tactical_AD[] adCfgs, Data_Tactical_Quality[] quaCfgs)
    {
        // An empty constCfg array throws here, before any other table is filled.
        Const = constCfg[0];
        // 战术装备基础
        foreach (var item in tacticalCfgs)
        {
            m_TacticalCfgs.Add(item.TacticalId, item);
            // GetOrAdd creates the quality's set on first use. A repeated TacticalId never reaches
            // this line, because the Add above throws first.
            m_TacticalSets.GetOrAdd(item.Quality).Add(item.TacticalId);
        }

        // Must run after the gear loop, because InitLUT reads m_TacticalCfgs. InitLUT clears its
        // own table, but the other maps are never cleared, so a second Init throws on the first
        // repeated Add.
        InitLUT();

        // 战术装备等级数据
        foreach (var item in lvCfgs)
        {
            // Rows are grouped per gear and then keyed by level. A repeated level for the same
            // gear throws.
            m_TacticalLvCfgs.GetOrAdd(item.TacticalId).Add(item.Lv, item);
        }

        // 战术装备宝箱
        foreach (var item in chestCfgs)
        {
            int lv = item.Lv;
            m_ChestCfgs.Add(lv, item);
            // Tracks the largest chest level seen, whatever order the rows arrive in.
            if (lv > m_MaxChestLv) m_MaxChestLv = lv;
        }

        // 战术广告宝箱
        foreach (var item in adCfgs)
        {
            int lv = item.AdLv;
            m_AdCfgs.Add(lv, item);
            if (lv > m_MaxADLv) m_MaxADLv = lv;
        }

        // 品质
        foreach(var item in quaCfgs)
        {
            int qua = (int)item.Quality;
            m_QuaCfgs.Add(qua, item);
        }
    }

    /// <summary>
    /// Groups gear ids under their DrawThreshold, visiting thresholds in ascending order and
    /// skipping ids already placed, so each id appears in exactly one list. For example, ids 1, 2
    /// and 3 with thresholds 0, 0 and 5 give {0:[1,2], 5:[3]}. A threshold whose group ends up
    /// empty gets no entry.
    /// </summary>
    private static void InitLUT()
    {
        drawThresholdLUT.Clear();
        // Distinct followed by OrderBy yields each threshold once, smallest first, so keys are
        // added in ascending order.
        List<int> thresholds = m_TacticalCfgs.Values.Select(x => x.DrawThreshold).Distinct().OrderBy(x => x).ToList();
        var allAssignedTactics = new HashSet<int>();

        foreach (int threshold in thresholds)
        {
            var tacticsForThreshold = m_TacticalCfgs
                .Where(x => x.Value.DrawThreshold == threshold)
                .Select(x => x.Key)
                .Except(allAssignedTactics)
                .ToList();

            if (tacticsForThreshold.Count > 0)
            {
                drawThresholdLUT.Add(threshold, tacticsForThreshold);
                allAssignedTactics.UnionWith(tacticsForThreshold);
            }
        }
    }

    /// <summary>
    /// Picks from every configured id of that quality through RandomUtils. It does not use the
    /// player's available pool or the weights that TryGetRandomTacByQuality uses.
    /// </summary>
    public static TacticalInfo GetRandomTactical(EquipQuality quality)
    {
        return new TacticalInfo(RandomUtils.GetRandomInArray(GetTacsByQuality(quality)));
    }

    /// <summary>
    /// 获得某个品质及以上品质战术装备数量
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static int GetTacticalCountWithQualityOrHigher(EquipQuality quality)
    {
        int ret = 0;
        var tacs = GetAllTacticals();
        foreach (var t in tacs)
        {
            var q = GetTacticalQuality(t);
            // Only gear the player has unlocked is counted. The >= comparison means "higher" is a
            // larger EquipQuality value, so the given quality itself is included.
            if(q >= quality && GameEntity.DataCtrl.Tactical.IsTacticalUnlock(t))
            {
                ret++;
            }
        }
        return ret;
    }

    /// <summary>
    /// 获取某个战术装备的基础数据
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <returns></returns>
    public static Data_Tactical GetTacticalCfg(int tacticalId)
    {
        // On a miss it logs and returns the null that TryGetValue left in cfg, and callers such as
        // GetTacticalName check for that null.
        if (!m_TacticalCfgs.TryGetValue(tacticalId, out var cfg))
        {
            Debug.LogError($"没有Id为{tacticalId}的战术装备");
        }
        return cfg;
    }

    /// <summary>
    /// 获得战术装备的名字
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <returns></returns>
    public static string GetTacticalName(int tacticalId)
    {
        Data_Tactical cfg = GetTacticalCfg(tacticalId);
        if (cfg == null) return "";
        return GameEntity.LanguageCtrl.GetById(cfg.Name);
    }

    /// <summary>
    /// 获得战术装备的品质
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <returns></returns>
    public static EquipQuality GetTacticalQuality(int tacticalId)
    {
        Data_Tactical cfg = GetTacticalCfg(tacticalId);
        if (cfg == null) return EquipQuality.None;
        return cfg.Quality;
    }

    public static int[] GetAllTacticals()
    {
        // ToArray copies the keys, so callers can iterate the result while the dictionary stays
        // untouched.
        return m_TacticalCfgs.Keys.ToArray();
    }

    public static bool TryGetAEmptySlotIndex(out int index)
    {
        int maxSlotNum = Const.SlotNum;
        // Scans slots 0 to Const.SlotNum - 1 and stops at the first empty one.
        for (int i = 0; i < maxSlotNum; i++)
        {
            if(GameEntity.DataCtrl.Tactical.IsSlotEmpty(i))
            {
                index = i;
                return true;
            }
        }
        // Index is 0 on failure, which is also a valid slot, so callers must check the return
        // value.
        index = 0;
        return false;
    }

    /// <summary>
    /// 获得是否有空位
    /// </summary>
    /// <returns></returns>
    public static bool IsAnySlotEmpty()
    {
        int maxSlotNum = Const.SlotNum;
        for (int i = 0; i < maxSlotNum; i++)
        {
            if (GameEntity.DataCtrl.Tactical.IsSlotEmpty(i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获得战术装备数据
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static Data_Tactical_Lv GetTacLvCfg(int tacticalId, int lv)
    {
        // Two-level lookup. A missing gear returns null early, while a missing level logs and
        // still returns the null that TryGetValue left in cfg.
        if (!m_TacticalLvCfgs.TryGetValue(tacticalId, out var tac))
        {
            Debug.LogError($"没有Id为{tacticalId}的战术装备");
            return null;
        }
        if(!tac.TryGetValue(lv, out var cfg))
        {
            Debug.LogError($"Id为{tacticalId}的战术装备没有等级{lv}的数据");
        }
        return cfg;
    }

    /// <summary>
    /// 获得某个战术装备是否已经达到最大等级
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <returns></returns>
    public static bool IsTacMaxLv(int tacticalId)
    {
        // 当前等级
        int currentLv = GameEntity.DataCtrl.Tactical.GetTacticalLv(tacticalId);
        // 最大等级
        int maxLv = GetTacMaxLv(tacticalId);
        // When a gear has no level rows, GetTacMaxLv returns 0, so every current level of 0 or
        // more counts as maxed.
        return currentLv >= maxLv;
    }

    /// <summary>
    /// 根据 tacticalId 算出战术装备最大的等级
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <returns></returns>
    public static int GetTacMaxLv(int tacticalId)
    {
        if (!m_TacticalLvCfgs.TryGetValue(tacticalId, out var tac))
        {
            Debug.LogError($"没有Id为{tacticalId}的战术装备");
            return 0;
        }
        // Returns the last key enumerated from this gear's level dictionary, which Init filled
        // from lvCfgs. If rows for levels 1, 2 and 3 were added in that order, this returns 3.
        return tac.Keys.Last();
    }

    /// <summary>
    /// 获得升级所需炼魂值
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static int GetTacUpgradeNeedCount(int tacticalId, int lv)
    {
        if(lv == 0)
        {
            // 如果是0级，意味着是第一次抽到，按照1升级，1就等于0+1，所以要修复为1
            return 1;
        }
        var cfg = GetTacLvCfg(tacticalId, lv);
        if (cfg == null) return -1;
        return cfg.UpgradeNeedCount;
    }

    /// <summary>
    /// 获得战术是否可以升级
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <returns></returns>
    public static bool IsTacCanUpgrade(int tacticalId)
    {
        // The max-level check comes first, so the cost lookup is never made for a level past the
        // table.
        if (IsTacMaxLv(tacticalId)) return false;
        var info = GameEntity.DataCtrl.Tactical.GetTacticalInfoById(tacticalId);
        var lv = info.Lv;
        var hadCount = info.Count;
        var needCount = GetTacUpgradeNeedCount(tacticalId, lv);
        // Compares owned copies with the cost for the current level. For example, level 2 costing
        // 5 with a Count of 5 returns true.
        return hadCount >= needCount;
    }

    public static bool IsAnyTacCanUpgrade()
    {
        // Stops at the first unlocked gear that can upgrade.
        var unlockedTacs = GameEntity.DataCtrl.Tactical.GetAllUnlockedTacticals();
        foreach(var tac in unlockedTacs)
        {
            if (IsTacCanUpgrade(tac))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获得战术装备属性
    /// </summary>
    /// <param name="tacId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static BattleInfo GetTacBattleInfo(int tacId, int lv)
    {
        var lvCfg = GetTacLvCfg(tacId, lv);
        // A missing level row returns default instead of building stats.
        if (lvCfg == null) return default;
        return new BattleInfo(lvCfg.HP, lvCfg.ATK, lvCfg.SPEED, lvCfg.BattleAttributes, lvCfg.BattleAttributeNums);
    }

    /// <summary>
    /// 获得战术装备拥有的属性
    /// </summary>
    /// <param name="tacId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static BattleInfo GetTacOwnedBattleInfo(int tacId, int lv)
    {
        // Gear that is owned but not worn contributes only its Basic attributes.
        return GetTacBattleInfo(tacId, lv).SelectInfoByAttributeType(AttributeType.Basic);
    }

    /// <summary>
    /// 获得战术装备佩戴的属性
    /// </summary>
    /// <param name="tacId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static BattleInfo GetTacDressedBattleInfo(int tacId, int lv)
    {
        // Worn gear contributes the Basic, Attribute and Resistance attributes, combined into one
        // flag mask.
        return GetTacBattleInfo(tacId, lv).SelectInfoByAttributeType(AttributeType.Basic | AttributeType.Attribute | AttributeType.Resistance);
    }

    /// <summary>
    /// 获得英雄拥有的战术装备总属性
    /// </summary>
    public static BattleInfo GetAllOwnedAndDressedTacsSumBattleInfo()
    {
        BattleInfo gearInfoSum = new BattleInfo();
        var allUnlockTacs = GameEntity.DataCtrl.Tactical.GetAllUnlockedTacticals();
        // For each unlocked gear at the player's current level, adds its worn stats if it is
        // dressed and its owned stats otherwise, using BattleInfo's + operator.
        foreach (var tacId in allUnlockTacs)
        {
            var tacLv = GameEntity.DataCtrl.Tactical.GetTacticalLv(tacId);
            BattleInfo info;
            if (GameEntity.DataCtrl.Tactical.IsTacticalDressed(tacId))
            {
                info = GetTacDressedBattleInfo(tacId, tacLv);
            }
            else
            {
                info = GetTacOwnedBattleInfo(tacId, tacLv);
            }
            gearInfoSum += info;
        }
        return gearInfoSum;
    }

    public static BattleInfo GetAllOwnedAndDressedTacsSumBattleInfo(Dictionary<int, int> ownedTacs, List<int> dressedTacs)
    {
        BattleInfo gearInfoSum = new BattleInfo();
        // Same sum, but over data the caller supplies: ownedTacs maps id to level, and dressedTacs
        // lists the worn ids.
        foreach (var tacId in ownedTacs.Keys)
        {
            var tacLv = ownedTacs[tacId];
            BattleInfo info;
            if (dressedTacs.Contains(tacId))
            {
                info = GetTacDressedBattleInfo(tacId, tacLv);
            }
            else
            {
                info = GetTacOwnedBattleInfo(tacId, tacLv);
            }
            gearInfoSum += info;
        }
        return gearInfoSum;
    }

    /// <summary>
    /// 获得英雄拥有的战术装备被装备中隐式类型的总属性
    /// </summary>
    public static BattleInfo CalculateTacticalEquipBatlleInfo(
        Google.Protobuf.Collections.MapField<int, TacticalEquip> gearingMap,
        Google.Protobuf.Collections.RepeatedField<TacticalEquip> ownedList)
    {
        BattleInfo ret = new();
        // Select is deferred, so each Contains call below enumerates gearingMap's values again.
        var geardIds = gearingMap.Values.Select(item => item.Id);
        for (int i = 0; i < ownedList.Count; i++)
        {
            // Each owned entry supplies both the id and the level, so this version does not read
            // the player's state at all.
            var tacId = ownedList[i].Id;
            var tacLv = ownedList[i].Level;
            BattleInfo info;
            if (geardIds.Contains(tacId))
            {
                info = GetTacDressedBattleInfo(tacId, tacLv);
            }
            else
            {
                info = GetTacOwnedBattleInfo(tacId, tacLv);
            }
            ret += info;
        }
        return ret;
    }

    /// <summary>
    /// 根据铭文ID获得该铭文装备所有在栏位的下标
    /// </summary>
    /// <param name="tacticalId"></param>
    /// <returns></returns>
    public static int GetSlotIndexByTacticalId(int tacticalId)
    {
        TacticalEquipDataService dataService = GameEntity.DataCtrl.Tactical;
        // Checks slots 0 to 3 in order and returns the first whose dressed id matches, or -1.
        for (int i = 0; i < 4; i++)
        {
            if (dataService.TryGetDressedTacticalByIndex(i, out var insc) && insc == tacticalId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 根据栏位中的空位返回插入位置
    /// </summary>
    /// <returns></returns>
    public static int GetFirstEmptySlotIndex()
    {
        TacticalEquipDataService dataService = GameEntity.DataCtrl.Tactical;
        // Same scan as TryGetAEmptySlotIndex, but over slots 0 to 3 and returning -1 instead of
        // false.
        for (int i = 0; i < 4; i++)
        {
            if (dataService.IsSlotEmpty(i))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 获得宝箱配置数据
    /// </summary>
    /// <param name="chestLv"></param>
    /// <returns></returns>
    public static Data_Tactical_Chest GetChestCfg(int chestLv)
    {
        if (!m_ChestCfgs.TryGetValue(chestLv, out var cfg))
        {
            // Logs on a miss and returns the null that TryGetValue left in cfg.
            Debug.LogError($"没有等级为{chestLv}的战术装备箱子数据");
        }
        return cfg;
    }

    public static int GetMaxChestLv()
    {
        return m_MaxChestLv;
    }

    public static int GetChestUpgradeNeedExp(int chestLv)
    {
        var cfg = GetChestCfg(chestLv);
        // A missing chest row returns int.MaxValue, so the exp check in IsChestLvCanUpgrade cannot
        // pass.
        if (cfg == null) return int.MaxValue;
        return cfg.UpgradeNeedExp;
    }

    public static bool IsChestLvCanUpgrade()
    {
        // The max check comes first, so no cost is looked up for a level past the last chest row.
        if (IsChestLvMax()) return false;
        var chestLv = GameEntity.DataCtrl.Tactical.GetChestLv();
        var hadExp = GameEntity.DataCtrl.Tactical.GetChestExp();
        var needExp = GetChestUpgradeNeedExp(chestLv);
        return hadExp >= needExp;
    }

    public static bool IsChestLvMax()
    {
        // 如果当前大宝箱等级 >= 最大等级
        int curLv = GameEntity.DataCtrl.Tactical.GetChestLv();
        int maxLv = GetMaxChestLv();
        return curLv >= maxLv;
    }

    /// <summary>
    /// 获得随机tacCount个装备
    /// </summary>
    /// <param name="chestLv"></param>
    /// <param name="tacCount"></param>
    /// <returns></returns>
    public static int[] GetRandomTacticals(int chestLv, int tacCount)
    {
        int[] tacs = new int[tacCount];
        for (int i = 0; i < tacCount; i++)
        {
            tacs[i] = GetOneRandomTactical(chestLv);
            // Each id goes to DrawPostProcess right after it is drawn, so whatever that call
            // updates is in place before the next draw. A failed draw stores -1 and is still
            // passed on.
            GameEntity.DataCtrl.Tactical.DrawPostProcess(tacs[i]);
        }
        return tacs;
    }

    /// <summary>
    /// 获取随机的铭文ID，并保证有指定数量的铭文是指定品质
    /// </summary>
    /// <param name="chestLv"></param>
    /// <param name="tacCount"></param>
    /// <param name="guaranteeCount"></param>
    /// <param name="guaranteeQuality"></param>
    /// <returns></returns>
    public static int[] GetRandomTacticalsWithGuarantee(int chestLv, int tacCount, int guaranteeCount, EquipQuality guaranteeQuality)
    {
        // When guaranteeCount is larger than tacCount, the method returns null rather than an
        // array, so callers must check for it.
        if(guaranteeCount > tacCount)
        {
            Debug.LogError("保底数量超出抽卡总数量");
            return null;
        }
        int[] tacs = new int[tacCount];
        // Guaranteed draws fill the first indices at guaranteeQuality and skip the chest's quality
        // roll. Unlike the later draws, they are not passed to DrawPostProcess. For example,
        // tacCount 10 with guaranteeCount 2 fills indices 0 and 1 here and 2 to 9 below.
        for (int i = 0; i < guaranteeCount; i++)
        {
            tacs[i] = GetOneRandomTacticalWithQuality(chestLv, guaranteeQuality);
        }
        for (int i = guaranteeCount; i < tacCount; i++)
        {
            tacs[i] = GetOneRandomTactical(chestLv);
            GameEntity.DataCtrl.Tactical.DrawPostProcess(tacs[i]);
        }
        return tacs;
    }

    /// <summary>
    /// 获得一个随机的战术装备ID
    /// </summary>
    /// <param name="chestLv"></param>
    /// <returns></returns>
    public static int GetOneRandomTactical(int chestLv)
    {
        Data_Tactical_Chest cfg = GetChestCfg(chestLv);
        if (cfg == null) return -1;
        int tac;
        // The chest row first rolls a quality through GetRandomQuality, then a weighted pick is
        // made among the player's available ids of that quality. A result of -1 means either a
        // missing chest row or an empty pool.
        if (!TryGetRandomTacByQuality(cfg.GetRandomQuality(), out tac))
        {
            return -1;
        }
        return tac;
    }

    public static int GetOneRandomTacticalWithQuality(int chestLv, EquipQuality quality)
    {
        int tac;
        if (!TryGetRandomTacByQuality(quality, out tac))
        {
            return -1;
        }
        return tac;
    }

    /// <summary>
    /// 是否存在特定品质的装备
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static bool IsAnyTacWithSpecificQuality(EquipQuality quality)
    {
        // Returns false both when the quality has no set and when its set is empty.
        if (!m_TacticalSets.TryGetValue(quality, out var set) || set.Count <= 0) return false;
        return true;
    }

    /// <summary>
    /// 通过品质获得一组铭文ID
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static int[] GetTacsByQuality(EquipQuality quality)
    {
        if (!m_TacticalSets.TryGetValue(quality, out var set))
        {
            Debug.LogError($"不存在EquipQuality为{quality}的战斗基础装备");
            // Returns null rather than an empty array for a quality that no gear row used.
            return null;
        }
        return set.ToArray();
    }

    /// <summary>
    /// 根据铭文ID获得同品质的铭文ID集
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static int[] GetSimiliarQualityTacIdById(int id)
    {
        if (!m_TacticalCfgs.ContainsKey(id))
        {
            Debug.LogError("错误的铭文ID");
            return new int[0];
        }
        // For an id that exists, its quality always has a set, because Init adds every id to its
        // quality's set.
        EquipQuality qua = m_TacticalCfgs[id].Quality;
        return GetTacsByQuality(qua);
    }

    /// <summary>
    /// 尝试根据概率表随机铭文ID，返回成功表示池内有该品质铭文
    /// </summary>
    /// <param name="quality"></param>
    /// <param name="equipId"></param>
    /// <returns></returns>
    public static bool TryGetRandomTacByQuality(EquipQuality quality, out int equipId)
    {
        equipId = -1;

        // Candidates and weights come from the player's tactical service, not from the config
        // tables.
        var allpossibleTacs = GameEntity.DataCtrl.Tactical.GetAvailableTacsByQuality(quality);
        var weights = GameEntity.DataCtrl.Tactical.GetWeightByIDs(allpossibleTacs);

        if (allpossibleTacs == null || allpossibleTacs.Length == 0)
        {
            Debug.LogError($"没有{quality}品质的战术装备");
            return false;
        }

        // The returned index is applied to allpossibleTacs, so the weights must line up with the
        // ids position by position.
        int idIndex = RandomUtils.GetRandomIndexOfWeights(weights);
        equipId = allpossibleTacs[idIndex];
        return true;
    }

    public static int GetTacDrawThreshold(int id)
    {
        // Each of these three per-id getters returns -1 for an unknown id.
        if (!m_TacticalCfgs.ContainsKey(id))
        {
            Debug.LogError("错误的铭文ID");
            return -1;
        }
        return m_TacticalCfgs[id].DrawThreshold;
    }

    public static int GetTacInitWeight(int id)
    {
        if (!m_TacticalCfgs.ContainsKey(id))
        {
            Debug.LogError("错误的铭文ID");
            return -1;
        }
        return m_TacticalCfgs[id].InitialWeight;
    }

    public static int GetTacIncreasmentWeight(int id)
    {
        if (!m_TacticalCfgs.ContainsKey(id))
        {
            Debug.LogError("错误的铭文ID");
            return -1;
        }
        return m_TacticalCfgs[id].WeightIncrement;
    }

    /// <summary>
    /// 获得广告抽奖宝箱配置数据
    /// </summary>
    /// <param name="adLv"></param>
    /// <returns></returns>
    public static Data_Tactical_AD GetADCfg(int adLv)
    {
        if (!m_AdCfgs.TryGetValue(adLv, out var cfg))
        {
            Debug.LogError($"没有广告抽卡等级为{adLv}的数据");
        }
        return cfg;
    }

    public static int GetMaxADLv()
    {
        return m_MaxADLv;
    }

    public static int GetADLvUpgradeNeedWatchAdCount(int adLv)
    {
        var cfg = GetADCfg(adLv);
        // A missing ad row returns int.MaxValue, so IsADLvCanUpgrade cannot pass for that level.
        if (cfg == null) return int.MaxValue;
        return cfg.UpgradeNeedWatchAdCount;
    }

    public static bool IsADLvCanUpgrade()
    {
        // The max check comes first, so the watch count is compared only for a level below the
        // last ad row.
        if (IsADLvMax()) return false;
        var adLv = GameEntity.DataCtrl.Tactical.GetADLv();
        var hadAdCount = GameEntity.DataCtrl.Tactical.GetWatchedADCount();
        var needAdCount = GetADLvUpgradeNeedWatchAdCount(adLv);
        return hadAdCount >= needAdCount;
    }

    public static int GetADDrawCount(int adLv)
    {
        var cfg = GetADCfg(adLv);
        // A missing ad row gives 0 draws.
        if (cfg == null) return 0;
        return cfg.DrawCount;
    }

    public static bool IsADLvMax()
    {
        // 如果当前广告抽奖等级 >= 最大等级
        int curLv = GameEntity.DataCtrl.Tactical.GetADLv();
        int maxLv = GetMaxADLv();
        return curLv >= maxLv;
    }

    /// <summary>
    /// 保底机制无惩罚时间是否用尽
    /// </summary>
    /// <returns></returns>
    public static bool IsGuaranteeLimitTimeOver()
    {
        // Reports true when the remaining time is exactly 0, which the clamp below produces once
        // the deadline has passed.
        return GetGuaranteeLimitTimeLeftSeconds() <= 0;
    }

    /// <summary>
    /// 获得保底机制无惩罚剩余时间（单位：s）
    /// </summary>
    /// <returns></returns>
    public static double GetGuaranteeLimitTimeLeftSeconds()
    {
        var startTime = GameEntity.DataCtrl.Tactical.GetGuaranteeLimitStartTime();
        var limitMins = Const.GuaranteeLimitMinutes;
        // The deadline is the start time plus GuaranteeLimitMinutes, measured against
        // GameEntity.DateTime.Now. For example, a start of 10:00 with 30 minutes and a current
        // time of 10:20 gives 600 seconds.
        var leftSeconds = (startTime.AddMinutes(limitMins) - GameEntity.DateTime.Now).TotalSeconds;
        // Clamping at 0 keeps the result from going negative after the deadline.
        return Math.Clamp(leftSeconds, 0, double.MaxValue);
    }

    public static bool IsTriggerGuarantee()
    {
        var guaranteeCount = Const.GuaranteeNeedDrawCount;
        // Uses >=, so reaching exactly GuaranteeNeedDrawCount triggers it. For example, a need of
        // 50 with a draw count of 50 returns true.
        return GameEntity.DataCtrl.Tactical.GetGuaranteeDrawCount() >= guaranteeCount;
    }

    public static Data_Tactical_Quality GetTacticalQualityCfgByQuality(EquipQuality quality)
    {
        // Uses the indexer, so a quality without a row throws KeyNotFoundException instead of
        // logging like the other getters.
        return m_QuaCfgs[(int)quality];
    }
}
