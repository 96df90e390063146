/*
 * Defines the string keys for game events as public const fields on a class that extends
 * EventDefines, so other code can name an event through GameEventDefines instead of typing the
 * string. The class has no methods, no instance state and no required call order; every member is
 * a compile-time string constant. The #region blocks only group the source text by feature and
 * have no effect on values or access. Most values repeat their own field name exactly, but some do
 * not, and a few pairs differ only in letter case, so any string comparison sees the value, not
 * the field name.
 */
using Dortario.Framework;

/// <summary>
/// Holds only constants, so callers need no instance and write GameEventDefines.Name. Static
/// members declared in EventDefines can also be reached through this class name. A constant added
/// here with the same name as one in EventDefines would hide the base one for callers that go
/// through GameEventDefines. The class is not sealed, so another class could extend it in the same
/// way it extends EventDefines.
/// </summary>
public class GameEventDefines : EventDefines
{
    /// <summary>
    /// The value equals the field name, which is the pattern most constants below follow. When
    /// adding a key, give it a value no other constant uses: two constants with the same string
    /// would be indistinguishable to anything that matches on the string. Because these are const,
    /// a changed value only reaches code that uses it once that code is rebuilt.
    /// </summary>
    public const string ABTest_ParameterSaved = "ABTest_ParameterSaved";
    /// <summary>
    /// 商品大礼包售卖开始
    /// </summary>
    public const string ActBundle_BundleSellStart = "ActBundle_BundleSellStart";
    /// <summary>
    /// 商品大礼包售卖结束
    /// </summary>
    public const string ActBundle_BundleSellEnd = "ActBundle_BundleSellEnd";
    /// <summary>
    /// AB大礼包购买成功
    /// </summary>
    public const string ActBundle_BuyBundleSuccess = "ActBundle_BuyBundleSuccess";
    /// <summary>
    /// One of several keys ending in TimerTick, alongside Battle_CD_TimerTick, Order_CD_TimerTick
    /// and WeeklyRank_TimerTick. Each has its own prefix, so the strings never collide even though
    /// the suffix is shared.
    /// </summary>
    public const string ActBundle_SellingBundle_TimerTick = "ActBundle_SellingBundle_TimerTick";

    /// <summary>
    /// Differs from ActBundle_BuyBundleSuccess above only by the word Combine, so code matching on
    /// either string treats the two as separate events.
    /// </summary>
    public const string ActBundle_BuyCombineBundleSuccess = "ActBundle_BuyCombineBundleSuccess";

    /// <summary>
    /// 成长礼包购买成功
    /// </summary>
    public const string ActGrowthPack_BuySuccess = "ActGrowthPack_BuySuccess";
    /// <summary>
    /// The ActGrowthPack_ keys are separate strings from the Supervisor_OnGrowthPack and
    /// Supervisor_OnClaimedGrowthPack keys further down, although both sets use growth pack
    /// wording.
    /// </summary>
    public const string ActGrowthPack_RewardClaimed = "ActGrowthPack_RewardClaimed";
    /// <summary>
    /// Compared with ActGrowthPack_RewardClaimed above, this value has an extra _Change suffix
    /// after a multi-word middle part. Callers should use the constant rather than rebuild the
    /// string, because it must match character for character.
    /// </summary>
    public const string ActGrowthPack_IsAnyAvailableReward_Change = "ActGrowthPack_IsAnyAvailableReward_Change";
    /// <summary>
    /// Starts the ActivityTerrain_ keys. Every value in this run shares that exact prefix, except
    /// the device key with the differing value and the two ActivityTerrain6_ keys further down.
    /// </summary>
    public const string ActivityTerrain_StateChange = "ActivityTerrain_StateChange";
    public const string ActivityTerrain_HaveSeasonRewardChange = "ActivityTerrain_HaveSeasonRewardChange";
    public const string ActivityTerrain_MilestoneScoreChange = "ActivityTerrain_MilestoneScoreChange";
    /// <summary>
    /// The plain UpgradePhase key and the AnimComplete key below are distinct values, so listeners
    /// can react to the phase change and to the end of its animation separately.
    /// </summary>
    public const string ActivityTerrain_MilestoneUpgradePhase = "ActivityTerrain_MilestoneUpgradePhase";

    public const string ActivityTerrain_MilestoneUpgradePhaseAnimComplete = "ActivityTerrain_MilestoneUpgradePhaseAnimComplete";

    /// <summary>
    /// The same SelfRankChange wording appears under other prefixes: WorldBoss_SelfRank_Change uses
    /// an extra underscore. The strings differ, so one never matches the other.
    /// </summary>
    public const string ActivityTerrain_SelfRankChange = "ActivityTerrain_SelfRankChange";

    /// <summary>
    /// Kept as written. The value matches the field name character for character.
    /// </summary>
    public const string ActivityTerrain_GMJumpIn = "ActivityTerrain_GMJumpIn";
    /// <summary>
    /// Shares the CountDown suffix with keys such as FlipBox_CountDown and
    /// Event_SevenDay_CountDown. The prefix keeps each value unique.
    /// </summary>
    public const string ActivityTerrain_CountDown = "ActivityTerrain_CountDown";

    /// <summary>
    /// 最新改造设备等级变化
    /// </summary>
    public const string DeviceRenovate_LvChange = "DeviceRenovate_LvChange";

    /// <summary>
    /// 新设备变化
    /// </summary>
    public const string ActivityTerrain_DeviceHaveNew_Change = "ActivityTerrain_HaveNewDevice_Change";
    /// <summary>
    /// Unlike the constant just above it, whose value reads ActivityTerrain_HaveNewDevice_Change
    /// instead of repeating its field name, this value matches its name exactly.
    /// </summary>
    public const string ActivityTerrain_EntranceUIShouldUpdate = "ActivityTerrain_EntranceUIShouldUpdate";


    /// <summary>
    /// The zombie keys come in pairs for an ordinary zombie and for a boss: dead, or reached the
    /// end point. The four values are all distinct, so a listener for the ordinary case does not
    /// match the boss case.
    /// </summary>
    public const string ActivityTerrain_ZombieDead = "ActivityTerrain_ZombieDead";

    /// <summary>
    /// Pairs with ActivityTerrain_ZombieBossToEndPoint below. The values differ only by the word
    /// Boss.
    /// </summary>
    public const string ActivityTerrain_ZombieToEndPoint = "ActivityTerrain_ZombieToEndPoint";

    /// <summary>
    /// Boss counterpart of ActivityTerrain_ZombieDead above. It is a separate string, not a
    /// superset of it.
    /// </summary>
    public const string ActivityTerrain_ZombieBossDead = "ActivityTerrain_ZombieBossDead";

    public const string ActivityTerrain_ZombieBossToEndPoint = "ActivityTerrain_ZombieBossToEndPoint";

    /// <summary>
    /// Kept apart from the dead and end-point keys above. It is a separate value, so matching on it
    /// does not catch those events.
    /// </summary>
    public const string ActivityTerrain_KillZombieCountChange = "ActivityTerrain_KillZombieCountChange";

    /// <summary>
    /// CanChallengeBossChange and IsChallengingBossChange, on the next line, are separate strings.
    /// They differ in wording, not just in tense.
    /// </summary>
    public const string ActivityTerrain_CanChallengeBossChange = "ActivityTerrain_CanChallengeBossChange";
    public const string ActivityTerrain_IsChallengingBossChange = "ActivityTerrain_IsChallengingBossChange";
    /// <summary>
    /// Same CurLevelChange shape as other level keys, such as Battle_Lv_Change, but under the
    /// ActivityTerrain_ prefix, so the strings never coincide.
    /// </summary>
    public const string ActivityTerrain_CurLevelChange = "ActivityTerrain_CurLevelChange";

    /// <summary>
    /// The value repeats the field name exactly, including the word Challeng. Referencing the
    /// constant avoids retyping a string that must match exactly.
    /// </summary>
    public const string ActivityTerrain_ChallengBossVictory = "ActivityTerrain_ChallengBossVictory";


    /// <summary>
    /// The prefix here is ActivityTerrain6_ with a digit. A match on the ActivityTerrain_ prefix
    /// would therefore not include this value or the one on the next line.
    /// </summary>
    public const string ActivityTerrain6_PipeTransferOre = "ActivityTerrain6_PipeTransferOre";
    /// <summary>
    /// Shares the ActivityTerrain6_ prefix with the pipe key above.
    /// </summary>
    public const string ActivityTerrain6_LoadOre = "ActivityTerrain6_LoadOre";

    #region 广告

    /// <summary>
    /// This region mixes two prefix styles, Event_AD_ / Event_ADBtn_ and AD_. Code that picks out
    /// events by prefix has to account for both.
    /// </summary>
    public const string Event_AD_Is_Loaded = "Event_AD_Is_Loaded";
    public const string Event_AD_Watch_Success = "Event_AD_Watch_Success";
    public const string Event_AD_Watch_Fail = "Event_AD_Watch_Fail";
    /// <summary>
    /// Event_ADBtn_Show and Event_ADBtn_Click have purchase-button counterparts
    /// Event_PurchaseBtn_Show and Event_PurchaseBtn_Click in the store region. The four values are
    /// all different.
    /// </summary>
    public const string Event_ADBtn_Show = "Event_ADBtn_Show";
    public const string Event_ADBtn_Click = "Event_ADBtn_Click";
    /// <summary>
    /// From here the region switches to the shorter AD_ prefix.
    /// </summary>
    public const string AD_ADCountAdd = "AD_ADCountAdd";
    public const string AD_BubbleAdTrigger = "AD_BubbleAdTrigger";
    /// <summary>
    /// Differs from AD_BubbleAdTrigger above only by the word Gold.
    /// </summary>
    public const string AD_GoldBubbleAdTrigger = "AD_GoldBubbleAdTrigger";
    public const string AD_WatchBubbleAdCountAdd = "AD_WatchBubbleAdCountAdd";
    public const string AD_GoldBubbleTimeEnd = "AD_GoldBubbleTimeEnd";
    /// <summary>
    /// The value is GetExtraEmployee, without the AD_ prefix the field name carries. Any code that
    /// filters event strings by the AD_ prefix would not see this one.
    /// </summary>
    public const string AD_GetExtraEmployee = "GetExtraEmployee";
    /// <summary>
    /// Back to the usual pattern: the value here repeats the field name.
    /// </summary>
    public const string AD_EmployeeSpeedUp = "AD_EmployeeSpeedUp";

    /// <summary>
    /// The OnlineRevenue keys form an open / over / CD update set. Each is a separate string.
    /// </summary>
    public const string AD_OnlineRevenueOpen = "AD_OnlineRevenueOpen";
    public const string AD_OnlineRevenueOver = "AD_OnlineRevenueOver";
    public const string AD_OnlineRevenueCDUpdate = "AD_OnlineRevenueCDUpdate";

    /// <summary>
    /// Separate from Event_SkipADTicket_Change in the materials region. One key is about using the
    /// ticket, the other about its count changing, and their values share no full match.
    /// </summary>
    public const string AD_UseSkipADTicket = "AD_UseSkipADTicket";
    
    #endregion

    /// <summary>
    /// 打开日历活动哥布林事件
    /// </summary>
    public const string AD_ActGoblinShow = "AD_ActGoblinShow";
    /// <summary>
    /// The ActGoblin CD start and end keys are two distinct values, so listeners can handle each
    /// boundary of the cooldown separately.
    /// </summary>
    public const string AD_ActGoblinCDStart = "AD_ActGoblinCDStart";
    public const string AD_ActGoblinCDEnd = "AD_ActGoblinCDEnd";
    /// <summary>
    /// Uses the word Refresher, unlike the Show/Start/End wording of the neighbouring ActGoblin
    /// keys.
    /// </summary>
    public const string AD_ActGoblinRefresher = "AD_ActGoblinRefresher";
    /// <summary>
    /// The value is Arena_MilestoneLevel_Change, not the field name Arena_Milestone_LevelChange;
    /// the underscore moves. Code matching on the literal string must use the value form.
    /// </summary>
    public const string Arena_Milestone_LevelChange = "Arena_MilestoneLevel_Change";
    /// <summary>
    /// Arena_Milestone_RewardGet and Arena_Milestone_RewardRedChange both keep the field name as
    /// their value, unlike the level key above.
    /// </summary>
    public const string Arena_Milestone_RewardGet = "Arena_Milestone_RewardGet";
    public const string Arena_Milestone_RewardRedChange = "Arena_Milestone_RewardRedChange";
    /// <summary>
    /// Shares the DailyRewardGet wording with WorldBoss_DailyRewardGet_Change and
    /// CumulativePay_DailyRewardGet_Change, but only this one has no _Change suffix.
    /// </summary>
    public const string Arena_DailyRewardGet = "Arena_DailyRewardGet";

    /// <summary>
    /// Starts the Battle_ keys. Battle_BossHP_Change, placed in the dungeon region further down,
    /// also uses this prefix, because regions do not influence values.
    /// </summary>
    public const string Battle_PlayerInfo_Change = "Battle_PlayerInfo_Change";
    /// <summary>
    /// Battle_Start and Battle_End are separate values. Battle_IsInBattle_ValueChange below is a
    /// third, distinct string.
    /// </summary>
    public const string Battle_Start = "Battle_Start";
    public const string Battle_End = "Battle_End";
    /// <summary>
    /// Uses the _ValueChange suffix, also used by Blueprint_IsBuilding_ValueChange and the Loot_
    /// flags.
    /// </summary>
    public const string Battle_IsInBattle_ValueChange = "Battle_IsInBattle_ValueChange";
    public const string Battle_Lv_Change = "Battle_Lv_Change";
    public const string Battle_Click_FightBtn = "Battle_Click_FightBtn";
    public const string Battle_Turn_Change = "Battle_Turn_Change";
    /// <summary>
    /// Battle_CD_TimerTick and Battle_CD_End are a tick/end pair for the same cooldown name, with
    /// distinct values.
    /// </summary>
    public const string Battle_CD_TimerTick = "Battle_CD_TimerTick";
    public const string Battle_CD_End = "Battle_CD_End";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Battle_TextEffect_Show = "Battle_TextEffect_Show";

    /// <summary>
    /// Combines a battle result and a window action in one key. It is a single string, not two
    /// events.
    /// </summary>
    public const string Battle_BattleFail_WinClose = "Battle_BattleFail_WinClose";

    /// <summary>
    /// Distinct from Blueprint_OpenBlueprintChest, Pet_OpenPetChest and Tactical_OpenTacticalChest.
    /// Each chest key has its own prefix.
    /// </summary>
    public const string Battle_OpenChest = "Battle_OpenChest"; 

    #region 战令

