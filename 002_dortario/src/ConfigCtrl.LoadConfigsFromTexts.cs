
	public partial class ConfigCtrl 
    {
        /// <summary>
        /// Builds every table in one synchronous pass and stores each result in its field,
        /// replacing any table a previous call stored there. The calls run strictly in the order
        /// written. If any InitData method throws, the method stops there: fields above keep their
        /// new tables and fields below keep whatever they held before.
        /// </summary>
        private void LoadConfigsFromTexts()
        {
            // Because assignment happens in sequence, an InitData method that reads another m_Data
            // field sees a new table only if that field is assigned above it. Keep this in mind
            // before reordering lines or inserting a table in the middle.
            m_Data_FlipBoxAward = InitData_FlipBoxAward();
            // The flip box config is assigned right after the award table, so if
            // InitData_FlipBoxCfg reads m_Data_FlipBoxAward, it gets the table built in this pass.
            m_Data_FlipBoxCfg = InitData_FlipBoxCfg();
            // This ABTest table is assigned long before StoreBase_ABTest, so a store loader that
            // reads it sees this pass's rows.
            m_Data_ABTest = InitData_ABTest();
            m_Data_Warehouse = InitData_Warehouse();
            // The SprintAct group loads its robot table before the main SprintAct table, so the
            // robot table is already assigned when InitData_SprintAct runs.
            m_Data_SprintAct_Robot = InitData_SprintAct_Robot();
            m_Data_SprintAct = InitData_SprintAct();
            // The rest of the SprintAct tables follow the main one, so any read of Circle, Consts,
            // Convert, Gift, Rank or Task from InitData_SprintAct sees the older tables.
            m_Data_SprintAct_Circle = InitData_SprintAct_Circle();
            m_Data_SprintAct_Consts = InitData_SprintAct_Consts();
            m_Data_SprintAct_Convert = InitData_SprintAct_Convert();
            m_Data_SprintAct_Gift = InitData_SprintAct_Gift();
            m_Data_SprintAct_Rank = InitData_SprintAct_Rank();
            m_Data_SprintAct_Task = InitData_SprintAct_Task();
            // The pet group loads the base pet table first, followed by its chest, attribute,
            // level and skill tables.
            m_Data_Pet = InitData_Pet();
            m_Data_Pet_Chest = InitData_Pet_Chest();
            m_Data_Pet_CombatAttr = InitData_Pet_CombatAttr();
            // Pet_Const is third in its group, after the base, chest and combat attribute tables,
            // so those three loaders cannot see this pass's pet constants.
            m_Data_Pet_Const = InitData_Pet_Const();
            // Pet_Lv precedes Pet_LvAttr, and both precede the quality and skill tables, so a
            // level-attribute loader that reads the level table gets the current one.
            m_Data_Pet_Lv = InitData_Pet_Lv();
            m_Data_Pet_LvAttr = InitData_Pet_LvAttr();
            m_Data_Pet_QualityAttr = InitData_Pet_QualityAttr();
            m_Data_Pet_SkillAttack = InitData_Pet_SkillAttack();
            m_Data_Pet_SkillHeal = InitData_Pet_SkillHeal();
            m_Data_Pet_SkillPoison = InitData_Pet_SkillPoison();
            m_Data_Normal = InitData_Normal();
            // GatheringPoint is assigned before Rawmaterial; swapping them would reverse which of
            // the two loaders can see the other's new table.
            m_Data_GatheringPoint = InitData_GatheringPoint();
            m_Data_Rawmaterial = InitData_Rawmaterial();
            // Order_Const is the first of the four order tables, so the role, special and Vip
            // loaders see this pass's constants if they read them.
            m_Data_Order_Const = InitData_Order_Const();
            m_Data_Order_Role = InitData_Order_Role();
            m_Data_Order_Special = InitData_Order_Special();
            m_Data_Order_Vip = InitData_Order_Vip();
            // BlueprintBoxDetail loads well before the Blueprint_ tables further down, so it
            // cannot rely on them being rebuilt yet.
            m_Data_BlueprintBoxDetail = InitData_BlueprintBoxDetail();
            // The base GameProps table comes before its const, quality and unlock tables.
            m_Data_GameProps = InitData_GameProps();
            m_Data_GameProps_Const = InitData_GameProps_Const();
            m_Data_GamePropsQuality = InitData_GamePropsQuality();
            m_Data_GamePropUnlock = InitData_GamePropUnlock();
            // OperationBox precedes five detail tables, and the supervisor box detail table is
            // built long before the Supervisor group itself.
            m_Data_OperationBox = InitData_OperationBox();
            m_Data_PetBoxDetail = InitData_PetBoxDetail();
            m_Data_PropBoxDetail = InitData_PropBoxDetail();
            m_Data_RuneBoxDetail = InitData_RuneBoxDetail();
            m_Data_SkinPackDetail = InitData_SkinPackDetail();
            m_Data_SupervisorBoxDetail = InitData_SupervisorBoxDetail();
            m_Data_Statue = InitData_Statue();
            // The dungeon tables load main-then-children: Dungeon before Dungeon_Const, Dungeon1
            // before its reward pool and reward table, and Dungeon2 before Dungeon2_Boss.
            m_Data_Dungeon = InitData_Dungeon();
            m_Data_Dungeon_Const = InitData_Dungeon_Const();
            m_Data_Dungeon1 = InitData_Dungeon1();
            m_Data_Dungeon1_RewardPool = InitData_Dungeon1_RewardPool();
            m_Data_Dungeon1Reward = InitData_Dungeon1Reward();
            m_Data_Dungeon2 = InitData_Dungeon2();
            m_Data_Dungeon2_Boss = InitData_Dungeon2_Boss();
            // The Easter group starts with its const table, so every later Easter loader sees
            // fresh constants if it reads them.
            m_Data_EasterConst = InitData_EasterConst();
            m_Data_EasterPack = InitData_EasterPack();
            m_Data_EasterPass = InitData_EasterPass();
            m_Data_EasterSpin = InitData_EasterSpin();
            m_Data_EasterSpinCumReward = InitData_EasterSpinCumReward();
            m_Data_EasterTask = InitData_EasterTask();
            m_Data_PropCheck = InitData_PropCheck();
            // In the ads group the const table comes third, after Ads and Ads_Buy, and the
            // separately named AdsLimit table closes the group.
            m_Data_Ads = InitData_Ads();
            m_Data_Ads_Buy = InitData_Ads_Buy();
            m_Data_Ads_Const = InitData_Ads_Const();
            m_Data_Ads_UpgradeProp = InitData_Ads_UpgradeProp();
            m_Data_AdsLimit = InitData_AdsLimit();
            // The monster table is assigned here, well before the battle, bullet and equipment
            // tables further down. Anything those later methods read from it is therefore already
            // loaded.
            m_Data_Monster = InitData_Monster();
            // Thanksgiving puts its const table first, and puts the pass level table before the
            // pass task table.
            m_Data_Thanksgiving_Const = InitData_Thanksgiving_Const();
            m_Data_ThanksgivingLotteryItem = InitData_ThanksgivingLotteryItem();
            m_Data_ThanksgivingLotteryTotal = InitData_ThanksgivingLotteryTotal();
            m_Data_ThanksgivingPack = InitData_ThanksgivingPack();
            m_Data_ThanksgivingPassLevel = InitData_ThanksgivingPassLevel();
            m_Data_ThanksgivingPassTask = InitData_ThanksgivingPassTask();
            // Adventurer loads here, while AdventurerType loads near the end of the list, so
            // InitData_Adventurer runs before the type table is rebuilt.
            m_Data_Adventurer = InitData_Adventurer();
            // The return reward tables begin with their const table, and the pack, points and
            // sign-in tables follow the task table.
            m_Data_ReturnReward_Const = InitData_ReturnReward_Const();
            m_Data_ReturnReward_Task = InitData_ReturnReward_Task();
            m_Data_ReturnRewardPack = InitData_ReturnRewardPack();
            m_Data_ReturnRewardPoints = InitData_ReturnRewardPoints();
            m_Data_ReturnRewardSignIn = InitData_ReturnRewardSignIn();
            // ActivityPass_Reward is assigned before ActivityPassConst, so the reward loader sees
            // the previous constants if it reads them.
            m_Data_ActivityPass = InitData_ActivityPass();
            m_Data_ActivityPass_Reward = InitData_ActivityPass_Reward();
            m_Data_ActivityPassConst = InitData_ActivityPassConst();
            // The ZombieTD const table precedes ZombieTDLevel.
            m_Data_ZombieTD_Const = InitData_ZombieTD_Const();
            m_Data_ZombieTDLevel = InitData_ZombieTDLevel();
            m_Data_Story = InitData_Story();
            // The reward tables load ahead of the arena, supervisor and store groups below.
            m_Data_Reward = InitData_Reward();
            // Reward_Blueprint is assigned after Reward and before every Blueprint_ table further
            // down.
            m_Data_Reward_Blueprint = InitData_Reward_Blueprint();
            // The main Arena table is assigned first and its robot tables last; Arena_Robot_Name
            // is a separate table from Activity_Robot_Name, which loads much later.
            m_Data_Arena = InitData_Arena();
            m_Data_Arena_Const = InitData_Arena_Const();
            m_Data_Arena_Milestone = InitData_Arena_Milestone();
            m_Data_Arena_Reward = InitData_Arena_Reward();
            m_Data_Arena_Score_Calculate = InitData_Arena_Score_Calculate();
            m_Data_Arena_Task = InitData_Arena_Task();
            m_Data_Arena_Robot = InitData_Arena_Robot();
            m_Data_Arena_Robot_Name = InitData_Arena_Robot_Name();
            // Fourteen supervisor tables load in a row, starting with the base table, and
            // SupervisorConst comes third, so InitData_Supervisor and
            // InitData_SupervisorCommonDraw run before it is rebuilt.
            m_Data_Supervisor = InitData_Supervisor();
            m_Data_SupervisorCommonDraw = InitData_SupervisorCommonDraw();
            m_Data_SupervisorConst = InitData_SupervisorConst();
            m_Data_SupervisorDrawlPool = InitData_SupervisorDrawlPool();
            m_Data_SupervisorDrawPack = InitData_SupervisorDrawPack();
            m_Data_SupervisorGrowthPack = InitData_SupervisorGrowthPack();
            m_Data_SupervisorLevel = InitData_SupervisorLevel();
            m_Data_SupervisorPassLevel = InitData_SupervisorPassLevel();
            m_Data_SupervisorPassTask = InitData_SupervisorPassTask();
            m_Data_SupervisorPiecePropPack = InitData_SupervisorPiecePropPack();
            m_Data_SupervisorRateUpPool = InitData_SupervisorRateUpPool();
            m_Data_SupervisorSkillBase = InitData_SupervisorSkillBase();
            m_Data_SupervisorSkillLevel = InitData_SupervisorSkillLevel();
            m_Data_SupervisorStar = InitData_SupervisorStar();
            // Manager loads before ManagerQuality and ManagerUpgrade, and Role loads before Unit.
            m_Data_Manager = InitData_Manager();
            m_Data_ManagerQuality = InitData_ManagerQuality();
            m_Data_ManagerUpgrade = InitData_ManagerUpgrade();
            m_Data_Role = InitData_Role();
            m_Data_Unit = InitData_Unit();
            m_Data_Technology_Upgrade = InitData_Technology_Upgrade();
            m_Data_TechnologyBuff = InitData_TechnologyBuff();
            // CumulativePay loads its main table before its const and reward tables, unlike the
            // groups that start with their const.
            m_Data_CumulativePay = InitData_CumulativePay();
            m_Data_CumulativePay_Const = InitData_CumulativePay_Const();
            m_Data_CumulativePay_Reward = InitData_CumulativePay_Reward();
            // These SlotMachine tables are separate from the ActSlotMachineRank tables loaded
            // later, and SlotMachineReward is its own field.
            m_Data_SlotMachine = InitData_SlotMachine();
            m_Data_SlotMachine_CheckType = InitData_SlotMachine_CheckType();
            m_Data_SlotMachine_Design = InitData_SlotMachine_Design();
            m_Data_SlotMachine_Discount = InitData_SlotMachine_Discount();
            m_Data_SlotMachineReward = InitData_SlotMachineReward();
            m_Data_FreeReward = InitData_FreeReward();
            // The MothersDay tables start with their const table and end with the pass and task
            // tables.
            m_Data_MothersDayConst = InitData_MothersDayConst();
            m_Data_MothersDayLotteryItem = InitData_MothersDayLotteryItem();
            m_Data_MothersDayLotteryReward = InitData_MothersDayLotteryReward();
            m_Data_MothersDayPack = InitData_MothersDayPack();
            m_Data_MothersDayPass = InitData_MothersDayPass();
            m_Data_MothersDayTask = InitData_MothersDayTask();
            // WeeklyRank loads its const and rank tables before the base robot table, and the
            // robot table before its avatar, chase and grow rate tables.
            m_Data_WeeklyRank_Const = InitData_WeeklyRank_Const();
            m_Data_WeeklyRank_Rank = InitData_WeeklyRank_Rank();
            m_Data_WeeklyRank_Robot = InitData_WeeklyRank_Robot();
            m_Data_WeeklyRank_Robot_Avatar = InitData_WeeklyRank_Robot_Avatar();
            m_Data_WeeklyRank_Robot_Chase = InitData_WeeklyRank_Robot_Chase();
            m_Data_WeeklyRank_Robot_GrowRate = InitData_WeeklyRank_Robot_GrowRate();
            m_Data_DailyReward = InitData_DailyReward();
            m_Data_DailyTask = InitData_DailyTask();
            m_Data_WeeklyReward = InitData_WeeklyReward();
            m_Data_BlindBox = InitData_BlindBox();
            m_Data_Skin_Quality = InitData_Skin_Quality();
            m_Data_SignInReward = InitData_SignInReward();
            // The ValentinesDay const table is assigned first, ahead of the global, growth type,
            // invite and personal tables.
            m_Data_ValentinesDayConst = InitData_ValentinesDayConst();
            m_Data_ValentinesDayGlobal = InitData_ValentinesDayGlobal();
            m_Data_ValentinesDayGrowthType = InitData_ValentinesDayGrowthType();
            m_Data_ValentinesDayInvite = InitData_ValentinesDayInvite();
            m_Data_ValentinesDayPersonal = InitData_ValentinesDayPersonal();
            // The base Flag table comes before its level and rank tables, each of those comes
            // before its attribute table, and all of them come before StoreCombination_Flag
            // further down.
            m_Data_Flag = InitData_Flag();
            m_Data_Flag_Lv = InitData_Flag_Lv();
            m_Data_Flag_LvAttr = InitData_Flag_LvAttr();
            m_Data_Flag_Rank = InitData_Flag_Rank();
            m_Data_Flag_RankAttr = InitData_Flag_RankAttr();
            m_Data_MainTask = InitData_MainTask();
            // TaskType is assigned after MainTask and after task tables above such as
            // SprintAct_Task, EasterTask, Arena_Task and DailyTask, so any of those loaders that
            // reads task types sees the previous pass's table.
            m_Data_TaskType = InitData_TaskType();
            // The ChannelPay const table precedes its reward table.
            m_Data_ChannelPay_Const = InitData_ChannelPay_Const();
            m_Data_ChannelPay_Reward = InitData_ChannelPay_Reward();
            m_Data_WorldBoss_Robot = InitData_WorldBoss_Robot();
            // The WolrdBoss spelling is part of the field and method names and must match their
            // declarations exactly. The robot and reward tables in this group load before
            // InitData_WorldBoss itself.
            m_Data_WolrdBoss_Reward = InitData_WolrdBoss_Reward();
            m_Data_WorldBoss = InitData_WorldBoss();
            // The boss, boss reward pool, const, pack shop and store tables follow the main
            // WorldBoss table, so InitData_WorldBoss runs before its const table is rebuilt.
            m_Data_WorldBoss_Boss = InitData_WorldBoss_Boss();
            m_Data_WorldBoss_Boss_RewardPool = InitData_WorldBoss_Boss_RewardPool();
            m_Data_WorldBoss_Const = InitData_WorldBoss_Const();
            m_Data_WorldBoss_PackShop = InitData_WorldBoss_PackShop();
            m_Data_WorldBoss_Store = InitData_WorldBoss_Store();
            // The StoreBase tables are assigned before the store child, page and pack tables that
            // follow.
            m_Data_StoreBase = InitData_StoreBase();
            m_Data_StoreBase_ABTest = InitData_StoreBase_ABTest();
            m_Data_StoreBase_OfficialWebsite = InitData_StoreBase_OfficialWebsite();
            // ActivityStoreChild and Store_Const come right after the StoreBase tables and before
            // every page, pack and combination table in the store group.
            m_Data_ActivityStoreChild = InitData_ActivityStoreChild();
            m_Data_Store_Const = InitData_Store_Const();
            m_Data_StoreBlackFriday = InitData_StoreBlackFriday();
            m_Data_StoreChest = InitData_StoreChest();
            // Each StoreCombination variant has its own method and field, so adding one means a
            // new field, a new method and a line in this run.
            m_Data_StoreCombination_Arena = InitData_StoreCombination_Arena();
            m_Data_StoreCombination_Flag = InitData_StoreCombination_Flag();
            m_Data_StoreCombination_Helment = InitData_StoreCombination_Helment();
            m_Data_StoreCombination_NewPlayer = InitData_StoreCombination_NewPlayer();
            m_Data_StoreCombination_Pet = InitData_StoreCombination_Pet();
            m_Data_StoreCombination_Sholve = InitData_StoreCombination_Sholve();
            m_Data_StoreConsumables = InitData_StoreConsumables();
            m_Data_StoreFreeProp = InitData_StoreFreeProp();
            // StorePage is assigned before StoreSubPage, so a sub-page loader that reads pages
            // gets the current table.
            m_Data_StorePage = InitData_StorePage();
            m_Data_StorePushPack = InitData_StorePushPack();
            // StoreRepetition_Child precedes StoreRepetition_OnSale.
            m_Data_StoreRepetition_Child = InitData_StoreRepetition_Child();
            m_Data_StoreRepetition_OnSale = InitData_StoreRepetition_OnSale();
            m_Data_StoreSpecialPack = InitData_StoreSpecialPack();
            m_Data_StoreSubPage = InitData_StoreSubPage();
            // Two Christmas groups load back to back: first the ChristmasTree tables with their
            // own const, then the Christmas lottery, pack and pass tables with theirs.
            m_Data_ChristmasTree_Const = InitData_ChristmasTree_Const();
            m_Data_ChristmasTree_Invite = InitData_ChristmasTree_Invite();
            m_Data_ChristmasTree_Personal = InitData_ChristmasTree_Personal();
            m_Data_ChristmasTree_Progress = InitData_ChristmasTree_Progress();
            m_Data_ChristmasTree_Server = InitData_ChristmasTree_Server();
            m_Data_Christmas_Const = InitData_Christmas_Const();
            m_Data_ChristmasLotteryItem = InitData_ChristmasLotteryItem();
            m_Data_ChristmasLotteryTotal = InitData_ChristmasLotteryTotal();
            m_Data_ChristmasPack = InitData_ChristmasPack();
            m_Data_ChristmasPassLevel = InitData_ChristmasPassLevel();
            m_Data_ChristmasPassTask = InitData_ChristmasPassTask();
            // TerrainUpgrade and TerrainUpgradeType are assigned before TerrainCfg, so the terrain
            // config loader runs after both upgrade tables are rebuilt.
            m_Data_TerrainUpgrade = InitData_TerrainUpgrade();
            m_Data_TerrainUpgradeType = InitData_TerrainUpgradeType();
            m_Data_TerrainCfg = InitData_TerrainCfg();
            m_Data_TerrainChapter = InitData_TerrainChapter();
            m_Data_TerrainUnlockSystem = InitData_TerrainUnlockSystem();
            // Each device level variant has its own method and field, Act1 through Act9. Adding a
            // variant means adding both a method and a field, plus a line here. The main Device
            // table and Device_Table load after all the level, rank, star and renovate tables.
            m_Data_Device_Activity_KeypointLv = InitData_Device_Activity_KeypointLv();
            // Device_Lvl and Device_Lvl_1 are tables distinct from the Act-numbered variants that
            // follow.
            m_Data_Device_Lvl = InitData_Device_Lvl();
            m_Data_Device_Lvl_1 = InitData_Device_Lvl_1();
            m_Data_Device_Lvl_Act1 = InitData_Device_Lvl_Act1();
            m_Data_Device_Lvl_Act2 = InitData_Device_Lvl_Act2();
            m_Data_Device_Lvl_Act3 = InitData_Device_Lvl_Act3();
            m_Data_Device_Lvl_Act4 = InitData_Device_Lvl_Act4();
            m_Data_Device_Lvl_Act5 = InitData_Device_Lvl_Act5();
            m_Data_Device_Lvl_Act6 = InitData_Device_Lvl_Act6();
            m_Data_Device_Lvl_Act7 = InitData_Device_Lvl_Act7();
            m_Data_Device_Lvl_Act8 = InitData_Device_Lvl_Act8();
            m_Data_Device_Lvl_Act9 = InitData_Device_Lvl_Act9();
            m_Data_Device_Rank = InitData_Device_Rank();
            m_Data_Device_Star = InitData_Device_Star();
            m_Data_Device_Act = InitData_Device_Act();
            m_Data_Device_Renovate = InitData_Device_Renovate();
            m_Data_Device = InitData_Device();
            m_Data_Device_Table = InitData_Device_Table();
            // Product loads after the whole Device group, and AutoBuildCost loads after Product.
            m_Data_Product = InitData_Product();
            m_Data_AutoBuildCost = InitData_AutoBuildCost();
            // The six Blueprint_ tables load together, after BlueprintBoxDetail and
            // Reward_Blueprint above.
            m_Data_Blueprint_BuildOrDecompose = InitData_Blueprint_BuildOrDecompose();
            m_Data_Blueprint_Directional = InitData_Blueprint_Directional();
            m_Data_Blueprint_GearLv = InitData_Blueprint_GearLv();
            m_Data_Blueprint_Quality = InitData_Blueprint_Quality();
            m_Data_Blueprint_QualityWeight = InitData_Blueprint_QualityWeight();
            m_Data_Blueprint_Random = InitData_Blueprint_Random();
            // The base Gear table is assigned first, before its affix, attribute, slot and quality
            // tables.
            m_Data_Gear = InitData_Gear();
            m_Data_Gear_Affix = InitData_Gear_Affix();
            m_Data_Gear_AffixAttr = InitData_Gear_AffixAttr();
            m_Data_Gear_Attr = InitData_Gear_Attr();
            m_Data_Gear_DressedSlot = InitData_Gear_DressedSlot();
            m_Data_Gear_Quality = InitData_Gear_Quality();
            // EffectRes sits between the Gear and Pass groups, and PassLevel, PassList and
            // PassTask load in that order.
            m_Data_EffectRes = InitData_EffectRes();
            m_Data_PassLevel = InitData_PassLevel();
            m_Data_PassList = InitData_PassList();
            m_Data_PassTask = InitData_PassTask();
            // This is the only assignment in the list that uses the m_UI_ prefix rather than
            // m_Data_. Keep that prefix when renaming or searching.
            m_UI_Attribute = InitUI_Attribute();
            // Vip loads here, long after Order_Vip above.
            m_Data_Vip = InitData_Vip();
            // In the Hallow group the two lottery tables come before Hallowmas_Const, so those
            // loaders see the previous constants if they read them.
            m_Data_HallowLotteryItem = InitData_HallowLotteryItem();
            m_Data_HallowLotteryTotalItem = InitData_HallowLotteryTotalItem();
            m_Data_Hallowmas_Const = InitData_Hallowmas_Const();
            m_Data_HallowmasBossRankingReward = InitData_HallowmasBossRankingReward();
            m_Data_HallowmasPack = InitData_HallowmasPack();
            m_Data_HallowmasPassLevel = InitData_HallowmasPassLevel();
            m_Data_HallowPassTask = InitData_HallowPassTask();
            // The Loot and Shop groups each start with their const table, and Shop_Rank precedes
            // Shop_Rank_Task.
            m_Data_Loot_Const = InitData_Loot_Const();
            m_Data_Loot_EachLoot = InitData_Loot_EachLoot();
            m_Data_Loot_EquipLv = InitData_Loot_EquipLv();
            m_Data_Loot_QualityWeight = InitData_Loot_QualityWeight();
            m_Data_Loot_ShovelCost = InitData_Loot_ShovelCost();
            m_Data_Shop_Const = InitData_Shop_Const();
            m_Data_Shop_Lv = InitData_Shop_Lv();
            m_Data_Shop_ProficiencyLv = InitData_Shop_ProficiencyLv();
            m_Data_Shop_Rank = InitData_Shop_Rank();
            m_Data_Shop_Rank_Task = InitData_Shop_Rank_Task();
            m_Data_WeaponType = InitData_WeaponType();
            // The Player_ tables here are avatar, const, relation and role tables; Player_Lv and
            // Player_Rank load separately near the end.
            m_Data_Player_Avatar = InitData_Player_Avatar();
            m_Data_Player_Const = InitData_Player_Const();
            m_Data_Player_Relation = InitData_Player_Relation();
            m_Data_Player_Role = InitData_Player_Role();
            m_Data_Player_Role_Lv = InitData_Player_Role_Lv();
            m_Data_Player_Role_Reward = InitData_Player_Role_Reward();
            // ActSavingPot is assigned before SavingPot and its const table.
            m_Data_ActSavingPot = InitData_ActSavingPot();
            m_Data_SavingPot = InitData_SavingPot();
            m_Data_SavingPot_Const = InitData_SavingPot_Const();
            m_Data_Turntable_Const = InitData_Turntable_Const();
            m_Data_Turntable_Reward = InitData_Turntable_Reward();
            // NewYear puts its const table first, then the lottery, pack, pass and task tables.
            m_Data_NewYear_Const = InitData_NewYear_Const();
            m_Data_NewYearLotteryItem = InitData_NewYearLotteryItem();
            m_Data_NewYearLotteryTotalItem = InitData_NewYearLotteryTotalItem();
            m_Data_NewYearPack = InitData_NewYearPack();
            m_Data_NewYearPass = InitData_NewYearPass();
            m_Data_NewYearTask = InitData_NewYearTask();
            // The SevenDay points reward table precedes the SevenDay task table.
            m_Data_SevenDayPointsReward = InitData_SevenDayPointsReward();
            m_Data_SevenDayTask = InitData_SevenDayTask();
            // SystemDefine is assigned before SystemStatus. ActTern_SystemStatus, further down,
            // loads after both.
            m_Data_SystemDefine = InitData_SystemDefine();
            m_Data_SystemStatus = InitData_SystemStatus();
            // Employee loads after SystemStatus and before the Guide tables.
            m_Data_Employee = InitData_Employee();
            // Guide is the base of its group, and Guide_Task precedes Guide_Task_Phase.
            m_Data_Guide = InitData_Guide();
            m_Data_Guide_Face = InitData_Guide_Face();
            m_Data_Guide_Role = InitData_Guide_Role();
            m_Data_Guide_Task = InitData_Guide_Task();
            m_Data_Guide_Task_Phase = InitData_Guide_Task_Phase();
            // The language table loads here, not first. Any InitData method above that reads
            // m_Data_Language sees the value from a previous call, not this one.
            m_Data_Language = InitData_Language();
            // ActGrowthPack precedes its unlock type table, and both load after the language
            // table.
            m_Data_ActGrowthPack = InitData_ActGrowthPack();
            m_Data_ActGrowthPackUnlockType = InitData_ActGrowthPackUnlockType();
            m_Data_ActSlotMachineRankDuring = InitData_ActSlotMachineRankDuring();
            m_Data_ActSlotMachineRankNpcInfo = InitData_ActSlotMachineRankNpcInfo();
            m_Data_ActSlotMachineRankReward = InitData_ActSlotMachineRankReward();
            // ActivityRankDoorsill and the ActivityTerrain tables follow the SlotMachine rank
            // tables, and ActivityTerrain precedes ActivityTerrainRank.
            m_Data_ActivityRankDoorsill = InitData_ActivityRankDoorsill();
            m_Data_ActivityTerrain = InitData_ActivityTerrain();
            m_Data_ActivityTerrainRank = InitData_ActivityTerrainRank();
            m_Data_ActTern_SystemStatus = InitData_ActTern_SystemStatus();
            // ActBundle loads Bundle, BundleGroup and CheckType before ActBundle_Const.
            m_Data_ActBundle_Bundle = InitData_ActBundle_Bundle();
            m_Data_ActBundle_BundleGroup = InitData_ActBundle_BundleGroup();
            m_Data_ActBundle_CheckType = InitData_ActBundle_CheckType();
            m_Data_ActBundle_Const = InitData_ActBundle_Const();
            m_Data_Activity_Robot = InitData_Activity_Robot();
            m_Data_Activity_Robot_Name = InitData_Activity_Robot_Name();
            // ActMilestone, Audio, Coach and MainTab are single tables between the robot and
            // BirthdayOne groups.
            m_Data_ActMilestone = InitData_ActMilestone();
            m_Data_Audio = InitData_Audio();
            m_Data_Coach = InitData_Coach();
            m_Data_MainTab = InitData_MainTab();
            // BirthdayOne loads its const first, then the lottery, pack, pass, task and sign-in
            // tables, then a Submit subgroup that starts with its own const, and the token pack
            // last.
            m_Data_BirthdayOneConst = InitData_BirthdayOneConst();
            m_Data_BirthdayOneLotteryItem = InitData_BirthdayOneLotteryItem();
            m_Data_BirthdayOneLotteryReward = InitData_BirthdayOneLotteryReward();
            m_Data_BirthdayOnePack = InitData_BirthdayOnePack();
            m_Data_BirthdayOnePass = InitData_BirthdayOnePass();
            m_Data_BirthdayOneTask = InitData_BirthdayOneTask();
            m_Data_BirthdayOneSignIn = InitData_BirthdayOneSignIn();
            m_Data_BirthdayOneSubmitConst = InitData_BirthdayOneSubmitConst();
            m_Data_BirthdayOneSubmitGlobal = InitData_BirthdayOneSubmitGlobal();
            m_Data_BirthdayOneSubmitGrowType = InitData_BirthdayOneSubmitGrowType();
            m_Data_BirthdayOneSubmitPersonal = InitData_BirthdayOneSubmitPersonal();
            m_Data_BirthdayOneTokenPack = InitData_BirthdayOneTokenPack();
            // Bullet precedes Battle_Boss and Battle_Lv, while Battle_Attribute loads separately
            // after the BaseEquip tables.
            m_Data_Bullet = InitData_Bullet();
            m_Data_Battle_Boss = InitData_Battle_Boss();
            m_Data_Battle_Lv = InitData_Battle_Lv();
            // The BaseEquip level tables are split into three separate tables (Lv, Lv_2, Lv_3),
            // each loaded by its own method.
            m_Data_BaseEquip = InitData_BaseEquip();
            // DropGet sits between the base equip table and its level tables.
            m_Data_BaseEquip_DropGet = InitData_BaseEquip_DropGet();
            m_Data_BaseEquip_Lv = InitData_BaseEquip_Lv();
            m_Data_BaseEquip_Lv_2 = InitData_BaseEquip_Lv_2();
            m_Data_BaseEquip_Lv_3 = InitData_BaseEquip_Lv_3();
            m_Data_Battle_Attribute = InitData_Battle_Attribute();
            // The AFK battle income table precedes its const table, and Player_Lv precedes
            // Player_Rank.
            m_Data_AFK_BattleIncome = InitData_AFK_BattleIncome();
            m_Data_AFK_BattleIncome_Const = InitData_AFK_BattleIncome_Const();
            m_Data_Player_Lv = InitData_Player_Lv();
            m_Data_Player_Rank = InitData_Player_Rank();
            // Tactical_Const is fourth in its group, after the base, AD and chest tables.
            m_Data_Tactical = InitData_Tactical();
            m_Data_Tactical_AD = InitData_Tactical_AD();
            m_Data_Tactical_Chest = InitData_Tactical_Chest();
            m_Data_Tactical_Const = InitData_Tactical_Const();
            m_Data_Tactical_Lv = InitData_Tactical_Lv();
            m_Data_Tactical_Quality = InitData_Tactical_Quality();
            m_Data_AdventurerType = InitData_AdventurerType();
            // EquipQuality is assigned before Equip, and Equip before Equip_SpineSlot and
            // EquipSlot.
            m_Data_EquipQuality = InitData_EquipQuality();
            m_Data_Equip = InitData_Equip();
            m_Data_Equip_SpineSlot = InitData_Equip_SpineSlot();
            m_Data_EquipSlot = InitData_EquipSlot();
            // CurrencyUI and the two gift pack tables close the list.
            m_Data_CurrencyUI = InitData_CurrencyUI();
            m_Data_ActivityCombineGiftPack = InitData_ActivityCombineGiftPack();
            // This is the last table assigned. When this line returns, every field in the list has
            // been rebuilt in this pass.
            m_Data_ActivtySuperGiftPack = InitData_ActivtySuperGiftPack();
        }
    }
