/*
 * Tags that decide which sound the automatic audio player accepts: background-music tracks from 1
 * to 21 and one-shot effects from 100 up, each with a Chinese display name except the last two.
 * WorldBossBattleWorld stops ArenaBattleBGM by tab when a world-boss fight exits.
 */
using Dortario;

/// <summary>
/// 自动音效接受播放标记
/// </summary>
public enum AutoPlayTag
{
    /// <summary>
    /// Lowercase none is the default zero value, unlike the None members in the other enums.
    /// </summary>
    [EnumName("默认")]
    none = 0,
    [EnumName("特权")]
    PrivilegeBGM = 1,
    [EnumName("探险")]
    ExploreBGM = 2,
    [EnumName("战斗")]
    BattleBGM = 3,
    /// <summary>
    /// ArenaBGM 4 and ArenaBattleBGM 5 are separate tracks; the world-boss exit stops the latter.
    /// </summary>
    [EnumName("竞技场")]
    ArenaBGM = 4,
    [EnumName("竞技场战斗")]
    ArenaBattleBGM = 5,
    [EnumName("战令")]
    BattlePassBGM = 6,
    [EnumName("转盘")]
    TurntableBGM = 7,
    /// <summary>
    /// Chapter tracks run 8 to 14 in step with their chapter number: chapter n uses n + 7.
    /// </summary>
    [EnumName("章节1")]
    Chapter1BGM = 8,
    [EnumName("章节2")]
    Chapter2BGM = 9,
    [EnumName("章节3")]
    Chapter3BGM = 10,
    [EnumName("章节4")]
    Chapter4BGM = 11,
    [EnumName("章节5")]
    Chapter5BGM = 12,
    [EnumName("章节6")]
    Chapter6BGM = 13,
    [EnumName("章节7")]
    Chapter7BGM = 14,
    /// <summary>
    /// DLC tracks are 15, 16, 17, then 19 and 20; value 18 has no member.
    /// </summary>
    [EnumName("章节DLC1")]
    ChapterDLC1BGM = 15,
    [EnumName("章节DLC2")]
    ChapterDLC2BGM = 16,
    [EnumName("章节DLC3")]
    ChapterDLC3BGM = 17,

    [EnumName("章节DLC5")]
    ChapterDLC5BGM = 19,
    [EnumName("章节DLC6")]
    ChapterDLC6BGM = 20,
    /// <summary>
    /// Christmas music closes the BGM range at 21; effect tags restart at 100, leaving 22 to 99
    /// unused.
    /// </summary>
    [EnumName("圣诞")]
    ChristmasBGM = 21,

    /// <summary>
    /// From here every value rises by one, 100 through 159, in declaration order.
    /// </summary>
    [EnumName("探险解锁宝藏")]
    UnlockTreasure = 100,
    [EnumName("探险特殊NPC出现")]
    SpecialNPC = 101,
    [EnumName("探险挖取时怪物出现")]
    DiggingMonster = 102,
    [EnumName("探险获取装备")]
    GetEquipment = 103,
    [EnumName("穿上新装备")]
    EquipNew = 104,
    [EnumName("替换装备")]
    ReplaceEquipment = 105,
    [EnumName("获取经验")]
    GetEXP = 106,
    [EnumName("战斗开始登场")]
    BattleStart = 107,
    [EnumName("弓攻击")]
    AtkBow = 108,
    [EnumName("剑攻击")]
    AtkSword = 109,
    [EnumName("杖攻击")]
    AtkStaff = 110,
    [EnumName("玩家受击")]
    PlayerHit = 111,
    [EnumName("怪物受击")]
    MonsterHit = 112,
    [EnumName("怪物死亡")]
    MonsterDeath = 113,
    [EnumName("玩家阵亡")]
    PlayerDeath = 114,
    [EnumName("宠物攻击")]
    PetAttack = 115,
    [EnumName("战斗胜利")]
    BattleWin = 116,
    [EnumName("战斗失败")]
    BattleLose = 117,
    [EnumName("宝箱出现")]
    TreasureChestAppear = 118,
    [EnumName("末尾宝箱开启歌")]
    ChestOpenLoop = 119,
    [EnumName("末尾宝箱开启")]
    TreasureChestOpenComplete = 120,
    [EnumName("宠物合成")]
    PetSynthesis = 121,
    [EnumName("战斗等级提升")]
    BattleLevelUp = 122,
    [EnumName("宠物投喂")]
    FeedPet = 123,
    [EnumName("竞技场胜利")]
    ArenaWin = 124,
    [EnumName("竞技场失败")]
    ArenaLose = 125,
    [EnumName("竞技场查看对方")]
    ArenaViewPlayer = 126,
    [EnumName("蓝图合成")]
    BlueprintSynthesis = 127,
    [EnumName("雨天1")]
    WeatherRain = 128,
    [EnumName("雪天1")]
    WeatherSnow = 129,
    [EnumName("大风2")]
    WeatherWind = 130,
    [EnumName("UI点击怪物")]
    UIClickMonster = 131,
    [EnumName("UI按钮")]
    UIClickButton = 132,
    [EnumName("UI升级升代按钮")]
    UIClickUpgrade = 133,
    [EnumName("UI升级升代成功")]
    UIBuyUpgrade = 134,
    [EnumName("UI盲盒开启完成（藏宝图）")]
    UIBoxIdleEquipment = 135,
    [EnumName("UI盲盒开启完成（角色卡牌）")]
    UIBoxIdleCharacter = 136,
    [EnumName("UI盲盒开启按钮（藏宝图）")]
    UIClickEquipmentBox = 137,
    [EnumName("UI盲盒开启按钮（角色卡牌）")]
    UIClickCharacterBox = 138,
    [EnumName("订单接取")]
    OrderAccept = 139,
    [EnumName("订单完成")]
    OrderComplete = 140,
    [EnumName("完成广告")]
    RewardAd = 141,
    [EnumName("装备最大等级")]
    EquipmentMaxLevel = 142,
    [EnumName("广告资源领取按钮")]
    AdResource = 143,
    [EnumName("获取道具")]
    GetItem = 144,
    [EnumName("获取金币大量")]
    GetGoldLarge = 145,
    [EnumName("对话文字出现")]
    DialogueText = 146,
    [EnumName("NPC打工获得钱币")]
    NPCMoney = 147,
    [EnumName("UI点击气泡")]
    UIClickBubble = 148,
    [EnumName("转动转盘")]
    TurntableStart = 149,
    [EnumName("转盘发奖")]
    TurntableReward = 150,
    [EnumName("提示")]
    Tip = 151,
    [EnumName("神装解锁")]
    RankUp = 152,
    /// <summary>
    /// Slot-machine sounds take 153 to 159; the four fifth-spin choices are 156 to 159.
    /// </summary>
    [EnumName("摇杆转动比倍")]
    SlotMachineRarate = 153,
    [EnumName("摇杆1停下")]
    SlotMachineStop1 = 154,
    [EnumName("摇杆2停下")]
    SlotMachineStop2 = 155,
    [EnumName("摇杆第五次选1")]
    SlotMachineAct5_1 = 156,
    [EnumName("摇杆第五次选2")]
    SlotMachineAct5_2 = 157,
    [EnumName("摇杆第五次选3")]
    SlotMachineAct5_3 = 158,
    [EnumName("摇杆第五次选4")]
    SlotMachineAct5_4 = 159,
    /// <summary>
    /// Without explicit values these two continue the sequence as 160 and 161, and carry no
    /// EnumName label.
    /// </summary>
    DeviceSpriteAppear,
    ManagerAppearUI,
}
