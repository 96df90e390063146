/*
 * Turns loaded configuration tables into the lookup state that other systems read after login.
 * InitCtrlAfterLogin passes the m_Data_ table fields, in a fixed order, to the static Init methods
 * of many per-feature CfgHelper classes. It then runs a GamePropCfgHelper check and finally calls
 * ClearConfigs. The private methods below copy the language, audio and UI attribute rows into the
 * matching controllers reached through GameEntity, and pass the AB test table to ABTestCfgHelper.
 * LoadAssetText reads one text asset through the loader, optionally passes its bytes through
 * En.EncryptByXoIs, and splits the result with ConfigHelper.SplitConfigText.
 */
using System.IO;
using Dortario.Framework;
using UnityEngine;

public partial class ConfigCtrl : BaseCtrl
{
    /// <summary>
    /// Public entry point for this stage. It must be called once the tables can be loaded, because
    /// every helper call below reads m_Data_ fields that LoadConfigsFromTexts runs before.
    /// </summary>
    public void InitCtrlAfterLogin()
    {
        // Runs first so that no helper receives a table field before the load step has executed;
        // moving a helper call above this line would hand it whatever the field held beforehand.
        LoadConfigsFromTexts();
        // m_Data_Audio is also read by InitAduioCfgData, so the audio table feeds two consumers:
        // this helper and AudioCtrl.
        UnitCfgHelper.Init(m_Data_Unit);
        AudioCfgHelper.Init(m_Data_Audio);
        NormalCfgHelper.Init(m_Data_Normal);
        // Game props get eleven tables, including the box detail tables.
        // GamePropCfgHelper.InitCheck near the end of this method runs only after every other
        // helper has been initialised.
        GamePropCfgHelper.Init(m_Data_GameProps_Const, m_Data_GameProps, m_Data_GamePropsQuality, m_Data_BlueprintBoxDetail, m_Data_PropBoxDetail, m_Data_GamePropUnlock, m_Data_OperationBox, m_Data_PetBoxDetail, m_Data_RuneBoxDetail, m_Data_SkinPackDetail, m_Data_SupervisorBoxDetail);
        TerrainCfgHelper.Init(m_Data_TerrainCfg, m_Data_TerrainUpgrade, m_Data_TerrainUpgradeType, m_Data_TerrainChapter, m_Data_TerrainUnlockSystem);
        EquipCfgHelper.Init(m_Data_Equip, m_Data_Equip_SpineSlot);
        GuideCfgHelper.Init(m_Data_Guide, m_Data_Guide_Role, m_Data_Guide_Face,m_Data_Guide_Task,m_Data_Guide_Task_Phase);
        // The store is initialised in two calls. The official website base table goes through its
        // own Init_OfficialWebsite call directly after the main Init.
        StoreCfgHelper.Init(m_Data_Store_Const, m_Data_StorePage, m_Data_StoreSubPage, m_Data_StoreBase, m_Data_StoreBase_ABTest, m_Data_StoreFreeProp, m_Data_StoreSpecialPack, m_Data_StoreCombination_Helment, m_Data_StoreCombination_Sholve, m_Data_StoreCombination_Arena, m_Data_StoreCombination_Pet, m_Data_StoreCombination_Flag, m_Data_StoreRepetition_OnSale, m_Data_StoreRepetition_Child, m_Data_StoreChest, m_Data_StoreConsumables, m_Data_StorePushPack, m_Data_ActivityStoreChild, m_Data_StoreCombination_NewPlayer, m_Data_StoreBlackFriday);
        StoreCfgHelper.Init_OfficialWebsite(m_Data_StoreBase_OfficialWebsite);
        RewardCfgHelper.Init(m_Data_Reward ,m_Data_Reward_Blueprint);
        SignInRewardCfgHelper.Init(m_Data_SignInReward);
        SystemCfgHelper.Init(m_Data_SystemStatus, m_Data_SystemDefine);
        EffectCfgHelper.Init(m_Data_EffectRes);
        TaskCfgHelper.Init(m_Data_TaskType);
        MainTaskCfgHelper.Init(m_Data_MainTask);
        TurntableCfgHelper.Init(m_Data_Turntable_Const, m_Data_Turntable_Reward);
        BlindBoxCfgHelper.Init(m_Data_BlindBox);
        AdsCfgHelper.Init(m_Data_Ads_Const, m_Data_Ads, m_Data_AdsLimit, m_Data_Ads_UpgradeProp, m_Data_Ads_Buy);
        TechnologyCfgHelper.Init(m_Data_TechnologyBuff, m_Data_Technology_Upgrade);
        // The device helper receives the base level tables plus nine numbered activity level
        // tables as separate arguments, so adding another activity table means extending this
        // argument list.
        DeviceCfgHelper.Init(m_Data_Device, m_Data_Device_Table, m_Data_Device_Lvl, m_Data_Device_Lvl_1, m_Data_Device_Lvl_Act1, m_Data_Device_Lvl_Act2, m_Data_Device_Lvl_Act3, m_Data_Device_Lvl_Act4, m_Data_Device_Lvl_Act5, m_Data_Device_Lvl_Act6, m_Data_Device_Lvl_Act7, m_Data_Device_Lvl_Act8, m_Data_Device_Lvl_Act9, m_Data_Device_Star, m_Data_Device_Rank, m_Data_Product, m_Data_Device_Activity_KeypointLv);
        AdventurerCfgHelper.Init(m_Data_Adventurer, m_Data_AdventurerType);
        WarehouseCfgHelper.Init(m_Data_Warehouse);
        GatheringPointCfgHelper.Init(m_Data_GatheringPoint, m_Data_Rawmaterial);
        MonsterCfgHelper.Init(m_Data_Monster);
        EmployeeCfgHelper.Init(m_Data_Employee);
        BossCfgHelper.Init(m_Data_Battle_Lv, m_Data_Battle_Boss);
        BattleAttributeCfgHelper.Init(m_Data_Battle_Attribute);
        BaseEquipCfgHelper.Init(m_Data_BaseEquip, m_Data_BaseEquip_Lv, m_Data_BaseEquip_Lv_2, m_Data_BaseEquip_Lv_3, m_Data_BaseEquip_DropGet);
        BulletCfgHelper.Init(m_Data_Bullet);
        LootCfgHelper.Init(m_Data_Loot_Const, m_Data_Loot_EquipLv, m_Data_Loot_EachLoot, m_Data_Loot_QualityWeight, m_Data_Loot_ShovelCost);
        PlayerCfgHelper.Init(m_Data_Player_Const, m_Data_Player_Role, m_Data_Player_Role_Lv, m_Data_Player_Role_Reward, m_Data_Player_Relation, m_Data_Player_Avatar, m_Data_Player_Lv, m_Data_Player_Rank);
        TacticalCfgHelper.Init(m_Data_Tactical_Const, m_Data_Tactical, m_Data_Tactical_Lv, m_Data_Tactical_Chest, m_Data_Tactical_AD, m_Data_Tactical_Quality);
        EquipQualityCfgHelper.Init(m_Data_EquipQuality);
        RoleCfgHelper.Init(m_Data_Role);
        SkinQualityCfgHelper.Init(m_Data_Skin_Quality);
        FlagCfgHelper.Init(m_Data_Flag, m_Data_Flag_Lv, m_Data_Flag_LvAttr, m_Data_Flag_Rank, m_Data_Flag_RankAttr);
        PetCfgHelper.Init(m_Data_Pet_Const, m_Data_Pet, m_Data_Pet_Lv, m_Data_Pet_Chest, m_Data_Pet_LvAttr, m_Data_Pet_QualityAttr, m_Data_Pet_CombatAttr, m_Data_Pet_SkillAttack, m_Data_Pet_SkillHeal, m_Data_Pet_SkillPoison);
        ArenaCfgHelper.Init(m_Data_Arena_Const, m_Data_Arena_Reward, m_Data_Arena, m_Data_Arena_Milestone, m_Data_Arena_Score_Calculate);
        ArenaTaskCfgHelper.Init(m_Data_Arena_Task);
        Dortario.Game.SavingPotCfgHelper.Init(m_Data_SavingPot_Const, m_Data_SavingPot, m_Data_ActSavingPot);
        FreeRewardCfgHelper.Init(m_Data_FreeReward);
        BattlePassCfgHelper.Init(m_Data_PassList, m_Data_PassLevel, m_Data_PassTask);
        // BlueprintCfgHelper is set up in three consecutive calls, for shop, print and gear
        // tables. Each call receives a different group of tables.
        BlueprintCfgHelper.Init_Shop(m_Data_Shop_Const, m_Data_Shop_Lv, m_Data_Shop_Rank, m_Data_Shop_Rank_Task, m_Data_Shop_ProficiencyLv);
        BlueprintCfgHelper.Init_Print(m_Data_Blueprint_Quality, m_Data_Blueprint_Random, m_Data_Blueprint_Directional, m_Data_Blueprint_GearLv, m_Data_Blueprint_QualityWeight, m_Data_Blueprint_BuildOrDecompose, m_Data_AutoBuildCost);
        BlueprintCfgHelper.Init_Gear(m_Data_Gear_Quality, m_Data_Gear_DressedSlot, m_Data_Gear, m_Data_Gear_Attr, m_Data_Gear_Affix, m_Data_Gear_AffixAttr);
        ArenaRobotCfgHelper.Init(m_Data_Arena_Robot, m_Data_Arena_Robot_Name);
        EquipSlotCfgHelper.Init(m_Data_EquipSlot);
        MainTabCfgHelper.Init(m_Data_MainTab);
        StoryCfgHelper.Init(m_Data_Story);
        ActivityTerrainCfgHelper.Init(m_Data_ActivityTerrain,m_Data_ActivityTerrainRank,m_Data_ActTern_SystemStatus,m_Data_ActivityRankDoorsill);
        ManagerCfgHelper.Init(m_Data_Manager, m_Data_ManagerUpgrade, m_Data_ManagerQuality);
        DeviceRenovateCfgHelper.Init(m_Data_Device_Act, m_Data_Device_Renovate);
        ActTerrMilestoneCfgHelper.Init(m_Data_ActMilestone);
        ActivityGiftPackCfgHelper.Init(m_Data_ActivtySuperGiftPack, m_Data_ActivityCombineGiftPack);
        ActBundleCfgHelper.Init(m_Data_ActBundle_Const, m_Data_ActBundle_BundleGroup, m_Data_ActBundle_Bundle, m_Data_ActBundle_CheckType);
        SlotMachinecfgHelper.Init(
            m_Data_SlotMachine, 
            m_Data_SlotMachine_Design, 
            m_Data_SlotMachine_CheckType, 
            m_Data_SlotMachine_Discount, 
            m_Data_SlotMachineReward, 
            m_Data_ActSlotMachineRankReward, 
            m_Data_ActSlotMachineRankNpcInfo, 
            m_Data_ActSlotMachineRankDuring);
        WeaponTypeCfgHelper.Init(m_Data_WeaponType);
        CurrencyUICfgHelper.Init(m_Data_CurrencyUI);
        DungeonCfgHelper.Init(m_Data_Dungeon_Const, m_Data_Dungeon, m_Data_Dungeon1Reward, m_Data_Dungeon1, m_Data_Dungeon1_RewardPool, m_Data_Dungeon2, m_Data_Dungeon2_Boss);
        BattleAFKIncomeCfgHelper.Init(m_Data_AFK_BattleIncome_Const, m_Data_AFK_BattleIncome);
        SprintActCfgHelper.Init(
            m_Data_SprintAct,
            m_Data_SprintAct_Rank  ,
            m_Data_SprintAct_Gift,
            m_Data_SprintAct_Task  ,
            m_Data_SprintAct_Circle  ,
            m_Data_SprintAct_Convert  ,
            m_Data_SprintAct_Consts);
        ActGrowthPackCfgHelper.Init(m_Data_ActGrowthPack, m_Data_ActGrowthPackUnlockType);
        ZombieTDCfgHelper.Init(m_Data_ZombieTDLevel, m_Data_ZombieTD_Const);
        DailyTaskCfgHelper.Init(m_Data_DailyTask, m_Data_DailyReward, m_Data_WeeklyReward);
        PluginCheckCfgHelper.Init(m_Data_PropCheck);
        SprintActRobotCfgHelper.Init(m_Data_SprintAct_Robot);
        FlipBoxCfgHelper.Init(m_Data_FlipBoxCfg, m_Data_FlipBoxAward);
        CoachCfgHelper.Init(m_Data_Coach);
        SevenDayCfgHelper.Init(m_Data_SevenDayTask, m_Data_SevenDayPointsReward);
        OrderCfgHelper.Init(m_Data_Order_Const, m_Data_Order_Role, m_Data_Order_Special, m_Data_Order_Vip);
        ReturnRewardCfgHelper.Init(m_Data_ReturnReward_Const,m_Data_ReturnRewardSignIn, m_Data_ReturnReward_Task, m_Data_ReturnRewardPoints, m_Data_ReturnRewardPack);
        HallowmasCfgHelper.Init(m_Data_Hallowmas_Const,m_Data_HallowmasPack,m_Data_HallowmasPassLevel,m_Data_HallowPassTask,m_Data_HallowmasBossRankingReward,m_Data_HallowLotteryItem, m_Data_HallowLotteryTotalItem);
        StatueCfgHelper.Init(m_Data_Statue);
        WeeklyRankCfgHelper.Init(m_Data_WeeklyRank_Const, m_Data_WeeklyRank_Robot, m_Data_WeeklyRank_Robot_GrowRate, m_Data_WeeklyRank_Robot_Chase, m_Data_WeeklyRank_Rank, m_Data_WeeklyRank_Robot_Avatar);
        ActivityPassCfgHelper.Init(m_Data_ActivityPassConst,m_Data_ActivityPass, m_Data_ActivityPass_Reward);
        // ActivityPassActCfgHelper is given exactly the same three tables as ActivityPassCfgHelper
        // on the previous line.
        ActivityPassActCfgHelper.Init(m_Data_ActivityPassConst,m_Data_ActivityPass, m_Data_ActivityPass_Reward);
        ThanksgivingCfgHelper.Init(m_Data_Thanksgiving_Const,m_Data_ThanksgivingPack,m_Data_ThanksgivingPassLevel,m_Data_ThanksgivingPassTask,m_Data_ThanksgivingLotteryItem,m_Data_ThanksgivingLotteryTotal);
        ChristmasCfgHelper.Init(m_Data_Christmas_Const, m_Data_ChristmasPack, m_Data_ChristmasPassLevel, m_Data_ChristmasPassTask, m_Data_ChristmasLotteryItem, 
            m_Data_ChristmasLotteryTotal,m_Data_ChristmasTree_Const, m_Data_ChristmasTree_Personal, m_Data_ChristmasTree_Server, m_Data_ChristmasTree_Invite, m_Data_ChristmasTree_Progress);
        NewYearConfigHelper.Init(m_Data_NewYear_Const, m_Data_NewYearPass, m_Data_NewYearTask, m_Data_NewYearLotteryItem, m_Data_NewYearLotteryTotalItem, m_Data_NewYearPack);
        BirthdayOneConfigHelper.Init(m_Data_BirthdayOneConst, m_Data_BirthdayOnePass, m_Data_BirthdayOneTask, m_Data_BirthdayOneLotteryItem, m_Data_BirthdayOneLotteryReward, m_Data_BirthdayOnePack, m_Data_BirthdayOneSubmitConst, m_Data_BirthdayOneSubmitPersonal, m_Data_BirthdayOneSubmitGlobal, m_Data_BirthdayOneSubmitGrowType, m_Data_BirthdayOneTokenPack, m_Data_BirthdayOneSignIn);
        EasterConfigHelper.Init(m_Data_EasterConst, m_Data_EasterPass, m_Data_EasterTask, m_Data_EasterSpin, m_Data_EasterSpinCumReward, m_Data_EasterPack);
        WorldBossCfgHelper.Init(m_Data_WorldBoss_Const, m_Data_WorldBoss, m_Data_WorldBoss_Boss, m_Data_WorldBoss_Boss_RewardPool,m_Data_WolrdBoss_Reward,m_Data_WorldBoss_Store, m_Data_WorldBoss_PackShop);
        WorldBossRobotCfgHelper.Init(m_Data_WorldBoss_Robot);
        CumulativePayCfgHelper.Init(m_Data_CumulativePay_Const,m_Data_CumulativePay,m_Data_CumulativePay_Reward);
        ChannelPayCfgHelper.Init(m_Data_ChannelPay_Const, m_Data_ChannelPay_Reward);
        ValentinesDayCfgHelper.Init(m_Data_ValentinesDayConst, m_Data_ValentinesDayPersonal, m_Data_ValentinesDayGlobal, m_Data_ValentinesDayGrowthType, m_Data_ValentinesDayInvite);
        MothersDayConfigHelper.Init(m_Data_MothersDayConst, m_Data_MothersDayPass, m_Data_MothersDayTask, m_Data_MothersDayLotteryItem, m_Data_MothersDayLotteryReward, m_Data_MothersDayPack);
        SupervisorConfigHelper.Init(m_Data_Supervisor, m_Data_SupervisorLevel, m_Data_SupervisorStar, m_Data_SupervisorSkillBase, m_Data_SupervisorSkillLevel, m_Data_SupervisorConst, m_Data_SupervisorCommonDraw, m_Data_SupervisorRateUpPool, m_Data_SupervisorDrawlPool, m_Data_SupervisorDrawPack, m_Data_SupervisorPiecePropPack, m_Data_SupervisorGrowthPack, m_Data_SupervisorPassLevel, m_Data_SupervisorPassTask);
        // Placed after all Init calls, so the check sees the state of every helper initialised
        // above, not only the game prop tables.
        GamePropCfgHelper.InitCheck();
        // Called last, after every helper has been handed its tables; any helper call added after
        // this line would run after ClearConfigs.
        ClearConfigs();
    }

