/*
 * Holds the player-side config tables in static lookups and answers gameplay questions by
 * combining them with live player state. Init must run once before any getter: it fills the role,
 * role-star, star-reward, relation, avatar, level and rank indexes, and it records the highest
 * star per role, the highest level and the highest rank. Most lookups log an error for an unknown
 * id and return null, zero, an empty value or another neutral value. Higher-level checks read
 * GameEntity.DataCtrl.PlayerData for current stars, level, rank, claims and unlocks, then compare
 * them against these tables. Role spine and stream-light queries go through the role's avatar id
 * into the avatar section.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Google.Protobuf.Collections;

using Dortario.Framework;
using Dortario.PB;

using UnityEngine;

public static class PlayerCfgHelper
{
    #region Public
    /// <summary>
    /// The collections are never cleared and are filled with Dictionary.Add, so a duplicate id, a
    /// duplicate star within one role, or a second call with the same data throws
    /// ArgumentException. An empty constCfgs array throws at its first index.
    /// </summary>
    public static void Init(Data_Player_Const[] constCfgs, Data_Player_Role[] roleCfgs, Data_Player_Role_Lv[] roleLvCfgs, Data_Player_Role_Reward[] roleRewardCfgs, Data_Player_Relation[] relationCfgs, Data_Player_Avatar[] avatarCfgs, Data_Player_Lv[] lvCfgs, Data_Player_Rank[] rankCfgs)
    {
        Const = constCfgs[0];

        foreach (var roleCfg in roleCfgs)
        {
            m_RoleCfgs.Add(roleCfg.Id, roleCfg);
            m_RoleIdList.Add(roleCfg.Id);
        }
        foreach (var roleLvCfg in roleLvCfgs)
        {
            var roleId = roleLvCfg.Id;
            // Role-star rows are grouped per role in an inner dictionary keyed by star.
            m_RoleLvCfgs.GetOrAdd(roleId).Add(roleLvCfg.Star, roleLvCfg);

            // 更新最大星级字典
            if (m_RoleMaxStar.ContainsKey(roleId))
            {
                // Tracks the highest star seen for each role regardless of row order. For example,
                // rows with stars 2, 0, 3 and 1 leave 3.
                m_RoleMaxStar[roleId] = Math.Max(m_RoleMaxStar[roleId], roleLvCfg.Star);
            }
            else
            {
                m_RoleMaxStar[roleId] = roleLvCfg.Star;
            }
        }
        foreach (var roleRewardCfg in roleRewardCfgs)
        {
            var starPhaseId = roleRewardCfg.StarPhaseID;
            m_RoleRewardCfgs.Add(starPhaseId, roleRewardCfg);
        }

        foreach (var relationCfg in relationCfgs)
        {
            var relationId = relationCfg.ID;
            m_RelationCfgs.Add(relationId, relationCfg);
            m_RelationList.Add(relationCfg);
        }

        foreach (var avatarCfg in avatarCfgs)
        {
            var avatarId = avatarCfg.Id;
            m_AvatarCfgs.Add(avatarId, avatarCfg);
        }

        foreach (var lvCfg in lvCfgs)
        {
            int lv = lvCfg.Lv;
            m_PlayerLvCfgs.Add(lv, lvCfg);
            // m_MaxLv starts at 0, so an empty level table leaves the max level at 0 and makes
            // IsLvMax true for any non-negative level.
            if (lv > m_MaxLv)
            {
                m_MaxLv = lv;
            }
        }

        foreach (var rankCfg in rankCfgs)
        {
            int rank = rankCfg.Rank;
            m_PlayerRankCfgs.Add(rank, rankCfg);
            if (rank > m_MaxRank)
            {
                m_MaxRank = rank;
            }
        }
    }

    public static string GenerateRandomPlayerName()
    {
        int min = 0;
        // With 8 digits, max is 10^8 = 100000000.
        int max = (int)Math.Pow(10, PlayerNameNumberCount);
        int num = RandomUtils.GetRandomInt(min, max);
        // D8 left-pads with zeros to eight digits, so 42 becomes "Player00000042".
        return string.Format(PlayerNameFormat, num);
    }
    #endregion

    #region Role
    private const string PlayerNameFormat = "Player{0:D8}";
    private const int PlayerNameNumberCount = 8;
    public static Data_Player_Const Const;
    private static Dictionary<int, Data_Player_Role> m_RoleCfgs = new Dictionary<int, Data_Player_Role>();
    private static List<int> m_RoleIdList = new List<int>();
    private static Dictionary<int, Dictionary<int, Data_Player_Role_Lv>> m_RoleLvCfgs = new Dictionary<int, Dictionary<int, Data_Player_Role_Lv>>();
    /// <summary>
    /// Highest configured star per role, filled by Init. It is read by GetRoleMaxStar,
    /// IsRoleStarMax and IsCanPurchase.
    /// </summary>
    private static Dictionary<int, int> m_RoleMaxStar = new Dictionary<int, int>();
    private static Dictionary<int, Data_Player_Role_Reward> m_RoleRewardCfgs = new Dictionary<int, Data_Player_Role_Reward>();
    /// <summary>
    /// Lazy cache for GetDefaultUnlockRoles. It stays null until the first call.
    /// </summary>
    private static List<int> m_InitialGiftRoles = null;

    public static Data_Player_Role GetRoleCfg(int roleId)
    {
        // On a miss, TryGetValue leaves roleCfg null. The error is logged and null is returned,
        // which the wrappers below turn into their own fallback values.
        if (!m_RoleCfgs.TryGetValue(roleId, out Data_Player_Role roleCfg))
        {
            Debug.LogError($"不存在RoleId为{roleId}的角色数据");
        }
        return roleCfg;
    }

    public static int GetRoleCount() => m_RoleCfgs.Count;

    /// <summary>
    /// Each call builds a new list copied from the matching Const array, so callers may modify it.
    /// Qualities other than B, A and S yield an empty list.
    /// </summary>
    public static List<int> GetRoleIdListByQuality(SkinQuality skinQuality)
    {
        List<int> cfgs;
        switch (skinQuality)
        {
            case SkinQuality.B:
                cfgs = Const.OptionalBSkinIdArray.ToList();
                break;
            case SkinQuality.A:
                cfgs = Const.OptionalASkinIdArray.ToList();
                break;
            case SkinQuality.S:
                cfgs = Const.OptionalSSkinIdArray.ToList();
                break;
            default:
                cfgs = new List<int>();
                break;
        }

        return cfgs;
    }

    public static IReadOnlyList<int> RoleIdList => m_RoleIdList;

    /// <summary>
    /// 领取
    /// </summary>
    public static IReadOnlyList<int> GetRoleIdList => m_RoleCfgs.Values
                                                             .Where(e => e.HeroGet[0] != 4)
                                                             .Select(e => e.Id)
                                                             .ToList();

    public static int GetRolePiecePropId(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);

        if (roleCfg == null)
        {
            return 0;
        }
        return roleCfg.PiecePropId;
    }

    public static EquipQuality GetRoleQuality(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return EquipQuality.None;
        }

        return roleCfg.Quality.ToEquipQuality();
    }

    public static string GetRoleName(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return string.Empty;
        }
        return GameEntity.LanguageCtrl.GetById(roleCfg.Name());
    }

    public static string GetRoleDesc(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return string.Empty;
        }
        return GameEntity.LanguageCtrl.GetById(roleCfg.Desc());
    }

    public static string GetRolePicturePath(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return string.Empty;
        }
        return roleCfg.PicturePath();
    }

    public static string GetRoleAvatarPath(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return string.Empty;
        }
        return roleCfg.AvatarPath();
    }

    public static int GetRoleAvatarId(int roleId) => GetRoleCfg(roleId)?.AvatarId ?? 0;

    /// <summary>
    /// An unknown role costs int.MaxValue, so any ticket comparison against it fails.
    /// </summary>
    public static int GetRoleUnlockNeedTicket(int roleId) => GetRoleCfg(roleId)?.Price ?? int.MaxValue;

    public static (string anlasPath, string boneAniamtion) GetRoleSkin(int roleId)
    {

        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return (string.Empty, string.Empty);
        }
        return roleCfg.Skin();
    }

    public static BodyType GetRoleBodyType(int roleId) => GetRoleCfg(roleId)?.BodyType() ?? BodyType.None;

    public static Dictionary<EquipSlot, int> GetRoleBaseEquipSpine(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return new Dictionary<EquipSlot, int>();
        }
        // The lookup uses the config's RoleId field (the same value GetRoleAppearanceId returns),
        // not the roleId key that was passed in.
        var equipSpine = RoleCfgHelper.GetRoleBaseEquipSpine(roleCfg.RoleId);
        return equipSpine;
    }

    public static bool IsPlayerNeverChangeName() => GameEntity.DataCtrl.PlayerData.NameChangeTimes == 0;

    /// <summary>
    /// 获取默认解锁的角色
    /// </summary>
    /// <returns></returns>
    public static List<int> GetDefaultUnlockRoles()
    {
        // The list is built once from m_RoleCfgs. Calling this before Init caches an empty list
        // for good, and the same instance is returned each time, so changing it changes the cache.
        if (m_InitialGiftRoles == null)
        {
            m_InitialGiftRoles = new();
            foreach (var roleCfg in m_RoleCfgs)
            {
                var cfg = roleCfg.Value;
                if (cfg.HeroGet[0] == 4)
                {
                    m_InitialGiftRoles.Add(roleCfg.Key);
                }
            }
        }

        return m_InitialGiftRoles;
    }

    public static int GetRoleAppearanceId(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return 0;
        }
        return roleCfg.RoleId;
    }

    /// <summary>
    /// An unknown role gives avatar id 0, which then goes through the avatar lookup and logs a
    /// second error unless avatar 0 exists.
    /// </summary>
    public static bool IsRoleHasSpine(int roleId) => IsAvatarHasSpine(GetRoleAvatarId(roleId));

    public static string GetRoleSpinePath(int roleId) => GetAvatarSpinePath(GetRoleAvatarId(roleId));

    public static string GetRoleSpineAnimName(int roleId) => GetAvatarSpineAnimName(GetRoleAvatarId(roleId));

    public static int GetRoleByAvatarId(int avatarId)
    {
        // The scan is linear, and the first role in dictionary enumeration order using this avatar
        // wins. It returns 0 when no role uses the avatar.
        foreach (var roleCfg in m_RoleCfgs)
        {
            if (roleCfg.Value.AvatarId == avatarId)
                return roleCfg.Key;
        }
        return 0;
    }

    public static bool IsRoleShowStreamLight(int roleId) => IsAvatarShowStreamLight(GetRoleAvatarId(roleId));

    /// <summary>
    /// 根据Id和星级获取角色表数据
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="star"></param>
    /// <returns></returns>
    public static Data_Player_Role_Lv GetRoleLvCfg(int roleId, int star)
    {
        // The lookup has two levels: role first, then star. A missing role returns null right
        // away, and a missing star logs and returns the null left by TryGetValue.
        if (!m_RoleLvCfgs.TryGetValue(roleId, out Dictionary<int, Data_Player_Role_Lv> starCfgs))
        {
            Debug.LogError($"不存在RoleId为{roleId}的角色数据");
            return null;
        }
        if (!starCfgs.TryGetValue(star, out Data_Player_Role_Lv roleLvCfg))
        {
            Debug.LogError($"不存在RoleId为{roleId}，星级为{star}的角色数据");
        }
        return roleLvCfg;
    }

    /// <summary>
    /// 获取升级所需碎片
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="star"></param>
    /// <returns></returns>
    public static int GetRoleUpgradeNeedPiece(int roleId, int star)
    {
        // Star 0 needs exactly 1 piece and never reads the table. Other stars take
        // UpgradeNeedPiece from that star's row, or 0 if the row is missing.
        if (star == 0)
        {
            return 1;
        }
        var cfg = GetRoleLvCfg(roleId, star);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.UpgradeNeedPiece;
    }

    /// <summary>
    /// 获取角色最大星级
    /// </summary>
    public static int GetRoleMaxStar(int roleId)
    {
        // An unknown role logs and returns 0, so IsRoleStarMax treats it as maxed for any current
        // star of 0 or more.
        if (!m_RoleMaxStar.TryGetValue(roleId, out int maxStar))
        {
            Debug.LogError($"不存在RoleId为{roleId}的角色数据");
        }
        return maxStar;
    }

    /// <summary>
    /// 判断角色是否已达最大星级
    /// </summary>
    public static bool IsRoleStarMax(int roleId)
    {
        int currentStar = GameEntity.DataCtrl.PlayerData.GetRoleStar(roleId);
        int maxStar = GetRoleMaxStar(roleId);
        return currentStar >= maxStar;
    }

    public static bool IsCanPurchase(int roleId)
    {

        var currentStar = GameEntity.DataCtrl.PlayerData.GetRoleStar(roleId);
        // The sum covers the pieces for every star row from the current star upward, excluding the
        // max star's row. For example, with stars 0 to 3 needing 10, 20, 30 and 0 and a current
        // star of 1, the need is 20 + 30 = 50. The indexer throws KeyNotFoundException for an
        // unknown role instead of logging.
        var needPiece = m_RoleLvCfgs[roleId].Values
                .Where(e => e.Star >= currentStar && e.Star != GetRoleMaxStar(roleId))
                .Sum(e => e.UpgradeNeedPiece);
        // Returns true when the owned pieces fall short of that total; 40 pieces against 50 gives
        // true.
        return GameEntity.BackpackCtrl.GetPropsCount(GetRoleCfg(roleId).PiecePropId) < needPiece;
    }

    /// <summary>
    /// 判断角色当前需要的碎片是否足够
    /// </summary>
    public static bool IsPropEnoughForRoleUpgrade(int roleId)
    {
        var currentStar = GameEntity.DataCtrl.PlayerData.GetRoleStar(roleId);
        // The cost is for the next single star only. A star-0 (not yet unlocked) role needs 1
        // piece.
        var needPiece = GetRoleUpgradeNeedPiece(roleId, currentStar);
        var propId = PlayerCfgHelper.GetRolePiecePropId(roleId);
        return GameEntity.BackpackCtrl.CheckCountIsEnough(propId, needPiece);
    }

    /// <summary>
    /// 获取当前累计星级
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentTotalRoleStar()
    {
        var ownedRoles = GameEntity.DataCtrl.PlayerData.GetOwnedRoleIds();
        int totalStars = 0;
        foreach (int roleId in ownedRoles)
        {
            // Sums the current star of each owned role. Three owned roles at stars 1, 2 and 0 give
            // 3.
            totalStars += GameEntity.DataCtrl.PlayerData.GetRoleStar(roleId);
        }
        return totalStars;
    }

    /// <summary>
    /// 获取角色的战斗属性
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="star">该角色的角色等级</param>
    /// <returns></returns>
    public static BattleInfo GetRoleBattleInfo(int roleId, int star)
    {
        var cfg = GetRoleLvCfg(roleId, star);
        if (cfg == null)
        {
            // A missing row returns default, so summing callers skip it.
            return default;
        }

        return new BattleInfo(cfg.BattleAttributes, cfg.BattleAttributeNums);
    }

    /// <summary>
    /// 获取当前所有已获得的角色的总战斗属性
    /// </summary>
    /// <returns></returns>
    public static BattleInfo GetAllOwnedRolesSumBattleInfo(MapField<int, RoleData> ownedRoles)
    {
        BattleInfo battleInfo = default;
        foreach (var roleId in ownedRoles.Keys)
        {
            // This overload reads stars from the passed map rather than from live player data.
            battleInfo += GetRoleBattleInfo(roleId, ownedRoles[roleId].Star);
        }
        return battleInfo;
    }

    public static BattleInfo GetAllOwnedRolesSumBattleInfo()
    {
        var ownedRoles = GameEntity.DataCtrl.PlayerData.GetOwnedRoleIds();
        BattleInfo battleInfo = default;
        foreach (var roleId in ownedRoles)
        {
            // This overload uses the live owned-role set and the live stars.
            battleInfo += GetRoleBattleInfo(roleId, GameEntity.DataCtrl.PlayerData.GetRoleStar(roleId));
        }
        return battleInfo;
    }

    /// <summary>
    /// 根据角色星级奖励表Id获取星级奖励表数据
    /// </summary>
    /// <param name="starPhaseId"></param>
    /// <returns></returns>
    public static Data_Player_Role_Reward GetRoleStarRewardCfg(int starPhaseId)
    {
        if (!m_RoleRewardCfgs.TryGetValue(starPhaseId, out Data_Player_Role_Reward rewardCfg))
        {
            Debug.LogError($"不存在StarPhaseId为{starPhaseId}的星级奖励数据");
        }
        return rewardCfg;
    }

    /// <summary>
    /// 获取角色星级奖励的物品
    /// </summary>
    /// <param name="starPhaseId"></param>
    /// <returns></returns>
    public static BaseRewardItem[] GetRoleStarRewardItems(int starPhaseId)
    {
        var starRewardCfg = GetRoleStarRewardCfg(starPhaseId);
        // There is no null check here, so an unknown starPhaseId logs and then throws a
        // NullReferenceException on the config fields.
        var rewardItem = BaseRewardItem
            .CreateByRewardIds(starRewardCfg.RewardIDs, starRewardCfg.RewardNums);
        return rewardItem;
    }

    /// <summary>
    /// 获取当前最近的未领取星级奖励的星级奖励Id
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentStarPhaseId()
    {
        // 表里的Id是从1开始
        for (int id = 1; id <= m_RoleRewardCfgs.Count; id++)
        {
            if (!GameEntity.DataCtrl.PlayerData.IsStarRewardClaimed(id))
            {
                return id;
            }
        }
        // When every phase is claimed, this returns the last phase id. An empty reward table
        // returns 0.
        return m_RoleRewardCfgs.Count;
    }

    /// <summary>
    /// 判断星级奖励是否可领取
    /// </summary>
    /// <param name="starPhaseId"></param>
    /// <returns></returns>
    public static bool IsRoleStarRewardCanGet(int starPhaseId)
    {
        // An already claimed phase is never claimable again.
        if (GameEntity.DataCtrl.PlayerData.IsStarRewardClaimed(starPhaseId))
        {
            return false;
        }
        var totalStar = GetCurrentTotalRoleStar();
        // Compares the total stars across owned roles with the phase threshold. For example, a
        // total of 12 against a StarNum of 10 gives true. An unknown phase throws after logging.
        var needStar = GetRoleStarRewardCfg(starPhaseId).StarNum;
        return totalStar >= needStar;
    }
    #endregion

    #region Relation
    private static Dictionary<int, Data_Player_Relation> m_RelationCfgs = new();
    private static List<Data_Player_Relation> m_RelationList = new();

    public static Data_Player_Relation GetRelationCfg(int relationId)
    {
        // On a miss, this logs and returns the null left by TryGetValue.
        if (!m_RelationCfgs.TryGetValue(relationId, out var relationCfg))
        {
            Debug.LogError($"不存在RelationId为{relationId}的羁绊数据");
        }
        return relationCfg;
    }

    /// <summary>
    /// 获取羁绊表的所有数据列表
    /// </summary>
    /// <returns></returns>
    public static IReadOnlyList<Data_Player_Relation> RelationConfigList => m_RelationList;

    public static int GetRelationConfigCount() => m_RelationCfgs.Count;

    /// <summary>
    /// 获取角色羁绊包含的角色Id
    /// </summary>
    /// <param name="relationId"></param>
    /// <returns></returns>
    public static IReadOnlyList<int> GetRelationIncludedRoleIds(int relationId)
    {
        var relationCfg = GetRelationCfg(relationId);
        // An unknown relation yields an empty array rather than null.
        return relationCfg != null ? relationCfg.IncludedRoles : Array.Empty<int>();
    }

    /// <summary>
    /// 判断角色羁绊能否激活
    /// </summary>
    public static bool IsRelationCanActive(int relationId)
    {
        // An already active relation counts as not activatable, which keeps HasRelationCanActive
        // from flagging it.
        if (GameEntity.DataCtrl.PlayerData.IsRelationActive(relationId))
        {
            return false;
        }
        var relationCfg = GetRelationCfg(relationId);
        if (relationCfg == null)
        {
            return false;
        }
        var includedRoleIds = relationCfg.IncludedRoles;
        // Every included role must be unlocked, and one locked role fails the check. A relation
        // with no included roles passes.
        foreach (var roleId in includedRoleIds)
        {
            if (!GameEntity.DataCtrl.PlayerData.IsRoleUnlock(roleId))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 判断是否有可激活的角色羁绊
    /// </summary>
    public static bool HasRelationCanActive()
    {
        // Short-circuits at the first relation that can be activated. An empty table returns
        // false.
        return m_RelationCfgs.Values.Any(relationCfg => IsRelationCanActive(relationCfg.ID));
    }

    /// <summary>
    /// 获取羁绊的战斗属性
    /// </summary>
    /// <param name="relationId"></param>
    /// <returns></returns>
    public static BattleInfo GetRelationBattleInfo(int relationId)
    {
        var cfg = GetRelationCfg(relationId);
        if (cfg == null)
        {
            return default;
        }

        return new BattleInfo(cfg.BattleAttributes, cfg.BattleAttributeNums);
    }

    /// <summary>
    /// 获取当前所有已激活的羁绊的总战斗属性
    /// </summary>
    /// <returns></returns>
    public static BattleInfo GetAllActiveRelationsBattleInfo(ICollection<int> activeRelationIds)
    {
        BattleInfo battleInfo = default;
        // The loop variable is named roleId but holds relation ids. Unknown ids contribute the
        // default value from GetRelationBattleInfo.
        foreach (var roleId in activeRelationIds)
        {
            battleInfo += GetRelationBattleInfo(roleId);
        }
        return battleInfo;
    }

    public static BattleInfo GetAllActiveRelationsBattleInfo(HashSetInt activeRelations)
    {
        BattleInfo battleInfo = default;
        // This overload iterates the List member of the HashSetInt.
        foreach (var roleId in activeRelations.List)
        {
            battleInfo += GetRelationBattleInfo(roleId);
        }
        return battleInfo;
    }

    public static BattleInfo GetAllActiveRelationsBattleInfo()
    {
        return GetAllActiveRelationsBattleInfo(GameEntity.DataCtrl.PlayerData.GetActiveRelationIds());
    }
    #endregion

    #region Avatar
    private static Dictionary<int, Data_Player_Avatar> m_AvatarCfgs = new();

    public static Data_Player_Avatar GetAvatarCfg(int avatarId)
    {
        if (!m_AvatarCfgs.TryGetValue(avatarId, out Data_Player_Avatar avatarCfg))
        {
            Debug.LogError($"不存在AvatarId为{avatarId}的头像数据");
        }
        return avatarCfg;
    }

    /// <summary>
    /// 获取排序后的头像表列表
    /// </summary>
    /// <returns></returns>
    public static List<Data_Player_Avatar> GetSortedAvatarConfigList()
    {
        var configList = m_AvatarCfgs.Values.ToList();
        // The order puts unlocked avatars before locked ones, and within each group sorts by
        // ascending Quality value through enum subtraction. List.Sort is unstable, so avatars with
        // equal unlock state and quality may come back in any order. The unlock state is read from
        // player data on every comparison.
        configList.Sort((a, b) =>
        {
            var unlockA = GameEntity.DataCtrl.PlayerData.IsAvatarUnlock(a.Id);
            var unlockB = GameEntity.DataCtrl.PlayerData.IsAvatarUnlock(b.Id);
            if (unlockA && !unlockB)
                return -1;
            if (!unlockA && unlockB)
                return 1;
            return a.Quality - b.Quality;
        });
        return configList;
    }

    public static string GetAvatarPath(int avatarId)
    {
        var avatarCfg = GetAvatarCfg(avatarId);
        if (avatarCfg == null)
        {
            return string.Empty;
        }
        return avatarCfg.AvatarPath;
    }

    public static string GetAvatarBgPath(int avatarId)
    {
        var avatarCfg = GetAvatarCfg(avatarId);
        if (avatarCfg == null)
        {
            return string.Empty;
        }

        return SkinQualityCfgHelper.GetAvatarBgPath(avatarCfg.Quality);
    }

    public static Color GetAvatarBgColor(int avatarId)
    {
        // An unknown avatar falls back to quality D through GetAvatarQuality.
        var color = SkinQualityCfgHelper.GetAvatarBgColor(GetAvatarQuality(avatarId));
        return color;
    }

    public static SkinQuality GetAvatarQuality(int avatarId) => GetAvatarCfg(avatarId)?.Quality ?? SkinQuality.D;

    public static int AvatarConfigCount => m_AvatarCfgs.Count;

    public static bool IsAvatarHasSpine(int avatarId)
    {
        var avatarCfg = GetAvatarCfg(avatarId);
        if (avatarCfg == null)
        {
            return false;
        }
        // An empty or whitespace-only SpinePath counts as having no spine.
        return !string.IsNullOrWhiteSpace(avatarCfg.SpinePath);
    }

    public static string GetAvatarSpinePath(int avatarId)
    {
        var avatarCfg = GetAvatarCfg(avatarId);
        if (avatarCfg == null)
        {
            return string.Empty;
        }
        return avatarCfg.SpinePath;
    }

    public static string GetAvatarSpineAnimName(int avatarId)
    {
        var avatarCfg = GetAvatarCfg(avatarId);
        if (avatarCfg == null)
        {
            return string.Empty;
        }
        return avatarCfg.AnimName;
    }

    public static bool IsAvatarShowStreamLight(int avatarId) => GetAvatarCfg(avatarId)?.IsShowStreamLight ?? false;
    #endregion

    #region Lv
    private static Dictionary<int, Data_Player_Lv> m_PlayerLvCfgs = new();

    public static Data_Player_Lv GetPlayerLvCfg(int lv)
    {
        if (!m_PlayerLvCfgs.TryGetValue(lv, out var lvCfg))
        {
            Debug.LogError($"不存在Lv为{lv}的玩家等级数据");
        }
        return lvCfg;
    }

    /// <summary>
    /// A missing level row gives 0, which makes IsExpFull true for any non-negative exp.
    /// </summary>
    public static int GetUpgradeNeedExp(int lv) => GetPlayerLvCfg(lv)?.UpgradeNeedExp ?? 0;

    public static bool IsExpFull()
    {
        var currentLv = GameEntity.DataCtrl.PlayerData.GetLv();
        var currentExp = GameEntity.DataCtrl.PlayerData.GetExp();
        var needExp = GetUpgradeNeedExp(currentLv);
        return currentExp >= needExp;
    }

    /// <summary>
    /// The cap here is the current rank's LvLimit, not m_MaxLv. A missing rank row gives
    /// int.MaxValue, so this returns false.
    /// </summary>
    public static bool IsLvMaxWithLimit()
    {
        var lvLimit = GetCurrentLvLimit();
        var currentLv = GameEntity.DataCtrl.PlayerData.GetLv();
        return currentLv >= lvLimit;
    }

    private static int m_MaxLv = 0;

    public static int GetPlayerMaxLv() => m_MaxLv;

    public static bool IsLvMax()
    {
        var currentLv = GameEntity.DataCtrl.PlayerData.GetLv();
        return currentLv >= m_MaxLv;
    }

    public static bool IsExpCanBeIncreased()
    {
        // Exp can still grow unless the player is both at the rank's level cap and holding full
        // exp for that level. For example, level 20 under a cap of 20 with exp of at least the
        // need returns false.
        return (!IsLvMaxWithLimit() || !IsExpFull());
    }

    /// <summary>
    /// 获取玩家等级的战斗属性
    /// </summary>
    /// <returns></returns>
    public static BattleInfo GetPlayerBaseBattleInfo()
    {
        var playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
        return GetPlayerBaseBattleInfoByLv(playerLv);
    }

    /// <summary>
    /// 获取玩家固定等级的战斗属性
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static BattleInfo GetPlayerBaseBattleInfoByLv(int lv)
    {
        BattleInfo battleInfo = default;
        var cfg = GetPlayerLvCfg(lv);
        if (cfg == null)
        {
            // A missing level falls back to level 1. If level 1 is also missing, cfg stays null
            // and the next line throws.
            cfg = GetPlayerLvCfg(1);
        }
        // Only HP and ATK come from the level table; every other attribute keeps its default.
        battleInfo.SetValueByAttribute(BattleAttributeEnum.HP, cfg.HP);
        battleInfo.SetValueByAttribute(BattleAttributeEnum.ATK, cfg.ATK);
        return battleInfo;
    }
    #endregion
    #region Rank
    private static Dictionary<int, Data_Player_Rank> m_PlayerRankCfgs = new();

    public static Data_Player_Rank GetPlayerRankCfg(int rank)
    {
        if (!m_PlayerRankCfgs.TryGetValue(rank, out var rankCfg))
        {
            Debug.LogError($"不存在Rank为{rank}的玩家阶级数据");
        }
        return rankCfg;
    }

    public static string GetPlayerRankName(int rank)
    {
        var rankCfg = GetPlayerRankCfg(rank);
        if (rankCfg == null)
        {
            return string.Empty;
        }
        return GameEntity.LanguageCtrl.GetById(rankCfg.Name);
    }

    private static int m_MaxRank = 0;

    public static int GetPlayerMaxRank() => m_MaxRank;

    /// <summary>
    /// 判断玩家阶级是否已达最大
    /// </summary>
    /// <returns></returns>
    public static bool IsPlayerRankMax()
    {
        var currentRank = GameEntity.DataCtrl.PlayerData.GetRank();
        return currentRank >= m_MaxRank;
    }

    /// <summary>
    /// 获取某阶级的等级上限
    /// </summary>
    /// <returns></returns>
    public static int GetLvLimit(int rank)
    {
        var rankCfg = GetPlayerRankCfg(rank);
        if (rankCfg == null)
        {
            // A missing rank imposes no level cap.
            return int.MaxValue;
        }
        return rankCfg.LvLimit;
    }

    /// <summary>
    /// 获取当前阶级的等级上限
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentLvLimit()
    {
        var currentRank = GameEntity.DataCtrl.PlayerData.GetRank();
        return GetLvLimit(currentRank);
    }

    /// <summary>
    /// 获取阶级升级需要的钻石数
    /// </summary>
    /// <returns></returns>
    public static int GetRankUpgradeNeedDiamondCost(int rank)
    {
        var rankCfg = GetPlayerRankCfg(rank);
        if (rankCfg == null)
        {
            return 0;
        }
        return rankCfg.CostDiamondNum;
    }

    public static bool IsEnableTerrain(int rank)
    {
        var rankCfg = GetPlayerRankCfg(rank);
        if (rankCfg == null) return false;

        var curScene = GameEntity.DataCtrl.TerrainData.CurrentTerrainScene;
        int curChapterId = TerrainCfgHelper.GetChapterId(curScene);
        int curTerrainLv = TerrainCfgHelper.GetTerrainLvInChapter(curScene);
        // Each chapter and level pair is encoded as chapter * 100 + level, so the comparison is
        // lexicographic as long as the levels stay below 100. For example, chapter 3 level 5 gives
        // 305, which meets a NeedUnlockTerrain of [2, 12] (212).
        return curChapterId * 100 + curTerrainLv >= rankCfg.NeedUnlockTerrain[0] * 100 + rankCfg.NeedUnlockTerrain[1];
    }

    /// <summary>
    /// 获取阶级升级需要的时间（分钟）
    /// </summary>
    /// <returns></returns>
    public static int GetRankUpgradeNeedMinutes(int rank)
    {
        var rankCfg = GetPlayerRankCfg(rank);
        if (rankCfg == null)
        {
            return 0;
        }
        return rankCfg.UpgradeNeedMinutes;
    }

    /// <summary>
    /// 获取剩余多少秒
    /// </summary>
    public static double GetRankUpgradeLeftSeconds()
    {
        // When no upgrade is running, 0 seconds remain.
        if (!GameEntity.DataCtrl.PlayerData.IsRankUpgrading())
        {
            return 0;
        }

        var currentRank = GameEntity.DataCtrl.PlayerData.GetRank();
        var startTime = GameEntity.DataCtrl.PlayerData.GetRankUpgradeStartTime();
        // The upgrade duration comes from the current rank's row, meaning the rank being upgraded
        // from.
        var needMinutes = GetRankUpgradeNeedMinutes(currentRank);
        // The end time is the start plus the needed minutes, and negative remainders clamp to 0.
        // For example, a 10:00 start with 30 minutes and now at 10:20 gives 600 seconds.
        return Math.Clamp((startTime.AddMinutes(needMinutes) - GameEntity.DateTime.Now).TotalSeconds, 0, double.MaxValue);
    }

    /// <summary>
    /// 根据等级获取对应的阶级
    /// </summary>
    /// <returns></returns>
    public static int GetRankByLv(int lv)
    {
        // Returns the first rank, in dictionary enumeration order, whose LvLimit is at least lv.
        // That is the lowest suitable rank only when rows enumerate by ascending limit. For
        // example, with limits 10, 20 and 30 for ranks 1 to 3, level 15 gives rank 2.
        foreach (var cfg in m_PlayerRankCfgs.Values)
        {
            if (lv <= cfg.LvLimit)
            {
                return cfg.Rank;
            }
        }
        // A level above every limit, such as 35 in that example, maps to the highest rank.
        return GetPlayerMaxRank();
    }
    #endregion
}
