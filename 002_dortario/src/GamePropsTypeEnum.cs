/// <summary>
/// Members up to ManagerPiece count up from 0 implicitly, so ManagerPiece is 11 and 12 is unused
/// before OperationBox = 13. Inserting a member above 13 shifts every earlier value.
/// </summary>
public enum GamePropsTypeEnum
{
    Currency, 
    GearMaterial,
    PropChest,
    CurrencyTimeIncome,
    BlueprintChest,
    ArenaFlag,
    IncomeAddition,
    RandomPet,
    ProficiencyLvMaterial,
    DevicePiece,
    UpgradeProp,
    ManagerPiece,
    OperationBox = 13,//运营箱子
    RandomManagerPiece, //随机碎片
    RandomDevicePiece, //随机碎片碎片
    DrawCoin,//抽卡齿轮币
    DungeonTicket,//地牢门票
    RandomPrint,//随机生产线蓝图
    Statue,//纪念币雕像
    FestivalActivityCoin,//通用节日活动道具
    WeeklyRankPoint,//每周排行榜积分
    GearPiece,//装备碎片
    PetChest,
    TacticalEquipChest, // 战术装备宝箱
    Decoration,      //装饰物
    SkinPack,    //出角色礼包
    SupervisorCommonTicket, // 飞船技能抽卡的 - 通用抽卡券
    SupervisorPremiumTicket, // 飞船技能抽卡的 - 稀有抽卡券
    /// <summary>
    /// Fixed at 31, so 30 is skipped after SupervisorPremiumTicket (29).
    /// </summary>
    SupervisorSystemPiece = 31, // 飞船 系统碎片（各种）
    SupervisorBox, // 飞船 系统碎片箱子


    /// <summary>
    /// Values from 101 sit apart from the stored prop types; None is 999.
    /// </summary>
    CurrencyTimeIncome_TimeText = 101,
    RolePiece = 102, // 角色碎片
    SupervisorPiece = 110, // 飞船角色碎片
    None =999,
    ActivityCurrency,
    ActivityPoint,
    ActRankIntegral,
    StoreToken,
    UnlockParam,
}
