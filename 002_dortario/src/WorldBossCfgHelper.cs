/*
 * Loads the world boss configuration tables into static dictionaries keyed by activity ID and
 * answers lookups against them. Init must run before any lookup. It keeps the first constant row,
 * files each boss bar, reward pool, rank reward, store product and pack row under its activity and
 * its own ID, and records the highest HP bar ID per activity. Lookups by ID that miss log an error
 * and return null, 0 or an empty string, and the derived helpers build on those results. Several
 * helpers combine the tables with player state from GameEntity to decide buy limits, red dots and
 * round checks, and the boss helpers turn per-bar rows into attack values, damage carried across
 * bars, randomly rolled kill rewards and scores.
 */
using System.Collections.Generic;
using System.Linq;

public static class WorldBossCfgHelper
{
    /// <summary>
    /// Activity configs keyed by ActivityID; every single-field getter below reads from this
    /// through GetActivityCfg.
    /// </summary>
    private static Dictionary<int, Data_WorldBoss> m_Cfgs = new Dictionary<int, Data_WorldBoss>();
    private static Dictionary<int, Dictionary<int, Data_WorldBoss_Boss>> m_BossCfgs = new Dictionary<int, Dictionary<int, Data_WorldBoss_Boss>>(); // <活动ID,<HPBarID, 血条配置>>
    /// <summary>
    /// Filled during Init as a running maximum, so bars may arrive in any order. For example, bars
    /// 2, 5, 3 of one activity leave 5 here. GetNextHPBarIDAndHP and IsBossMaxHPBarID treat this
    /// value as the last bar.
    /// </summary>
    private static Dictionary<int, int> m_MaxHpBarIDs = new Dictionary<int, int>(); // <活动ID, 最大血条ID>
    private static Dictionary<int, Dictionary<int, Data_WorldBoss_Boss_RewardPool>> m_BossRewardPoolCfgs = new Dictionary<int, Dictionary<int, Data_WorldBoss_Boss_RewardPool>>(); // <活动ID,<HPBarID, 奖池>>
    private static Dictionary<int, Dictionary<int, Data_WolrdBoss_Reward>> m_RewardCfgs = new Dictionary<int, Dictionary<int, Data_WolrdBoss_Reward>>(); // <活动ID, <RewardID, 奖品配置>>
    private static Dictionary<int, Dictionary<int, Data_WorldBoss_Store>> m_StoreCfgs = new Dictionary<int, Dictionary<int, Data_WorldBoss_Store>>(); // <活动ID,<商品ID, 商店配置>>
    private static Dictionary<int, Dictionary<int, Data_WorldBoss_PackShop>> m_PackShopCfgs = new Dictionary<int, Dictionary<int, Data_WorldBoss_PackShop>>(); // <活动ID,<PackShopId,超值礼包配置>>
    /// <summary>
    /// Set only by Init. GetScore reads it without a null check, so scores are only valid after
    /// Init.
    /// </summary>
    public static Data_WorldBoss_Const Const;