    /// <summary>
    /// Only forwards the AB test table; it is not part of InitCtrlAfterLogin and relies on
    /// m_Data_ABTest being filled before it is called.
    /// </summary>
    private void InitABTestData()
    {
        ABTestCfgHelper.Init(m_Data_ABTest);
    }

    /// <summary>
    /// Registers one LanguageData per row of m_Data_Language with LanguageCtrl; an empty table
    /// registers nothing.
    /// </summary>
    private void InitLanguageData()
    {
        foreach (var cfg in m_Data_Language)
        {
            // The initializer fixes each language's slot for every row: ChineseSimplified is index
            // 0, English index 2, and Russian index 15, giving 16 entries. Reordering these lines
            // changes which text sits at which index.
            string[] textArray = new string[]
            {
                cfg.ChineseSimplified,
                cfg.ChineseTraditional,
                cfg.English,
                cfg.Japanese,
                cfg.Korean,
                cfg.German,
                cfg.French,
                cfg.Spanish,
                cfg.Italian,
                cfg.Portuguese,
                cfg.Turkish,
                cfg.Indonesian,
                cfg.Thai,
                cfg.Vietnamese,
                cfg.Arabic,
                cfg.Russian
            };
            // The row id travels with the 16 texts, so each registered entry pairs one id with all
            // of its translations.
            LanguageData data = new LanguageData(cfg.id, textArray);
            GameEntity.LanguageCtrl.AddData(data);
        }
    }

