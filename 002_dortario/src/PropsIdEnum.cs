/// <summary>
/// Integer ids for props, grouped in explicitly numbered ranges; a member without a value takes one
/// more than the member before it. So PrintBox_Store_1 = 401 makes PrintBox_ActivityPass_2 = 423,
/// and in an activity block Act1_StoreBox1 = 1101 makes Act1_TaskBox1 = 1105 and Act1_TaskBox10 =
/// 1114. After Act9_DrawCoin = 9801, the four Unlimited members take 9802 to 9805. None is declared
/// last but is set to 0. Inserting a member inside a range shifts every implicit value after it.
/// </summary>
public enum PropsIdEnum
{
    Coin = 1,//齿轮
    Diamond = 2,//钻石
    Shovel = 3,//兰花铲子，campaign兰花铲子
    SkipADTicket = 4,//跳过广告券
    TacticalTicket = 5, // 战术装备抽卡券
    PetTicket = 6,//宠物抽卡券
    ArenaTicket = 7,//擂台劵
    RoleTicket = 8,//角色抽卡券
    PetBone = 9,//宠物点
    Thread = 10, // 白钻线
    GoldThread = 11, // 金钻线
    ArenaPoints = 12, // 竞技场点数
    SupervisorCommonTicket = 13, // 飞船 技能抽卡券 - 通用
    SupervisorPremiumTicket = 14,// 飞船 技能抽卡券 - 稀有
    SupervisorLevelUpPropLow = 15, // 飞船 属性升级道具 - 低级
    SupervisorLevelUpPropHigh = 16, // 飞船 属性升级道具 - 高级
    SupervisorLevelUpPropLowForOneMinutes =17, // 飞船 属性升级道具 低级 - 1分钟
    SupervisorLevelUpPropLowForQuarterHour =18, // 飞船 属性升级道具 低级 - 15分钟
    SupervisorLevelUpPropLowForHalfHour =19, // 飞船 属性升级道具 低级 - 半小时
    SupervisorLevelUpPropLowForOneHour = 20, // 飞船 属性升级道具 低级 - 1小时

    GearPiece_Exotic=55, // 装备碎片 - 稀有

    CoinByMinutes = 101,//码表(1分钟)
    CoinBy15Minutes = 102,//码表(15分钟)
    CoinBy30Minutes = 103,//码表(30分钟)
    CoinBy1Hour = 104,//码表(1小时)
    CoinBySeconds = 105,//码表(秒)
    GearMaterial1ByMinutes = 106,//码表零件(3级,1分钟)
    CoinByMinutes_TimeText = 151,//码表几率型(1分钟)
    CoinBy15Minutes_TimeText = 152,//码表几率型(15分钟)
    CoinBy30Minutes_TimeText = 153,//码表几率型(30分钟)
    CoinBy1Hour_TimeText = 154,//码表几率型(1小时)
    CoinBySeconds_TimeText = 155,//码表几率型(秒)
    PropBox1 = 201,//钥匙（铜）
    PropBox2 = 202,//钥匙（银）
    PropBox3 = 203,//钥匙（金）
    PropBox4 = 204,//钥匙（铂）
    PropBox5 = 205,//钥匙（钻）
    GearMaterial1 = 301,//原料1
    GearMaterial2 = 302,//原料2
    GearMaterial3 = 303,//原料3
    GearMaterial4 = 304,//原料4
    GearMaterial5 = 305,//原料5
    PrintBox_Store_1 = 401,//黑点纸
    PrintBox_Store_2,//红点纸
    PrintBox_Store_3,//蓝点纸
    PrintBox_Store_4,
    PrintBox_Store_Daily,
    PrintBox_Explore_1,
    PrintBox_Explore_2,
    PrintBox_Arena_1,
    PrintBox_Arena_2,
    PrintBox_WeeklyRank_1,
    PrintBox_WeeklyRank_2,
    PrintBox_WeeklyRank_3,
    PrintBox_WeeklyRank_4,
    PrintBox_DeviceUnlock_1,
    PrintBox_DeviceUnlock_2,
    PrintBox_WeeklyRank_5,
    PrintBox_WeeklyRank_6,
    PrintBox_WeeklyRank_7,
    PrintBox_WeeklyRank_8,
    PrintBox_WeeklyRank_9,
    PrintBox_WeeklyRank_10,
    PrintBox_ActivityPass_1,
    PrintBox_ActivityPass_2,
    RandomPet = 501,//随机宠物
    DungeonTicket1 = 601,//副本门票1
    DungeonTicket2 = 602,//副本门票2
    DungeonTicket3 = 603,//副本门票3
    RandomPrint = 701,//随机皮肤