    /// <summary>
    /// BattlePass_TimerEnd and BattlePass_CDTimerEnd below are separate values.
    /// </summary>
    public const string BattlePass_TimerDuration = "BattlePass_TimerDuration";
    /// <summary>
    /// Compare BattlePass_CDTimerEnd on the next line: the values differ by the letters CD.
    /// </summary>
    public const string BattlePass_TimerEnd = "BattlePass_TimerEnd";
    /// <summary>
    /// Third timer key in this group. Its string matches neither of the two above.
    /// </summary>
    public const string BattlePass_CDTimerEnd = "BattlePass_CDTimerEnd";


    /// <summary>
    /// The BattlePass_BattlePass… keys repeat the word BattlePass in the value as well as the
    /// prefix. Copy the constant rather than the visible wording.
    /// </summary>
    public const string BattlePass_BattlePassLvChange = "BattlePass_BattlePassLvChange";
    public const string BattlePass_BattlePassExpChange = "BattlePass_BattlePassExpChange";
    public const string BattlePass_AfterGetBattlePassReward = "BattlePass_AfterGetBattlePassReward";
    public const string BattlePass_BattlePassStatusChange = "BattlePass_BattlePassStatusChange";
    /// <summary>
    /// High, Low and the plain VipStatusChange key two lines down are three distinct strings.
    /// </summary>
    public const string BattlePass_BattlePassHighVipStatusChange = "BattlePass_BattlePassHighVipStatusChange";
    public const string BattlePass_BattlePassLowVipStatusChange = "BattlePass_BattlePassLowVipStatusChange";
    /// <summary>
    /// The general VIP status key, separate from the High and Low variants above.
    /// </summary>
    public const string BattlePass_BattlePassVipStatusChange = "BattlePass_BattlePassVipStatusChange";


    /// <summary>
    /// TaskProgressUpdate and TaskGetReward are shaped like MainTask_ProgressUpdate and the other
    /// task keys, but carry the BattlePass_ prefix.
    /// </summary>
    public const string BattlePass_TaskProgressUpdate = "BattlePass_TaskProgressUpdate";
    public const string BattlePass_TaskGetReward = "BattlePass_TaskGetReward";

    /// <summary>
    /// The value has BattlePass_Task_ as a two-part prefix, unlike BattlePass_TaskGetReward above.
    /// </summary>
    public const string BattlePass_Task_GetTaskBoxReward = "BattlePass_Task_GetTaskBoxReward";
    /// <summary>
    /// Shares the BattlePass_Task_ prefix with the box-reward key above.
    /// </summary>
    public const string BattlePass_Task_ActiveValueChange = "BattlePass_Task_ActiveValueChange";


    #endregion

    /// <summary>
    /// Starts the BigMap_ keys. Two of the next constants carry values that differ from their field
    /// names.
    /// </summary>
    public const string BigMap_StrongHoldUnlockSuccess = "BigMap_StrongHoldUnlockSuccess";

    /// <summary>
    /// The value is BigMap_OpenStrongHoldDetailWindow, not the field name. Anything that matches on
    /// the string sees the window wording.
    /// </summary>
    public const string BigMap_GetCloseToStrongHold = "BigMap_OpenStrongHoldDetailWindow";

    /// <summary>
    /// The value is BigMap_CloseStrongHoldDetailWindow, the closing counterpart of the value above,
    /// while the field name uses the AwayFromTo wording.
    /// </summary>
    public const string BigMap_AwayFromToStrongHold = "BigMap_CloseStrongHoldDetailWindow";

    /// <summary>
    /// 解锁地形,参数是地形id.
    /// </summary>
    public const string UnlockTerrain = "UnlockTerrain";

    /// <summary>
    /// Both the field name and the value read BigMap_JumpToLockStrongHoldAndOpenUI.
    /// </summary>
    public const string BigMap_JumpToLockStrongHoldAndOpenUI = "BigMap_JumpToLockStrongHoldAndOpenUI";
    /// <summary>
    /// Placed among BigMap keys but carries its own ForceValue_ prefix.
    /// </summary>
    public const string ForceValue_HasRewardStatusChange = "ForceValue_HasRewardStatusChange";

    /// <summary>
    /// The BlindBox keys are begin, stop and update for one CD. All three keep the Event_ prefix in
    /// their values.
    /// </summary>
    public const string Event_BlindBoxBeginCD = "Event_BlindBoxBeginCD";
    public const string Event_BlindBoxStopCD = "Event_BlindBoxStopCD";
    public const string Event_BlindBoxUpdateCD = "Event_BlindBoxUpdateCD";

    #region 图纸

    // 商店熟练度
    public const string Blueprint_ShopExp_Change = "Bluprint_ShopExp_Change";
    // 商店等级
    public const string Blueprint_ShopLv_Change = "Blueprint_ShopLv_Change";
    // 商店阶级
    public const string Blueprint_ShopRank_Change = "Blueprint_ShopRank_Change";

    /// <summary>
    /// Start, End and TimerTick for shop rank upgrades. Blueprint_ProficiencyLv_ and Player_Rank_
    /// repeat this three-key shape with distinct prefixes.
    /// </summary>
    public const string Blueprint_ShopRank_UpgradeStart = "Blueprint_ShopRank_UpgradeStart";
    public const string Blueprint_ShopRank_UpgradeEnd = "Blueprint_ShopRank_UpgradeEnd";
    /// <summary>
    /// Tick key of the shop rank upgrade trio.
    /// </summary>
    public const string Blueprint_ShopRank_UpgradeTimerTick = "Blueprint_ShopRank_UpgradeTimerTick";

    /// <summary>
    /// The ShopRankTask_ keys use the same suffixes as the MainTask_, ArenaTask_ and ActTask_ keys,
    /// and add a Refresh key. The prefix keeps them apart.
    /// </summary>
    public const string ShopRankTask_Refresh = "ShopRankTask_Refresh";
    /// <summary>
    /// Same ProgressUpdate suffix as MainTask_ProgressUpdate, but a different string.
    /// </summary>
    public const string ShopRankTask_ProgressUpdate = "ShopRankTask_ProgressUpdate";
    public const string ShopRankTask_StatusChange = "ShopRankTask_StatusChange";
    /// <summary>
    /// The AfterGetTaskAward suffix recurs under MainTask_, ArenaTask_ and ActTask_. Only the
    /// prefix distinguishes them.
    /// </summary>
    public const string ShopRankTask_AfterGetTaskAward = "ShopRankTask_AfterGetTaskAward";

    // 熟练度
    public const string Blueprint_ProficiencyLv_Change = "Blueprint_ProficiencyLv_Change";
    /// <summary>
    /// The proficiency upgrade Start / End / TimerTick trio mirrors the shop rank trio above, with
    /// Blueprint_ProficiencyLv_ as the prefix.
    /// </summary>
    public const string Blueprint_ProficiencyLv_UpgradeStart = "Blueprint_ProficiencyLv_UpgradeStart";
    public const string Blueprint_ProficiencyLv_UpgradeEnd = "Blueprint_ProficiencyLv_UpgradeEnd";
    /// <summary>
    /// Tick key of the proficiency upgrade trio.
    /// </summary>
    public const string Blueprint_ProficiencyLv_UpgradeTimerTick = "Blueprint_ProficiencyLv_UpgradeTimerTick";

    // 图纸
    public const string Blueprint_Print_OwnedChange = "Blueprint_Print_OwnedChange";
    /// <summary>
    /// Print decompose and Blueprint_Gear_Decompose further down are separate strings.
    /// </summary>
    public const string Blueprint_Print_Decompose = "Blueprint_Print_Decompose";
    /// <summary>
    /// Blueprint_Print_NewChange, Blueprint_Gear_NewChange and Blueprint_PrintAndGear_NewChange are
    /// three distinct values. Matching one does not match the others.
    /// </summary>
    public const string Blueprint_Print_NewChange = "Blueprint_Print_NewChange";

    //装备
    public const string Blueprint_Gear_OwnedChange = "Blueprint_Gear_OwnedChange";
    /// <summary>
    /// DressedChange and Dress, on the next line, differ only by the suffix. Use the constants so
    /// the two are not swapped.
    /// </summary>
    public const string Blueprint_Gear_DressedChange = "Blueprint_Gear_DressedChange";
    /// <summary>
    /// The shorter of the two dress keys. Its value is Blueprint_Gear_Dress with no Changed part.
    /// </summary>
    public const string Blueprint_Gear_Dress = "Blueprint_Gear_Dress";
    /// <summary>
    /// Its value does not have the Blueprint_Gear_ prefix of its neighbours, only Blueprint_.
    /// </summary>
    public const string Blueprint_ShineGearAndSlot = "Blueprint_ShineGearAndSlot";
    /// <summary>
    /// Gear counterpart of Blueprint_Print_Decompose.
    /// </summary>
    public const string Blueprint_Gear_Decompose = "Blueprint_Gear_Decompose";
    public const string Blueprint_Gear_Build = "Blueprint_Gear_Build";
    /// <summary>
    /// Gear counterpart of Blueprint_Print_NewChange.
    /// </summary>
    public const string Blueprint_Gear_NewChange = "Blueprint_Gear_NewChange";
    public const string Blueprint_Gear_Add = "Blueprint_Gear_Add";
    /// <summary>
    /// Composite and Build above are separate gear keys with separate values.
    /// </summary>
    public const string Blueprint_Gear_Composite = "Blueprint_Gear_Composite";

    /// <summary>
    /// Start, Pause and Stop are three distinct auto-build keys. The Is… flags below are separate
    /// keys again.
    /// </summary>
    public const string Blueprint_AutoBuild_Start = "Blueprint_AutoBuild_Start";
    public const string Blueprint_AutoBuild_Pause = "Blueprint_AutoBuild_Pause";
    public const string Blueprint_AutoBuild_Stop = "Blueprint_AutoBuild_Stop";

    /// <summary>
    /// StartOne is not a prefix match of Blueprint_AutoBuild_Start in terms of equality: the two
    /// strings are compared whole, so they are different events.
    /// </summary>
    public const string Blueprint_AutoBuild_StartOne = "Blueprint_AutoBuild_StartOne";
    /// <summary>
    /// Shares the Blueprint_AutoBuild_ prefix with the start, pause and stop keys.
    /// </summary>
    public const string Blueprint_AutoBuild_MeetTarget = "Blueprint_AutoBuild_MeetTarget";

    /// <summary>
    /// Blueprint_IsAutoBuildChange and Blueprint_IsAutoBuildPause, two lines down, are different
    /// strings despite the shared start.
    /// </summary>
    public const string Blueprint_IsAutoBuildChange = "Blueprint_IsAutoBuildChange";

    /// <summary>
    /// Pause flag key, distinct from Blueprint_AutoBuild_Pause above.
    /// </summary>
    public const string Blueprint_IsAutoBuildPause = "Blueprint_IsAutoBuildPause";

    /// <summary>
    /// The value uses the word Once, unlike the other auto-build keys.
    /// </summary>
    public const string Blueprint_OnceAutoBuildEnd = "Blueprint_OnceAutoBuildEnd";
    /// <summary>
    /// Same Window / OpenDrawer wording as Loot_AutoWindowOpenDrawer in the loot region, with a
    /// different prefix and value.
    /// </summary>
    public const string Blueprint_AutoWindowOpenDrawer = "Blueprint_AutoWindowOpenDrawer";
    /// <summary>
    /// Shares the _ValueChange suffix used by Battle_IsInBattle_ValueChange and the Loot_ flags.
    /// </summary>
    public const string Blueprint_IsBuilding_ValueChange = "Blueprint_IsBuilding_ValueChange";

    /// <summary>
    /// Time and CountDown, on the next line, are separate auto-build keys.
    /// </summary>
    public const string Blueprint_AutoBuildTimeChange = "Blueprint_AutoBuildTimeChange";
    public const string Blueprint_AutoBuildCountDownChange = "Blueprint_AutoBuildCountDownChange";
    /// <summary>
    /// A plain key whose value equals its name.
    /// </summary>
    public const string Blueprint_AutoBuildGoodGear = "Blueprint_AutoBuildGoodGear";

    //图纸宝箱
    public const string Blueprint_OpenBlueprintChest = "Blueprint_OpenBlueprintChest";

    /// <summary>
    /// The value is long and must match exactly. Referencing the constant avoids retyping it.
    /// </summary>
    public const string Blueprint_CurSelectPrintInfoWithCount_Change = "Blueprint_CurSelectPrintInfoWithCount_Change";

    /// <summary>
    /// Separate from the Print-only and Gear-only NewChange keys above.
    /// </summary>
    public const string Blueprint_PrintAndGear_NewChange = "Blueprint_PrintAndGear_NewChange";

    /// <summary>
    /// Name and value both read BuyInDimaond with this exact spelling, so any literal comparison
    /// must use the same letters.
    /// </summary>
    public const string Blueprint_GearNotEnough_BuyInDimaond = "Blueprint_GearNotEnough_BuyInDimaond";
    #endregion

    #region 物资

    /// <summary>
    /// 货币更新事件
    /// </summary>
    public const string Event_Currency_Change = "Event_Currency_Change";
    /// <summary>
    /// Money, Diamond and the other per-item keys that follow are separate strings from
    /// Event_Currency_Change above. A listener on one of them does not match the others by string.
    /// </summary>
    public const string Event_Money_Change = "Event_Money_Change";
    public const string Event_Diamond_Change = "Event_Diamond_Change";
    public const string Event_Shovel_Change = "Event_Shovel_Change";
    /// <summary>
    /// Ticket-count key, distinct from AD_UseSkipADTicket in the ad region.
    /// </summary>
    public const string Event_SkipADTicket_Change = "Event_SkipADTicket_Change";
    public const string Event_TacticalEquipTicket_Change = "Event_TacticalEquipTicket_Change";
    public const string Event_PetTicket_Change = "Event_PetTicket_Change";
    public const string Event_ArenaTicket_Change = "Event_ArenaTicket_Change";
    public const string Event_RoleTicket_Change = "Event_RoleTicket_Change";
    public const string Event_PetBone_Change = "Event_PetBone_Change";
    /// <summary>
    /// Name and value both contain the spelling Conmmon. The senior counterpart on the next line
    /// follows the same pattern.
    /// </summary>
    public const string Event_Supervisor_Conmmon_Change = "Event_Supervisor_Conmmon_Change";
    public const string Event_Supervisor_Senior_Change = "Event_Supervisor_Senior_Change";
    /// <summary>
    /// Thread and GoldThread, on the next line, are separate strings.
    /// </summary>
    public const string Event_Thread_Change = "Event_Thread_Change";
    public const string Event_GoldThread_Change = "Event_GoldThread_Change";
    /// <summary>
    /// Separate from Event_WeeklyRankPointChanged, which has a similar meaning and sits further
    /// down.
    /// </summary>
    public const string Event_ArenaPoints_Change = "Event_ArenaPoints_Change";
    /// <summary>
    /// In this block the names switch between NumChanged and NumChange. For example,
    /// Event_UpgradePropNumChange and Event_OperationBoxNumChange drop the d. Match the value
    /// exactly.
    /// </summary>
    public const string Event_GamePropsNumChanged = "Event_GamePropsNumChanged";
    //道具不足事件
    public const string Event_GamePropsNotEnough = "Event_GamePropsNotEnough";
    /// <summary>
    /// Gear material count key. Event_GearPieceNumChanged further down is a separate string.
    /// </summary>
    public const string Event_GearMaterialNumChanged = "Event_GearMaterialNumChanged";
    public const string Event_BlueprintChestNumChanged = "Event_BlueprintChestNumChanged";
    public const string Event_ProficiencyLvMaterialNumChanged = "Event_ProficiencyLvMaterialNumChanged";
    public const string Event_ArenaFlagNumChanged = "Event_ArenaFlagNumChanged";
    public const string Event_PetRandomChestNumChanged = "Event_PetRandomChestNumChanged";
    public const string Event_DevicePieceNumChanged = "Event_DevicePieceNumChanged";
    /// <summary>
    /// One of two keys in this block ending in NumChange rather than NumChanged.
    /// </summary>
    public const string Event_UpgradePropNumChange = "Event_UpgradePropNumChange";
    public const string Event_OperationBoxNumChange = "Event_OperationBoxNumChange";
    /// <summary>
    /// The last item-count key in this region. Its value follows the NumChanged form.
    /// </summary>
    public const string Event_DrawCoinNumChanged = "Event_DrawCoinNumChanged";
    #endregion


