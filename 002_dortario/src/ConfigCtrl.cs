/*
 * Holds one private array per configuration table inside the partial ConfigCtrl class, which
 * derives from BaseCtrl, and exposes one entry point that runs the start-up sequence. Every array
 * starts as null, as any unassigned reference field does. Each array is private, so only code
 * inside ConfigCtrl, in any of its partial parts, can fill or read it. InitCtrlBeforeLogin calls
 * LoadConfigsFromTexts and then four Init methods one after another with no branching, so the
 * order written there is the order they always run in.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using DG.Tweening;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.Purchasing;


public partial class ConfigCtrl:BaseCtrl
{
    #region 字段
    /// <summary>
    /// Each field is named m_ followed by the exact name of its element type, and each type has one
    /// field, so the array for a table is found by matching its type name. None of the fields is
    /// readonly. Any method of ConfigCtrl can replace a whole array at any time, and code still
    /// holding the previous array reference keeps seeing the old rows. Until a field is assigned it
    /// is null, so indexing it or reading its Length before then throws a NullReferenceException.
    /// </summary>
    private Data_FlipBoxCfg[] m_Data_FlipBoxCfg;
    private Data_FlipBoxAward[] m_Data_FlipBoxAward;
    private Data_ABTest[] m_Data_ABTest;
    private Data_Warehouse[] m_Data_Warehouse;
    private Data_SprintAct_Robot[] m_Data_SprintAct_Robot;
    private Data_SprintAct_Task[] m_Data_SprintAct_Task;
    private Data_SprintAct_Rank[] m_Data_SprintAct_Rank;
    private Data_SprintAct_Gift[] m_Data_SprintAct_Gift;
    private Data_SprintAct_Convert[] m_Data_SprintAct_Convert;
    private Data_SprintAct_Consts[] m_Data_SprintAct_Consts;
    private Data_SprintAct_Circle[] m_Data_SprintAct_Circle;
    private Data_SprintAct[] m_Data_SprintAct;
    /// <summary>
    /// The Pet tables are seven separate arrays: skills, quality, level and combat attributes,
    /// level, constants, chest, plus the base Data_Pet. Nothing in this class ties their rows
    /// together, so any link between them has to come from values inside the rows.
    /// </summary>
    private Data_Pet_SkillPoison[] m_Data_Pet_SkillPoison;
    private Data_Pet_SkillHeal[] m_Data_Pet_SkillHeal;
    private Data_Pet_SkillAttack[] m_Data_Pet_SkillAttack;
    private Data_Pet_QualityAttr[] m_Data_Pet_QualityAttr;
    private Data_Pet_LvAttr[] m_Data_Pet_LvAttr;
    private Data_Pet_Lv[] m_Data_Pet_Lv;
    private Data_Pet_Const[] m_Data_Pet_Const;
    private Data_Pet_CombatAttr[] m_Data_Pet_CombatAttr;
    private Data_Pet_Chest[] m_Data_Pet_Chest;
    private Data_Pet[] m_Data_Pet;
    private Data_Normal[] m_Data_Normal;
    private Data_Rawmaterial[] m_Data_Rawmaterial;
    private Data_GatheringPoint[] m_Data_GatheringPoint;
    private Data_Order_Vip[] m_Data_Order_Vip;
    private Data_Order_Special[] m_Data_Order_Special;
    private Data_Order_Role[] m_Data_Order_Role;
    private Data_Order_Const[] m_Data_Order_Const;
    private Data_SupervisorBoxDetail[] m_Data_SupervisorBoxDetail;
    private Data_SkinPackDetail[] m_Data_SkinPackDetail;
    private Data_RuneBoxDetail[] m_Data_RuneBoxDetail;
    private Data_PropBoxDetail[] m_Data_PropBoxDetail;
    private Data_PetBoxDetail[] m_Data_PetBoxDetail;
    private Data_OperationBox[] m_Data_OperationBox;
    private Data_GamePropUnlock[] m_Data_GamePropUnlock;
    private Data_GamePropsQuality[] m_Data_GamePropsQuality;
    private Data_GameProps_Const[] m_Data_GameProps_Const;
    private Data_GameProps[] m_Data_GameProps;
    private Data_BlueprintBoxDetail[] m_Data_BlueprintBoxDetail;
    private Data_Statue[] m_Data_Statue;
    /// <summary>
    /// Dungeon2, Dungeon1 and the shared Dungeon tables are kept in separate arrays, each with its
    /// own element type. A lookup in one of them never sees rows stored in another.
    /// </summary>
    private Data_Dungeon2_Boss[] m_Data_Dungeon2_Boss;
    private Data_Dungeon2[] m_Data_Dungeon2;
    private Data_Dungeon1Reward[] m_Data_Dungeon1Reward;
    private Data_Dungeon1_RewardPool[] m_Data_Dungeon1_RewardPool;
    private Data_Dungeon1[] m_Data_Dungeon1;
    private Data_Dungeon_Const[] m_Data_Dungeon_Const;
    private Data_Dungeon[] m_Data_Dungeon;
    private Data_EasterTask[] m_Data_EasterTask;
    private Data_EasterSpinCumReward[] m_Data_EasterSpinCumReward;
    private Data_EasterSpin[] m_Data_EasterSpin;
    private Data_EasterPass[] m_Data_EasterPass;
    private Data_EasterPack[] m_Data_EasterPack;
    private Data_EasterConst[] m_Data_EasterConst;
    private Data_PropCheck[] m_Data_PropCheck;
    private Data_AdsLimit[] m_Data_AdsLimit;
    private Data_Ads_UpgradeProp[] m_Data_Ads_UpgradeProp;
    private Data_Ads_Const[] m_Data_Ads_Const;
    private Data_Ads_Buy[] m_Data_Ads_Buy;
    private Data_Ads[] m_Data_Ads;
    private Data_Monster[] m_Data_Monster;
    private Data_ThanksgivingPassTask[] m_Data_ThanksgivingPassTask;
    private Data_ThanksgivingPassLevel[] m_Data_ThanksgivingPassLevel;
    private Data_ThanksgivingPack[] m_Data_ThanksgivingPack;
    private Data_ThanksgivingLotteryTotal[] m_Data_ThanksgivingLotteryTotal;
    private Data_ThanksgivingLotteryItem[] m_Data_ThanksgivingLotteryItem;
    private Data_Thanksgiving_Const[] m_Data_Thanksgiving_Const;
    private Data_Adventurer[] m_Data_Adventurer;
    private Data_ReturnRewardSignIn[] m_Data_ReturnRewardSignIn;
    private Data_ReturnRewardPoints[] m_Data_ReturnRewardPoints;
    private Data_ReturnRewardPack[] m_Data_ReturnRewardPack;
    private Data_ReturnReward_Task[] m_Data_ReturnReward_Task;
    private Data_ReturnReward_Const[] m_Data_ReturnReward_Const;
    private Data_ActivityPassConst[] m_Data_ActivityPassConst;
    private Data_ActivityPass_Reward[] m_Data_ActivityPass_Reward;
    private Data_ActivityPass[] m_Data_ActivityPass;
    private Data_ZombieTDLevel[] m_Data_ZombieTDLevel;
    private Data_ZombieTD_Const[] m_Data_ZombieTD_Const;
    private Data_Story[] m_Data_Story;
    private Data_Reward_Blueprint[] m_Data_Reward_Blueprint;
    private Data_Reward[] m_Data_Reward;
    private Data_Arena_Task[] m_Data_Arena_Task;
    private Data_Arena_Score_Calculate[] m_Data_Arena_Score_Calculate;
    private Data_Arena_Reward[] m_Data_Arena_Reward;
    private Data_Arena_Milestone[] m_Data_Arena_Milestone;
    private Data_Arena_Const[] m_Data_Arena_Const;
    private Data_Arena[] m_Data_Arena;
    private Data_Arena_Robot_Name[] m_Data_Arena_Robot_Name;
    private Data_Arena_Robot[] m_Data_Arena_Robot;
    private Data_SupervisorStar[] m_Data_SupervisorStar;
    private Data_SupervisorSkillLevel[] m_Data_SupervisorSkillLevel;
    private Data_SupervisorSkillBase[] m_Data_SupervisorSkillBase;
    private Data_SupervisorRateUpPool[] m_Data_SupervisorRateUpPool;
    private Data_SupervisorPiecePropPack[] m_Data_SupervisorPiecePropPack;
    private Data_SupervisorPassTask[] m_Data_SupervisorPassTask;
    private Data_SupervisorPassLevel[] m_Data_SupervisorPassLevel;
    private Data_SupervisorLevel[] m_Data_SupervisorLevel;
    private Data_SupervisorGrowthPack[] m_Data_SupervisorGrowthPack;
    private Data_SupervisorDrawPack[] m_Data_SupervisorDrawPack;
    private Data_SupervisorDrawlPool[] m_Data_SupervisorDrawlPool;
    private Data_SupervisorConst[] m_Data_SupervisorConst;
    private Data_SupervisorCommonDraw[] m_Data_SupervisorCommonDraw;
    private Data_Supervisor[] m_Data_Supervisor;
    private Data_ManagerUpgrade[] m_Data_ManagerUpgrade;
    private Data_ManagerQuality[] m_Data_ManagerQuality;
    private Data_Manager[] m_Data_Manager;
    private Data_Role[] m_Data_Role;
    private Data_Unit[] m_Data_Unit;
    private Data_TechnologyBuff[] m_Data_TechnologyBuff;
    private Data_Technology_Upgrade[] m_Data_Technology_Upgrade;
    private Data_CumulativePay_Reward[] m_Data_CumulativePay_Reward;
    private Data_CumulativePay_Const[] m_Data_CumulativePay_Const;
    private Data_CumulativePay[] m_Data_CumulativePay;
    private Data_SlotMachineReward[] m_Data_SlotMachineReward;
    private Data_SlotMachine_Discount[] m_Data_SlotMachine_Discount;
    private Data_SlotMachine_Design[] m_Data_SlotMachine_Design;
    private Data_SlotMachine_CheckType[] m_Data_SlotMachine_CheckType;
    private Data_SlotMachine[] m_Data_SlotMachine;
    private Data_FreeReward[] m_Data_FreeReward;
    private Data_MothersDayTask[] m_Data_MothersDayTask;
    private Data_MothersDayPass[] m_Data_MothersDayPass;
    private Data_MothersDayPack[] m_Data_MothersDayPack;
    private Data_MothersDayLotteryReward[] m_Data_MothersDayLotteryReward;
    private Data_MothersDayLotteryItem[] m_Data_MothersDayLotteryItem;
    private Data_MothersDayConst[] m_Data_MothersDayConst;
    private Data_WeeklyRank_Robot_GrowRate[] m_Data_WeeklyRank_Robot_GrowRate;
    private Data_WeeklyRank_Robot_Chase[] m_Data_WeeklyRank_Robot_Chase;
    private Data_WeeklyRank_Robot_Avatar[] m_Data_WeeklyRank_Robot_Avatar;
    private Data_WeeklyRank_Robot[] m_Data_WeeklyRank_Robot;
    private Data_WeeklyRank_Rank[] m_Data_WeeklyRank_Rank;
    private Data_WeeklyRank_Const[] m_Data_WeeklyRank_Const;
    private Data_WeeklyReward[] m_Data_WeeklyReward;
    private Data_DailyTask[] m_Data_DailyTask;
    private Data_DailyReward[] m_Data_DailyReward;
    private Data_BlindBox[] m_Data_BlindBox;
    private Data_Skin_Quality[] m_Data_Skin_Quality;
    private Data_SignInReward[] m_Data_SignInReward;
    private Data_ValentinesDayPersonal[] m_Data_ValentinesDayPersonal;
    private Data_ValentinesDayInvite[] m_Data_ValentinesDayInvite;
    private Data_ValentinesDayGrowthType[] m_Data_ValentinesDayGrowthType;
    private Data_ValentinesDayGlobal[] m_Data_ValentinesDayGlobal;
    private Data_ValentinesDayConst[] m_Data_ValentinesDayConst;
    private Data_Flag_RankAttr[] m_Data_Flag_RankAttr;
    private Data_Flag_Rank[] m_Data_Flag_Rank;
    private Data_Flag_LvAttr[] m_Data_Flag_LvAttr;
    private Data_Flag_Lv[] m_Data_Flag_Lv;
    private Data_Flag[] m_Data_Flag;
    private Data_TaskType[] m_Data_TaskType;
    private Data_MainTask[] m_Data_MainTask;
    private Data_ChannelPay_Reward[] m_Data_ChannelPay_Reward;
    private Data_ChannelPay_Const[] m_Data_ChannelPay_Const;
    private Data_WorldBoss_Robot[] m_Data_WorldBoss_Robot;
    private Data_WorldBoss_Store[] m_Data_WorldBoss_Store;
    private Data_WorldBoss_PackShop[] m_Data_WorldBoss_PackShop;
    private Data_WorldBoss_Const[] m_Data_WorldBoss_Const;
    private Data_WorldBoss_Boss_RewardPool[] m_Data_WorldBoss_Boss_RewardPool;
    private Data_WorldBoss_Boss[] m_Data_WorldBoss_Boss;
    private Data_WorldBoss[] m_Data_WorldBoss;
    /// <summary>
    /// The spelling of this field and its type is kept exactly as declared. Any code that reaches
    /// the table must use this same spelling, or it will not compile.
    /// </summary>
    private Data_WolrdBoss_Reward[] m_Data_WolrdBoss_Reward;
    private Data_StoreBase_OfficialWebsite[] m_Data_StoreBase_OfficialWebsite;
    private Data_StoreBase_ABTest[] m_Data_StoreBase_ABTest;
    private Data_StoreBase[] m_Data_StoreBase;
    private Data_StoreSubPage[] m_Data_StoreSubPage;
    private Data_StoreSpecialPack[] m_Data_StoreSpecialPack;
    private Data_StoreRepetition_OnSale[] m_Data_StoreRepetition_OnSale;
    private Data_StoreRepetition_Child[] m_Data_StoreRepetition_Child;
    private Data_StorePushPack[] m_Data_StorePushPack;
    private Data_StorePage[] m_Data_StorePage;
    private Data_StoreFreeProp[] m_Data_StoreFreeProp;
    private Data_StoreConsumables[] m_Data_StoreConsumables;
    private Data_StoreCombination_Sholve[] m_Data_StoreCombination_Sholve;
    private Data_StoreCombination_Pet[] m_Data_StoreCombination_Pet;
    private Data_StoreCombination_NewPlayer[] m_Data_StoreCombination_NewPlayer;
    private Data_StoreCombination_Helment[] m_Data_StoreCombination_Helment;
    private Data_StoreCombination_Flag[] m_Data_StoreCombination_Flag;
    private Data_StoreCombination_Arena[] m_Data_StoreCombination_Arena;
    private Data_StoreChest[] m_Data_StoreChest;
    private Data_StoreBlackFriday[] m_Data_StoreBlackFriday;
    private Data_Store_Const[] m_Data_Store_Const;
    private Data_ActivityStoreChild[] m_Data_ActivityStoreChild;
    private Data_ChristmasTree_Server[] m_Data_ChristmasTree_Server;
    private Data_ChristmasTree_Progress[] m_Data_ChristmasTree_Progress;
    private Data_ChristmasTree_Personal[] m_Data_ChristmasTree_Personal;
    private Data_ChristmasTree_Invite[] m_Data_ChristmasTree_Invite;
    private Data_ChristmasTree_Const[] m_Data_ChristmasTree_Const;
    private Data_ChristmasPassTask[] m_Data_ChristmasPassTask;
    private Data_ChristmasPassLevel[] m_Data_ChristmasPassLevel;
    private Data_ChristmasPack[] m_Data_ChristmasPack;
    private Data_ChristmasLotteryTotal[] m_Data_ChristmasLotteryTotal;
    private Data_ChristmasLotteryItem[] m_Data_ChristmasLotteryItem;
    private Data_Christmas_Const[] m_Data_Christmas_Const;
    private Data_TerrainUpgradeType[] m_Data_TerrainUpgradeType;
    private Data_TerrainUpgrade[] m_Data_TerrainUpgrade;
    private Data_TerrainUnlockSystem[] m_Data_TerrainUnlockSystem;
    private Data_TerrainChapter[] m_Data_TerrainChapter;
    private Data_TerrainCfg[] m_Data_TerrainCfg;
    private Data_Device_Star[] m_Data_Device_Star;
    private Data_Device_Rank[] m_Data_Device_Rank;
    /// <summary>
    /// Device_Lvl_Act9 down to Device_Lvl_Act1, then Device_Lvl_1 and Device_Lvl, are eleven
    /// distinct element types, each held in its own array. Changing the row layout of one does not
    /// affect the others. Code that needs a given variant must pick the matching field, because no
    /// shared index or lookup joins them here.
    /// </summary>
    private Data_Device_Lvl_Act9[] m_Data_Device_Lvl_Act9;
    private Data_Device_Lvl_Act8[] m_Data_Device_Lvl_Act8;
    private Data_Device_Lvl_Act7[] m_Data_Device_Lvl_Act7;
    private Data_Device_Lvl_Act6[] m_Data_Device_Lvl_Act6;
    private Data_Device_Lvl_Act5[] m_Data_Device_Lvl_Act5;
    private Data_Device_Lvl_Act4[] m_Data_Device_Lvl_Act4;
    private Data_Device_Lvl_Act3[] m_Data_Device_Lvl_Act3;
    private Data_Device_Lvl_Act2[] m_Data_Device_Lvl_Act2;
    private Data_Device_Lvl_Act1[] m_Data_Device_Lvl_Act1;
    private Data_Device_Lvl_1[] m_Data_Device_Lvl_1;
    private Data_Device_Lvl[] m_Data_Device_Lvl;
    private Data_Device_Activity_KeypointLv[] m_Data_Device_Activity_KeypointLv;
    private Data_Device_Renovate[] m_Data_Device_Renovate;
    private Data_Device_Act[] m_Data_Device_Act;
    private Data_Product[] m_Data_Product;
    private Data_Device_Table[] m_Data_Device_Table;
    private Data_Device[] m_Data_Device;
    private Data_Blueprint_Random[] m_Data_Blueprint_Random;
    private Data_Blueprint_QualityWeight[] m_Data_Blueprint_QualityWeight;
    private Data_Blueprint_Quality[] m_Data_Blueprint_Quality;
    private Data_Blueprint_GearLv[] m_Data_Blueprint_GearLv;
    private Data_Blueprint_Directional[] m_Data_Blueprint_Directional;
    private Data_Blueprint_BuildOrDecompose[] m_Data_Blueprint_BuildOrDecompose;
    private Data_AutoBuildCost[] m_Data_AutoBuildCost;
    private Data_Gear_Quality[] m_Data_Gear_Quality;
    private Data_Gear_DressedSlot[] m_Data_Gear_DressedSlot;
    private Data_Gear_Attr[] m_Data_Gear_Attr;
    private Data_Gear_AffixAttr[] m_Data_Gear_AffixAttr;
    private Data_Gear_Affix[] m_Data_Gear_Affix;
    private Data_Gear[] m_Data_Gear;
    private Data_EffectRes[] m_Data_EffectRes;
    private Data_PassTask[] m_Data_PassTask;
    private Data_PassList[] m_Data_PassList;
    private Data_PassLevel[] m_Data_PassLevel;
    /// <summary>
    /// This is the only field whose element type starts with UI_ rather than Data_. It still
    /// follows the same m_ plus type-name rule as every other field in the region.
    /// </summary>
    private UI_Attribute[] m_UI_Attribute;
    private Data_Vip[] m_Data_Vip;
    private Data_HallowPassTask[] m_Data_HallowPassTask;
    private Data_HallowmasPassLevel[] m_Data_HallowmasPassLevel;
    private Data_HallowmasPack[] m_Data_HallowmasPack;
    private Data_HallowmasBossRankingReward[] m_Data_HallowmasBossRankingReward;
    private Data_Hallowmas_Const[] m_Data_Hallowmas_Const;
    private Data_HallowLotteryTotalItem[] m_Data_HallowLotteryTotalItem;
    private Data_HallowLotteryItem[] m_Data_HallowLotteryItem;
    private Data_Loot_ShovelCost[] m_Data_Loot_ShovelCost;
    private Data_Loot_QualityWeight[] m_Data_Loot_QualityWeight;
    private Data_Loot_EquipLv[] m_Data_Loot_EquipLv;
    private Data_Loot_EachLoot[] m_Data_Loot_EachLoot;
    private Data_Loot_Const[] m_Data_Loot_Const;
    private Data_Shop_Rank_Task[] m_Data_Shop_Rank_Task;
    private Data_Shop_Rank[] m_Data_Shop_Rank;
    private Data_Shop_ProficiencyLv[] m_Data_Shop_ProficiencyLv;
    private Data_Shop_Lv[] m_Data_Shop_Lv;
    private Data_Shop_Const[] m_Data_Shop_Const;
    private Data_WeaponType[] m_Data_WeaponType;
    private Data_Player_Role_Reward[] m_Data_Player_Role_Reward;
    private Data_Player_Role_Lv[] m_Data_Player_Role_Lv;
    private Data_Player_Role[] m_Data_Player_Role;
    private Data_Player_Relation[] m_Data_Player_Relation;
    private Data_Player_Const[] m_Data_Player_Const;
    private Data_Player_Avatar[] m_Data_Player_Avatar;
    private Data_SavingPot_Const[] m_Data_SavingPot_Const;
    private Data_SavingPot[] m_Data_SavingPot;
    private Data_ActSavingPot[] m_Data_ActSavingPot;
    private Data_Turntable_Reward[] m_Data_Turntable_Reward;
    private Data_Turntable_Const[] m_Data_Turntable_Const;
    private Data_NewYearTask[] m_Data_NewYearTask;
    private Data_NewYearPass[] m_Data_NewYearPass;
    private Data_NewYearPack[] m_Data_NewYearPack;
    private Data_NewYearLotteryTotalItem[] m_Data_NewYearLotteryTotalItem;
    private Data_NewYearLotteryItem[] m_Data_NewYearLotteryItem;
    private Data_NewYear_Const[] m_Data_NewYear_Const;
    private Data_SevenDayTask[] m_Data_SevenDayTask;
    private Data_SevenDayPointsReward[] m_Data_SevenDayPointsReward;
    private Data_SystemStatus[] m_Data_SystemStatus;
    private Data_SystemDefine[] m_Data_SystemDefine;
    private Data_Employee[] m_Data_Employee;
    private Data_Guide_Task_Phase[] m_Data_Guide_Task_Phase;
    private Data_Guide_Task[] m_Data_Guide_Task;
    private Data_Guide_Role[] m_Data_Guide_Role;
    private Data_Guide_Face[] m_Data_Guide_Face;
    private Data_Guide[] m_Data_Guide;
    private Data_Language[] m_Data_Language;
    private Data_ActGrowthPackUnlockType[] m_Data_ActGrowthPackUnlockType;
    private Data_ActGrowthPack[] m_Data_ActGrowthPack;
    private Data_ActSlotMachineRankReward[] m_Data_ActSlotMachineRankReward;
    private Data_ActSlotMachineRankNpcInfo[] m_Data_ActSlotMachineRankNpcInfo;
    private Data_ActSlotMachineRankDuring[] m_Data_ActSlotMachineRankDuring;
    private Data_ActTern_SystemStatus[] m_Data_ActTern_SystemStatus;
    private Data_ActivityTerrainRank[] m_Data_ActivityTerrainRank;
    private Data_ActivityTerrain[] m_Data_ActivityTerrain;
    private Data_ActivityRankDoorsill[] m_Data_ActivityRankDoorsill;
    private Data_ActBundle_Const[] m_Data_ActBundle_Const;
    private Data_ActBundle_CheckType[] m_Data_ActBundle_CheckType;
    private Data_ActBundle_BundleGroup[] m_Data_ActBundle_BundleGroup;
    private Data_ActBundle_Bundle[] m_Data_ActBundle_Bundle;
    private Data_Activity_Robot_Name[] m_Data_Activity_Robot_Name;
    private Data_Activity_Robot[] m_Data_Activity_Robot;
    private Data_ActMilestone[] m_Data_ActMilestone;
    private Data_Audio[] m_Data_Audio;
    private Data_Coach[] m_Data_Coach;
    private Data_MainTab[] m_Data_MainTab;
    private Data_BirthdayOneTask[] m_Data_BirthdayOneTask;
    private Data_BirthdayOnePass[] m_Data_BirthdayOnePass;
    private Data_BirthdayOnePack[] m_Data_BirthdayOnePack;
    private Data_BirthdayOneLotteryReward[] m_Data_BirthdayOneLotteryReward;
    private Data_BirthdayOneLotteryItem[] m_Data_BirthdayOneLotteryItem;
    private Data_BirthdayOneConst[] m_Data_BirthdayOneConst;
    private Data_BirthdayOneTokenPack[] m_Data_BirthdayOneTokenPack;
    private Data_BirthdayOneSubmitPersonal[] m_Data_BirthdayOneSubmitPersonal;
    private Data_BirthdayOneSubmitGrowType[] m_Data_BirthdayOneSubmitGrowType;
    private Data_BirthdayOneSubmitGlobal[] m_Data_BirthdayOneSubmitGlobal;
    private Data_BirthdayOneSubmitConst[] m_Data_BirthdayOneSubmitConst;
    private Data_BirthdayOneSignIn[] m_Data_BirthdayOneSignIn;
    private Data_Bullet[] m_Data_Bullet;
    private Data_Battle_Lv[] m_Data_Battle_Lv;
    private Data_Battle_Boss[] m_Data_Battle_Boss;
    /// <summary>
    /// BaseEquip_Lv_3, BaseEquip_Lv_2 and BaseEquip_Lv are three separate types with three separate
    /// arrays, so each level table is read through its own field and not through a common one.
    /// </summary>
    private Data_BaseEquip_Lv_3[] m_Data_BaseEquip_Lv_3;
    private Data_BaseEquip_Lv_2[] m_Data_BaseEquip_Lv_2;
    private Data_BaseEquip_Lv[] m_Data_BaseEquip_Lv;
    private Data_BaseEquip_DropGet[] m_Data_BaseEquip_DropGet;
    private Data_BaseEquip[] m_Data_BaseEquip;
    private Data_Battle_Attribute[] m_Data_Battle_Attribute;
    private Data_AFK_BattleIncome_Const[] m_Data_AFK_BattleIncome_Const;
    private Data_AFK_BattleIncome[] m_Data_AFK_BattleIncome;
    private Data_Player_Rank[] m_Data_Player_Rank;
    private Data_Player_Lv[] m_Data_Player_Lv;
    private Data_Tactical_Quality[] m_Data_Tactical_Quality;
    private Data_Tactical_Lv[] m_Data_Tactical_Lv;
    private Data_Tactical_Const[] m_Data_Tactical_Const;
    private Data_Tactical_Chest[] m_Data_Tactical_Chest;
    private Data_Tactical_AD[] m_Data_Tactical_AD;
    private Data_Tactical[] m_Data_Tactical;
    private Data_AdventurerType[] m_Data_AdventurerType;
    private Data_EquipQuality[] m_Data_EquipQuality;
    private Data_Equip_SpineSlot[] m_Data_Equip_SpineSlot;
    private Data_Equip[] m_Data_Equip;
    private Data_EquipSlot[] m_Data_EquipSlot;
    private Data_CurrencyUI[] m_Data_CurrencyUI;
    private Data_ActivtySuperGiftPack[] m_Data_ActivtySuperGiftPack;
    /// <summary>
    /// This is the last table array in the field region. A new table added here needs both a field
    /// of its own type and code elsewhere in ConfigCtrl that assigns it, or it stays null.
    /// </summary>
    private Data_ActivityCombineGiftPack[] m_Data_ActivityCombineGiftPack;

    #endregion

    #region 方法

    /// <summary>
    /// 登陆之前初始化表格信息
    /// </summary>
    public void InitCtrlBeforeLogin()
    {
        // This call runs before every other step. The four Init calls below therefore start only
        // after it has returned. If it throws, none of them runs, because there is no try or catch
        // here and the exception passes straight to the caller of InitCtrlBeforeLogin.
        LoadConfigsFromTexts();
        // This is the second step. It runs after LoadConfigsFromTexts has returned and before the
        // language, audio and UI attribute steps. Moving it changes which of those steps have
        // already run when it executes.
        InitABTestData();
        // This is the third step, placed between the AB test step and the audio step. An exception
        // here skips both remaining calls.
        InitLanguageData();
        // This is the fourth step, called by its name as written. It runs only after the three
        // calls above it have all returned normally.
        InitAduioCfgData();
        // This is the last step, so when it returns normally, all five calls in
        // InitCtrlBeforeLogin have completed in order. Nothing here guards against a second call,
        // so calling InitCtrlBeforeLogin again runs all five steps again from the start.
        InitUIAttributeData();
    }
    #endregion
}