    //碎片
    CharacterFragment1 = 751,
    CharacterFragment2 = 752,
    CharacterFragment3 = 753,
    CharacterFragment4 = 754,
    CharacterFragment5 = 755,
    CharacterFragment6 = 756,
    CharacterFragment7 = 757,
    CharacterFragment8 = 758,
    CharacterFragment9 = 759,
    CharacterFragment10 = 760,

    ProficiencyLvMaterial1 = 801,//原料1
    DivineStone = 802,//神石
    SprintActToken1 = 901,//冲刺活动代币1,
    GoldAdd1 = 1001,
    Flag1 = 1002,//旗帜

    WeeklyRankPoint = 1003,//周榜积分

    //永久性装饰物
    Statue_PumpkinLamp=1010,    // 永久装饰物 纪念币 - 南瓜灯
    Candies=1011,               // 永久装饰物 纪念币 - 糖果
    //收集装饰物
    Wheat=1012,                 // 收集装饰物 材料 - 小麦
    Sock=1013,                  // 收集装饰物 材料 - 袜子

    // 双旦活动，首个冬季节日活动
    IceSnowCoin=1014,                       // 双旦
    ChristmasTreeDecoration=1015,           // 圣诞树的装饰
    ChristmasCandies=1016,                  // 圣诞糖果

    WorldBossChallengeTicket=1017,          // 世界Boss挑战券
    NewYearIngot = 1018, // 春节-锦鲤 = 新年金錠

    FuCharacterCoin = 1019, //【！弃用！原 福到了 - 硬币 被占用了】

    NewYearWorldBossTicket = 1020, // 新春世界Boss挑战券
    ValentinesDayRose = 1021, // 情人节 玫瑰
    BirthdayOneCake = 1022, // 生日会1 蛋糕
    BirthdayOneSubmitToken = 1023, // 生日会1 提交券
    MilkCoin = 1024, // 生日会 - 牛奶币

    BirthdayOneWorldBossTicket = 1025, // 生日会1 世界Boss挑战券

    EggCoin = 1026, // 复活节1 - 彩蛋币
    EasterWorldBossTicket = 1027, // 复活节1 世界Boss挑战券
    EasterMallet = 1028, // 复活节1 - 木槌

    MothersDayCarnation=1029,               // 母亲节 康乃馨
    AppleCoin = 1030, // 母亲节1 - 向日葵币
    MothersDayWorldBossTicket = 1031, // 母亲节1 世界Boss挑战券

    Act1_StoreBox1 = 1101,
    Act1_StoreBox2,
    Act1_StoreBox3,
    Act1_StoreBox4,
    Act1_TaskBox1,
    Act1_TaskBox2,
    Act1_TaskBox3,
    Act1_TaskBox4,
    Act1_TaskBox5,
    Act1_TaskBox6,
    Act1_TaskBox7,
    Act1_TaskBox8,
    Act1_TaskBox9,
    Act1_TaskBox10,
    Act1_RandomManagerPiece1 = 1201,//随机经理碎片
    Act1_RandomDevicePiece1 = 1301,//随机装置碎片
    Act1_DevicePiece1 = 1501,
    Act1_DevicePiece2,
    Act1_DevicePiece3,
    Act1_DevicePiece4,
    Act1_DevicePiece5,
    Act1_UpgradeProp1 = 1601,
    Act1_ManagerPiece1 = 1701,
    Act1_ManagerPiece2,
    Act1_ManagerPiece3,
    Act1_ManagerPiece4,
    Act1_ManagerPiece5,
    Act1_ManagerPiece6,
    Act1_ManagerPiece7,
    Act1_DrawCoin = 1801,
    
    Act2_StoreBox1 = 2101,
    Act2_StoreBox2,
    Act2_StoreBox3,
    Act2_StoreBox4,
    Act2_RandomManagerPiece1 = 2201,//随机经理碎片
    Act2_RandomDevicePiece1 = 2301,//随机装置碎片
    Act2_DevicePiece1 = 2501,
    Act2_DevicePiece2,
    Act2_DevicePiece3,
    Act2_DevicePiece4,
    Act2_DevicePiece5,
    Act2_UpgradeProp1 = 2601,
    Act2_ManagerPiece1 = 2701,
    Act2_ManagerPiece2,
    Act2_ManagerPiece3,
    Act2_ManagerPiece4,
    Act2_ManagerPiece5,
    Act2_ManagerPiece6,
    Act2_ManagerPiece7,
    Act2_DrawCoin = 2801,
    Act2_DrawCoin_icon_2,
    Act2_DrawCoin_icon_3,