    #region 物资之外的事件


    /// <summary>
    /// 地下城
    /// </summary>
    public const string Event_DungeonTicketChanged = "Event_DungeonTicketChanged";

    /// <summary>
    /// Separate from Statue_CanGetDiamondCountChange in the statue region near the end.
    /// </summary>
    public const string Event_StatueChanged = "Event_StatueChanged";

    /// <summary>
    /// 跨服竞技场获得排位积分的多少的变化
    /// </summary>
    public const string Event_WeeklyRankPointChanged = "Event_WeeklyRankPointChanged";

    /// <summary>
    /// Count keys here keep the NumChanged form and the Event_ prefix, like those in the region
    /// above.
    /// </summary>
    public const string Event_GearPieceNumChanged = "Event_GearPieceNumChanged";
    public const string Event_RolePieceNumChanged = "Event_RolePieceNumChanged";
    public const string Event_PetChestNumChanged = "Event_PetChestNumChanged";
    public const string Event_RuneChestNumChanged = "Event_RuneChestNumChanged";
    /// <summary>
    /// Festival coin count key. Its value matches its name.
    /// </summary>
    public const string Event_FestivalActivityCoinNumChanged = "Event_FestivalActivityCoinNumChanged";
    // 装饰
    public const string Event_DecorationNumChanged = "Event_DecorationNumChanged";

    /// <summary>
    /// Separate from UTC_Week_Change, whose value is DateTimeServer_Week_Change. The two week keys
    /// never share a string.
    /// </summary>
    public const string Event_Time_Week_Change = "Event_Time_Week_Change";
    public const string Event_ShowUISucai = "Event_ShowUISucai";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Event_NoWindow = "Event_NoWindow";

    /// <summary>
    /// 任何变化触发
    /// </summary>
    public const string Event_UserIAPValueType_Change = "Event_UserValueType_Change";

    /// <summary>
    /// Has no prefix and no Event_ marker, unlike most keys in this region. Its value is the bare
    /// name.
    /// </summary>
    public const string TotalIncomeAdditionMayChange = "TotalIncomeAdditionMayChange";
    /// <summary>
    /// The field name ends in Unlock, but the value is Event_SystemStatus_Change. Literal string
    /// matches must use the Change form.
    /// </summary>
    public const string Event_SystemStatus_Unlock = "Event_SystemStatus_Change";

    /// <summary>
    /// The value is spelled exactly as the field name, starting with Event_Gb.
    /// </summary>
    public const string Event_GbNotInScreenEvent = "Event_GbNotInScreenEvent";

    /// <summary>
    /// [切换到小窗口的时候手动采集一次相机大小，用于适应相机大小动态变化的情况]
    /// </summary>
    public const string Camera_Size_ManualChange = "Camera_Size_ManualChange";

    /// <summary>
    /// Redeem-code use and Event_RedeemSwitchChange below are different keys.
    /// </summary>
    public const string Event_RedeemCode_Use = "Event_RedeemCode_Use";
    public const string Event_UnlockNewTerrainReward_Receive = "Event_UnlockNewTerrainReward_Receive";

    /// <summary>
    /// Separate from the other chest keys such as Event_BlueprintChestNumChanged.
    /// </summary>
    public const string Event_ExploreChestRecycle = "Event_ExploreChestRecycle";

    public const string Event_RedeemSwitchChange = "Event_RedeemSwitchChange";
    /// <summary>
    /// A change key for online minutes. Its value equals its name.
    /// </summary>
    public const string Event_OnlineMinutes_Change = "Event_OnlineMinutes_Change";

    /// <summary>
    /// Uses the word Investor in the value, like the field name.
    /// </summary>
    public const string Event_Watch_InvestorAd = "Event_Watch_InvestorAd";


    /// <summary>
    /// Uses the ImgFly_ prefix, which no other constant in this class shares.
    /// </summary>
    public const string ImgFly_PropFly = "ImgFly_PropFly"; 


    #endregion

    /// <summary>
    /// 里程碑升级 Investor系统
    /// </summary>
    public const string Event_OnTerrainUpgradeAdded = "Event_OnTerrainUpgradeAdded";

    /// <summary>
    /// Adds _Succ to the Event_OnTerrainUpgradeAdded value above, so the two are separate events.
    /// </summary>
    public const string Event_OnTerrainUpgradeAdded_Succ = "Event_OnTerrainUpgradeAdded_Succ";

    /// <summary>
    /// 交易完成 Investor系统
    /// </summary>
    public const string Event_OnTransactionCompleted = "Event_OnTransactionCompleted";

    /// <summary>
    /// 作坊上建造新的设备 Investor系统
    /// </summary>
    public const string Event_OnDeviceBuild = "Event_OnDeviceBuild";
    
    //升级(起星)
    public const string Event_OnUpgradeStar = "Event_OnUpgradeStar";
    /// <summary>
    /// 设备升级 Investor系统
    /// </summary>
    public const string Event_OnDeviceUpgradeLvl = "Event_OnDeviceUpgradeLvl";
    /// <summary>
    /// 仓库升级 Investor系统
    /// </summary>
    public const string Event_OnWarehouseUpgradeLvl = "Event_OnWarehouseUpgradeLvl";

    /// <summary>
    /// 产品加工完成 Investor系统
    /// </summary>
    public const string Event_OnProductProcessed = "Event_OnProductProcessed";

    /// <summary>
    /// 产品销售 Investor系统
    /// </summary>
    public const string Event_OnProductSold = "Event_OnProductSold";

    /// <summary>
    /// 管理员被雇佣 Investor系统
    /// </summary>
    public const string Event_OnEmployeeHired = "Event_OnEmployeeHired";

    /// <summary>
    /// 获取原材料 Investor系统
    /// </summary>
    public const string Event_OnRawmaterialCountChanged = "Event_OnRawmaterialCountChanged";

    /// <summary>
    /// 以看广告的方式获取生产机加工倍率 Investor系统
    /// </summary>
    public const string Event_OnADProcessingMultiplier = "Event_OnADProcessingMultiplier";

    /// <summary>
    /// 设备盈利更新 Investor系统
    /// </summary>
    public const string Event_OnDeviceProfitUpdated = "Event_OnDeviceProfitUpdated";

    /// <summary>
    /// 怪物死亡 Investor系统
    /// </summary>
    public const string Event_OnMonsterDeath = "Event_OnMonsterDeath";

    /// <summary>
    /// 战斗监控脚本被销毁 & 怪物被在战斗场景中点击攻击 Investor系统
    /// </summary>
    public const string Event_OnCombatModuleDespawn = "Event_OnCombatModuleDespawn";

    /// <summary>
    /// 怪物被在战斗场景中点击攻击 Investor系统
    /// </summary>
    public const string Event_ClickMonster = "Event_ClickMonster";

    /// <summary>
    /// 支付费用 Investor系统
    /// </summary>
    public const string Event_OnFee = "Event_OnFee";

    /// <summary>
    /// 科技升级 Investor系统
    /// </summary>
    public const string Event_OnTechnologyUpgraded = "Event_OnTechnologyUpgraded";

    /// <summary>
    /// 点击收获 Investor系统
    /// </summary>
    public const string Event_OnClickHarvest = "Event_OnClickHarvest";

    /// <summary>
    /// 收获完成 Investor系统
    /// </summary>
    public const string Event_OnHarvestCompleted = "Event_OnHarvestCompleted";

    /// <summary>
    /// 打开升级界面 Investor系统
    /// </summary>
    public const string Event_OnOpenUpgradeWindow = "Event_OnOpenUpgradeWindow";

    /// <summary>
    /// 关闭升级界面 Investor系统
    /// </summary>
    public const string Event_OnCloseUpgradeWindow = "Event_OnCloseUpgradeWindow";
    /// <summary>
    /// 双倍结束 产出加速看广告
    /// </summary>
    public const string Event_DoubleStop = "Event_DoubleStop";
    
    /// <summary>
    /// 双倍开始 产出加速看广告
    /// </summary>
    public const string Event_DoubleStart = "Event_DoubleStart";
    
    /// <summary>
    /// 双倍产出加速时间更新 产出加速看广告
    /// </summary>
    public const string Event_DoubleUpdateLeftTime = "Event_DoubleUpdateLeftTime";

    #region 地下城

    /// <summary>
    /// The dungeon keys here have no Event_ prefix, unlike Event_DungeonTicketChanged earlier.
    /// Consume, restock and recover are three distinct strings.
    /// </summary>
    public const string DungeonTicketConsume = "DungeonTicketConsume";
    public const string DungeonDailyRestock = "DungeonDailyRestock";
    public const string DungeonTicketRecover = "DungeonTicketRecover";
    /// <summary>
    /// Dungeon 1 and dungeon 2 level keys differ only by the digit.
    /// </summary>
    public const string Dungeon_Dungeon1Lv_Change = "Dungeon_Dungeon1Lv_Change";
    public const string Dungeon_Dungeon2Lv_Change = "Dungeon_Dungeon2Lv_Change";
    /// <summary>
    /// No shared prefix with the Dungeon_ keys around it. The value is the bare name.
    /// </summary>
    public const string OpenedDungeonFlagChanged = "OpenedDungeonFlagChanged";
    public const string OnDungeonDataChanged = "OnDungeonDataChanged";
    /// <summary>
    /// Bare-name value, like the two dungeon keys above.
    /// </summary>
    public const string OnEnterDungeon = "OnEnterDungeon";
    /// <summary>
    /// Sits in the dungeon region, but its value carries the Battle_ prefix. Regions group source
    /// lines only.
    /// </summary>
    public const string Battle_BossHP_Change = "Battle_BossHP_Change";
    /// <summary>
    /// Dungeon2_ prefix with a digit, separate from the Dungeon_ keys above.
    /// </summary>
    public const string Dungeon2_CurMonsterIndex_Change = "Dungeon2_CurMonsterIndex_Change";

    #endregion


    #region 邮箱
    /// <summary>
    ///领取奖励 
    /// </summary>
    public const string Event_OnEmailStateChange = "Event_OnEmailStateChange";
    /// <summary>
    /// 预览奖励
    /// </summary>
    public const string Event_OnEmailPreView = "Event_OnEmailPreView";

    #endregion

    /// <summary>
    /// Account and setting state keys, on this line and below, are separate strings.
    /// </summary>
    public const string Event_OnAccountStateChange = "Event_OnAccountStateChange";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Event_OnSettingStateChange = "Event_OnSettingStateChange";

    #region 装备

    //单个装备栏位置装备更新
    public const string Equip_SlotEquip_Change = "Equip_SlotEquip_Change";
    #endregion

    #region 旗帜

    /// <summary>
    /// The Flag_ keys cover level, rank, the flag in use, unlocking and UI selection. Each value is
    /// distinct.
    /// </summary>
    public const string Flag_Lv_Change = "Flag_Lv_Change";

    /// <summary>
    /// Rank change key for flags.
    /// </summary>
    public const string Flag_Rank_Change = "Flag_Rank_Change";

    /// <summary>
    /// The in-use flag key. Its value keeps the double Flag wording of the name.
    /// </summary>
    public const string Flag_UsingFlag_Change = "Flag_UsingFlag_Change";

    /// <summary>
    /// Flag_Unlock and Flag_Unlock_Batch, on the next line, are different strings, so a listener
    /// for single unlocks does not match batch unlocks by equality.
    /// </summary>
    public const string Flag_Unlock = "Flag_Unlock";
    /// <summary>
    /// Batch counterpart of Flag_Unlock.
    /// </summary>
    public const string Flag_Unlock_Batch = "Flag_Unlock_Batch";

    /// <summary>
    /// The UI selection key, distinct from Flag_UsingFlag_Change above.
    /// </summary>
    public const string Flag_UISelectFlag_Change = "Flag_UISelectFlag_Change";

    #endregion


    #region 翻翻乐
    /// <summary>
    /// The FlipBox_ keys are all bare names under one prefix.
    /// </summary>
    public const string FlipBox_CountDown = "FlipBox_CountDown";
    /// <summary>
    /// Uses the wording StartFlipBoxSuccess.
    /// </summary>
    public const string FlipBox_StartFlipBoxSuccess = "FlipBox_StartFlipBoxSuccess";
    public const string FlipBox_ContinueGame = "FlipBox_ContinueGame";
    /// <summary>
    /// The value equals the name DailyTimeRecover.
    /// </summary>
    public const string FlipBox_DailyTimeRecover = "FlipBox_DailyTimeRecover";
    /// <summary>
    /// Last FlipBox_ key.
    /// </summary>
    public const string FlipBox_FinishFlipOneTime = "FlipBox_FinishFlipOneTime";
    #endregion

    /// <summary>
    /// 每日免费登录物资奖励
    /// </summary>
    public const string Event_FreeReward_ReceiveReward_Succ = "Event_FreeReward_ReceiveReward_Succ";
    /// <summary>
    /// 领取单个道具领取成功
    /// </summary>
    public const string Event_FreeReward_ReceiveAllReward_Succ = "Event_FreeReward_ReceiveAllReward_Succ";
    /// <summary>
    /// 道具恢复数量改变
    /// </summary>
    public const string Event_FreeReward_Reward_RecoveredRewardCountChange = "Event_FreeReward_Reward_RecoveredRewardCountChange";
    /// <summary>
    /// 所有道具恢复
    /// </summary>
    public const string Event_FreeReward_AllReward_Recovered = "Event_FreeReward_AllReward_Recovered";
    /// <summary>
    /// 领取恢复倒计时
    /// </summary>
    public const string Event_FreeReward_RecoverCountDown_Update = "Event_FreeReward_RecoverCountDown_Update";

