/// <summary>
/// Collects game-wide enums, two delegates and two structs in the global namespace; none of them
/// carries behaviour of its own. Most of the enums run in sequence from zero, so a
/// default-initialised field holds the first member. Three enums have no zero member, so their
/// default value matches no name. The structs are plain field holders with no validation. The
/// delegates give the signatures for callbacks that take no argument or a single bool.
/// </summary>
public enum TAUserPropertyType
{
    Pay = 0,
    Registration_Time = 1,
    Diamond = 2,
    IAPValueType = 3,
    UID = 4,
    HotfixVersion = 5,
    Mail = 6,
    GearIncomeAddition = 7,
    Return = 8,
}

public enum TaskEnum
{
    /// <summary>
    /// Zero member, so an unset task field reads as none; the remaining members run without gaps
    /// from 1 to 59.
    /// </summary>
    none = 0,
    device_unlock = 1,
    device_upgrade = 2,
    product_create = 3,
    product_sell = 4,
    greeting_customers = 5,
    challenge_pass = 6,
    fee_get = 7,
    hire_employee = 8,
    upgrade_all = 9,
    Arena_FirstVictory = 10,
    Arena_VictoryCount = 11,
    Arena_WinStreak = 12,
    Arena_FirstBuy = 13,
    game_login_n_times = 14,
    update_device_n_times = 15,
    unlock_device_n_times = 16,
    open_chest_n_times = 17,
    watch_ad_n_times = 18,
    dig_treasure_n_times = 19,
    win_battle_n_times = 20,
    gear_build = 21,
    gear_decompose = 22,
    player_lv = 23,
    shop_lv = 24,
    proficiency_lv = 25,
    manager_upgrade = 26,
    manager_upgrade_n_times = 27,
    device_renovate = 28,
    device_renovate_n_times = 29,
    actupgrade_prop_get = 30,
    actupgrade_prop_cost = 31,
    device_automation = 32,
    coin_get = 33,
    milestonepoint_get = 34,
    play_slotMachine_times = 35,
    finish_activity_level = 36,
    get_tactical_n_times = 37,
    cost_petbone = 38,
    play_turntable_times = 39,
    play_dungeon_times = 40,
    play_arena_times = 41,
    cost_diamond = 42,
    strengthen_tactical_times = 43,
    enter_actterrain_times = 44,
    online_minutes = 45,
    get_afkincome_times = 46,
    watch_investor_n_times = 47,
    terrain_unlock = 48,
    dungeon2_pass_lv = 49,
    watch_ad_life_n_times = 50,
    pet_draw_n_times = 51,
    pet_lv = 52,
    pet_owned_quality = 53,
    tactical_owned_quality = 54,
    complete_terrain_tasks = 55,
    supervisor_levelUp = 56,
    supervisor_starUp = 57,
    supervisor_CommonDraw = 58,
    supervisor_SuperDraw = 59,
}

public enum TechnologyBuffEnum
{
    Buff0 = 0,
    Buff1 = 1,
    Buff2 = 2,
    Buff3 = 3,
    Buff4 = 4,
    Buff5 = 5,
    Buff6 = 6,
    Buff7 = 7,
    Buff8 = 8,
    Buff9 = 9,
    Buff10 = 10,
}

/// <summary>
/// Bundles a window Type, an argument array and a callback that receives the UIWindow; nothing
/// checks them, so unset fields are null.
/// </summary>
public struct TempPopInfo
{
    public System.Type type;
    public object[] args;
    public System.Action<Dortario.Framework.UIWindow> action;
}

public enum TerrainUnlockCondition
{
    /// <summary>
    /// The only member is 1, so default(TerrainUnlockCondition) is an unnamed zero.
    /// </summary>
    AllDeviceReachLv = 1,
}

public enum TerrainUpgradeType
{
    EmployeeWalkSpeedAdd = 1,
    HireNewEmployee = 2,
    AddCustomers = 3,
    DeviceSpeedAdd = 4,
    DeviceIncomeAdd = 5,
    GlobalIncomeAdd = 6,
    WeightBearingAdd = 7,
    RawmaterialSpeedAdd = 8,
    WarehouseCapacityAdd = 9,
    AddEmployeeAndAddAdventure = 10,
    /// <summary>
    /// Has no explicit value, so it takes the next integer after 10, which is 11; inserting a
    /// member just above it would shift this value.
    /// </summary>
    ProductionOutputAdd,
}

public enum ThanksgivingState
{
    None = 0,
    Open = 1,
    CloseAndShow = 2,
    Close = 3,
}

public enum TimeCycle
{
    None = 0,
    Day = 1,
    /// <summary>
    /// Week is 7 rather than 2, so the values are not contiguous and the integers between Day and
    /// Week are unnamed.
    /// </summary>
    Week = 7,
}

public enum TotalRevenueEvaluateEnum
{
    Lousy = 0,
    Normal = 1,
    Good = 2,
}

public enum UserIAPValueType
{
    Low = 0,
    High = 1,
}

public enum ValentinesDayState
{
    None = 0,
    Open = 1,
    Keep = 2,
    Close = 3,
}

public enum VerifyCode
{
    None = 0,
    Success = 1,
    InvalidToken = 2,
    NetworkError = 3,
    ServerError = 4,
    ClientError = 5,
    Success_Sandbox = 6,
}

public delegate void VideoCallBack();

/// <summary>
/// Same shape as VideoCallBack, but it hands the handler a single bool.
/// </summary>
public delegate void VideoCallBackWithResult(bool result);

public enum ViolationType
{
    /// <summary>
    /// Numbering starts at 7 and there is no zero member, so default(ViolationType) is not a named
    /// value.
    /// </summary>
    TimeSpeedError = 7,
    AdTimeError = 8,
}

public enum WeaponType
{
    None = 0,
    /// <summary>
    /// Values jump in groups (101–102, 201, 301, 1001–1003, 2001), so the enum can't index a dense
    /// array, and casting an integer that falls between them gives an unnamed value.
    /// </summary>
    Sword = 101,
    Lance = 102,
    Bow = 201,
    Bar = 301,
    CaptainAmerica = 1001,
    Hulk = 1002,
    Thor = 1003,
    IronMan = 2001,
}

public enum WeeklyRankScoreReportTiming
{
    enter = 0,
    exit = 1,
    end = 2,
}

public enum WeeklyRankState
{
    Lock = 0,
    InProgress = 1,
    End = 2,
}

public enum WindowPopTypeEnum
{
    WeeklyRank = 0,
    Offline = 1,
    NewPlayerAndNoble = 2,
    ReturnReward = 3,
    BlackFriday = 4,
}

public enum WorldBossActivityState
{
    None = 0,
    Open = 1,
    GetReward = 2,
    CountDown = 3,
}

/// <summary>
/// Plain value struct; all four fields are value types, so a copy shares nothing with its source.
/// </summary>
public struct WorldBossCombatInfo
{
    public int hpBarID;
    public double lostHpPercent;
    public bool isDie;
    public int turn;
}