    public static void Init(Data_WorldBoss_Const[] constCfgs, Data_WorldBoss[] cfgs, Data_WorldBoss_Boss[] bossCfgs, Data_WorldBoss_Boss_RewardPool[] bossRewardPoolCfgs, Data_WolrdBoss_Reward[] rewardCfgs, Data_WorldBoss_Store[] storeCfgs, Data_WorldBoss_PackShop[] packShopCfgs)
    {
        // Takes only the first constant row; an empty array makes this indexing throw before any
        // table is filled.
        Const = constCfgs[0];
        foreach (var cfg in cfgs)
        {
            // Dictionary.Add throws on a repeated ActivityID. Because of this, calling Init a
            // second time with the same data also throws; it does not reload.
            m_Cfgs.Add(cfg.ActivityID, cfg);
        }

        foreach (var cfg in bossCfgs)
        {
            // Each row goes into the inner dictionary that GetOrAdd returns for its activity. A
            // repeated HPBarID within one activity throws from Add.
            m_BossCfgs.GetOrAdd(cfg.ActivityID).Add(cfg.HPBarID, cfg);
            if (!m_MaxHpBarIDs.ContainsKey(cfg.ActivityID))
            {
                m_MaxHpBarIDs.Add(cfg.ActivityID, cfg.HPBarID);
            }
            else
            {
                m_MaxHpBarIDs[cfg.ActivityID] = System.Math.Max(m_MaxHpBarIDs[cfg.ActivityID], cfg.HPBarID);
            }
        }

        foreach (var cfg in bossRewardPoolCfgs)
        {
            m_BossRewardPoolCfgs.GetOrAdd(cfg.ActivityID).Add(cfg.HPBarID, cfg);
        }

        foreach (var cfg in rewardCfgs)
        {
            m_RewardCfgs.GetOrAdd(cfg.ActivityID).Add(cfg.RewardID, cfg);
        }

        foreach (var cfg in storeCfgs)
        {
            m_StoreCfgs.GetOrAdd(cfg.ActivityID).Add(cfg.ProductID, cfg);
        }

        foreach (var cfg in packShopCfgs)
        {
            m_PackShopCfgs.GetOrAdd(cfg.ActivityID).Add(cfg.Id, cfg);
        }
    }

    // 根据活动ID获取世界boss活动配置
    public static Data_WorldBoss GetActivityCfg(int activityId)
    {
        if (m_Cfgs.TryGetValue(activityId, out var cfg))
        {
            return cfg;
        }
        else
        {
            UnityEngine.Debug.LogError($"WorldBossActivity config not found for activityId:{activityId}");
            return null;
        }
    }