    #region 地形

    /// <summary>
    /// 进入地形，参数为地形序号
    /// </summary>
    public const string CMD_EnterTerrain = "CMD_EnterTerrain";
    /// <summary>
    /// The start and done keys for terrain loading are a pair. CMD_EnterTerrain above uses a
    /// different CMD_ prefix.
    /// </summary>
    public const string LoadTerrain_OnStartLoad = "LoadTerrain_OnStartLoad";
    /// <summary>
    /// The done counterpart of LoadTerrain_OnStartLoad.
    /// </summary>
    public const string LoadTerrain_OnLoadDone = "LoadTerrain_OnLoadDone";
    /// <summary>
    /// Separate from the load pair above. Its value has the Event_ prefix.
    /// </summary>
    public const string Event_MainTerrain_Change = "Event_MainTerrain_Change";

    #endregion

    #region 新手引导
    /// <summary>
    /// 开始一个引导
    /// </summary>
    public const string Event_Guide_StartGuide = "Event_Guide_StartGuide";
    /// <summary>
    /// 完成一个引导
    /// </summary>
    public const string Event_Guide_FinishGuide = "Event_Guide_FinishGuide";
    /// <summary>
    /// 开始一个引导组
    /// </summary>
    public const string Event_Guide_StartGroup = "Event_Guide_StartGroup";
    /// <summary>
    /// 完成一个引导组
    /// </summary>
    public const string Event_Guide_FinishGroup = "Event_Guide_FinishGroup";
    /// <summary>
    /// 引导里点击寻宝，使其变得interactable
    /// </summary>
    public const string Event_Guide_OpenExploreChestInteractable = "Event_Guide_OpenExploreChestInteractable";

    #endregion

    /// <summary>
    /// 登入成功
    /// </summary>
    public const string Event_LoginSuccess = "Event_LoginSuccess";

    /// <summary>
    /// 登入失败
    /// </summary>
    public const string Event_LoginFail = "Event_LoginFail";

    #region 掠夺

    /// <summary>
    /// The two Loot_ flag keys follow the _ValueChange pattern. IsAutoLooting and IsLooting are
    /// distinct strings.
    /// </summary>
    public const string Loot_IsAutoLooting_ValueChange = "Loot_IsAutoLooting_ValueChange";

    /// <summary>
    /// Flag key without the Auto wording.
    /// </summary>
    public const string Loot_IsLooting_ValueChange = "Loot_IsLooting_ValueChange";

    /// <summary>
    /// Uses the word Cached in its value.
    /// </summary>
    public const string Loot_CachedLootEquip_Change = "Loot_CachedLootEquip_Change";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Loot_LootEnd = "Loot_LootEnd";

    /// <summary>
    /// Same wording as Blueprint_AutoWindowOpenDrawer, but a different string because of the
    /// prefix.
    /// </summary>
    public const string Loot_AutoWindowOpenDrawer = "Loot_AutoWindowOpenDrawer";

    #endregion

    #region 导航界面
    /// <summary>
    /// The tab close and open keys, on this line and the next, are separate strings.
    /// </summary>
    public const string MainTab_Tab_Close = "MainTab_Tab_Close";
    public const string MainTab_Tab_Open = "MainTab_Tab_Open";
    /// <summary>
    /// Its value matches its name.
    /// </summary>
    public const string MainTab_JumpToShop = "MainTab_JumpToShop";
    #endregion

    #region 主管

    /// <summary>
    /// The Manager_ keys are separate strings from the Supervisor_ keys in the later region. For
    /// example, Manager_Piece_Change and Supervisor_Piece_Change never match each other.
    /// </summary>
    public const string Manager_Lv_Change = "Manager_Lv_Change";
    public const string Manager_Unlock = "Manager_Unlock";
    /// <summary>
    /// Manager piece key, distinct from Supervisor_Piece_Change.
    /// </summary>
    public const string Manager_Piece_Change = "Manager_Piece_Change";
    public const string Manager_NewLabel_Change = "Manager_NewLabel_Change";
    /// <summary>
    /// The value equals the name, with a trailing space only in the source text after the
    /// semicolon, not in the string.
    /// </summary>
    public const string Manager_ActiveAutomatic = "Manager_ActiveAutomatic"; 

    #endregion

    #region 冒险家工作相关
    /// <summary>
    /// The Order_ keys cover state, progress, the entrance red dot, a CD tick and adventurer state.
    /// Each value is unique.
    /// </summary>
    public const string Order_State_Change = "Order_State_Change";
    public const string Order_Progress_Change = "Order_Progress_Change";
    public const string Order_Entrance_RedDot_Change = "Order_Entrance_RedDot_Change";
    /// <summary>
    /// Follows the CD_TimerTick shape also used by Battle_CD_TimerTick.
    /// </summary>
    public const string Order_CD_TimerTick = "Order_CD_TimerTick";
    /// <summary>
    /// Adventurer state key. Its value matches its name.
    /// </summary>
    public const string Order_AdventurerState_Change = "Order_AdventurerState_Change"; 
    #endregion

    #region 宠物

    /// <summary>
    /// Exp and level changes for pets are separate strings.
    /// </summary>
    public const string Pet_Exp_Change = "Pet_Exp_Change";
    public const string Pet_Lv_Change = "Pet_Lv_Change";
    public const string Pet_Quality_Change = "Pet_Quality_Change";
    public const string Pet_UsingPet_Change = "Pet_UsingPet_Change";
    public const string Pet_OwnedCount_Change = "Pet_OwnedCount_Change";
    public const string Pet_LockState_Change = "Pet_LockState_Change";
    /// <summary>
    /// Pet_Chest_Open and Pet_OpenPetChest, further down, are different values despite similar
    /// wording, so the right constant must be used.
    /// </summary>
    public const string Pet_Chest_Open = "Pet_Chest_Open";
    /// <summary>
    /// The value is spelled exactly as the field name.
    /// </summary>
    public const string Pet_GuaranteeCountDown_Change = "Pet_GuaranteeCountDown_Change";
    public const string Pet_SelectPet_Change = "Pet_SelectPet_Change";
    /// <summary>
    /// Cancel and select keys for pet resolving are separate strings.
    /// </summary>
    public const string Pet_CancelResolvePet = "Pet_CancelResolvePet";
    public const string Pet_SelectResolvePet = "Pet_SelectResolvePet";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Pet_GetNew = "Pet_GetNew";
    /// <summary>
    /// The value differs from Pet_Chest_Open above, so matching one never catches the other.
    /// </summary>
    public const string Pet_OpenPetChest = "Pet_OpenPetChest";

    #endregion

    #region 角色


    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Player_Name_Change = "Player_Name_Change";

    /// <summary>
    /// 解锁新的角色皮肤(老的角色系统, 无名像碎片那个)
    /// </summary>
    public const string Player_Role_Unlock = "Player_RoleOwned_Change";

    /// <summary>
    /// Player_Role_Change is a different value from Player_Role_Unlock above, whose string reads
    /// Player_RoleOwned_Change.
    /// </summary>
    public const string Player_Role_Change = "Player_Role_Change";

    /// <summary>
    /// Upgrade key for roles.
    /// </summary>
    public const string Player_Role_Upgrade = "Player_Role_Upgrade";

    /// <summary>
    /// The value has Show_Flag_Change, separate from Player_Skin_Flag_Change and
    /// Player_Avatar_Flag_Change.
    /// </summary>
    public const string Player_Role_Show_Flag_Change = "Player_Role_Show_Flag_Change";

    /// <summary>
    /// Player_Tab_Change and Player_Avatar_Tab_Change, further down, are different strings.
    /// </summary>
    public const string Player_Tab_Change = "Player_Tab_Change";

    /// <summary>
    /// The value matches the field name.
    /// </summary>
    public const string Player_Role_IsShowSkin_Change = "Player_Role_IsShowSkin_Change";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Player_Purchase_Select_Change = "Player_Purchase_Select_Change";

    /// <summary>
    /// Flag key for skins, separate from the other Flag_Change keys.
    /// </summary>
    public const string Player_Skin_Flag_Change = "Player_Skin_Flag_Change";

    /// <summary>
    /// Its value matches its name.
    /// </summary>
    public const string Player_StarReward_Claimed = "Player_StarReward_Claimed";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Player_Relation_Active = "Player_Relation_Active";

    /// <summary>
    /// 解锁新的头像
    /// </summary>
    public const string Player_Avatar_Unlock = "Player_Avatar_Unlock";

    /// <summary>
    /// Separate from Player_Avatar_Unlock above.
    /// </summary>
    public const string Player_Avatar_Change = "Player_Avatar_Change";

    /// <summary>
    /// The field name says Select_Change, but the value is Player_Avatar_Active_Change. Code
    /// matching on the literal string must use the Active form.
    /// </summary>
    public const string Player_Avatar_Select_Change = "Player_Avatar_Active_Change";

    /// <summary>
    /// Avatar tab key, distinct from Player_Tab_Change.
    /// </summary>
    public const string Player_Avatar_Tab_Change = "Player_Avatar_Tab_Change";

    /// <summary>
    /// Avatar flag key, distinct from the role and skin flag keys.
    /// </summary>
    public const string Player_Avatar_Flag_Change = "Player_Avatar_Flag_Change";

    //等级改版
    public const string Player_Lv_Change = "Player_Lv_Change";
    /// <summary>
    /// Player_Exp_Change and Player_Lv_Change, on the line above, are separate keys.
    /// </summary>
    public const string Player_Exp_Change = "Player_Exp_Change";
    //专精阶级相关
    public const string Player_Rank_UpgradeStart = "Player_Rank_UpgradeStart";

    /// <summary>
    /// The Player_Rank_ upgrade keys repeat the Start / End / TimerTick trio used for blueprint
    /// shop rank and proficiency.
    /// </summary>
    public const string Player_Rank_UpgradeEnd = "Player_Rank_UpgradeEnd";

    /// <summary>
    /// Tick key of the player rank trio.
    /// </summary>
    public const string Player_Rank_UpgradeTimerTick = "Player_Rank_UpgradeTimerTick";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Player_Rank_Change = "Player_Rank_Change";

    #endregion

    /// <summary>
    /// 同步服务器时间
    /// </summary>
    public const string Event_SyncServerTime = "Event_SyncServerTime";

    #region 小猪存钱罐 Investor系统

    /// <summary>
    /// 开启时间变化
    /// </summary>
    public const string Event_SavingPot_OpenDuration_Update = "Event_SavingPot_OpenDuration_Update";

    /// <summary>
    /// 关闭小猪存钱罐
    /// </summary>
    public const string Event_SavingPot_Close = "Event_SavingPot_Close";

    /// <summary>
    /// 打开小猪存钱罐倒计时
    /// </summary>
    public const string Event_SavingPot_OpenCountDown_Update = "Event_SavingPot_OpenCountDown_Update";

    /// <summary>
    /// 打开小猪存钱罐
    /// </summary>
    public const string Event_SavingPot_Open = "Event_SavingPot_Open";

    /// <summary>
    /// 打开小猪存钱罐购买成功Investor系统
    /// </summary>
    public const string Event_SavingPot_PurchaseSucc = "Event_SavingPot_PurchaseSucc";

    /// <summary>
    /// 累计钻石更新 Investor系统
    /// </summary>
    public const string Event_SavingPot_AccumulateDiamon_Update = "Event_SavingPot_AccumulateDiamon_Update";

    /// <summary>
    /// 获得的钻石飞入UI显示 Investor系统
    /// </summary>
    public const string Event_SavingPot_FlyDiamond = "Event_SavingPot_FlyDiamond";

    /// <summary>
    /// 小猪存钱罐数量变化（Active）Investor系统
    /// </summary>
    public const string Event_ActSavingPot_NumChange = "Event_ActSavingPot_NumChange";

    /// <summary>
    /// 小猪存钱罐活动奖励获得
    /// </summary>
    public const string Event_ActSavingPot_RewardGet = "Event_ActSavingPot_RewardGet";


    /// <summary>
    /// 小猪存钱罐购买成功Investor系统
    /// </summary>
    public const string Event_ActSavingPot_PurchaseSucc = "Event_ActSavingPot_PurchaseSucc";
    #endregion
    #region 签到
    /// <summary>
    /// Separate from BirthdayOne_SignInStatusChanged and Event_SignInData_Change. Each sign-in
    /// feature has its own string.
    /// </summary>
    public const string Event_SignInStatusChanged = "Event_SignInStatusChanged";
    /// <summary>
    /// Update key for the next-day countdown. Its end counterpart follows.
    /// </summary>
    public const string Event_SignInNextDayCountDown_Update = "Event_SignInNextDayCountDown_Update";
    /// <summary>
    /// Name and value both read CountDonw_End with this spelling.
    /// BirthdayOne_SignInNextDayCountDonw_End repeats it under another prefix.
    /// </summary>
    public const string Event_SignInNextDayCountDonw_End = "Event_SignInNextDayCountDonw_End";

    #endregion
    #region 皮肤系列
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Skin_SelectedPackChanged = "Skin_SelectedPackChanged";
    #endregion


    #region 商城

    //商城数据刷新
    public const string Store_DataResetByTime = "Store_DataResetByTime";
    //商品购买成功
    public const string Event_Store_Buy_Success = "Event_Store_Buy_Success";
    //商品购买成功奖励
    public const string Event_On_PurchaseSuccessGetReward = "Event_On_PurchaseSuccessGetReward";
    //商品重复购买
    public const string Event_Store_RepeatPurchase = "Event_Store_RepeatPurchase";
    //折扣商品折扣期开启
    public const string Event_Store_BeginDiscount = "Event_Store_BeginDiscount";
    //折扣商品折扣期结束
    public const string Event_Store_EndDiscount = "Event_Store_EndDiscount";

    // 购买礼包折扣倒计时更新
    public const string Event_Store_DiscountCD = "Event_NoAds_DiscountCD";

    /// <summary>
    /// Store_ prefix without Event_, unlike most keys in this region.
    /// </summary>
    public const string Store_TotalPayDollar_Change = "Store_TotalPayDollar_Change";

    //免费钻石的今日打开计数更新
    public const string Event_Store_TodayOpenCount_Change = "Event_Store_TodayOpenCount_Change";
    //非购买商品领取成功
    public const string Event_Store_NonePurchaseProduct_Receive_Succ = "Event_Store_NonePurchaseProduct_Receive_Succ";
    //钻石双倍收益购买永久版成功
    public const string Event_Store_ForeverDoubleRevenue_Purchase_Succ = "Event_Store_ForeverDoubleRevenue_Purchase_Succ";