    Act3_StoreBox1 = 3101,
    Act3_StoreBox2,
    Act3_StoreBox3,
    Act3_StoreBox4,
    Act3_TaskBox1,
    Act3_TaskBox2,
    Act3_TaskBox3,
    Act3_TaskBox4,
    Act3_TaskBox5,
    Act3_TaskBox6,
    Act3_TaskBox7,
    Act3_TaskBox8,
    Act3_TaskBox9,
    Act3_TaskBox10,
    Act3_RandomManagerPiece1 = 3201,//随机经理碎片
    Act3_RandomDevicePiece1 = 3301,//随机装置碎片
    Act3_DevicePiece1 = 3501,
    Act3_DevicePiece2,
    Act3_DevicePiece3,
    Act3_DevicePiece4,
    Act3_DevicePiece5,
    Act3_DevicePiece6,
    Act3_UpgradeProp1 = 3601,
    Act3_ManagerPiece1 = 3701,
    Act3_ManagerPiece2,
    Act3_ManagerPiece3,
    Act3_ManagerPiece4,
    Act3_ManagerPiece5,
    Act3_ManagerPiece6,
    Act3_ManagerPiece7,
    Act3_ManagerPiece8,
    Act3_DrawCoin = 3801,

    Act4_StoreBox1 = 4101,
    Act4_StoreBox2,
    Act4_StoreBox3,
    Act4_StoreBox4,
    Act4_TaskBox1,
    Act4_TaskBox2,
    Act4_TaskBox3,
    Act4_TaskBox4,
    Act4_TaskBox5,
    Act4_TaskBox6,
    Act4_TaskBox7,
    Act4_TaskBox8,
    Act4_TaskBox9,
    Act4_TaskBox10,
    Act4_RandomManagerPiece1 = 4201,//随机经理碎片
    Act4_RandomDevicePiece1 = 4301,//随机装置碎片
    Act4_DevicePiece1 = 4501,
    Act4_DevicePiece2,
    Act4_DevicePiece3,
    Act4_DevicePiece4,
    Act4_DevicePiece5,
    Act4_DevicePiece6,
    Act4_UpgradeProp1 = 4601,
    Act4_ManagerPiece1 = 4701,
    Act4_ManagerPiece2,
    Act4_ManagerPiece3,
    Act4_ManagerPiece4,
    Act4_ManagerPiece5,
    Act4_ManagerPiece6,
    Act4_ManagerPiece7,
    Act4_ManagerPiece8,
    Act4_DrawCoin = 4801,

    Act5_StoreBox1 = 5101,
    Act5_StoreBox2,
    Act5_StoreBox3,
    Act5_StoreBox4,
    Act5_TaskBox1,
    Act5_TaskBox2,
    Act5_TaskBox3,
    Act5_TaskBox4,
    Act5_TaskBox5,
    Act5_TaskBox6,
    Act5_TaskBox7,
    Act5_TaskBox8,
    Act5_TaskBox9,
    Act5_TaskBox10,
    Act5_RandomManagerPiece1 = 5201,//随机经理碎片
    Act5_RandomDevicePiece1 = 5301,//随机装置碎片
    Act5_DevicePiece1 = 5501,
    Act5_DevicePiece2,
    Act5_DevicePiece3,
    Act5_DevicePiece4,
    Act5_DevicePiece5,
    Act5_DevicePiece6,
    Act5_UpgradeProp1 = 5601,
    Act5_ManagerPiece1 = 5701,
    Act5_ManagerPiece2,
    Act5_ManagerPiece3,
    Act5_ManagerPiece4,
    Act5_ManagerPiece5,
    Act5_ManagerPiece6,
    Act5_ManagerPiece7,
    Act5_ManagerPiece8,
    Act5_DrawCoin = 5801,

    Act6_StoreBox1 = 6101,
    Act6_StoreBox2,
    Act6_StoreBox3,
    Act6_StoreBox4,
    Act6_TaskBox1,
    Act6_TaskBox2,
    Act6_TaskBox3,
    Act6_TaskBox4,
    Act6_TaskBox5,
    Act6_TaskBox6,
    Act6_TaskBox7,
    Act6_TaskBox8,
    Act6_TaskBox9,
    Act6_TaskBox10,
    Act6_RandomManagerPiece1 = 6201,//随机经理碎片
    Act6_RandomDevicePiece1 = 6301,//随机装置碎片
    Act6_DevicePiece1 = 6501,
    Act6_DevicePiece2,
    Act6_DevicePiece3,
    Act6_DevicePiece4,
    Act6_DevicePiece5,
    Act6_DevicePiece6,
    Act6_ElevatorPiece,
    Act6_UpgradeProp1 = 6601,
    Act6_ManagerPiece1 = 6701,
    Act6_ManagerPiece2,
    Act6_ManagerPiece3,
    Act6_ManagerPiece4,
    Act6_ManagerPiece5,
    Act6_ManagerPiece6,
    Act6_ManagerPiece7,
    Act6_ManagerPiece8,
    Act6_ManagerPiece9,
    Act6_DrawCoin = 6801,

