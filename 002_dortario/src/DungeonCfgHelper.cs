/*
 * Holds static lookup tables of dungeon configuration and answers queries about it, at times
 * combining the tables with runtime state from GameEntity (ticket counts, ad views, cleared
 * levels, system unlocks). Init must run once before any getter: it fills the dictionaries from
 * the config arrays and records the highest Dungeon1 HP bar id and the highest Dungeon2
 * difficulty. Dungeon1 is a chain of HP bars: damage beyond one bar carries into the next, and
 * rewards are rolled per bar from probability pools or summed from a fixed per-level table.
 * Dungeon2 is a set of difficulty levels, each listing boss ids that resolve through a separate
 * boss table.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.Game.Battle;
using Dortario.PB;
using UnityEngine;

public static class DungeonCfgHelper
{
    private static Dictionary<int, Data_Dungeon> m_DungeonCfgs = new Dictionary<int, Data_Dungeon>();
    private static Dictionary<int, Data_Dungeon1Reward> Dungeon1RewardDict = new Dictionary<int, Data_Dungeon1Reward>();
    private static Dictionary<int, Data_Dungeon1> m_D1Cfgs = new Dictionary<int, Data_Dungeon1>();
    private static Dictionary<int, Data_Dungeon1_RewardPool> m_D1RewardPoolCfgs = new Dictionary<int, Data_Dungeon1_RewardPool>();
    private static int m_D1MaxHpBarID = 0;
    private static Dictionary<int, Data_Dungeon2> m_D2Cfgs = new Dictionary<int, Data_Dungeon2>();
    private static int m_D2MaxLv = 0;
    private static Dictionary<int, Data_Dungeon2_Boss> m_D2BossCfgs = new Dictionary<int, Data_Dungeon2_Boss>();

    public static void Init(Data_Dungeon_Const[] constCfgs, Data_Dungeon[] dungeonCfgs, Data_Dungeon1Reward[] dungeon1RewardArray,
    Data_Dungeon1[] d1Cfgs, Data_Dungeon1_RewardPool[] d1RewardPoolCfgs, Data_Dungeon2[] d2Cfgs, Data_Dungeon2_Boss[] d2BossCfgs)
    {
        // Only the first element is used, so the const array must be non-empty or the indexer
        // throws.
        Const = constCfgs[0];
        foreach (var cfg in dungeonCfgs)
        {
            // Dictionary.Add throws on a duplicate DungeonID, so a repeated row stops Init; a
            // second Init call throws for the same reason, because these static dictionaries are
            // never cleared.
            m_DungeonCfgs.Add(cfg.DungeonID, cfg);
        }

        // ToDictionary also throws on a duplicate Id, but unlike the other tables this field is
        // replaced rather than added to.
        Dungeon1RewardDict = dungeon1RewardArray.ToDictionary(item => item.Id);

        foreach (var cfg in d1Cfgs)
        {
            m_D1Cfgs.Add(cfg.HPBarID, cfg);
            // The running maximum starts at 0, so ids of 0 or below never change it; with bars 1,
            // 2 and 5 configured it ends at 5 even though 3 and 4 are absent.
            if (cfg.HPBarID > m_D1MaxHpBarID)
                m_D1MaxHpBarID = cfg.HPBarID;
        }
        foreach (var cfg in d1RewardPoolCfgs)
        {
            m_D1RewardPoolCfgs.Add(cfg.HPBarID, cfg);
        }
        foreach (var cfg in d2Cfgs)
        {
            // Dungeon2 rows are keyed by difficulty, and each difficulty can appear only once.
            m_D2Cfgs.Add(cfg.Difficulty, cfg);
            if (cfg.Difficulty > m_D2MaxLv)
                m_D2MaxLv = cfg.Difficulty;
        }
        foreach (var cfg in d2BossCfgs)
        {
            m_D2BossCfgs.Add(cfg.BossId, cfg);
        }
    }


    public static Data_Dungeon_Const Const { get; private set; }
    /// <summary>
    /// Every per-dungeon getter below goes through here, so an unknown id logs this error and then,
    /// in most of them, a second error from the caller before it returns a fallback.
    /// </summary>
    public static Data_Dungeon GetDungeonCfg(int dungeonId)
    {
        if (m_DungeonCfgs.TryGetValue(dungeonId, out var cfg))
            return cfg;
        Debug.LogError($"获取副本配置失败，副本ID：{dungeonId}");
        return null;
    }
    /// <summary>
    /// Id 999 is answered as Arena before the table is read, so it needs no Data_Dungeon row; any
    /// other unconfigured id yields SystemIDEnum.None.
    /// </summary>
    public static SystemIDEnum GetDungeonSysID(int dungeonId)
    {
        if (dungeonId == 999)
            return SystemIDEnum.Arena;

        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.DungeonSysID;
        Debug.LogError("cannot get DungeonSysID for the reason of DungeonCfg is null");
        return SystemIDEnum.None;
    }


    public static int GetTicketPropID(int dungeonId)
    {
        // The same 999 id takes its ticket item from the arena constants instead of the dungeon
        // table.
        if (dungeonId == 999)
            return ArenaCfgHelper.Const.FightConsumeId;
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.TicketID;
        Debug.LogError("cannot get TicketID for the reason of DungeonCfg is null");
        return -1;
    }
    /// <summary>
    /// Returns the dictionary's live value collection rather than a copy, so it reflects the table
    /// Init built.
    /// </summary>
    public static ICollection<Data_Dungeon1Reward> GetDungeon1RewardCfgs()
    {
        return Dungeon1RewardDict.Values;
    }


    public static double GetTicketNum(int dungeonID)
    {
        return GameEntity.DataCtrl.Dungeon.GetTicketNum(dungeonID);
    }
    /// <summary>
    /// Tickets are held as a double and compared with the requested count: with 1 ticket and num 3
    /// nothing is consumed, false is returned, and only for the arena id is a shortage event
    /// raised, carrying the deficit 3 - 1 = 2.
    /// </summary>
    public static bool TryConsumeTicketNum(int dungeonID, uint num = 1)
    {
        double curNum = GetTicketNum(dungeonID);
        if (curNum >= num)
        {
            GameEntity.DataCtrl.Dungeon.ConsumeTicket(dungeonID, num);
            return true;
        }
        if (dungeonID == ArenaCfgHelper.ARENA_DUNGEON_ID)
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2(GameEventDefines.Event_GamePropsNotEnough, 7, num - curNum));
        return false;
    }
    public static int GetDailyNaturalTicketUplimit(int dungeonId)
    {
        // Only this limit special-cases the arena; the other limit, cooldown and ad getters read
        // the dungeon table for every id.
        if (dungeonId == ArenaCfgHelper.ARENA_DUNGEON_ID)
            return ArenaCfgHelper.Const.DailyTicketRocoverUplimit;
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.NaturalUplimit;
        Debug.LogError("cannot get NaturalUplimit for the reason of DungeonCfg is null");
        return -1;
    }
    /// <summary>
    /// These getters share one pattern: they return the configured field, or -1 after logging when
    /// the dungeon is unknown, so callers must treat -1 as "no config".
    /// </summary>
    public static int GetDailyTicketRecoverUplimit(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.DailyTicketRecoverUplimit;
        Debug.LogError("cannot get DailyTicketRecoverUplimit for the reason of DungeonCfg is null");
        return -1;
    }
    public static int GetDailyTicketRecoverCD(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.DailyTicketRecoverCD;
        Debug.LogError("cannot get DailyTicketRecoverCD for the reason of DungeonCfg is null");
        return -1;
    }
    public static int GetDailyAdTimes(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.DailyAdTimes;
        Debug.LogError("cannot get DailyAdTimes for the reason of DungeonCfg is null");
        return -1;
    }
    public static string GetEntranceBgPath(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.EntranceBgPath;
        Debug.LogError("cannot get EntranceBgPath for the reason of DungeonCfg is null");
        return null;
    }
    public static AutoPlayTag GetBGM(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.BGM;
        Debug.LogError("cannot get BGM for the reason of DungeonCfg is null");
        return AutoPlayTag.none;
    }
    /// <summary>
    /// Name and description are stored as language ids and localized through LanguageCtrl; the
    /// entrance title and content further down are returned as stored.
    /// </summary>
    public static string GetDungeonName(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return GameEntity.LanguageCtrl.GetById(cfg.DungeonName);
        Debug.LogError("cannot get DungeonName for the reason of DungeonCfg is null");
        return null;
    }
    public static string GetDungeonDesc(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return GameEntity.LanguageCtrl.GetById(cfg.DungeonDesc);
        Debug.LogError("cannot get DungeonDesc for the reason of DungeonCfg is null");
        return null;
    }
    /// <summary>
    /// From here on the getters return neutral fallbacks (None, null, white, empty) with only the
    /// lookup's own error log.
    /// </summary>
    public static BattleType GetDungeonType(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.BattleType;
        return BattleType.None;
    }
    /// <summary>
    /// The array returned belongs to the config object, so changing its elements changes the loaded
    /// config.
    /// </summary>
    public static PropsIdEnum[] GetDispRewards(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.DispRewardProp;
        return null;
    }
    public static Color GetDispRewardsBgColor(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.DispRewardBgColor;
        return Color.white;
    }
    public static string GetEntranceInfoTitle(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.EntranceInfoTitle;
        return string.Empty;
    }
    public static string GetEntranceInfoContent(int dungeonId)
    {
        var cfg = GetDungeonCfg(dungeonId);
        if (cfg != null)
            return cfg.EntranceInfoContent;
        return string.Empty;
    }


    #region 深渊刷墙

    public static Data_Dungeon1 GetDungeon1Cfg(int hpBarID)
    {
        if (m_D1Cfgs.TryGetValue(hpBarID, out var data))
            return data;
        Debug.LogError($"获取副本1配置失败，HPBarID：{hpBarID}");
        return null;
    }
    public static BattleInfo GetDungeon1BossBattleInfo(int hpBarID)
    {
        var cfg = GetDungeon1Cfg(hpBarID);
        var finalHP = cfg.HP;
        // Attack grows linearly with the bar id while HP is the configured value: with FactorA 2
        // and FactorB 10, bar 5 gets ATK 5 × 2 + 10 = 20; the third argument is passed as 0. The
        // config is not null-checked, so the bar id must exist.
        var finalATK = hpBarID * cfg.FactorA + cfg.FactorB;
        return new BattleInfo(finalHP, finalATK, 0);
    }
    /// <summary>
    /// 根据当前血条运算真正生效的血条ID
    /// </summary>
    public static (int hpBarID, double hp) GetNextHPBarIDAndHP(int curHPBarID, double currentHP /*当前血量*/)
    {
        // 如果当前血量大于0，说明当前血条未被消耗完
        if (currentHP > 0f)
            return (curHPBarID, currentHP);

        // 如果当前血量小于等于0，说明当前血条被消耗完，需要扣除下一血条血量后判断
        for (int i = curHPBarID + 1; i <= m_D1MaxHpBarID; i++)
        {
            // Every id from curHPBarID + 1 up to the maximum must be configured, since a missing
            // bar returns null here and reading its HP throws.
            var cfg = GetDungeon1Cfg(i);
            // Adds the next bar's HP to the leftover: at bar 3 with -50, a 30 HP bar 4 gives -20
            // and a 100 HP bar 5 gives 80, so (5, 80) is returned.
            currentHP += cfg.HP;
            if (currentHP > 0f)
            {
                return (i, currentHP);
            }
        }

        // Reached when all remaining bars are exhausted or curHPBarID is already at or past the
        // maximum; the HP returned can then be zero or negative.
        return (m_D1MaxHpBarID, currentHP);
    }
    public static int GetDungeon1MaxHPBarID()
    {
        return m_D1MaxHpBarID;
    }
    /// <summary>
    /// True at the maximum and for any id beyond it.
    /// </summary>
    public static bool IsDungeon1MaxHPBarID(int hpBarID)
    {
        return hpBarID >= m_D1MaxHpBarID;
    }

    public static Data_Dungeon1_RewardPool GetDungeon1RewardPoolCfg(int hpBarID)
    {
        if (m_D1RewardPoolCfgs.TryGetValue(hpBarID, out var data))
            return data;
        Debug.LogError($"获取副本1奖励池配置失败，HPBarID：{hpBarID}");
        return null;
    }
    /// <summary>
    /// Adds this bar's successful rolls into result; a bar with no reward pool adds nothing.
    /// </summary>
    static void GetDungeon1RandomReward(int hpBarID, ref Dictionary<int, double> result)
    {
        var cfg = GetDungeon1RewardPoolCfg(hpBarID);
        if (cfg == null)
            return;
        // RewardIDs, RewardNums and RewardGetProbability are parallel arrays indexed together, so
        // the other two must be at least as long as RewardIDs.
        for (int i = 0; i < cfg.RewardIDs.Length; i++)
        {
            var rewardID = cfg.RewardIDs[i];
            var rewardNum = cfg.RewardNums[i];
            var rewardRate = cfg.RewardGetProbability[i];
            // Each reward entry gets its own independent roll, so one bar can grant several
            // rewards or none.
            var randomNum = RandomUtils.GetRandomInt(0, 10000);
            // Rates are on the same 0–10000 scale as the draw: a rate of 2500 succeeds when the
            // drawn number is below 2500, and a rate of 0 never succeeds.
            if (rewardRate > randomNum)
            {
                // An id already present from an earlier bar or entry has its amount summed instead
                // of added twice.
                if (!result.ContainsKey(rewardID))
                {
                    result.Add(rewardID, rewardNum);
                }
                else
                {
                    result[rewardID] += rewardNum;

                }
            }
        }
    }
    /// <summary>
    /// 根据hpBarID算出瞬间收益奖励数组
    /// </summary>
    public static BaseRewardItem[] GetDungeon1Reward(int hpBarID)
    {
        int curMinHPBarID = hpBarID;
        var rewardDictTotal = new Dictionary<int, double>();

        // Rolls every bar from 1 up to hpBarID, so a higher bar includes the rolls of all lower
        // bars; hpBarID of 0 or less yields empty arrays.
        for (int singleHpBarID = 1; singleHpBarID <= curMinHPBarID; singleHpBarID++)
        {
            GetDungeon1RandomReward(singleHpBarID, ref rewardDictTotal);
        }

        // A Dictionary enumerates Keys and Values in matching order, which keeps each id paired
        // with its amount.
        return BaseRewardItem.CreateByRewardIds(rewardDictTotal.Keys.ToArray(), rewardDictTotal.Values.ToArray());
    }

    #endregion

    #region 紫塔刷墙
    public static Data_Dungeon2 GetDungeon2Cfg(int dungeon2Lv)
    {
        if (m_D2Cfgs.TryGetValue(dungeon2Lv, out var data))
            return data;
        Debug.LogError($"获取副本2配置失败，难度：{dungeon2Lv}");
        return null;
    }
    public static int GetDungeon2MaxLv()
    {
        return m_D2MaxLv;
    }
    /// <summary>
    /// Unlike GetDungeon2Cfg this logs nothing on a missing level and returns (null, null); the
    /// arrays returned are the config's own.
    /// </summary>
    public static (int[] ids, double[] nums) GetDungeon2RewardByLv(int dungeon2Lv)
    {
        if (m_D2Cfgs.TryGetValue(dungeon2Lv, out var data))
            return (data.RewardIDs, data.RewardNums);
        return (null, null);
    }
    public static int GetDungeon2MonsterNum(int dungeon2Lv)
    {
        var cfg = GetDungeon2Cfg(dungeon2Lv);
        if (cfg == null)
            return 0;
        // The monster count is the number of boss ids listed for that level.
        return cfg.BOSSIDs.Length;
    }
    public static int GetDungeon2MaxTurnLimit(int dungeon2Lv)
    {
        var cfg = GetDungeon2Cfg(dungeon2Lv);
        if (cfg == null)
            return 0;
        return cfg.MaxTurnLimit;
    }

    public static int GetDungeon2BossID(int dungeon2Lv, int index)
    {
        var cfg = GetDungeon2Cfg(dungeon2Lv);
        if (cfg == null)
            return 0;
        // The index must be within BOSSIDs or this throws; an unknown level returns 0, which then
        // reaches the boss lookup as an id.
        return cfg.BOSSIDs[index];
    }
    public static Data_Dungeon2_Boss GetDungeon2BossCfg(int bossID)
    {
        if (m_D2BossCfgs.TryGetValue(bossID, out var data))
            return data;
        Debug.LogError($"获取副本2Boss配置失败，BossID：{bossID}");
        return null;
    }
    public static Data_Dungeon2_Boss GetDungeon2BossCfg(int dungeon2Lv, int index)
    {
        // Resolves level plus index to a boss id, then the boss id to its row; failing either
        // lookup ends in a null result with the errors logged.
        var cfg = GetDungeon2BossCfg(GetDungeon2BossID(dungeon2Lv, index));
        if (cfg == null)
            return null;
        return cfg;
    }
    public static int GetDungeon2BossMonsterID(int dungeon2Lv, int index)
    {
        var cfg = GetDungeon2BossCfg(dungeon2Lv, index);
        if (cfg == null)
            return 0;
        return cfg.MonsterId;
    }
    public static BattleInfo GetDungeon2BossBattleInfo(int dungeon2Lv, int index)
    {
        var cfg = GetDungeon2BossCfg(dungeon2Lv, index);
        // A missing boss gives the default BattleInfo rather than a logged fallback.
        if (cfg == null)
            return default;
        return new BattleInfo(cfg.HP, cfg.ATK, cfg.SPEED, cfg.BattleAttributes, cfg.BattleAttributeNums);
    }

    #endregion

    /// <summary>
    /// 入口显示
    /// </summary>
    public static IReadOnlyList<int> GetAllDungeonIDs()
    {
        // Lists every configured dungeon whether or not it is unlocked.
        var temp = new List<int>();
        foreach (var item in m_DungeonCfgs)
        {
            temp.Add(item.Value.DungeonID);
        }
        return temp;
    }

    /// <summary>
    /// Keeps only dungeons whose system is unlocked; this and GetAllUnlockDungeonSys apply the same
    /// filter but return ids and system ids respectively.
    /// </summary>
    public static IReadOnlyList<int> GetAllUnlockEntryIDs()
    {
        var result = new List<int>();
        foreach (var item in m_DungeonCfgs)
        {
            if (IsDungeonSysUnlock(item.Value.DungeonID))
                result.Add(item.Value.DungeonID);
        }
        return result;
    }

    /// <summary>
    /// good和人参果单独处理
    /// </summary>
    public static IReadOnlyList<int> GetAllEntryIDs()
    {
        // The result has one more element than the table, with 0 always last.
        var result = new List<int>();
        foreach (var item in m_DungeonCfgs)
        {
            result.Add(item.Value.DungeonID);
        }
        result.Add(0);//追加Good入口
        return result;
    }

    public static IReadOnlyList<SystemIDEnum> GetAllUnlockDungeonSys()
    {
        var result = new List<SystemIDEnum>();
        foreach (var item in m_DungeonCfgs)
        {
            if (IsDungeonSysUnlock(item.Value.DungeonID))
                result.Add(item.Value.DungeonSysID);
        }
        return result;
    }

    /// <summary>
    /// Returns the first dungeon in dictionary enumeration order with this battle type, or -1 after
    /// logging when none has it.
    /// </summary>
    public static int GetDungeonIDByBattleType(BattleType battleType)
    {
        foreach (var item in m_DungeonCfgs)
        {
            if (item.Value.BattleType == battleType)
                return item.Value.DungeonID;
        }
        Debug.LogError($"未查询到{battleType}对应的DungeonID，需要检查副本表配置");
        return -1;
    }

    public static int GetTodayDungeonADLeftTimes(int dungeonID)
    {
        var currentADTimes = GameEntity.DataCtrl.Dungeon.GetAdTimes(dungeonID);
        var limitADTimes = GetDailyAdTimes(dungeonID);
        // With a limit of 5 and 2 ads watched, 3 remain; with 6 watched the result is clamped to 0
        // and logged. An unknown dungeon's limit of -1 also ends at 0.
        var leftTimes = limitADTimes - currentADTimes;
        if (leftTimes < 0)
        {
            leftTimes = 0;
            Debug.LogError($"检测到副本{dungeonID}已观看广告次数{currentADTimes}，大于上限{limitADTimes}");
        }
        return leftTimes;
    }

    public static bool IsAnyDungeonHasTicket()
    {
        foreach (var item in m_DungeonCfgs)
        {
            // The unlock check comes first, so the ticket count is read only for unlocked
            // dungeons, and locked ones never make this true.
            if (IsDungeonSysUnlock(item.Value.DungeonID)
                && GameEntity.DataCtrl.Dungeon.GetTicketNum(item.Value.DungeonID) > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Only the two dungeons in DungeonIdEnum have ad video types; every other id gets None.
    /// </summary>
    public static ETVideoType GetDungeonETVideoType(int dungeonID)
    {
        switch (dungeonID)
        {
            case (int)DungeonIdEnum.Dungeon1:
                return ETVideoType.dungeonTicket1;
            case (int)DungeonIdEnum.Dungeon2:
                return ETVideoType.dungeonTicket2;
            default:
                return ETVideoType.None;
        }
    }

    /// <summary>
    /// Unlike IsAnyDungeonHasTicket this does not check whether the dungeon is unlocked.
    /// </summary>
    public static bool CanDungeonShowRed(int dungeonID)
    {
        //有副本次数
        if (GameEntity.DataCtrl.Dungeon.GetTicketNum(dungeonID) > 0)
            return true;
        //有广告次数
        if (GetTodayDungeonADLeftTimes(dungeonID) > 0)
            return true;
        return false;
    }

    /// <summary>
    /// True once lv reaches the highest configured difficulty, and for any level above it.
    /// </summary>
    public static bool IsOverDungeon2MaxLv(int lv)
    {
        return lv >= m_D2MaxLv;
    }

    #region 琐碎方法
    /// <summary>
    /// An unconfigured id yields SystemIDEnum.None from GetDungeonSysID, so the answer then depends
    /// on how SystemCtrl treats None.
    /// </summary>
    public static bool IsDungeonSysUnlock(int dungeonID)
    {
        return GameEntity.SystemCtrl.IsSystemUnlock(GetDungeonSysID(dungeonID));
    }

    public static List<Data_Dungeon> GetDungeonConfigList()
    {
        return m_DungeonCfgs.Values.ToList();
    }

    public static bool IsDungeon(int dungeonId)
    {
        // Uses the indexer, so the id must be configured; an unknown id throws
        // KeyNotFoundException instead of logging.
        return m_DungeonCfgs[dungeonId].IsDungeon;
    }

    /// <summary>
    /// Returns the first dungeon tied to this system, or -1 when no row has it.
    /// </summary>
    public static int GetDungeonId(SystemIDEnum systemId)
    {
        var dungeonCfg = m_DungeonCfgs.Values.FirstOrDefault(d => d.DungeonSysID == systemId);
        return dungeonCfg?.DungeonID ?? -1;
    }

    public static bool IsSystemUnlocked(SystemIDEnum systemId)
    {
        return GameEntity.SystemCtrl.IsSystemUnlock(systemId);
    }

    public static string GetSystemUnlockedDesc(SystemIDEnum systemId)
    {
        return GameEntity.SystemCtrl.GetSystemLockTips(systemId);
    }

    public static BaseRewardItem[] GetDungeon1ResultReward(int hpBarID)
    {
        var rewardDictTotal = new Dictionary<int, double>();

        var dungeonID = DungeonCfgHelper.GetDungeonId(SystemIDEnum.Dungeon1);
        // Sums fixed rewards only for levels beyond those already counted: with 3 levels counted
        // and hpBarID 5, rows 4 and 5 are added, and if hpBarID is at or below the count the
        // result is empty.
        for (int k = GameEntity.DataCtrl.Dungeon.GetLevelCount(dungeonID) + 1; k <= hpBarID; k++)
        {
            // The indexer throws if any level in the range lacks a Dungeon1Reward row.
            var cfg = Dungeon1RewardDict[k];
            if (!rewardDictTotal.ContainsKey(cfg.RewardId))
            {
                rewardDictTotal.Add(cfg.RewardId, cfg.RewardNumber);
            }
            else
            {
                rewardDictTotal[cfg.RewardId] += cfg.RewardNumber;
            }
        }

        return BaseRewardItem.CreateByRewardIds(rewardDictTotal.Keys.ToArray(), rewardDictTotal.Values.ToArray());
    }

    #endregion
}