    //产出四倍x限时活动购买成功
    public const string Event_Store_QuadrupleRevenue_Purchase_Succ = "Event_Store_QuadrupleRevenue_Purchase_Succ";
    //产出四倍限时优惠过期
    public const string Event_Store_QuadrupleRevenue_PastDue = "Event_Store_QuadrupleRevenue_PastDue";

    //周卡购买成功
    public const string Event_Store_SubscriptionWeeklyCard_Succ = "Event_Store_SubscriptionWeeklyCard_Succ";
    //周卡购买计时更新
    public const string Event_Store_WeeklyCardCountDown_Update = "Event_Store_WeeklyCardCountDown_Update";
    //周卡超时过期
    public const string Event_Store_WeeklyCard_PastDue = "Event_Store_WeeklyCard_PastDue";
    //周卡领取奖励
    public const string Event_Store_WeeklyCard_ReceiveReward_Succ = "Event_Store_WeeklyCard_ReceiveReward_Succ";

    // 限时钻石计时更新
    public const string Event_Store_FreeDiamondCountDown_Update = "Event_Store_FreeDiamondCountDown_Update";

    // 限时奖杯计时更新
    public const string Event_Store_FreeRoleTicketCountDown_Update = "Event_Store_FreeRoleTicketCountDown_Update";
    // 限时铲子计时更新
    public const string Event_Store_FreeSholveCountDown_Update = "Event_Store_FreeSholveCountDown_Update";

    // 累计可领取宝箱数量更新
    public const string Event_Store_FreeChest_Update = "Event_Store_FreeChest_Update";
    // 限时钻石领取成功
    public const string Event_Store_FreeDiamond_Recoverd = "Event_Store_FreeDiamond_Recoverd";
    // 限时奖杯领取成功
    public const string Event_Store_FreeRoleTicket_Recoverd = "Event_Store_FreeRoleTicket_Recoverd";

    // 限时铲子领取成功
    public const string Event_Store_FreeSholve_Recoverd = "Event_Store_FreeSholve_Recoverd";

    // 永久钻石宝箱领取成功
    public const string Event_Store_FreeChest_Recoverd = "Event_Store_FreeChest_Recoverd";

    /// <summary>
    /// 永久钻石宝箱领取成功
    /// </summary>
    public const string Event_Store_FreeChest_Received = "Event_Store_FreeChest_Received";

    //钻石兑换双倍收益成功
    public const string Event_Store_DoubleRevenuePayInDiamond_Exchange_Succ = "Event_Store_DoubleRevenuePayInDiamond_Exchange_Succ";

    //钻石兑换双倍收益倒计时更新
    public const string Event_Store_DoubleRevenuePayInDiamond_CountDown_Update = "Event_Store_DoubleRevenuePayInDiamond_CountDown_Update";

    //钻石兑换双倍收益倒计时结束
    public const string Event_Store_DoubleRevenuePayInDiamond_CountDown_End = "Event_Store_DoubleRevenuePayInDiamond_CountDown_End";

    /// <summary>
    /// The value matches the field name, including the word Repetition.
    /// </summary>
    public const string Event_Store_PurchaseRepetitionOnSalePack_Succ = "Event_Store_PurchaseRepetitionOnSalePack_Succ";
    //兑换头盔大礼包成功
    public const string Event_Store_PurchaseHelmentPack_Succ = "Event_Store_PurchaseHelmentPack_Succ";

    //兑换竞技场大礼包成功
    public const string Event_Store_PurchasArenaPack_Succ = "Event_Store_PurchasArenaPack_Succ";

    //兑换铲子升级大礼包
    public const string Event_Store_PurchasSholveUpgradePack_Succ = "Event_Store_PurchasSholveUpgradePack_Succ";

    //兑换教练大礼包
    public const string Event_Store_PurchaseCoach_Succ = "Event_Store_PurchaseCoach_Succ";

    /// <summary>
    /// 新手礼包倒计时刷新
    /// </summary>
    public const string Event_Store_NewPlayerPackTimerUpdate = "Event_Store_NewPlayerPackTimerUpdate";

    /// <summary>
    /// Start, End and Success keys for the new-player pack are distinct strings. The timer update
    /// key above is a fourth one.
    /// </summary>
    public const string Event_Store_NewPlayerPackBuyTimeStart = "Event_Store_NewPlayerPackBuyTimeStart";

    /// <summary>
    /// End key of the new-player pack buy window.
    /// </summary>
    public const string Event_Store_NewPlayerPackBuyTimeEnd = "Event_Store_NewPlayerPackBuyTimeEnd";

    /// <summary>
    /// Success key for the new-player pack.
    /// </summary>
    public const string Event_Store_NewPlayerPackBuySuccess = "Event_Store_NewPlayerPackBuySuccess";

    /// <summary>
    /// Change key for the weekly card, separate from Event_Store_SubscriptionWeeklyCard_Succ above.
    /// </summary>
    public const string Event_Store_SubscriptionWeeklyCard_Change = "Event_Store_SubscriptionWeeklyCard_Change";


    //IAP初始化完成
    public const string Event_OnIAPInitialized = "Event_OnIAPInitialized";

    //开始交易
    public const string Event_StartTrade = "Event_StartTrade";
    //交易成功
    public const string Event_OnTradeSuccess = "Event_OnTradeSuccess";
    //交易失败
    public const string Event_OnTradeFail = "Event_OnTradeFail";
    //交易验证成功
    public const string Event_OnTradeVerifySuccess = "Event_OnTradeVerifySuccess";
    //交易验证失败
    public const string Event_OnTradeVerifyFail = "Event_OnTradeVerifyFail";
    /// <summary>
    /// The field name has no Event_ prefix, but the value does: Event_OpenPropsChest.
    /// </summary>
    public const string OpenPropsChest = "Event_OpenPropsChest";

    //打开活动商城宝箱
    public const string Event_Open_ActivityStoreChest = "Event_Open_ActivityStoreChest";
    //领取活动商城宝箱成功
    public const string Event_ActivityStore_FreeChest_Received = "Event_ActivityStore_FreeChest_Received";
    //活动商城活动宝箱刷新
    public const string Event_Store_ActivityFreeChest_Update = "Event_Store_ActivityFreeChest_Update";

    //活动商城宝箱恢复
    public const string Event_Store_ActivityFreeChest_Recoverd = "Event_Store_ActivityFreeChest_Recoverd";

    //活动商城代币领取成功
    public const string Event_ActivityStore_FreeToken_Received = "Event_ActivityStore_FreeToken_Received";

    //活动代币宝箱更新
    public const string Event_Store_ActivityFreeToken_Update = "Event_Store_ActivityFreeToken_Update";

    //活动代币宝箱恢复
    public const string Event_Store_ActivityFreeToken_Recoverd = "Event_Store_ActivityFreeToken_Recoverd";

    /// <summary>
    /// 透传商城时间用
    /// </summary>
    public const string Event_PurchaseBtn_Show = "Event_PurchaseBtn_Show";

    /// <summary>
    /// 透传商城时间用
    /// </summary>
    public const string Event_PurchaseBtn_Click = "Event_PurchaseBtn_Click";

    /// <summary>
    /// 黑色星期五
    /// </summary>
    public const string Event_BlackFriday_Preview_Tick = "Event_BlackFriday_Preview_Tick";

    /// <summary>
    /// Preview tick, open tick, open and close are four separate keys.
    /// </summary>
    public const string Event_BlackFriday_Open_Tick = "Event_BlackFriday_Open_Tick";

    /// <summary>
    /// Open key, distinct from the open tick key.
    /// </summary>
    public const string Event_BlackFriday_Open = "Event_BlackFriday_Open";

    /// <summary>
    /// Close key, distinct from the open key.
    /// </summary>
    public const string Event_BlackFriday_Close = "Event_BlackFriday_Close";

    /// <summary>
    /// 渠道付费 获得奖励
    /// </summary>
    public const string Event_ChannelPay_GetReward = "Event_ChannelPay_GetReward";
    /// <summary>
    /// 渠道付费 本周付费次数
    /// </summary>
    public const string Event_ChannelPay_PayTimesThisWeek_Change = "Event_ChannelPay_PayTimesThisWeek_Change";

    /// <summary>
    /// 渠道付费 周数据清零
    /// </summary>
    public const string Event_ChannelPay_WeeklyData_Reset = "Event_ChannelPay_WeeklyData_Reset";

    #endregion


    /// <summary>
    /// 剧情完成.  当剧情完成了, 就会发送这个事件.
    /// </summary>
    public const string Story_Finish = "Story_Finish";


    #region 管理员

    /// <summary>
    /// The Supervisor_ keys are separate strings from the Manager_ keys.
    /// </summary>
    public const string Supervisor_Piece_Change = "Supervisor_Piece_Change";
    public const string Supervisor_Unlock = "Supervisor_Unlock";
    /// <summary>
    /// StarUp and LevelUp, on the next line, are separate keys.
    /// </summary>
    public const string Supervisor_StarUp = "Supervisor_StarUp";
    public const string Supervisor_LevelUp = "Supervisor_LevelUp";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Supervisor_CheckCard = "Supervisor_CheckCard";
    public const string Supervisor_OpenDrawPackWindow = "Supervisor_OpenDrawPackWindow";
    /// <summary>
    /// Opens a different window from Supervisor_OpenDrawPackWindow above, and uses a different
    /// value.
    /// </summary>
    public const string Supervisor_OpenPiecePropPackWindow = "Supervisor_OpenPiecePropPackWindow";

    // 成长礼包
    public const string Supervisor_OnGrowthPackTimeChanged = "Supervisor_OnGrowthPackTimeChanged";
    /// <summary>
    /// The supervisor growth-pack keys are distinct from the ActGrowthPack_ keys at the top of the
    /// class.
    /// </summary>
    public const string Supervisor_OnGrowthPackStateChanged = "Supervisor_OnGrowthPackStateChanged";
    public const string Supervisor_OnGrowthClaimableRewardChanged = "Supervisor_OnGrowthClaimableRewardChanged";
    /// <summary>
    /// Purchased and Claimed, on the next line, are separate strings.
    /// </summary>
    public const string Supervisor_OnPurchasedGrowthPack = "Supervisor_OnPurchasedGrowthPack";
    /// <summary>
    /// Claimed counterpart of the purchase key.
    /// </summary>
    public const string Supervisor_OnClaimedGrowthPack = "Supervisor_OnClaimedGrowthPack";

    // 通行证
    public const string Supervisor_PassDataChanged = "Supervisor_PassDataChanged";
    /// <summary>
    /// Separate from Supervisor_PassDataChanged above.
    /// </summary>
    public const string Supervisor_PassVipStateChanged = "Supervisor_PassVipStateChanged";

    // 转盘
    public const string Supervisor_PassCircleChanged = "Supervisor_PassCircleChanged";
    // 通行证任务
    public const string Supervisor_PassTaskDataChanged = "Supervisor_PassTaskDataChanged";

    // 碎片道具
    public const string Supervisor_PropDataChanged = "Supervisor_PropDataChanged";
    /// <summary>
    /// CommonDraw and SuperDraw, on the next line, are separate draw keys.
    /// </summary>
    public const string Supervisor_CommonDraw = "Supervisor_CommonDraw";
    /// <summary>
    /// The other draw key.
    /// </summary>
    public const string Supervisor_SuperDraw = "Supervisor_SuperDraw";

    #endregion

    #region 战斗神器

    /// <summary>
    /// The Tactical_ keys cover count, draw, dressing, unlocking, enhancing and chests. Each value
    /// is unique.
    /// </summary>
    public const string Tactical_Count_Change = "Tactical_Count_Change";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Tactical_Draw_End = "Tactical_Draw_End";

    /// <summary>
    /// The value has no underscore before Changed, unlike Blueprint_Gear_DressedChange, which has
    /// one.
    /// </summary>
    public const string Tactical_DressedChange = "Tactical_DressedChange";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Tactical_Unlock = "Tactical_Unlock";

    /// <summary>
    /// Enhance and EnhanceAll, two lines down, are different strings.
    /// </summary>
    public const string Tactical_Enhance = "Tactical_Enhance";

    /// <summary>
    /// The EnhanceAll key, separate from Tactical_Enhance.
    /// </summary>
    public const string Tactical_EnhanceAll = "Tactical_EnhanceAll";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Tactical_StrengthenCount = "Tactical_StrengthenCount";
    /// <summary>
    /// Chest exp and chest level keys, on this line and below, are separate.
    /// </summary>
    public const string Tactical_Chest_ExpChange = "Tactical_Chest_ExpChange";

    /// <summary>
    /// Level key for the chest.
    /// </summary>
    public const string Tactical_Chest_LvChange = "Tactical_Chest_LvChange";

    /// <summary>
    /// Separate from Battle_OpenChest and other chest keys.
    /// </summary>
    public const string Tactical_OpenTacticalChest = "Tactical_OpenTacticalChest";

    //战斗神器抽奖广告
    public const string Tactical_AD_WatchedCountChange = "Tactical_AD_WatchedCountChange";

    /// <summary>
    /// Level key for the tactical ad.
    /// </summary>
    public const string Tactical_AD_LvChange = "Tactical_AD_LvChange";

    // 战斗神器抽卡相关

    public const string Tactical_DailyWatchAdCountChanged = "Tactical_DailyWatchAdCountChanged";

    /// <summary>
    /// The guarantee keys cover draw count, data reset and a timer tick. All three are distinct
    /// strings.
    /// </summary>
    public const string Tactical_Guarantee_DrawCountChange = "Tactical_Guarantee_DrawCountChange";

    /// <summary>
    /// Reset key for guarantee data.
    /// </summary>
    public const string Tactical_Guarantee_DataReset = "Tactical_Guarantee_DataReset";

    /// <summary>
    /// Tick key for the guarantee timer.
    /// </summary>
    public const string Tactical_Guarantee_TimerTick = "Tactical_Guarantee_TimerTick";

    /// <summary>
    /// The Top and Bottom select keys differ only in that word.
    /// </summary>
    public const string Tactical_TopEquip_Select_Change = "Tactical_TopEquip_Select_Change";

    /// <summary>
    /// Bottom counterpart of the Top select key.
    /// </summary>
    public const string Tactical_BottomEquip_Select_Change = "Tactical_BottomEquip_Select_Change";

    #endregion

    #region 任务（新任务系统）

    /// <summary>
    /// The MainTask_, ArenaTask_ and ActTask_ keys use the same three suffixes. The prefix is the
    /// only difference between the groups.
    /// </summary>
    public const string MainTask_StatusChange = "MainTask_StatusChange";
    public const string MainTask_ProgressUpdate = "MainTask_ProgressUpdate";
    public const string MainTask_AfterGetTaskAward = "MainTask_AfterGetTaskAward";