    Act7_StoreBox1 = 7101,
    Act7_StoreBox2,
    Act7_StoreBox3,
    Act7_StoreBox4,
    Act7_TaskBox1,
    Act7_TaskBox2,
    Act7_TaskBox3,
    Act7_TaskBox4,
    Act7_TaskBox5,
    Act7_TaskBox6,
    Act7_TaskBox7,
    Act7_TaskBox8,
    Act7_TaskBox9,
    Act7_TaskBox10,
    Act7_RandomManagerPiece1 = 7201,//随机经理碎片
    Act7_RandomDevicePiece1 = 7301,//随机装置碎片
    Act7_DevicePiece1 = 7501,
    Act7_DevicePiece2,
    Act7_DevicePiece3,
    Act7_DevicePiece4,
    Act7_DevicePiece5,
    Act7_DevicePiece6,
    Act7_UpgradeProp1 = 7601,
    Act7_ManagerPiece1 = 7701,
    Act7_ManagerPiece2,
    Act7_ManagerPiece3,
    Act7_ManagerPiece4,
    Act7_ManagerPiece5,
    Act7_ManagerPiece6,
    Act7_ManagerPiece7,
    Act7_ManagerPiece8,
    Act7_DrawCoin = 7801,

    Act8_StoreBox1 = 8101,
    Act8_StoreBox2,
    Act8_StoreBox3,
    Act8_StoreBox4,
    Act8_TaskBox1,
    Act8_TaskBox2,
    Act8_TaskBox3,
    Act8_TaskBox4,
    Act8_TaskBox5,
    Act8_TaskBox6,
    Act8_TaskBox7,
    Act8_TaskBox8,
    Act8_TaskBox9,
    Act8_TaskBox10,
    Act8_RandomManagerPiece1 = 8201,//随机经理碎片
    Act8_RandomDevicePiece1 = 8301,//随机装置碎片
    Act8_DevicePiece1 = 8501,
    Act8_DevicePiece2,
    Act8_DevicePiece3,
    Act8_DevicePiece4,
    Act8_DevicePiece5,
    Act8_DevicePiece6,
    Act8_UpgradeProp1 = 8601,
    Act8_ManagerPiece1 = 8701,
    Act8_ManagerPiece2,
    Act8_ManagerPiece3,
    Act8_ManagerPiece4,
    Act8_ManagerPiece5,
    Act8_ManagerPiece6,
    Act8_ManagerPiece7,
    Act8_ManagerPiece8,
    Act8_DrawCoin = 8801,

    Act9_StoreBox1 = 9101,
    Act9_StoreBox2,
    Act9_StoreBox3,
    Act9_StoreBox4,
    Act9_TaskBox1,
    Act9_TaskBox2,
    Act9_TaskBox3,
    Act9_TaskBox4,
    Act9_TaskBox5,
    Act9_TaskBox6,
    Act9_TaskBox7,
    Act9_TaskBox8,
    Act9_TaskBox9,
    Act9_TaskBox10,
    Act9_RandomManagerPiece1 = 9201,
    Act9_RandomDevicePiece1 = 9301,
    Act9_DevicePiece1 = 9501,
    Act9_DevicePiece2,
    Act9_DevicePiece3,
    Act9_DevicePiece4,
    Act9_DevicePiece5,
    Act9_DevicePiece6,
    Act9_UpgradeProp1 = 9601,
    Act9_ManagerPiece1 = 9701,
    Act9_ManagerPiece2,
    Act9_ManagerPiece3,
    Act9_ManagerPiece4,
    Act9_ManagerPiece5,
    Act9_ManagerPiece6,
    Act9_ManagerPiece7,
    Act9_ManagerPiece8,
    Act9_DrawCoin = 9801,
    WeeklyRankPointUnlimited,
    ChristmasPointUnlimited,
    ValentinesPointUnlimited,
    BirthdayOnePointUnlimited,
    None = 0,
}
