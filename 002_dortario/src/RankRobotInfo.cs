/*
 * Holds one ranking robot's profile and gear, and computes its combined battle stats from that
 * gear through the config helpers on demand. The constructor stores gear, roles and flags but
 * leaves name, score and power empty; SetServerData fills those in later. BattleInfo adds up eight
 * stat sources on its first read and caches the total in the struct.
 */
using Google.Protobuf.Collections;
using Dortario.PB;

public struct RankRobotInfo
{
    public int ID;
    public int RoleId;
    public int AvatarId;
    public bool IsShowSkin;
    public string Name;
    public int Lv;
    public int BattleLv;
    public int Score;
    public double Power;
    public MapField<int, EquipSlotData> BaseEquips;
    public MapField<int, TacticalEquip> DressedTacticalEquipData;
    public RepeatedField<TacticalEquip> OwnTacticalEquipData;
    public Pet Pet;
    public PlayerUsingFlag FlagData;
    public MapField<int, RoleData> OwnedRoles;
    public HashSetInt ActiveRelations;
    public int ArenaFlagPropId;
    public bool IsVip;

    #region 缓存

    /// <summary>
    /// Null until the first BattleInfo read. Because this is a struct, each copy holds its own
    /// cache.
    /// </summary>
    private BattleInfo? _battleInfo;

    public BattleInfo BattleInfo
    {
        get
        {
            if (!_battleInfo.HasValue)
            {
                InitBattleInfo();
            }

            return _battleInfo.Value;
        }
    }

    #endregion

    /// <summary>
    /// None of these fields feed InitBattleInfo, so a cached BattleInfo stays valid after this
    /// call.
    /// </summary>
    public void SetServerData(int roleId, string name, int lv, int score, double power)
    {
        this.RoleId = roleId;
        this.Name = name;
        this.Lv = lv;
        this.Score = score;
        this.Power = power;
    }

    public RankRobotInfo(int id, int roleId, int avatarId, bool isShowSkin, int lv, int battleLv,
        MapField<int, EquipSlotData> baseEquips, RepeatedField<TacticalEquip> ownedTacData, MapField<int, TacticalEquip> dressedTacData,
        Pet pet, PlayerUsingFlag flag, MapField<int, RoleData> ownedRoles, HashSetInt activeRelations, int arenaFlagPropId, bool isVip)
    {
        this.ID = id;
        this.RoleId = roleId;
        this.AvatarId = avatarId;
        this.IsShowSkin = isShowSkin;
        this.Name = "";
        this.Lv = lv;
        this.BattleLv = battleLv;
        this.Score = 0;
        this.Power = 0;
        this.BaseEquips = baseEquips;
        this.OwnTacticalEquipData = ownedTacData;
        this.DressedTacticalEquipData = dressedTacData;
        this.Pet = pet;
        this.FlagData = flag;
        this.ArenaFlagPropId = arenaFlagPropId;
        this.IsVip = isVip;

        this.OwnedRoles = ownedRoles;
        this.ActiveRelations = activeRelations;

        _battleInfo = null;
    }

    /// <summary>
    /// 初始化戰力信息
    /// </summary>
    private void InitBattleInfo()
    {
        // Base stats come from BattleLv, not Lv. Pet and FlagData are dereferenced here, so both
        // must be set before the first BattleInfo read.
        BattleInfo lvBattleInfo = PlayerCfgHelper.GetPlayerBaseBattleInfoByLv(BattleLv);
        BattleInfo equipBattleInfo = BaseEquipCfgHelper.CalculateEquipBattleInfo(BaseEquips);
        BattleInfo tacticalEquipBattleInfo = TacticalCfgHelper.CalculateTacticalEquipBatlleInfo(DressedTacticalEquipData, OwnTacticalEquipData);
        BattleInfo petBattleInfo = PetCfgHelper.GetPetBattleInfo(Pet.Id, Pet.Level, Pet.Quality);
        BattleInfo flagBattleInfo = FlagCfgHelper.GetFlagBattleInfo(FlagData.UsingFlagId, FlagData.Level, FlagData.Rank);
        BattleInfo rolesBattleInfo = PlayerCfgHelper.GetAllOwnedRolesSumBattleInfo(OwnedRoles);
        BattleInfo relationsBattleInfo = PlayerCfgHelper.GetAllActiveRelationsBattleInfo(ActiveRelations);
        BattleInfo arenaFlagBattleInfo = BattleCfgHelper.GetArenaFlagBattleInfo(ArenaFlagPropId);
        // The total relies on BattleInfo's + operator to add the level, equipment, tactical gear,
        // pet, flag, roles, relations and arena flag contributions.
        _battleInfo = lvBattleInfo + equipBattleInfo + tacticalEquipBattleInfo + petBattleInfo + flagBattleInfo + rolesBattleInfo + relationsBattleInfo + arenaFlagBattleInfo;
    }
}