    /// <summary>
    /// Arena task set, mirroring the main task keys.
    /// </summary>
    public const string ArenaTask_StatusChange = "ArenaTask_StatusChange";
    public const string ArenaTask_ProgressUpdate = "ArenaTask_ProgressUpdate";
    public const string ArenaTask_AfterGetTaskAward = "ArenaTask_AfterGetTaskAward";


    /// <summary>
    /// Activity task set, mirroring the main and arena task keys.
    /// </summary>
    public const string ActTask_StatusChange = "ActTask_StatusChange";
    public const string ActTask_ProgressUpdate = "ActTask_ProgressUpdate";
    public const string ActTask_AfterGetTaskAward = "ActTask_AfterGetTaskAward";

    /// <summary>
    /// The guide task keys differ in shape from the other task groups: progress, group start and
    /// end, and phase change.
    /// </summary>
    public const string GuideTask_ProgressUpdate = "GuideTask_ProgressUpdate";
    /// <summary>
    /// Start key for a guide task group.
    /// </summary>
    public const string GuideTask_TaskGroup_Start = "GuideTask_TaskGroup_Start";
    /// <summary>
    /// End key for a guide task group.
    /// </summary>
    public const string GuideTask_TaskGroup_End = "GuideTask_TaskGroup_End";
    /// <summary>
    /// Phase change key for guide tasks.
    /// </summary>
    public const string GuideTask_TaskPhase_Change = "GuideTask_TaskPhase_Change";

    #endregion

    #region UTC时间

    //跨天
    public const string UTC_Day_Change = "DateTimeServer_Day_Change";

    /// <summary>
    /// Like UTC_Day_Change above, the value uses the DateTimeServer_ prefix, not the UTC_ prefix of
    /// the field name. Literal matches must use DateTimeServer_Week_Change.
    /// </summary>
    public const string UTC_Week_Change = "DateTimeServer_Week_Change";

    /// <summary>
    /// The turntable keys sit in the UTC region, but their values carry the Event_Turntable_
    /// prefix. Region placement changes nothing.
    /// </summary>
    public const string Event_Turntable_CountChange = "Event_Turntable_CountChange";
    /// <summary>
    /// CD tick key for the turntable.
    /// </summary>
    public const string Event_Turntable_CDTick = "Event_Turntable_CDTick";
    public const string Event_Turntable_GeneralRewardSucc = "Event_Turntable_GeneralRewardSucc";
    /// <summary>
    /// Recover key for the free count.
    /// </summary>
    public const string Event_Turntable_FreeCountRecover = "Event_Turntable_FreeCountRecover";

    #endregion

    #region 加速

    /// <summary>
    /// 加速时的GM快速生产
    /// </summary>
    public const string Event_GMProductSpeedChange="Event_GMProductSpeedChange";

	/// <summary>
	/// 锻炼的加速事件
	/// </summary>
	public const string SpeedUpExerciseCD = "SpeedUpExerciseCD";

	/// <summary>
	/// 发送加速命令
	/// </summary>
	public const string CMD_SpeedUpExercise = "CMD_SpeedUpExercise";
	/// <summary>
	/// 停止加速命令
	/// </summary>
	public const string CMD_SpeedUpExerciseStop = "CMD_SpeedUpExerciseStop";

	#endregion


	/// <summary>
	/// Video and free-ad keys follow. Event_FreeAd… and Video…GetAward are separate sets of
	/// strings.
	/// </summary>
	public const string VideoCoinGetAward = "VideoCoinGetAward";
    /// <summary>
    /// Event_FreeAdCoin, Event_FreeAdSpeed and Event_FreeAdBus differ only by their last word.
    /// </summary>
    public const string Event_FreeAdCoin = "Event_FreeAdCoin";
    public const string Event_FreeAdSpeed = "Event_FreeAdSpeed";
    public const string Event_FreeAdBus = "Event_FreeAdBus";
    /// <summary>
    /// Shares the GetAward suffix with VideoCoinGetAward and VideoBusGetAward.
    /// </summary>
    public const string VideoSpeedUpGetAward = "VideoSpeedUpGetAward";
    public const string VideoBusGetAward = "VideoBusGetAward";
    /// <summary>
    /// Bus arrow tip key, distinct from VideoBusGetAward.
    /// </summary>
    public const string VideoBusArrowTip = "VideoBusArrowTip";

    #region  跨服竞技场

    /// <summary>
    /// The WeeklyRank_ keys are separate strings from Event_WeeklyRankPointChanged in the
    /// non-material region.
    /// </summary>
    public const string WeeklyRank_GetRankReward = "WeeklyRank_GetRankReward";
    public const string WeeklyRank_State_Change = "WeeklyRank_State_Change";
    public const string WeeklyRank_PlayerRank_Change = "WeeklyRank_PlayerRank_Change";
    /// <summary>
    /// Shares the _TimerTick suffix with other feature ticks.
    /// </summary>
    public const string WeeklyRank_TimerTick = "WeeklyRank_TimerTick";

    #endregion

    #region 世界Boss

    /// <summary>
    /// Starts the world boss keys. Most values use the WorldBoss_ prefix.
    /// </summary>
    public const string WorldBoss_State_Change = "WorldBoss_State_Change";

    /// <summary>
    /// The field name says TimerTick, but the value is WorldBoss_CountDown. Literal matches must
    /// use the CountDown form.
    /// </summary>
    public const string WorldBoss_TimerTick = "WorldBoss_CountDown";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string WorldBoss_Score_Change = "WorldBoss_Score_Change";

    /// <summary>
    /// The prefix in both name and value is WorldBoos_, so a match on the WorldBoss_ prefix would
    /// not include this key.
    /// </summary>
    public const string WorldBoos_ADBuff_Watch = "WorldBoos_ADBuff_Watch";

    /// <summary>
    /// A store exchange key with a plain value.
    /// </summary>
    public const string WorldBoss_Store_ExchangeTimesChanged = "WorldBoss_Store_ExchangeTimesChanged";

    /// <summary>
    /// PackShop purchase and refresh keys, on this line and two below, are separate strings.
    /// </summary>
    public const string WorldBoss_PackShop_PurchaseSuccess = "WorldBoss_PackShop_PurchaseSuccess";

    /// <summary>
    /// Refresh key for the pack shop.
    /// </summary>
    public const string WorldBoss_PackShop_ReachTimeRefresh = "WorldBoss_PackShop_ReachTimeRefresh";

    //商城购买上限
    public const string WorldBoss_Store_ReachedMaxBuyCount = "WorldBoss_Store_ReachedMaxBuyCount";

    /// <summary>
    /// Tab change key for ranking rewards.
    /// </summary>
    public const string WorldBoss_RankingReward_TabChanged = "WorldBoss_RankingReward_TabChanged";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string WorldBoss_DailyRewardGet_Change = "WorldBoss_DailyRewardGet_Change";

    /// <summary>
    /// There is no space before the equals sign in the source, but the value is the plain name.
    /// </summary>
    public const string WorldBoss_ChallengeCount_Change= "WorldBoss_ChallengeCount_Change";

    /// <summary>
    /// Separate from ActivityTerrain_SelfRankChange, which has no underscore before Change.
    /// </summary>
    public const string WorldBoss_SelfRank_Change = "WorldBoss_SelfRank_Change";

    /// <summary>
    /// Refresh key for the rank list.
    /// </summary>
    public const string WorldBoss_RankList_Refresh = "WorldBoss_RankList_Refresh";

    #endregion



    #region 活动战令

    /// <summary>
    /// The ActivityPass_ keys here and the ActivityPassAct_ keys in the next region use the same
    /// eight suffixes. The Act infix is the only difference, so each pair is two distinct events.
    /// </summary>
    public const string ActivityPass_ActivityStateChange = "ActivityPass_ActivityStateChange";
    public const string ActivityPass_CountdownChange = "ActivityPass_CountdownChange";
    public const string ActivityPass_PassExp_Change = "ActivityPass_PassExp_Change";
    public const string ActivityPass_PassLevel_Change = "ActivityPass_PassLevel_Change";
    public const string ActivityPass_GetPassReward = "ActivityPass_GetPassReward";
    public const string ActivityPass_BuyPassVip = "ActivityPass_BuyPassVip";
    /// <summary>
    /// The value keeps the spelling Acitivity, as does the ActivityPassAct_ counterpart.
    /// </summary>
    public const string ActivityPass_AcitivityEndRewardGet = "ActivityPass_AcitivityEndRewardGet";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string ActivityPass_ClearCollection = "ActivityPass_ClearCollection";

    #endregion

    #region 活动战令Act

    /// <summary>
    /// Parallel to the ActivityPass_ keys above, with the extra Act. Pick the constant for the
    /// right pass.
    /// </summary>
    public const string ActivityPassAct_ActivityStateChange = "ActivityPassAct_ActivityStateChange";
    public const string ActivityPassAct_CountdownChange = "ActivityPassAct_CountdownChange";
    public const string ActivityPassAct_PassExp_Change = "ActivityPassAct_PassExp_Change";
    public const string ActivityPassAct_PassLevel_Change = "ActivityPassAct_PassLevel_Change";
    public const string ActivityPassAct_GetPassReward = "ActivityPassAct_GetPassReward";
    public const string ActivityPassAct_BuyPassVip = "ActivityPassAct_BuyPassVip";
    /// <summary>
    /// Act counterpart of ActivityPass_AcitivityEndRewardGet, with the same spelling.
    /// </summary>
    public const string ActivityPassAct_AcitivityEndRewardGet = "ActivityPassAct_AcitivityEndRewardGet";
    /// <summary>
    /// Act counterpart of ActivityPass_ClearCollection.
    /// </summary>
    public const string ActivityPassAct_ClearCollection = "ActivityPassAct_ClearCollection";

    #endregion

    #region 离线收益翻倍
    /// <summary>
    /// 获取离线收益类道具 物品飞入前端 UI 起始点触发
    /// </summary>
    public const string Event_AFKIncome_OnPropAdd = "Event_AFKIncome_OnPropAdd";

    /// <summary>
    /// 获取离线收益类道具 物品飞入前端 UI 终点触发
    /// </summary>
    public const string Event_AFKIncome_OnPropGet = "Event_AFKIncome_OnPropGet";

    /// <summary>
    /// 使用钻石追加时间 触发动画
    /// </summary>
    public const string Event_AFKIncome_OnCostDiamondGet = "Event_AFKIncome_OnCostDiamondGet";

    /// <summary>
    /// 追加时间
    /// </summary>
    public const string Event_AFKIncome_OnAddTime = "Event_AFKIncome_OnAddTime";
    #endregion

    #region 周年庆第一期
    /// <summary>
    /// The BirthdayOne_ keys reuse suffix shapes from the Easter_ and MothersDay_ regions, plus
    /// rose keys like ValentinesDay_ and sign-in keys like the plain sign-in region. Every value
    /// keeps the BirthdayOne_ prefix, so none of them collides with those.
    /// </summary>
    public const string BirthdayOne_StateChanged = "BirthdayOne_StateChanged";
    public const string BirthdayOne_CountDownChanged = "BirthdayOne_CountDownChanged";
    public const string BirthdayOne_TotalRewardChanged = "BirthdayOne_TotalRewardChanged";
    public const string BirthdayOne_PassLevelChanged = "BirthdayOne_PassLevelChanged";
    public const string BirthdayOne_PassExpChanged = "BirthdayOne_PassExpChanged";
    public const string BirthdayOne_PassRewardChanged = "BirthdayOne_PassRewardChanged";
    /// <summary>
    /// The FocusPassBigPrize suffix also appears under Easter_, MothersDay_, NewYear_ and
    /// Christmas_.
    /// </summary>
    public const string BirthdayOne_FocusPassBigPrize = "BirthdayOne_FocusPassBigPrize";
    public const string BirthdayOne_PassVipStateChanged = "BirthdayOne_PassVipStateChanged";
    public const string BirthdayOne_TaskStateChanged = "BirthdayOne_TaskStateChanged";
    public const string BirthdayOne_TaskRewardChanged = "BirthdayOne_TaskRewardChanged";
    /// <summary>
    /// The item counter for this activity is named Cake. Sibling activities use Mallet, Carnation,
    /// Sock, Candies, Wheat and Ingot.
    /// </summary>
    public const string BirthdayOne_CakeCountChanged = "BirthdayOne_CakeCountChanged";
    public const string BirthdayOne_LotteryDrawCountChanged = "BirthdayOne_LotteryDrawCountChanged";
    public const string BirthdayOne_LotteryRewardChanged = "BirthdayOne_LotteryRewardChanged";
    /// <summary>
    /// Separate from BirthdayOne_FocusLotteryBigPrize on the next line.
    /// </summary>
    public const string BirthdayOne_ReceiveLotteryBigPrize = "BirthdayOne_ReceiveLotteryBigPrize";
    /// <summary>
    /// Distinct from BirthdayOne_FocusLotterySecondPrize on the next line.
    /// </summary>
    public const string BirthdayOne_FocusLotteryBigPrize = "BirthdayOne_FocusLotteryBigPrize";
    public const string BirthdayOne_FocusLotterySecondPrize = "BirthdayOne_FocusLotterySecondPrize";
    public const string BirthdayOne_BuyPackSuccess = "BirthdayOne_BuyPackSuccess";
    public const string BirthdayOne_SubmitTabChange = "BirthdayOne_SubmitTabChange";
    /// <summary>
    /// The Personal and Global rose keys mirror ValentinesDay_PersonalRoseChanged and its siblings
    /// under another prefix.
    /// </summary>
    public const string BirthdayOne_PersonalRoseChanged = "BirthdayOne_PersonalRoseChanged";
    public const string BirthdayOne_PersonalRewardGet = "BirthdayOne_PersonalRewardGet";
    /// <summary>
    /// Global counterpart of the personal rose key.
    /// </summary>
    public const string BirthdayOne_GlobalRoseChanged = "BirthdayOne_GlobalRoseChanged";
    public const string BirthdayOne_GlobalRewardGet = "BirthdayOne_GlobalRewardGet";
    /// <summary>
    /// Same LeftAwardGet wording as ValentinesDay_LeftAwardGet and Christmas_TreeLeftAwardGet, with
    /// a different prefix.
    /// </summary>
    public const string BirthdayOne_LeftAwardGet = "BirthdayOne_LeftAwardGet";
    /// <summary>
    /// Mirrors Event_SignInStatusChanged with a BirthdayOne_ prefix instead of Event_.
    /// </summary>
    public const string BirthdayOne_SignInStatusChanged = "BirthdayOne_SignInStatusChanged";
    public const string BirthdayOne_SignInNextDayCountDown_Update = "BirthdayOne_SignInNextDayCountDown_Update";
    /// <summary>
    /// Uses the CountDonw_End spelling, as the plain sign-in end key does.
    /// </summary>
    public const string BirthdayOne_SignInNextDayCountDonw_End = "BirthdayOne_SignInNextDayCountDonw_End";
    /// <summary>
    /// TokenPack purchase, separate from BirthdayOne_BuyPackSuccess.
    /// </summary>
    public const string BirthdayOne_BuyTokenPackSuccess = "BirthdayOne_BuyTokenPackSuccess";
    #endregion