    // 根据活动ID获取世界boss战斗背景图片路径
    public static string GetActivityBattleBgPath(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return string.Empty;
        }
        return cfg.BattleFieldBgPath;
    }

    // 获取世界boss背景Spine资源路径
    public static string GetActivityBattleBgSpinePath(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return string.Empty;
        }

        return cfg.BattleFieldBgSpinePath;
    }

    // 根据活动ID获取世界boss怪物ID
    public static int GetActivityMonsterId(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.MonsterID;
    }

    // 根据活动ID获取世界boss回合限制
    public static int GetActivityTurnLimit(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.TurnLimit;
    }

    // 根据活动ID获取世界boss商店金币道具ID
    public static int GetActivityStoreCoinPropID(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.StoreCoinPropID;
    }

    // 获取世界boss入口动画资源路径
    public static string GetActivityEntranceSpinePath(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return string.Empty;
        }

        return cfg.EntranceSpinePath;
    }

    // 获取Banner图资源路径
    public static string GetActivityBannerSpinePath(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return string.Empty;
        }

        return cfg.BannerSpinePath;
    }

    // 获取Banner图动画名称
    public static string GetActivityBannerAnimationName(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return string.Empty;
        }

        return cfg.BannerAnimationName;
    }

    // 获取排行榜积分道具图标
    public static string GetPointIconPath(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg != null)
        {
            return cfg.RankPointIconPath;
        }

        return string.Empty;
    }

    /// <summary>
    /// 根据活动ID获取挑战门票道具ID
    /// </summary>
    public static int GetActivityTicketPropID(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.TicketPropID;
    }

    /// <summary>
    /// 根据活动ID获取世界boss总回合数
    /// </summary>
    public static int GetActivityTotalRound(int activityId)
    {
        var cfg = GetActivityCfg(activityId);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.TotalRound;
    }

    /// <summary>
    /// 根据活动ID获取世界boss奖励数量
    /// </summary>
    public static int GetWorldBossRewardCount(int activityId)
    {
        // Counts configured reward rows for the activity. This is not the number of ranks they
        // cover.
        if (!m_RewardCfgs.TryGetValue(activityId, out var cfgs))
        {
            return 0;
        }

        return cfgs.Count;
    }

    /// <summary>
    /// 根据活动ID和奖励ID获取世界boss奖励配置
    /// </summary>
    public static Data_WolrdBoss_Reward GetWorldBossRewardCfg(int activityId, int rewardId)
    {
        // Both the activity and the reward ID must exist. A miss at either level logs the same
        // error and returns null.
        if (m_RewardCfgs.TryGetValue(activityId, out var cfgs) && cfgs.TryGetValue(rewardId, out var cfg))
        {
            return cfg;
        }
        else
        {
            UnityEngine.Debug.LogError($"WorldBossReward config not found for activityId:{activityId} rewardId:{rewardId}");
            return null;
        }
    }

    /// <summary>
    /// 根据排名获取奖励配置
    /// </summary>
    public static Data_WolrdBoss_Reward GetWorldBossRewardCfgByRank(int activityId, int rank)
    {
        // Returns the first row whose range contains the rank, in the dictionary's enumeration
        // order, so overlapping ranges resolve to whichever row comes first. A one-element
        // RankRange must match exactly, and a two-element range is inclusive at both ends. For
        // example, rank 5 matches [4,10] and also [5] but not [6]. Rows with other lengths are
        // skipped, and no match returns null without logging.
        if (m_RewardCfgs.TryGetValue(activityId, out var cfgs))
        {
            foreach (var cfg in cfgs.Values)
            {
                if (cfg.RankRange.Length == 0)
                {
                    continue;
                }

                if (cfg.RankRange.Length == 1)
                {
                    if (rank == cfg.RankRange[0])
                    {
                        return cfg;
                    }
                }
                else if (cfg.RankRange.Length == 2)
                {
                    if (rank >= cfg.RankRange[0] && rank <= cfg.RankRange[1])
                    {
                        return cfg;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Answers whether the daily world boss reward can be claimed, using player state rather than
    /// the config tables.
    /// </summary>
    public static bool IsDailyRewardCanPick()
    {
        // 海外版屏蔽每日奖励
        if (GameEntity.T3Region.IsT3)
        {
            return false;
        }

        // Claimable only while the reward is still unclaimed and yesterday's own rank is positive,
        // so a rank of 0 means nothing to claim.
        return !GameEntity.DataCtrl.WorldBoss.IsDailyRewardClamied && GameEntity.WorldBoss.YesterdayOwnRank > 0;
    }

    /// <summary>
    /// 根据活动ID获取商店配置数量
    /// </summary>
    public static int GetStoreItemCount(int activityId)
    {
        // Counts configured products regardless of whether the player can still buy them.
        if (!m_StoreCfgs.TryGetValue(activityId, out var cfgs))
        {
            return 0;
        }

        return cfgs.Count;
    }

    /// <summary>
    /// 根据活动ID获取排序后的商店配置ID列表
    /// </summary>
    public static List<int> GetSortedIdList(int activityId)
    {
        if (!m_StoreCfgs.TryGetValue(activityId, out var dic))
        {
            return new List<int>();
        }

        // Because false sorts before true, products not yet at their max buy count come first.
        // Within each group, limited products (IsBuyLimit true) come before unlimited ones, and
        // ties fall back to ascending product ID. For example, ids 3 (unlimited), 1 (limited,
        // maxed) and 2 (limited) sort as 2, 3, 1.
        return dic.Keys
            .OrderBy(id => GameEntity.DataCtrl.WorldBoss.IsReachMaxBuyCount(id))
            .ThenByDescending(id => dic[id].IsBuyLimit)
            .ThenBy(id => id)
            .ToList();
    }

    /// <summary>
    /// 根据活动ID获取所有商店配置
    /// </summary>
    public static List<Data_WorldBoss_Store> GetAllStoreCfgs(int activityId)
    {
        if (!m_StoreCfgs.TryGetValue(activityId, out var cfgs))
        {
            return new List<Data_WorldBoss_Store>();
        }

        // Order follows the dictionary's enumeration, not any display order; use GetSortedIdList
        // when order matters.
        return cfgs.Values.ToList();
    }

    /// <summary>
    /// 根据活动ID和商品ID获取商店配置
    /// </summary>
    public static Data_WorldBoss_Store GetStoreConfigById(int activityId, int productId)
    {
        // Every store helper below routes through this method, so a missing product logs here
        // before the caller applies its fallback.
        if (m_StoreCfgs.TryGetValue(activityId, out var cfgs) && cfgs.TryGetValue(productId, out var cfg))
        {
            return cfg;
        }
        else
        {
            UnityEngine.Debug.LogError($"WorldBossStore config not found for activityId:{activityId} productId:{productId}");
            return null;
        }
    }

    /// <summary>
    /// 根据活动ID和商品ID获取商品奖励道具配置
    /// </summary>
    public static BaseRewardItem GetStoreProductReward(int activityId, int productId)
    {
        var cfg = GetStoreConfigById(activityId, productId);
        if (cfg == null)
        {
            return null;
        }

        // Builds the reward from the product's RewardID and RewardNum, which gives the amount
        // received for one purchase.
        return BaseRewardItem.CreateByRewardId(cfg.RewardID, cfg.RewardNum);
    }

    /// <summary>
    /// 根据活动ID和商品ID判断商品是否有购买上限
    /// </summary>
    public static bool IsStoreProductBuyLimit(int activityId, int productId)
    {
        var cfg = GetStoreConfigById(activityId, productId);
        if (cfg == null)
        {
            return false;
        }

        // A missing product reads as having no limit.
        return cfg.IsBuyLimit;
    }

    /// <summary>
    /// 根据活动ID和商品ID获取商品购买上限次数
    /// </summary>
    public static int GetStorePruductBuyLimit(int activityId, int productId)
    {
        var cfg = GetStoreConfigById(activityId, productId);
        if (cfg == null)
        {
            return 0;
        }

        // Returns 0 for a missing product. IsStoreProductCanBuy never reaches this call in that
        // case, because the limit check above already returns false.
        return cfg.BuyLimit;
    }

    /// <summary>
    /// 根据活动ID和商品ID获取商品价格
    /// </summary>
    public static int GetStoreProductPrice(int activityId, int productId)
    {
        var cfg = GetStoreConfigById(activityId, productId);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.Price;
    }

    // 判断世界boss商店是否有红点
    public static bool HasRedDotInStore(int activityId)
    {
        if (!m_StoreCfgs.TryGetValue(activityId, out var cfgs))
        {
            return false;
        }

        // The red dot shows if any product is flagged for it, is below its max buy count, and
        // costs no more than the player's coin balance. The coin prop ID is resolved per product
        // from the activity config, so a missing activity gives prop ID 0.
        return cfgs.Values.Any(e => e.IsShowRedDot && !GameEntity.DataCtrl.WorldBoss.IsReachMaxBuyCount(e.ProductID) && GameEntity.BackpackCtrl.GetPropsCount(GetActivityStoreCoinPropID(activityId), true) >= e.Price);
    }

    /// <summary>
    /// 根据活动ID判断超值礼包是否有红点，有红点的条件是：第一档的礼包还未购买
    /// </summary>
    public static bool HasRedDotInShop(int activityId)
    {
        // The red dot depends only on the pack stored under Id 1 of this activity.
        if (!m_PackShopCfgs.TryGetValue(activityId, out var cfgs))
        {
            return false;
        }

        //判断第一档的礼包是否已经购买
        if (!cfgs.TryGetValue(1, out var fristPackCfg))
        {
            return false;
        }


        // The dot stays lit until the first pack has been bought at least once.
        return GameEntity.DataCtrl.WorldBoss.GetPackBuyCount(fristPackCfg.Id) == 0;
    }

    /// <summary>
    /// 判断商品是否可以购买
    /// </summary>
    public static bool IsStoreProductCanBuy(int activityId, int productId)
    {
        // An unlimited product, or a product whose config is missing (which reads as not limited),
        // counts as buyable.
        if (!IsStoreProductBuyLimit(activityId, productId))
        {
            return true;
        }

        var exchangeTimes = GameEntity.DataCtrl.WorldBoss.GetExchangeTimesById(productId);
        var buyLimit = GetStorePruductBuyLimit(activityId, productId);
        // Strictly less than the limit. For example, with a limit of 3, two exchanges still allow
        // buying and three do not.
        return exchangeTimes < buyLimit;
    }

    /// <summary>
    /// Sums reward amounts over every buy-limited product of the current activity, merging by
    /// RewardID. For example, two limited products giving RewardID 5 ×10 and ×20 yield one entry of
    /// 5 ×30. Amounts are per purchase and are not multiplied by BuyLimit.
    /// </summary>
    public static BaseRewardItem[] GetAllBuyLimitStoreRewards()
    {
        var cfgs = GetAllStoreCfgs(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        var result = new Dictionary<int, double>();
        foreach (var cfg in cfgs)
        {
            if (!cfg.IsBuyLimit)
            {
                continue;
            }

            if (!result.ContainsKey(cfg.RewardID))
            {
                result.Add(cfg.RewardID, cfg.RewardNum);
            }
            else
            {
                result[cfg.RewardID] += cfg.RewardNum;
            }
        }

        return BaseRewardItem.CreateByRewardIds(result.Keys, result.Values);
    }

    /// <summary>
    /// 根据活动ID获取超值礼包数量
    /// </summary>
    public static int GetPackItemCount(int activityId)
    {
        // Counts every pack of the activity, whatever its SprintActLimitType.
        if (!m_PackShopCfgs.TryGetValue(activityId, out var cfgs))
        {
            return 0;
        }

        return cfgs.Count;
    }

    /// <summary>
    /// 根据活动ID和礼包ID获取超值礼包配置
    /// </summary>
    public static Data_WorldBoss_PackShop GetPackShopConfigById(int activityId, int packId)
    {
        // Packs are keyed by their Id. Both levels must match, otherwise an error is logged and
        // null is returned.
        if (m_PackShopCfgs.TryGetValue(activityId, out var cfgs) && cfgs.TryGetValue(packId, out var cfg))
        {
            return cfg;
        }
        else
        {
            UnityEngine.Debug.LogError($"WorldBossPackShop config not found for activityId:{activityId} packId:{packId}");
            return null;
        }
    }

    /// <summary>
    /// 根据活动ID和支付标签获取商店配置
    /// </summary>
    public static Data_WorldBoss_PackShop GetPackCfgByPayTag(int activityId, string payTag)
    {
        if (m_PackShopCfgs.TryGetValue(activityId, out var cfgs))
        {
            // Scans the activity's packs for a matching Paytag. If none matches, FirstOrDefault
            // returns null without logging; only a missing activity logs.
            return cfgs.Values.FirstOrDefault(e => e.Paytag == payTag);
        }
        else
        {
            UnityEngine.Debug.LogError($"WorldBossPackShop config not found for activityId:{activityId} payTag:{payTag}");
            return null;
        }
    }

    /// <summary>
    /// 根据活动ID获取每日礼包ID列表
    /// </summary>
    public static List<int> GetDailyPackIdList(int activityId)
    {
        if (m_PackShopCfgs.TryGetValue(activityId, out var cfgs))
        {
            // Packs of type Free and Day both count as daily.
            return cfgs.Values.Where(e => e.SprintActLimitType == SprintActLimitType.Free || e.SprintActLimitType == SprintActLimitType.Day).Select(e => e.Id).ToList();
        }
        else
        {
            UnityEngine.Debug.LogError($"WorldBossPackShop config not found for activityId:{activityId}");
            return new List<int>();
        }
    }

    /// <summary>
    /// 根据活动ID获取每周礼包ID列表
    /// </summary>
    public static List<int> GetWeekPackIdList(int activityId)
    {
        if (m_PackShopCfgs.TryGetValue(activityId, out var cfgs))
        {
            // Only packs of type Week count as weekly.
            return cfgs.Values.Where(e => e.SprintActLimitType == SprintActLimitType.Week).Select(e => e.Id).ToList();
        }
        else
        {
            UnityEngine.Debug.LogError($"WorldBossPackShop config not found for activityId:{activityId}");
            return new List<int>();
        }
    }

    /// <summary>
    /// 判断当前是否是最后一轮boss
    /// </summary>
    public static bool IsLastRound()
    {
        // The round comes from player data and the activity ID from the server-side value. If that
        // activity has no config, the total round falls back to 0, so every non-negative round
        // counts as last.
        return GameEntity.DataCtrl.WorldBoss.CurRound >= GetActivityTotalRound(GameEntity.WorldBoss.ServerActivityId);
    }

    #region 血条和boss相关

    /// <summary>
    /// 根据ActivityID和HPBarID获取WorldBoss血条配置
    /// </summary>
    public static Data_WorldBoss_Boss GetBossHPBarCfg(int activityID, int hpBarID)
    {
        // Either a missing activity or a missing bar logs the same error and returns null.
        if (!m_BossCfgs.TryGetValue(activityID, out var cfgs) || !cfgs.TryGetValue(hpBarID, out var cfg))
        {
            UnityEngine.Debug.LogError($"获取世界boss配置失败，ActivityID：{activityID}，HPBarID：{hpBarID}");
            return null;
        }

        return cfg;
    }

    /// <summary>
    /// 根据ActivityID和HPBarID获取boss战斗数据
    /// </summary>
    public static BattleInfo GetBossBattleInfo(int activityID, int hpBarID)
    {
        var cfg = GetBossHPBarCfg(activityID, hpBarID);
        if (cfg == null)
        {
            // A missing bar yields the default BattleInfo rather than null.
            return default;
        }

        var maxHP = cfg.HP;
        // Attack grows linearly with the bar index. For example, bar 3 with FactorA 100 and
        // FactorB 50 gives 3 × 100 + 50 = 350. HP is taken as configured per bar.
        var atk = hpBarID * cfg.FactorA + cfg.FactorB;
        return new BattleInfo(maxHP, atk, 0, cfg.BattleAttributes, cfg.BattleAttributeNums);
    }

    /// <summary>
    /// 根据服务器下发到的血条ID和血条血量，获取客户端存储的下一个血条ID和血条血量
    /// </summary>
    public static (int nextHPBarID, double nextHP) GetNextHPBarIDAndHP(int activityID, int curHPBarID, double currentHP)
    {
        // Positive HP means the current bar still stands, so the server values pass through
        // unchanged.
        if (currentHP > 0)
        {
            return (curHPBarID, currentHP);
        }

        var maxHPBarID = GetBossMaxHPBarID(activityID);
        // Zero or negative HP is overflow damage carried into later bars: each bar's full HP is
        // added until the sum turns positive. For example, HP −30 on bar 1 with bar 2 holding 100
        // gives (2, 70), and with bar 2 holding 20 it continues to bar 3 with −10 carried.
        for (int i = curHPBarID + 1; i <= maxHPBarID; i++)
        {
            var hpBarCfg = GetBossHPBarCfg(activityID, i);
            currentHP += hpBarCfg.HP;
            if (currentHP > 0)
            {
                return (i, currentHP);
            }
        }

        // When every bar up to the maximum is used up, or the current bar is already at or past
        // it, the result is the maximum bar with the remaining non-positive HP.
        return (maxHPBarID, currentHP);
    }

    /// <summary>
    /// 根据ActivityID获取当前WorldBoss活动Boss的最大血条ID
    /// </summary>
    public static int GetBossMaxHPBarID(int activityID)
    {
        if (!m_MaxHpBarIDs.TryGetValue(activityID, out var maxHPBarID))
        {
            UnityEngine.Debug.LogError($"获取世界boss最大HPBarID失败，ActivityID：{activityID}");
            return 0;
        }

        return maxHPBarID;
    }

    /// <summary>
    /// 判断当前HPBarID是否为最大HPBarID
    /// </summary>
    public static bool IsBossMaxHPBarID(int activityID, int hpBarID)
    {
        var maxHPBarID = GetBossMaxHPBarID(activityID);
        // Any ID at or above the recorded maximum counts as the last bar. A missing activity gives
        // a maximum of 0, so every non-negative ID counts.
        return hpBarID >= maxHPBarID;
    }

    /// <summary>
    /// 根据ActivityID和HPBarID获取WorldBoss奖励池配置
    /// </summary>
    public static Data_WorldBoss_Boss_RewardPool GetBossRewardPoolCfg(int activityID, int hpBarID)
    {
        if (!m_BossRewardPoolCfgs.TryGetValue(activityID, out var cfgs) || !cfgs.TryGetValue(hpBarID, out var cfg))
        {
            UnityEngine.Debug.LogError($"获取世界boss奖励池配置失败，ActivityID：{activityID}，HPBarID：{hpBarID}");
            return null;
        }

        return cfg;
    }

    /// <summary>
    /// Rolls each entry of one bar's reward pool independently and merges the hits into result by
    /// reward ID. RewardIDs, RewardNums and RewardGetProbability are read in parallel by index.
    /// </summary>
    private static void AccumulateBossReward(int activityID, int hpBarID, ref Dictionary<int, double> result)
    {
        var cfg = GetBossRewardPoolCfg(activityID, hpBarID);
        if (cfg == null)
        {
            return;
        }

        for (int i = 0; i < cfg.RewardIDs.Length; i++)
        {
            var rewardId = cfg.RewardIDs[i];
            var rewardNum = cfg.RewardNums[i];
            var prob = cfg.RewardGetProbability[i];
            var randomValue = RandomUtils.GetRandomInt(0, 10000);
            // Probability is compared against a random integer drawn with bounds 0 and 10000. For
            // example, a probability of 2500 wins whenever the draw is below 2500.
            if (prob > randomValue)
            {
                if (!result.ContainsKey(rewardId))
                {
                    result.Add(rewardId, rewardNum);
                }
                else
                {
                    // The same reward ID won in several pools or entries accumulates. For example,
                    // 5 and 3 merge into 8.
                    result[rewardId] += rewardNum;
                }
            }
        }
    }

    /// <summary>
    /// 根据ActivityID获取WorldBoss根据当前血条ID获取所有的战胜奖励
    /// </summary>
    public static BaseRewardItem[] GetBossReward(int activityID, int hpBarID)
    {
        int countCount = hpBarID;
        var result = new Dictionary<int, double>();
        // Rolls every pool from bar 1 through hpBarID inclusive, so defeating bar 3 rolls pools 1,
        // 2 and 3. Each call rolls afresh, and an hpBarID below 1 yields no rewards.
        for (int i = 1; i <= countCount; i++)
        {
            AccumulateBossReward(activityID, i, ref result);
        }

        return BaseRewardItem.CreateByRewardIds(result.Keys, result.Values);
    }

    /// <summary>
    /// 根据血条数和损失生命百分比比例获取积分
    /// </summary>
    public static double GetScore(int hpBarCount, double lostHpPercent)
    {
        double baseScore = Const.BaseScore;
        // Score is linear in bars and lost HP percent. For example, BaseScore 100,
        // DamageScoreFactor1 10, DamageScoreFactor2 5, 3 bars and 0.5 lost gives 100 + 30 + 2.5 =
        // 132.5.
        double extraScore = hpBarCount * Const.DamageScoreFactor1 + lostHpPercent * Const.DamageScoreFactor2;
        return baseScore + extraScore;
    }

    #endregion
}
