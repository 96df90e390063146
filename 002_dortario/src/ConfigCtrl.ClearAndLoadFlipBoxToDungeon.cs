/*
 * Releases and rebuilds the parsed configuration tables that ConfigCtrl holds. ClearConfigs sets
 * each cached table field, plus m_UI_Attribute, to null so this class no longer keeps the old
 * arrays reachable. The static InitData_ methods, from Data_FlipBoxAward through
 * Data_Dungeon_Const, each fetch one asset under Assets/ResBundles/Configs through LoadAssetText
 * and turn every element it returns into one record of the matching type. The loaders share no
 * state and store nothing; they return new arrays, so the caller must assign the results to the
 * fields that ClearConfigs empties. No call order is enforced between clearing and loading, and
 * after a clear the fields read as null until something assigns them again.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class ConfigCtrl : BaseCtrl
{
    /// <summary>
    /// Drops this instance's references to every cached config table by assigning null, field by
    /// field. It has no access modifier, so it is private and only code in ConfigCtrl's parts can
    /// call it. It frees no resources itself; the old arrays become collectable only if nothing
    /// else still references them. Any code that reads one of these fields after this call and
    /// before a reload gets null, so a lookup must reload or null-check first. When a new table
    /// field is added to the class, it has to be added here too, or its old data survives a clear.
    /// </summary>
    void ClearConfigs()
    {
        // The order only follows the table families: flip box, AB test, warehouse, sprint
        // activity, pet, orders, boxes, dungeon and so on. No field depends on another being
        // cleared first, so lines can be reordered without changing behaviour.
        m_Data_FlipBoxAward = null;
        m_Data_FlipBoxCfg = null;
        m_Data_ABTest = null;
        m_Data_Warehouse = null;
        m_Data_SprintAct_Robot = null;
        m_Data_SprintAct = null;
        m_Data_SprintAct_Circle = null;
        m_Data_SprintAct_Consts = null;
        m_Data_SprintAct_Convert = null;
        m_Data_SprintAct_Gift = null;
        m_Data_SprintAct_Rank = null;
        m_Data_SprintAct_Task = null;
        m_Data_Pet = null;
        m_Data_Pet_Chest = null;
        m_Data_Pet_CombatAttr = null;
        m_Data_Pet_Const = null;
        m_Data_Pet_Lv = null;
        m_Data_Pet_LvAttr = null;
        m_Data_Pet_QualityAttr = null;
        m_Data_Pet_SkillAttack = null;
        m_Data_Pet_SkillHeal = null;
        m_Data_Pet_SkillPoison = null;
        m_Data_Normal = null;
        m_Data_GatheringPoint = null;
        m_Data_Rawmaterial = null;
        m_Data_Order_Const = null;
        m_Data_Order_Role = null;
        m_Data_Order_Special = null;
        m_Data_Order_Vip = null;
        m_Data_BlueprintBoxDetail = null;
        m_Data_GameProps = null;
        m_Data_GameProps_Const = null;
        m_Data_GamePropsQuality = null;
        m_Data_GamePropUnlock = null;
        m_Data_OperationBox = null;
        m_Data_PetBoxDetail = null;
        m_Data_PropBoxDetail = null;
        m_Data_RuneBoxDetail = null;
        m_Data_SkinPackDetail = null;
        m_Data_SupervisorBoxDetail = null;
        m_Data_Statue = null;
        // The dungeon fields cleared here line up with the Data_Dungeon and Data_Dungeon_Const
        // loaders at the end of this file. Nulling them does not run those loaders again.
        m_Data_Dungeon = null;
        m_Data_Dungeon_Const = null;
        m_Data_Dungeon1 = null;
        m_Data_Dungeon1_RewardPool = null;
        m_Data_Dungeon1Reward = null;
        m_Data_Dungeon2 = null;
        m_Data_Dungeon2_Boss = null;
        m_Data_EasterConst = null;
        m_Data_EasterPack = null;
        m_Data_EasterPass = null;
        m_Data_EasterSpin = null;
        m_Data_EasterSpinCumReward = null;
        m_Data_EasterTask = null;
        m_Data_PropCheck = null;
        m_Data_Ads = null;
        m_Data_Ads_Buy = null;
        m_Data_Ads_Const = null;
        m_Data_Ads_UpgradeProp = null;
        m_Data_AdsLimit = null;
        m_Data_Monster = null;
        m_Data_Thanksgiving_Const = null;
        m_Data_ThanksgivingLotteryItem = null;
        m_Data_ThanksgivingLotteryTotal = null;
        m_Data_ThanksgivingPack = null;
        m_Data_ThanksgivingPassLevel = null;
        m_Data_ThanksgivingPassTask = null;
        m_Data_Adventurer = null;
        m_Data_ReturnReward_Const = null;
        m_Data_ReturnReward_Task = null;
        m_Data_ReturnRewardPack = null;
        m_Data_ReturnRewardPoints = null;
        m_Data_ReturnRewardSignIn = null;
        m_Data_ActivityPass = null;
        m_Data_ActivityPass_Reward = null;
        m_Data_ActivityPassConst = null;
        m_Data_ZombieTD_Const = null;
        m_Data_ZombieTDLevel = null;
        m_Data_Story = null;
        m_Data_Reward = null;
        m_Data_Reward_Blueprint = null;
        m_Data_Arena = null;
        m_Data_Arena_Const = null;
        m_Data_Arena_Milestone = null;
        m_Data_Arena_Reward = null;
        m_Data_Arena_Score_Calculate = null;
        m_Data_Arena_Task = null;
        m_Data_Arena_Robot = null;
        m_Data_Arena_Robot_Name = null;
        m_Data_Supervisor = null;
        m_Data_SupervisorCommonDraw = null;
        m_Data_SupervisorConst = null;
        m_Data_SupervisorDrawlPool = null;
        m_Data_SupervisorDrawPack = null;
        m_Data_SupervisorGrowthPack = null;
        m_Data_SupervisorLevel = null;
        m_Data_SupervisorPassLevel = null;
        m_Data_SupervisorPassTask = null;
        m_Data_SupervisorPiecePropPack = null;
        m_Data_SupervisorRateUpPool = null;
        m_Data_SupervisorSkillBase = null;
        m_Data_SupervisorSkillLevel = null;
        m_Data_SupervisorStar = null;
        m_Data_Manager = null;
        m_Data_ManagerQuality = null;
        m_Data_ManagerUpgrade = null;
        m_Data_Role = null;
        m_Data_Unit = null;
        m_Data_Technology_Upgrade = null;
        m_Data_TechnologyBuff = null;
        m_Data_CumulativePay = null;
        m_Data_CumulativePay_Const = null;
        m_Data_CumulativePay_Reward = null;
        m_Data_SlotMachine = null;
        m_Data_SlotMachine_CheckType = null;
        m_Data_SlotMachine_Design = null;
        m_Data_SlotMachine_Discount = null;
        m_Data_SlotMachineReward = null;
        m_Data_FreeReward = null;
        m_Data_MothersDayConst = null;
        m_Data_MothersDayLotteryItem = null;
        m_Data_MothersDayLotteryReward = null;
        m_Data_MothersDayPack = null;
        m_Data_MothersDayPass = null;
        m_Data_MothersDayTask = null;
        m_Data_WeeklyRank_Const = null;
        m_Data_WeeklyRank_Rank = null;
        m_Data_WeeklyRank_Robot = null;
        m_Data_WeeklyRank_Robot_Avatar = null;
        m_Data_WeeklyRank_Robot_Chase = null;
        m_Data_WeeklyRank_Robot_GrowRate = null;
        m_Data_DailyReward = null;
        m_Data_DailyTask = null;
        m_Data_WeeklyReward = null;
        m_Data_BlindBox = null;
        m_Data_Skin_Quality = null;
        m_Data_SignInReward = null;
        m_Data_ValentinesDayConst = null;
        m_Data_ValentinesDayGlobal = null;
        m_Data_ValentinesDayGrowthType = null;
        m_Data_ValentinesDayInvite = null;
        m_Data_ValentinesDayPersonal = null;
        m_Data_Flag = null;
        m_Data_Flag_Lv = null;
        m_Data_Flag_LvAttr = null;
        m_Data_Flag_Rank = null;
        m_Data_Flag_RankAttr = null;
        m_Data_MainTask = null;
        m_Data_TaskType = null;
        m_Data_ChannelPay_Const = null;
        m_Data_ChannelPay_Reward = null;
        m_Data_WorldBoss_Robot = null;
        m_Data_WolrdBoss_Reward = null;
        m_Data_WorldBoss = null;
        m_Data_WorldBoss_Boss = null;
        m_Data_WorldBoss_Boss_RewardPool = null;
        m_Data_WorldBoss_Const = null;
        m_Data_WorldBoss_PackShop = null;
        m_Data_WorldBoss_Store = null;
        m_Data_StoreBase = null;
        m_Data_StoreBase_ABTest = null;
        m_Data_StoreBase_OfficialWebsite = null;
        m_Data_ActivityStoreChild = null;
        m_Data_Store_Const = null;
        m_Data_StoreBlackFriday = null;
        m_Data_StoreChest = null;
        m_Data_StoreCombination_Arena = null;
        m_Data_StoreCombination_Flag = null;
        m_Data_StoreCombination_Helment = null;
        m_Data_StoreCombination_NewPlayer = null;
        m_Data_StoreCombination_Pet = null;
        m_Data_StoreCombination_Sholve = null;
        m_Data_StoreConsumables = null;
        m_Data_StoreFreeProp = null;
        m_Data_StorePage = null;
        m_Data_StorePushPack = null;
        m_Data_StoreRepetition_Child = null;
        m_Data_StoreRepetition_OnSale = null;
        m_Data_StoreSpecialPack = null;
        m_Data_StoreSubPage = null;
        m_Data_ChristmasTree_Const = null;
        m_Data_ChristmasTree_Invite = null;
        m_Data_ChristmasTree_Personal = null;
        m_Data_ChristmasTree_Progress = null;
        m_Data_ChristmasTree_Server = null;
        m_Data_Christmas_Const = null;
        m_Data_ChristmasLotteryItem = null;
        m_Data_ChristmasLotteryTotal = null;
        m_Data_ChristmasPack = null;
        m_Data_ChristmasPassLevel = null;
        m_Data_ChristmasPassTask = null;
        m_Data_TerrainUpgrade = null;
        m_Data_TerrainUpgradeType = null;
        m_Data_TerrainCfg = null;
        m_Data_TerrainChapter = null;
        m_Data_TerrainUnlockSystem = null;
        m_Data_Device_Activity_KeypointLv = null;
        m_Data_Device_Lvl = null;
        m_Data_Device_Lvl_1 = null;
        m_Data_Device_Lvl_Act1 = null;
        m_Data_Device_Lvl_Act2 = null;
        m_Data_Device_Lvl_Act3 = null;
        m_Data_Device_Lvl_Act4 = null;
        m_Data_Device_Lvl_Act5 = null;
        m_Data_Device_Lvl_Act6 = null;
        m_Data_Device_Lvl_Act7 = null;
        m_Data_Device_Lvl_Act8 = null;
        m_Data_Device_Lvl_Act9 = null;
        m_Data_Device_Rank = null;
        m_Data_Device_Star = null;
        m_Data_Device_Act = null;
        m_Data_Device_Renovate = null;
        m_Data_Device = null;
        m_Data_Device_Table = null;
        m_Data_Product = null;
        m_Data_AutoBuildCost = null;
        m_Data_Blueprint_BuildOrDecompose = null;
        m_Data_Blueprint_Directional = null;
        m_Data_Blueprint_GearLv = null;
        m_Data_Blueprint_Quality = null;
        m_Data_Blueprint_QualityWeight = null;
        m_Data_Blueprint_Random = null;
        m_Data_Gear = null;
        m_Data_Gear_Affix = null;
        m_Data_Gear_AffixAttr = null;
        m_Data_Gear_Attr = null;
        m_Data_Gear_DressedSlot = null;
        m_Data_Gear_Quality = null;
        m_Data_EffectRes = null;
        m_Data_PassLevel = null;
        m_Data_PassList = null;
        m_Data_PassTask = null;
        // The only field in this list without the m_Data_ prefix, but it is cleared the same way.
        // Anything that reads it must expect null after ClearConfigs runs.
        m_UI_Attribute = null;
        m_Data_Vip = null;
        m_Data_HallowLotteryItem = null;
        m_Data_HallowLotteryTotalItem = null;
        m_Data_Hallowmas_Const = null;
        m_Data_HallowmasBossRankingReward = null;
        m_Data_HallowmasPack = null;
        m_Data_HallowmasPassLevel = null;
        m_Data_HallowPassTask = null;
        m_Data_Loot_Const = null;
        m_Data_Loot_EachLoot = null;
        m_Data_Loot_EquipLv = null;
        m_Data_Loot_QualityWeight = null;
        m_Data_Loot_ShovelCost = null;
        m_Data_Shop_Const = null;
        m_Data_Shop_Lv = null;
        m_Data_Shop_ProficiencyLv = null;
        m_Data_Shop_Rank = null;
        m_Data_Shop_Rank_Task = null;
        m_Data_WeaponType = null;
        m_Data_Player_Avatar = null;
        m_Data_Player_Const = null;
        m_Data_Player_Relation = null;
        m_Data_Player_Role = null;
        m_Data_Player_Role_Lv = null;
        m_Data_Player_Role_Reward = null;
        m_Data_ActSavingPot = null;
        m_Data_SavingPot = null;
        m_Data_SavingPot_Const = null;
        m_Data_Turntable_Const = null;
        m_Data_Turntable_Reward = null;
        m_Data_NewYear_Const = null;
        m_Data_NewYearLotteryItem = null;
        m_Data_NewYearLotteryTotalItem = null;
        m_Data_NewYearPack = null;
        m_Data_NewYearPass = null;
        m_Data_NewYearTask = null;
        m_Data_SevenDayPointsReward = null;
        m_Data_SevenDayTask = null;
        m_Data_SystemDefine = null;
        m_Data_SystemStatus = null;
        m_Data_Employee = null;
        m_Data_Guide = null;
        m_Data_Guide_Face = null;
        m_Data_Guide_Role = null;
        m_Data_Guide_Task = null;
        m_Data_Guide_Task_Phase = null;
        m_Data_Language = null;
        m_Data_ActGrowthPack = null;
        m_Data_ActGrowthPackUnlockType = null;
        m_Data_ActSlotMachineRankDuring = null;
        m_Data_ActSlotMachineRankNpcInfo = null;
        m_Data_ActSlotMachineRankReward = null;
        m_Data_ActivityRankDoorsill = null;
        m_Data_ActivityTerrain = null;
        m_Data_ActivityTerrainRank = null;
        m_Data_ActTern_SystemStatus = null;
        m_Data_ActBundle_Bundle = null;
        m_Data_ActBundle_BundleGroup = null;
        m_Data_ActBundle_CheckType = null;
        m_Data_ActBundle_Const = null;
        m_Data_Activity_Robot = null;
        m_Data_Activity_Robot_Name = null;
        m_Data_ActMilestone = null;
        m_Data_Audio = null;
        m_Data_Coach = null;
        m_Data_MainTab = null;
        m_Data_BirthdayOneConst = null;
        m_Data_BirthdayOneLotteryItem = null;
        m_Data_BirthdayOneLotteryReward = null;
        m_Data_BirthdayOnePack = null;
        m_Data_BirthdayOnePass = null;
        m_Data_BirthdayOneTask = null;
        m_Data_BirthdayOneSignIn = null;
        m_Data_BirthdayOneSubmitConst = null;
        m_Data_BirthdayOneSubmitGlobal = null;
        m_Data_BirthdayOneSubmitGrowType = null;
        m_Data_BirthdayOneSubmitPersonal = null;
        m_Data_BirthdayOneTokenPack = null;
        m_Data_Bullet = null;
        m_Data_Battle_Boss = null;
        m_Data_Battle_Lv = null;
        m_Data_BaseEquip = null;
        m_Data_BaseEquip_DropGet = null;
        m_Data_BaseEquip_Lv = null;
        m_Data_BaseEquip_Lv_2 = null;
        m_Data_BaseEquip_Lv_3 = null;
        m_Data_Battle_Attribute = null;
        m_Data_AFK_BattleIncome = null;
        m_Data_AFK_BattleIncome_Const = null;
        m_Data_Player_Lv = null;
        m_Data_Player_Rank = null;
        m_Data_Tactical = null;
        m_Data_Tactical_AD = null;
        m_Data_Tactical_Chest = null;
        m_Data_Tactical_Const = null;
        m_Data_Tactical_Lv = null;
        m_Data_Tactical_Quality = null;
        m_Data_AdventurerType = null;
        m_Data_EquipQuality = null;
        m_Data_Equip = null;
        m_Data_Equip_SpineSlot = null;
        m_Data_EquipSlot = null;
        m_Data_CurrencyUI = null;
        m_Data_ActivityCombineGiftPack = null;
        // Last assignment in the clear. Any field left out of this list keeps its previous array
        // after ClearConfigs returns.
        m_Data_ActivtySuperGiftPack = null;
    }


    /// <summary>
    /// Builds the Data_FlipBoxAward table from its asset. It is static and touches no instance
    /// field, so calling it does not refill m_Data_FlipBoxAward. The caller has to assign the
    /// returned array. Each call allocates a new array and new records, so two calls give two
    /// separate arrays, even when the asset is unchanged.
    /// </summary>
    public static Data_FlipBoxAward[] InitData_FlipBoxAward()
    {
        // LoadAssetText gets the fixed asset path; the file name matches the record type, which
        // holds for every loader in this file. If it returns null, reading lines.Length on the
        // next line throws NullReferenceException, and no array is returned.
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_FlipBoxAward.txt");
        // The result is sized to the element count, so it holds exactly one record per element,
        // with no spare slots and no filtering. For example, three returned elements give an array
        // of length 3.
        var configs = new Data_FlipBoxAward[lines.Length];
        // When the asset yields zero elements, the loop body never runs and an empty array, not
        // null, is returned. Callers can iterate the result without a null check in that case.
        for (var i = 0; i < lines.Length; i++)
        {
            // Record i is built from element i, so the table keeps the asset's order. In the
            // three-element example, configs[0], configs[1] and configs[2] come from lines[0],
            // lines[1] and lines[2]. If a constructor throws, the exception leaves the method and
            // the partly filled array is discarded.
            configs[i] = new Data_FlipBoxAward(lines[i]);
        }
        // The array is returned without being cached, so caching is up to the caller.
        return configs;
    }


    /// <summary>
    /// Loads Data_FlipBoxCfg.txt into a Data_FlipBoxCfg array with one record per element, in asset
    /// order. Like the loader above, it stores nothing on the instance, and an empty asset gives an
    /// empty array.
    /// </summary>
    public static Data_FlipBoxCfg[] InitData_FlipBoxCfg()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_FlipBoxCfg.txt");
        var configs = new Data_FlipBoxCfg[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_FlipBoxCfg(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Produces the Data_ABTest table. Position i in the result matches element i of the asset, so
    /// any code that indexes this table by row position depends on the order of rows in the asset.
    /// </summary>
    public static Data_ABTest[] InitData_ABTest()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_ABTest.txt");
        var configs = new Data_ABTest[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_ABTest(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds Data_Warehouse records from Data_Warehouse.txt. The result length always equals the
    /// number of elements LoadAssetText returns, so a table with zero rows comes back as a
    /// zero-length array.
    /// </summary>
    public static Data_Warehouse[] InitData_Warehouse()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Warehouse.txt");
        var configs = new Data_Warehouse[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Warehouse(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the sprint activity robot table. Parsing happens inside the Data_SprintAct_Robot
    /// constructor, one call per element, so any change to the row format only affects that
    /// constructor, not this loop.
    /// </summary>
    public static Data_SprintAct_Robot[] InitData_SprintAct_Robot()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct_Robot.txt");
        var configs = new Data_SprintAct_Robot[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct_Robot(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the main Data_SprintAct table. It is independent of the other sprint loaders around
    /// it, so they can be called in any order, or on their own.
    /// </summary>
    public static Data_SprintAct[] InitData_SprintAct()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct.txt");
        var configs = new Data_SprintAct[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Returns a new Data_SprintAct_Circle array on every call. The loop is the same as in the
    /// other loaders, so a change to how rows are read has to be made in each of them.
    /// </summary>
    public static Data_SprintAct_Circle[] InitData_SprintAct_Circle()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct_Circle.txt");
        var configs = new Data_SprintAct_Circle[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct_Circle(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the Data_SprintAct_Consts table. Even a constants table comes back as an array with
    /// one record per element, so callers pick the entry they need from the array.
    /// </summary>
    public static Data_SprintAct_Consts[] InitData_SprintAct_Consts()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct_Consts.txt");
        var configs = new Data_SprintAct_Consts[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct_Consts(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds Data_SprintAct_Convert records in asset order. A constructor failure on any row
    /// aborts the whole load, so the caller never sees a partial table.
    /// </summary>
    public static Data_SprintAct_Convert[] InitData_SprintAct_Convert()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct_Convert.txt");
        var configs = new Data_SprintAct_Convert[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct_Convert(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_SprintAct_Gift.txt. Because the method is static, it can be called without a
    /// ConfigCtrl instance, but then its result is not tied to any instance field.
    /// </summary>
    public static Data_SprintAct_Gift[] InitData_SprintAct_Gift()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct_Gift.txt");
        var configs = new Data_SprintAct_Gift[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct_Gift(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Produces the Data_SprintAct_Rank array, one record for each element returned for the rank
    /// asset, keeping the asset's row order.
    /// </summary>
    public static Data_SprintAct_Rank[] InitData_SprintAct_Rank()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct_Rank.txt");
        var configs = new Data_SprintAct_Rank[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct_Rank(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the sprint activity task table into a new Data_SprintAct_Task array, which the caller
    /// must keep, because this method keeps no reference to it.
    /// </summary>
    public static Data_SprintAct_Task[] InitData_SprintAct_Task()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SprintAct_Task.txt");
        var configs = new Data_SprintAct_Task[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SprintAct_Task(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the base Data_Pet table. The related pet tables below each load from their own asset,
    /// so loading this one does not load them.
    /// </summary>
    public static Data_Pet[] InitData_Pet()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet.txt");
        var configs = new Data_Pet[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_Pet_Chest records. An asset with no rows gives an empty array rather than null.
    /// </summary>
    public static Data_Pet_Chest[] InitData_Pet_Chest()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_Chest.txt");
        var configs = new Data_Pet_Chest[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_Chest(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Returns the Data_Pet_CombatAttr table. Each element is handed unchanged to the record
    /// constructor, and the loop does no validation of its own.
    /// </summary>
    public static Data_Pet_CombatAttr[] InitData_Pet_CombatAttr()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_CombatAttr.txt");
        var configs = new Data_Pet_CombatAttr[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_CombatAttr(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the pet constants asset into Data_Pet_Const records, one per element, indexed in the
    /// order LoadAssetText returns them.
    /// </summary>
    public static Data_Pet_Const[] InitData_Pet_Const()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_Const.txt");
        var configs = new Data_Pet_Const[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_Const(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the Data_Pet_Lv table. Row positions follow the asset exactly, so reordering rows in
    /// the asset changes which index each record has.
    /// </summary>
    public static Data_Pet_Lv[] InitData_Pet_Lv()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_Lv.txt");
        var configs = new Data_Pet_Lv[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_Lv(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_Pet_LvAttr.txt into a new array each call. Calling it twice builds every record
    /// twice.
    /// </summary>
    public static Data_Pet_LvAttr[] InitData_Pet_LvAttr()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_LvAttr.txt");
        var configs = new Data_Pet_LvAttr[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_LvAttr(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Produces Data_Pet_QualityAttr records. The array length equals the element count: for
    /// example, five elements give indices 0 through 4.
    /// </summary>
    public static Data_Pet_QualityAttr[] InitData_Pet_QualityAttr()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_QualityAttr.txt");
        var configs = new Data_Pet_QualityAttr[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_QualityAttr(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the pet attack skill table. If the asset cannot be read and LoadAssetText returns
    /// null, the failure surfaces here as a NullReferenceException.
    /// </summary>
    public static Data_Pet_SkillAttack[] InitData_Pet_SkillAttack()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_SkillAttack.txt");
        var configs = new Data_Pet_SkillAttack[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_SkillAttack(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds Data_Pet_SkillHeal records from their asset. It shares no state with the attack and
    /// poison skill loaders on either side.
    /// </summary>
    public static Data_Pet_SkillHeal[] InitData_Pet_SkillHeal()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_SkillHeal.txt");
        var configs = new Data_Pet_SkillHeal[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_SkillHeal(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_Pet_SkillPoison.txt. As with every loader here, the returned array is the only
    /// place the new records are held.
    /// </summary>
    public static Data_Pet_SkillPoison[] InitData_Pet_SkillPoison()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Pet_SkillPoison.txt");
        var configs = new Data_Pet_SkillPoison[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Pet_SkillPoison(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the Data_Normal table, one record per element, in asset order, with nothing cached.
    /// </summary>
    public static Data_Normal[] InitData_Normal()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Normal.txt");
        var configs = new Data_Normal[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Normal(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads gathering point records into a Data_GatheringPoint array that is sized before the loop
    /// and filled slot by slot.
    /// </summary>
    public static Data_GatheringPoint[] InitData_GatheringPoint()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_GatheringPoint.txt");
        var configs = new Data_GatheringPoint[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_GatheringPoint(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Returns the Data_Rawmaterial table. A failing row constructor stops the load and the
    /// exception reaches the caller.
    /// </summary>
    public static Data_Rawmaterial[] InitData_Rawmaterial()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Rawmaterial.txt");
        var configs = new Data_Rawmaterial[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Rawmaterial(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the order constants asset into Data_Order_Const records. The three order loaders that
    /// follow read their own separate assets.
    /// </summary>
    public static Data_Order_Const[] InitData_Order_Const()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Order_Const.txt");
        var configs = new Data_Order_Const[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Order_Const(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds Data_Order_Role records. Index i of the result always comes from element i of the
    /// asset.
    /// </summary>
    public static Data_Order_Role[] InitData_Order_Role()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Order_Role.txt");
        var configs = new Data_Order_Role[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Order_Role(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_Order_Special.txt into a new array. A zero-row asset gives a zero-length result.
    /// </summary>
    public static Data_Order_Special[] InitData_Order_Special()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Order_Special.txt");
        var configs = new Data_Order_Special[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Order_Special(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Produces the Data_Order_Vip table. It is static, so it leaves any instance's
    /// m_Data_Order_Vip unchanged.
    /// </summary>
    public static Data_Order_Vip[] InitData_Order_Vip()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Order_Vip.txt");
        var configs = new Data_Order_Vip[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Order_Vip(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the blueprint box detail table. Record construction is the only per-row work, so the
    /// load cost grows linearly with the number of rows.
    /// </summary>
    public static Data_BlueprintBoxDetail[] InitData_BlueprintBoxDetail()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_BlueprintBoxDetail.txt");
        var configs = new Data_BlueprintBoxDetail[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_BlueprintBoxDetail(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the Data_GameProps table from its asset, one record per element, keeping the original
    /// order.
    /// </summary>
    public static Data_GameProps[] InitData_GameProps()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_GameProps.txt");
        var configs = new Data_GameProps[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_GameProps(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads game prop constants into Data_GameProps_Const records. As with the other constants
    /// tables, every row becomes its own array entry.
    /// </summary>
    public static Data_GameProps_Const[] InitData_GameProps_Const()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_GameProps_Const.txt");
        var configs = new Data_GameProps_Const[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_GameProps_Const(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Returns Data_GamePropsQuality records. The array is new on each call, and this method keeps
    /// no copy.
    /// </summary>
    public static Data_GamePropsQuality[] InitData_GamePropsQuality()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_GamePropsQuality.txt");
        var configs = new Data_GamePropsQuality[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_GamePropsQuality(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_GamePropUnlock.txt. If the asset has no rows, callers get an empty array to
    /// iterate.
    /// </summary>
    public static Data_GamePropUnlock[] InitData_GamePropUnlock()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_GamePropUnlock.txt");
        var configs = new Data_GamePropUnlock[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_GamePropUnlock(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the Data_OperationBox table. A constructor exception on any element discards
    /// everything built so far in this call.
    /// </summary>
    public static Data_OperationBox[] InitData_OperationBox()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_OperationBox.txt");
        var configs = new Data_OperationBox[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_OperationBox(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads pet box details into a Data_PetBoxDetail array, one for each element returned, in
    /// matching order.
    /// </summary>
    public static Data_PetBoxDetail[] InitData_PetBoxDetail()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_PetBoxDetail.txt");
        var configs = new Data_PetBoxDetail[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_PetBoxDetail(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Produces the Data_PropBoxDetail table. Its path follows the same naming as the other
    /// loaders: Configs folder, type name, .txt.
    /// </summary>
    public static Data_PropBoxDetail[] InitData_PropBoxDetail()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_PropBoxDetail.txt");
        var configs = new Data_PropBoxDetail[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_PropBoxDetail(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_RuneBoxDetail records. The result has exactly as many entries as the asset has
    /// elements.
    /// </summary>
    public static Data_RuneBoxDetail[] InitData_RuneBoxDetail()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_RuneBoxDetail.txt");
        var configs = new Data_RuneBoxDetail[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_RuneBoxDetail(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the skin pack detail table from Data_SkinPackDetail.txt into a new array each call.
    /// </summary>
    public static Data_SkinPackDetail[] InitData_SkinPackDetail()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SkinPackDetail.txt");
        var configs = new Data_SkinPackDetail[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SkinPackDetail(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads Data_SupervisorBoxDetail records in asset order. It is independent of the supervisor
    /// tables that ClearConfigs also empties.
    /// </summary>
    public static Data_SupervisorBoxDetail[] InitData_SupervisorBoxDetail()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_SupervisorBoxDetail.txt");
        var configs = new Data_SupervisorBoxDetail[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_SupervisorBoxDetail(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Returns the Data_Statue table. An empty asset gives an empty array, and an unreadable one
    /// that returns null throws at the length check.
    /// </summary>
    public static Data_Statue[] InitData_Statue()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Statue.txt");
        var configs = new Data_Statue[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Statue(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Builds the main Data_Dungeon table, the counterpart of the m_Data_Dungeon field that
    /// ClearConfigs nulls. The caller must assign the result back to that field for the data to be
    /// reachable again.
    /// </summary>
    public static Data_Dungeon[] InitData_Dungeon()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Dungeon.txt");
        var configs = new Data_Dungeon[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Dungeon(lines[i]);
        }
        return configs;
    }


    /// <summary>
    /// Loads the dungeon constants asset into Data_Dungeon_Const records, one per element, and
    /// returns the new array without storing it. This is the last loader in this part of
    /// ConfigCtrl.
    /// </summary>
    public static Data_Dungeon_Const[] InitData_Dungeon_Const()
    {
        var lines = LoadAssetText("Assets/ResBundles/Configs/Data_Dungeon_Const.txt");
        var configs = new Data_Dungeon_Const[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            configs[i] = new Data_Dungeon_Const(lines[i]);
        }
        return configs;
    }
}