    #region 圣诞节
    /// <summary>
    /// Starts the Christmas_ keys. Hallowmas_ and Thanksgiving_ later follow nearly the same list.
    /// </summary>
    public const string Christmas_ActivityStateChange = "Christmas_ActivityStateChange";
    /// <summary>
    /// Christmas_CountdownChange with a lowercase d. Christmas_CountDownChange three lines down is
    /// a different string.
    /// </summary>
    public const string Christmas_CountdownChange = "Christmas_CountdownChange";
    public const string Christmas_TabChanged = "Christmas_TabChanged"; 
    public const string Christmas_BuyPackSuccess = "Christmas_BuyPackSuccess";
    /// <summary>
    /// Differs from Christmas_CountdownChange above only by the capital D in Down. Under an exact
    /// string comparison they are two separate events.
    /// </summary>
    public const string Christmas_CountDownChange = "Christmas_CountDownChange";
    /// <summary>
    /// Separate from ReturnReward_BuyReturnPackSuccess, which shares the BuyReturnPackSuccess
    /// suffix.
    /// </summary>
    public const string Christmas_BuyReturnPackSuccess = "Christmas_BuyReturnPackSuccess";
    /// <summary>
    /// PassExp_Change and Buy_PassExp, on the next line, are different keys.
    /// </summary>
    public const string Christmas_PassExp_Change = "Christmas_PassExp_Change";
    /// <summary>
    /// The purchase key for pass exp.
    /// </summary>
    public const string Christmas_Buy_PassExp = "Christmas_Buy_PassExp";
    /// <summary>
    /// PassLevel_Change keeps an underscore here. NewYear_PassLevelChange does not.
    /// </summary>
    public const string Christmas_PassLevel_Change = "Christmas_PassLevel_Change";
    public const string Christmas_GetPassReward = "Christmas_GetPassReward";
    public const string Christmas_BuyPassVip = "Christmas_BuyPassVip";
    public const string Christmas_PassTask_Update = "Christmas_PassTask_Update";
    public const string Christmas_PassTask_GetReward = "Christmas_PassTask_GetReward";
    /// <summary>
    /// The Christmas counter is named Sock.
    /// </summary>
    public const string Christmas_SockCountChanged = "Christmas_SockCountChanged";
    public const string Christmas_LotteryDrawCountChanged = "Christmas_LotteryDrawCountChanged";
    /// <summary>
    /// StartDrawing and EndDrawing, two lines down, are a pair of distinct strings.
    /// </summary>
    public const string Christmas_StartDrawing = "Christmas_StartDrawing";
    /// <summary>
    /// End counterpart of Christmas_StartDrawing.
    /// </summary>
    public const string Christmas_EndDrawing = "Christmas_EndDrawing";
    public const string Christmas_ReceiveTotalReward = "Christmas_ReceiveTotalReward";
    /// <summary>
    /// Christmas names this key ReceiveBigPrize. BirthdayOne, Easter and MothersDay use
    /// ReceiveLotteryBigPrize.
    /// </summary>
    public const string Christmas_ReceiveBigPrize = "Christmas_ReceiveBigPrize";
    /// <summary>
    /// The value keeps the spelling Acitivity.
    /// </summary>
    public const string Christmas_AcitivityEndRewardGet = "Christmas_AcitivityEndRewardGet";
    /// <summary>
    /// Pass big prize and lottery big prize focus keys are separate strings.
    /// </summary>
    public const string Christmas_FocusPassBigPrize = "Christmas_FocusPassBigPrize";
    public const string Christmas_FocusLotteryBigPrize = "Christmas_FocusLotteryBigPrize";
    public const string Christmas_FocusLotterySecondPrize = "Christmas_FocusLotterySecondPrize";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Christmas_BoxClaimed = "Christmas_BoxClaimed";
    /// <summary>
    /// The tree keys mirror the Valentine's rose and invite keys under a Christmas_Tree prefix.
    /// </summary>
    public const string Christmas_TreePersonalCandiesChanged = "Christmas_TreePersonalCandiesChanged";
    public const string Christmas_TreePersonalRewardGet = "Christmas_TreePersonalRewardGet";
    /// <summary>
    /// Server counterpart of the personal candies key. Valentine's uses the word Global.
    /// </summary>
    public const string Christmas_TreeServerCandiesChanged = "Christmas_TreeServerCandiesChanged";
    public const string Christmas_TreeServerRewardGet = "Christmas_TreeServerRewardGet";
    /// <summary>
    /// Same LeftAwardGet suffix as BirthdayOne_ and ValentinesDay_.
    /// </summary>
    public const string Christmas_TreeLeftAwardGet = "Christmas_TreeLeftAwardGet";
    /// <summary>
    /// The tree invite keys mirror the ValentinesDay_Invite keys.
    /// </summary>
    public const string Christmas_TreeInviteCountChanged = "Christmas_TreeInviteCountChanged";
    public const string Christmas_TreeInviteNewRewardGet = "Christmas_TreeInviteNewRewardGet";
    public const string Christmas_TreeInviteInfoUpdate = "Christmas_TreeInviteInfoUpdate";
    /// <summary>
    /// Last Christmas tree invite key.
    /// </summary>
    public const string Christmas_TreeInviteAwardGet = "Christmas_TreeInviteAwardGet";
    #endregion

    #region 推荐活动——累充重构
    /// <summary>
    /// The CumulativePay_ keys cover state, pay, a tick and reward flags. Each value is distinct.
    /// </summary>
    public const string CumulativePay_State_Change = "CumulativePay_State_Change";
    public const string CumulativePay_Pay_Change = "CumulativePay_Pay_Change";
    /// <summary>
    /// Shares the _TimerTick suffix with other feature ticks.
    /// </summary>
    public const string CumulativePay_TimerTick = "CumulativePay_TimerTick";
    public const string CumulativePay_DailyRewardGet_Change = "CumulativePay_DailyRewardGet_Change";
    public const string CumulativePay_RewardGet_Change = "CumulativePay_RewardGet_Change";
    /// <summary>
    /// The value repeats this long field name exactly. Referencing the constant avoids retyping it.
    /// </summary>
    public const string CumulativePay_AnyRewardCanGetAfterActivity_Change = "CumulativePay_AnyRewardCanGetAfterActivity_Change";
    #endregion

    #region 日常任务
    /// <summary>
    /// The daily task keys keep an Event_OnGet_ prefix, except the state change key, which uses
    /// Event_DailyTask_.
    /// </summary>
    public const string Event_OnGet_DailyTaskPoints = "Event_OnGet_DailyTaskPoints";
    public const string Event_OnGet_DailyReward = "Event_OnGet_DailyReward";
    /// <summary>
    /// Weekly reward key, separate from the daily one above.
    /// </summary>
    public const string Event_OnGet_WeeklyReward = "Event_OnGet_WeeklyReward";
    /// <summary>
    /// State key with a different prefix shape from the OnGet keys.
    /// </summary>
    public const string Event_DailyTask_StateChange = "Event_DailyTask_StateChange";
    #endregion

    #region 圣诞树装饰
    /// <summary>
    /// Separate from the Christmas_Tree keys. Its prefix is Decoration_.
    /// </summary>
    public const string Decoration_IsGetChristmasTreeRewardChange = "Decoration_IsGetChristmasTreeRewardChange";

    #endregion

    #region 复活节
    /// <summary>
    /// Starts the Easter_ keys, which parallel the BirthdayOne_ and MothersDay_ lists.
    /// </summary>
    public const string Easter_StateChanged = "Easter_StateChanged";
    public const string Easter_CountDownChanged = "Easter_CountDownChanged";
    public const string Easter_TotalRewardChanged = "Easter_TotalRewardChanged";
    public const string Easter_PassLevelChanged = "Easter_PassLevelChanged";
    public const string Easter_PassExpChanged = "Easter_PassExpChanged";
    public const string Easter_PassRewardChanged = "Easter_PassRewardChanged";
    public const string Easter_FocusPassBigPrize = "Easter_FocusPassBigPrize";
    public const string Easter_PassVipStateChanged = "Easter_PassVipStateChanged";
    public const string Easter_TaskStateChanged = "Easter_TaskStateChanged";
    public const string Easter_TaskRewardChanged = "Easter_TaskRewardChanged";
    /// <summary>
    /// The Easter counter is named Mallet.
    /// </summary>
    public const string Easter_MalletCountChanged = "Easter_MalletCountChanged";
    public const string Easter_LotteryDrawCountChanged = "Easter_LotteryDrawCountChanged";
    public const string Easter_LotteryRewardChanged = "Easter_LotteryRewardChanged";
    public const string Easter_ReceiveLotteryBigPrize = "Easter_ReceiveLotteryBigPrize";
    /// <summary>
    /// Easter names this key FocusSpinBigPrize, where BirthdayOne and MothersDay use
    /// FocusLotteryBigPrize.
    /// </summary>
    public const string Easter_FocusSpinBigPrize = "Easter_FocusSpinBigPrize";
    /// <summary>
    /// Second-prize focus key, shaped like its siblings in the other activities.
    /// </summary>
    public const string Easter_FocusLotterySecondPrize = "Easter_FocusLotterySecondPrize";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Easter_BuyPackSuccess = "Easter_BuyPackSuccess";
    #endregion

    #region 十月万圣节
    /// <summary>
    /// Starts the Hallowmas_ keys, which mirror the Christmas_ list up to the draw keys.
    /// </summary>
    public const string Hallowmas_ActivityStateChange = "Hallowmas_ActivityStateChange";
    /// <summary>
    /// Lowercase d. Hallowmas_CountDownChange three lines down is a different string.
    /// </summary>
    public const string Hallowmas_CountdownChange = "Hallowmas_CountdownChange";
    public const string Hallowmas_TabChanged = "Hallowmas_TabChanged";
    public const string Hallowmas_BuyPackSuccess = "Hallowmas_BuyPackSuccess";
    /// <summary>
    /// Differs from Hallowmas_CountdownChange above only by the capital D, so the two are separate
    /// events under exact comparison.
    /// </summary>
    public const string Hallowmas_CountDownChange = "Hallowmas_CountDownChange";
    public const string Hallowmas_BuyReturnPackSuccess = "Hallowmas_BuyReturnPackSuccess";
    public const string Hallowmas_PassExp_Change = "Hallowmas_PassExp_Change";
    public const string Hallowmas_Buy_PassExp = "Hallowmas_Buy_PassExp";
    public const string Hallowmas_PassLevel_Change = "Hallowmas_PassLevel_Change";
    public const string Hallowmas_GetPassReward = "Hallowmas_GetPassReward";
    public const string Hallowmas_BuyPassVip = "Hallowmas_BuyPassVip";
    public const string Hallowmas_PassTask_Update = "Hallowmas_PassTask_Update";
    public const string Hallowmas_PassTask_GetReward = "Hallowmas_PassTask_GetReward";
    /// <summary>
    /// The Hallowmas counter is named Candies.
    /// </summary>
    public const string Hallowmas_CandiesCountChanged = "Hallowmas_CandiesCountChanged";
    public const string Hallowmas_LotteryDrawCountChanged = "Hallowmas_LotteryDrawCountChanged";
    public const string Hallowmas_StartDrawing = "Hallowmas_StartDrawing";
    public const string Hallowmas_EndDrawing = "Hallowmas_EndDrawing";
    public const string Hallowmas_ReceiveTotalReward = "Hallowmas_ReceiveTotalReward";
    public const string Hallowmas_ReceiveBigPrize = "Hallowmas_ReceiveBigPrize";
    /// <summary>
    /// Uses FocusBigPrize with no Pass or Lottery word. Christmas has separate pass and lottery
    /// focus keys.
    /// </summary>
    public const string Hallowmas_FocusBigPrize = "Hallowmas_FocusBigPrize";
    /// <summary>
    /// The value keeps the spelling Acitivity.
    /// </summary>
    public const string Hallowmas_AcitivityEndRewardGet = "Hallowmas_AcitivityEndRewardGet";
    /// <summary>
    /// Pet reward focus key, also present under Thanksgiving_.
    /// </summary>
    public const string Hallowmas_FocusPetReward = "Hallowmas_FocusPetReward";
    #endregion

    #region 母亲节
    /// <summary>
    /// Starts the MothersDay_ keys, which parallel the Easter_ and BirthdayOne_ lists.
    /// </summary>
    public const string MothersDay_StateChanged = "MothersDay_StateChanged";
    public const string MothersDay_CountDownChanged = "MothersDay_CountDownChanged";
    public const string MothersDay_TotalRewardChanged = "MothersDay_TotalRewardChanged";
    public const string MothersDay_PassLevelChanged = "MothersDay_PassLevelChanged";
    public const string MothersDay_PassExpChanged = "MothersDay_PassExpChanged";
    public const string MothersDay_PassRewardChanged = "MothersDay_PassRewardChanged";
    public const string MothersDay_FocusPassBigPrize = "MothersDay_FocusPassBigPrize";
    public const string MothersDay_PassVipStateChanged = "MothersDay_PassVipStateChanged";
    public const string MothersDay_TaskStateChanged = "MothersDay_TaskStateChanged";
    public const string MothersDay_TaskRewardChanged = "MothersDay_TaskRewardChanged";
    /// <summary>
    /// The Mother's Day counter is named Carnation.
    /// </summary>
    public const string MothersDay_CarnationCountChanged = "MothersDay_CarnationCountChanged";
    public const string MothersDay_LotteryDrawCountChanged = "MothersDay_LotteryDrawCountChanged";
    public const string MothersDay_LotteryRewardChanged = "MothersDay_LotteryRewardChanged";
    /// <summary>
    /// Receive and focus keys for the lottery big prize, on this line and the next, are separate
    /// strings.
    /// </summary>
    public const string MothersDay_ReceiveLotteryBigPrize = "MothersDay_ReceiveLotteryBigPrize";
    public const string MothersDay_FocusLotteryBigPrize = "MothersDay_FocusLotteryBigPrize";
    public const string MothersDay_FocusLotterySecondPrize = "MothersDay_FocusLotterySecondPrize";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string MothersDay_BuyPackSuccess = "MothersDay_BuyPackSuccess";
    #endregion