    /// <summary>
    /// Converts each audio row into an AudioCfgData carrying its ID, MaxCount and Path, and hands
    /// the whole set to AudioCtrl in one call.
    /// </summary>
    private void InitAduioCfgData()
    {
        // The array is sized to the table, so index i of the result always matches row i of
        // m_Data_Audio. An empty table yields an empty array, which is still passed on.
        AudioCfgData[] audiocfgs = new AudioCfgData[m_Data_Audio.Length];
        for (int i = 0; i < m_Data_Audio.Length; i++)
        {
            Data_Audio tmpdata = m_Data_Audio[i];
            audiocfgs[i] = new AudioCfgData(tmpdata.ID, tmpdata.MaxCount, tmpdata.Path);
        }

        // Called once, after the loop, with the complete array rather than per entry.
        GameEntity.AudioCtrl.InitAudioCfgs(audiocfgs);
    }

    /// <summary>
    /// Registers one UIAttributeData per row of m_UI_Attribute with UICtrl, in table order.
    /// </summary>
    private void InitUIAttributeData()
    {
        foreach (var cfg in m_UI_Attribute)
        {
            // Arguments follow the UIAttributeData constructor order: id, window name, resource
            // path, multiple flag, max window count, group, full-screen flag, close animation
            // type, back key flag, auto release seconds and close-by-click.
            UIAttributeData data = new UIAttributeData(cfg.id, cfg.windowName, cfg.resPath, cfg.isMultiple, cfg.maxWindowCount,cfg.group,cfg.isFullScreenWindow,cfg.uiShowCloseAnimType,cfg.enableBackKey,cfg.autoReleaseSecs,cfg.closeByClick);
            GameEntity.UICtrl.AddUIAttribute(data);
        }
    }
    
    //加载表数据
    private static string[][] LoadAssetText(string dataFilePath)
    {
        // The out handle keeps the loaded asset alive until Release below; the text is fully read
        // and split before that call.
        TextAsset text = GameEntity.LoaderCtrl.LoadWithHandler<TextAsset>(dataFilePath, out var hResHanler);
        string content = "";
        // The isEncryptExcelData switch on HwGameConfig decides whether the asset bytes go through
        // En.EncryptByXoIs or are read as text directly.
        if (HwGameConfig.Instance.isEncryptExcelData)
        {
            // The asset's raw bytes are passed with a null second argument, and the returned bytes
            // are decoded as UTF-8 on the next line.
            var data = En.EncryptByXoIs(text.bytes, null);
            content = System.Text.Encoding.UTF8.GetString(data);
        }
        else
        {
            // Without the flag, the asset's own text property is used as is.
            content = text.text;
        }
        // Splitting happens on the decoded string, so both branches reach SplitConfigText with the
        // same kind of input.
        string[][] lineData = ConfigHelper.SplitConfigText(content);
        // Released only after the split. The returned string[][] is produced from the content
        // string, not from the asset itself.
        hResHanler.Release();
        return lineData;
    }
    
}