    #region 新年春节
    /// <summary>
    /// Starts the NewYear_ keys. Their suffixes often drop the underscore used elsewhere, for
    /// example PassLevelChange rather than PassLevel_Change.
    /// </summary>
    public const string NewYear_ActivityStateChange = "NewYear_ActivityStateChange";
    public const string NewYear_CountdownChange = "NewYear_CountdownChange";
    public const string NewYear_TabChanged = "NewYear_TabChanged";
    /// <summary>
    /// The value keeps the spelling Acitivity.
    /// </summary>
    public const string NewYear_AcitivityEndRewardGet = "NewYear_AcitivityEndRewardGet";
    public const string NewYear_BuyPassVip = "NewYear_BuyPassVip";
    /// <summary>
    /// No underscore before Change, unlike Christmas_PassLevel_Change.
    /// </summary>
    public const string NewYear_PassLevelChange = "NewYear_PassLevelChange";
    public const string NewYear_PassExpChange = "NewYear_PassExpChange";
    /// <summary>
    /// Named BuyPassExp here. Christmas, Hallowmas and Thanksgiving use Buy_PassExp.
    /// </summary>
    public const string NewYear_BuyPassExp = "NewYear_BuyPassExp";
    public const string NewYear_GetPassReward = "NewYear_GetPassReward";
    public const string NewYear_FocusPassBigPrize = "NewYear_FocusPassBigPrize";
    /// <summary>
    /// Task keys here are TaskUpdate and TaskGetReward, not the PassTask_ forms of other
    /// activities.
    /// </summary>
    public const string NewYear_TaskUpdate = "NewYear_TaskUpdate";
    public const string NewYear_TaskGetReward = "NewYear_TaskGetReward";
    /// <summary>
    /// Start and end drawing keys, as in the other activity regions.
    /// </summary>
    public const string NewYear_StartDrawing = "NewYear_StartDrawing";
    public const string NewYear_EndDrawing = "NewYear_EndDrawing";
    public const string NewYear_LotteryDrawCountChanged = "NewYear_LotteryDrawCountChanged";
    /// <summary>
    /// The New Year counter is named Ingot.
    /// </summary>
    public const string NewYear_IngotCountChanged = "NewYear_IngotCountChanged";
    public const string NewYear_ReceiveTotalReward = "NewYear_ReceiveTotalReward";
    public const string NewYear_ReceiveLotteryBigPrize = "NewYear_ReceiveLotteryBigPrize";
    public const string NewYear_FocusLotteryBigPrize = "NewYear_FocusLotteryBigPrize";
    public const string NewYear_FocusLotterySecondPrize = "NewYear_FocusLotterySecondPrize";
    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string NewYear_BuyPackSuccess = "NewYear_BuyPackSuccess";
    #endregion

    #region 产品偏好投票
    /// <summary>
    /// Countdown and state keys for the preference vote are separate strings.
    /// </summary>
    public const string Event_ProductPrefer_CountDown = "Event_ProductPrefer_CountDown";
    /// <summary>
    /// State key for the preference vote.
    /// </summary>
    public const string Event_ProductPrefer_StateChange = "Event_ProductPrefer_StateChange";
    #endregion

    #region 回归奖励
    /// <summary>
    /// Has no Event_ prefix, unlike the rest of this region.
    /// </summary>
    public const string ReturnReward_BuyReturnPackSuccess = "ReturnReward_BuyReturnPackSuccess";
    /// <summary>
    /// State and countdown keys for return rewards, on this line and the next.
    /// </summary>
    public const string Event_ReturnReward_StateChange = "Event_ReturnReward_StateChange";
    public const string Event_ReturnReward_CountDown = "Event_ReturnReward_CountDown";
    /// <summary>
    /// The sign-in data and sign-in countdown keys here have no ReturnReward_ word. They are still
    /// distinct from Event_SignInStatusChanged and its siblings.
    /// </summary>
    public const string Event_SignInData_Change = "Event_SignInData_Change";
    /// <summary>
    /// Countdown key for sign-in.
    /// </summary>
    public const string Event_SignInCountDown_Change = "Event_SignInCountDown_Change";
    /// <summary>
    /// Task reward and points reward keys, on this line and the next, are separate.
    /// </summary>
    public const string Event_ReturnReward_OnGetTaskReward = "Event_ReturnReward_OnGetTaskReward";
    public const string Event_ReturnReward_OnGetPointsReward = "Event_ReturnReward_OnGetPointsReward";
    /// <summary>
    /// Task update key for return rewards.
    /// </summary>
    public const string Event_ReturnReward_OnTaskUpdate = "Event_ReturnReward_OnTaskUpdate";
    #endregion

    #region 7日签到
    /// <summary>
    /// Separate from Event_DailyTask_StateChange, which has the same StateChange suffix.
    /// </summary>
    public const string Event_SevenDayTask_StateChange = "Event_SevenDayTask_StateChange";

    /// <summary>
    /// 领取积分奖励
    /// </summary>
    public const string Event_SevenDay_OnGetPoints = "Event_SevenDay_OnGetPoints";

    /// <summary>
    /// 领取积分奖励
    /// </summary>
    public const string Event_SevenDay_OnGetPointsReward = "Event_SevenDay_OnGetPointsReward";

    /// <summary>
    /// The two constants above carry the same summary text but different values, OnGetPoints and
    /// OnGetPointsReward. Use the constant that matches what the listener registered.
    /// </summary>
    public const string Event_SevenDay_CountDown = "Event_SevenDay_CountDown";

    /// <summary>
    /// 领取最后一天大奖
    /// </summary>
    public const string Evene_SevenDay_OnEndGetReward = "Evene_SevenDay_OnEndGetReward";

    /// <summary>
    /// Separate from the end-reward key above, whose name and value begin with Evene_.
    /// </summary>
    public const string Event_SevenDay_OnEnd = "Event_SevenDay_OnEnd";

    /// <summary>
    /// A plain key whose value matches its name.
    /// </summary>
    public const string Event_SevenDay_BigRewardCanGet = "Event_SevenDay_BigRewardCanGet";
    #endregion

    #region 累充转盘
    /// <summary>
    /// The slot machine keys keep an Event_OnSlotMachine_ prefix. The discount status, unlock
    /// multiple and cost prop keys are distinct strings.
    /// </summary>
    public const string Event_OnSlotMachine_DiscountStatusChange = "Event_OnSlotMachine_DiscountStatusChange";
    public const string Event_OnSlotMachine_UnlockMultiple = "Event_OnSlotMachine_UnlockMultiple";
    /// <summary>
    /// Cost prop key for the slot machine.
    /// </summary>
    public const string Event_OnSlotMachine_CostProp = "Event_OnSlotMachine_CostProp";
    #endregion
  
    #region 累充排位
    /// <summary>
    /// 轮转，换排位时期
    /// </summary>
    public const string Event_OnSlotMachine_RankDuringChange = "Event_OnSlotMachine_RankDuringChange";

    /// <summary>
    /// 区域排名变化
    /// </summary>
    public const string Event_OnSlotMachineRank_Change = "Event_OnSlotMachineRank_Change";

    /// <summary>
    /// 折扣倒计时
    /// </summary>
    public const string Event_OnSlotMachineDiscount_CountDown = "Event_OnSlotMachineDiscount_CountDown";

    /// <summary>
    /// 排位倒计时
    /// </summary>
    public const string Event_OnSlotMachineRank_CountDown = "Event_OnSlotMachineRank_CountDown";

    /// <summary>
    /// 领取排位奖励
    /// </summary>
    public const string Event_OnSlotMachineRank_GetReward = "Event_OnSlotMachineRank_GetReward";

    /// <summary>
    /// 机率按钮点击
    /// </summary>
    public const string Event_OnSlotMachineRateButtonClick = "Event_OnSlotMachineRateButtonClick";
    #endregion

    #region 冲刺活动
    //积分变化
    public const string SprintAct_RankScore_Change = "SprintAct_RankScore_Change";
    //积分分段
    public const string SprintAct_RankScore_Distribute = "SprintAct_RankScore_Distribute";

    //任务轮次变化
    public const string SprintAct_TaskCircle_Change = "SprintAct_TaskCircle_Change";

    //赛季变化
    public const string SprintAct_Season_Change = "SprintAct_Season_Change";

    //赛季奖励的红点刷新
    public const string SprintAct_HasSeasonReward_Change = "SprintAct_HasSeasonReward_Change";

    //冲刺状态变化
    public const string SprintAct_State_Change = "SprintAct_State_Change";

    //任务更新
    public const string SprintAct_Task_UpdateChange = "SprintAct_Task_UpdateChange";
    //任务领取奖励
    public const string SprintAct_Task_GetReward = "SprintAct_Task_GetReward";
    //轮次领取奖励
    public const string SprintAct_Circle_GetReward = "SprintAct_Circle_GetReward";
    //状态变化的时间倒数
    public const string SprintAct_State_CountDown = "SprintAct_State_CountDown";

    //冲刺的礼包购买成功
    public const string SprintAct_GiftBuy_Success = "SprintAct_GiftBuy_Success";

    //冲刺的订单转化
    public const string SprintAct_Convert_Success = "SprintAct_Convert_Success";

    /// <summary>
    /// Its value matches its name. Unlike the other keys in this region, it has no comment above
    /// it.
    /// </summary>
    public const string SprintAct_Prop_Change = "SprintAct_Prop_Change";

	#endregion

	#region 雕像 

	///能会领取的钻石数量变化
	public const string Statue_CanGetDiamondCountChange = "Statue_CanGetDiamondCountChange";

	#endregion

	#region 感恩节
	/// <summary>
	/// Starts the Thanksgiving_ keys, which mirror the Hallowmas_ list.
	/// </summary>
	public const string Thanksgiving_ActivityStateChange = "Thanksgiving_ActivityStateChange";
    /// <summary>
    /// Lowercase d. Thanksgiving_CountDownChange three lines down is a different string.
    /// </summary>
    public const string Thanksgiving_CountdownChange = "Thanksgiving_CountdownChange";
    public const string Thanksgiving_TabChanged = "Thanksgiving_TabChanged";
    public const string Thanksgiving_BuyPackSuccess = "Thanksgiving_BuyPackSuccess";
    /// <summary>
    /// Differs from Thanksgiving_CountdownChange above only by the capital D, so exact string
    /// matching treats them as two events.
    /// </summary>
    public const string Thanksgiving_CountDownChange = "Thanksgiving_CountDownChange";
    public const string Thanksgiving_BuyReturnPackSuccess = "Thanksgiving_BuyReturnPackSuccess";
    public const string Thanksgiving_PassExp_Change = "Thanksgiving_PassExp_Change";
    public const string Thanksgiving_Buy_PassExp = "Thanksgiving_Buy_PassExp";
    public const string Thanksgiving_PassLevel_Change = "Thanksgiving_PassLevel_Change";
    public const string Thanksgiving_GetPassReward = "Thanksgiving_GetPassReward";
    public const string Thanksgiving_BuyPassVip = "Thanksgiving_BuyPassVip";
    public const string Thanksgiving_PassTask_Update = "Thanksgiving_PassTask_Update";
    public const string Thanksgiving_PassTask_GetReward = "Thanksgiving_PassTask_GetReward";
    /// <summary>
    /// The Thanksgiving counter is named Wheat.
    /// </summary>
    public const string Thanksgiving_WheatCountChanged = "Thanksgiving_WheatCountChanged";
    public const string Thanksgiving_LotteryDrawCountChanged = "Thanksgiving_LotteryDrawCountChanged";
    public const string Thanksgiving_StartDrawing = "Thanksgiving_StartDrawing";
    public const string Thanksgiving_EndDrawing = "Thanksgiving_EndDrawing";
    public const string Thanksgiving_ReceiveTotalReward = "Thanksgiving_ReceiveTotalReward";
    public const string Thanksgiving_ReceiveBigPrize = "Thanksgiving_ReceiveBigPrize";
    /// <summary>
    /// Uses FocusBigPrize with no Pass or Lottery word, as in the Hallowmas_ list.
    /// </summary>
    public const string Thanksgiving_FocusBigPrize = "Thanksgiving_FocusBigPrize";
    /// <summary>
    /// The value keeps the spelling Acitivity.
    /// </summary>
    public const string Thanksgiving_AcitivityEndRewardGet = "Thanksgiving_AcitivityEndRewardGet";
    /// <summary>
    /// Pet reward focus key, also present under Hallowmas_.
    /// </summary>
    public const string Thanksgiving_FocusPetReward = "Thanksgiving_FocusPetReward";
    #endregion

    #region 情人节
    /// <summary>
    /// Starts the ValentinesDay_ keys. The rose and invite keys parallel the Christmas_Tree and
    /// BirthdayOne_ rose keys under this prefix.
    /// </summary>
    public const string ValentinesDay_ActivityStateChange = "ValentinesDay_ActivityStateChange";
    public const string ValentinesDay_CountdownChange = "ValentinesDay_CountdownChange";
    /// <summary>
    /// The value keeps the spelling Acitivity.
    /// </summary>
    public const string ValentinesDay_AcitivityEndRewardGet = "ValentinesDay_AcitivityEndRewardGet";
    /// <summary>
    /// Named TabChange here, where Christmas and Hallowmas use TabChanged.
    /// </summary>
    public const string ValentinesDay_TabChange = "ValentinesDay_TabChange";
    /// <summary>
    /// Personal and global rose keys mirror those under BirthdayOne_.
    /// </summary>
    public const string ValentinesDay_PersonalRoseChanged = "ValentinesDay_PersonalRoseChanged";
    public const string ValentinesDay_PersonalRewardGet = "ValentinesDay_PersonalRewardGet";
    /// <summary>
    /// Global counterpart of the personal rose key.
    /// </summary>
    public const string ValentinesDay_GlobalRoseChanged = "ValentinesDay_GlobalRoseChanged";
    public const string ValentinesDay_GlobalRewardGet = "ValentinesDay_GlobalRewardGet";
    /// <summary>
    /// Same LeftAwardGet suffix as BirthdayOne_ and Christmas_Tree.
    /// </summary>
    public const string ValentinesDay_LeftAwardGet = "ValentinesDay_LeftAwardGet";
    /// <summary>
    /// The invite keys mirror the Christmas_TreeInvite keys.
    /// </summary>
    public const string ValentinesDay_InviteCountChanged = "ValentinesDay_InviteCountChanged";
    public const string ValentinesDay_InviteNewRewardGet = "ValentinesDay_InviteNewRewardGet";
    public const string ValentinesDay_InviteInfoUpdate = "ValentinesDay_InviteInfoUpdate";
    /// <summary>
    /// Last invite key. Its value matches its name.
    /// </summary>
    public const string ValentinesDay_InviteAwardGet = "ValentinesDay_InviteAwardGet";
    #endregion

}
