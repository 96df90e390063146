/*
 * Acts as a static registry for the game's controllers. Each static property caches the object
 * that the inherited GetCtrlByType returns for one controller type, so other code reaches it as
 * GameEntity.Name without a lookup. Awake fills the properties in three passes: base controllers
 * first, then, after registering controller types from GameEntity's own assembly, common
 * controllers and finally game controllers. Setters are private and the Init methods assign them,
 * so each property reads as null until Awake has run, and a later Awake on another GameEntity
 * would overwrite all of them with its own lookups.
 */
using System;
using Crosstales;
using EasyPoolKit;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;

public partial class GameEntity : Entity
{
    /// <summary>
    /// 音频
    /// </summary>
    public new static AudioCtrl AudioCtrl { get; private set; }

    /// <summary>
    /// 数据保存
    /// </summary>
    public new static DataSaveCtrl DataSaveCtrl { get; private set; }

    /// <summary>
    /// 事件
    /// </summary>
    public new static EventCtrl EventCtrl { get; private set; }

    /// <summary>
    /// 状态机
    /// </summary>
    public new static FsmCtrl FsmCtrl { get; private set; }

    /// <summary>
    /// 语言
    /// </summary>
    public new static LanguageCtrl LanguageCtrl { get; private set; }

    /// <summary>
    /// 加载
    /// </summary>
    public new static LoaderCtrl LoaderCtrl { get; private set; }

    /// <summary>
    /// 命令
    /// </summary>
    public new static CommandCtrl CommandCtrl { get; private set; }

    /// <summary>
    /// 速率
    /// </summary>
    public new static TimeRateCtrl TimeRateCtrl { get; private set; }

    /// <summary>
    /// 计时器
    /// </summary>
    public new static TimerCtrl TimerCtrl { get; private set; }

    /// <summary>
    /// UI
    /// </summary>
    public new static UICtrl UICtrl { get; private set; }

    /// <summary>
    /// 下载
    /// </summary>
    public new static DownloadCtrl DownloadCtrl { get; private set; }

    /// <summary>
    /// 场景
    /// </summary>
    public new static SceneCtrl SceneCtrl { get; private set; }

    /// <summary>
    /// 测试
    /// </summary>
    public new static TestCtrl TestCtrl { get; private set; }

    /// <summary>
    /// 对象池
    /// </summary>
    public new static GameObjectPoolCtrl GameObjectPool { get; private set; }

    /// <summary>
    /// 手势
    /// </summary>
    public new static GestureCtrl Gesture { get; private set; }

    /// <summary>
    /// 平台
    /// </summary>
    public new static PlatformCtrl Platform { get; private set; }

    /// <summary>
    /// 云端数据保存
    /// </summary>
    public new static CloudSaveCtrl CloudSaveCtrl { get; private set; }

    /// <summary>
    /// 时间相关
    /// </summary>
    public new static DateTimeCtrl DateTime { get; private set; }

    /// <summary>
    /// Caches the base controllers, which are the properties declared above this method, in the
    /// same order. Awake calls it before RegisterCtrlTypeInAssembly, so these lookups depend only
    /// on controller types that are available before GameEntity's assembly is registered.
    /// </summary>
    private void InitBaseCtrls()
    {
        // AudioCtrl is the first controller cached; every assignment in this method replaces its
        // property with whatever GetCtrlByType returns at that moment.
        AudioCtrl = GetCtrlByType<AudioCtrl>();
        DataSaveCtrl = GetCtrlByType<DataSaveCtrl>();
        EventCtrl = GetCtrlByType<EventCtrl>();
        FsmCtrl = GetCtrlByType<FsmCtrl>();
        LanguageCtrl = GetCtrlByType<LanguageCtrl>();
        LoaderCtrl = GetCtrlByType<LoaderCtrl>();
        CommandCtrl = GetCtrlByType<CommandCtrl>();
        TimeRateCtrl = GetCtrlByType<TimeRateCtrl>();
        TimerCtrl = GetCtrlByType<TimerCtrl>();

        // UICtrl and the lookups below it are set apart by blank lines but still belong to the
        // base pass, which finishes before any common or game controller is fetched.
        UICtrl = GetCtrlByType<UICtrl>();

        DownloadCtrl = GetCtrlByType<DownloadCtrl>();

        SceneCtrl = GetCtrlByType<SceneCtrl>();

        TestCtrl = GetCtrlByType<TestCtrl>();

        // Several properties here are named differently from their types: GameObjectPool holds a
        // GameObjectPoolCtrl, Gesture a GestureCtrl, Platform a PlatformCtrl and DateTime a
        // DateTimeCtrl, so search by type name when tracing where a controller is stored.
        GameObjectPool = GetCtrlByType<GameObjectPoolCtrl>();
        Gesture = GetCtrlByType<GestureCtrl>();

        Platform = GetCtrlByType<PlatformCtrl>();
        // CloudSaveCtrl is cached in the base pass alongside DataSaveCtrl, so both save
        // controllers are set before this assembly's controller types are registered.
        CloudSaveCtrl = GetCtrlByType<CloudSaveCtrl>();

        // Because the property is called DateTime, an unqualified DateTime in an expression inside
        // GameEntity, such as DateTime.Now, binds to this DateTimeCtrl rather than to
        // System.DateTime; write System.DateTime there when the date type is meant.
        DateTime = GetCtrlByType<DateTimeCtrl>();
    }

    /// <summary>
    /// 游戏数据缓存更新相关
    /// </summary>
    public static new DataCtrl DataCtrl { get; private set; }

    /// <summary>
    /// 广告
    /// </summary>
    public new static AdsCtrl AdsCtrl { get; private set; }

    /// <summary>
    /// 事件
    /// </summary>
    public new static EventTrackCtrl EventTrackCtrl { get; private set; }

    /// <summary>
    /// 背包
    /// </summary>
    public static BackpackCtrl BackpackCtrl { get; private set; }

    /// <summary>
    /// 摄像机
    /// </summary>
    public new static CameraCtrl CameraCtrl { get; private set; }

    /// <summary>
    /// 特效
    /// </summary>
    public new static EffectCtrl EffectCtrl { get; private set; }

    /// <summary>
    /// 服务器推送命令
    /// </summary>
    public new static SystemStatusCtrl SystemCtrl { get; private set; }

    /// <summary>
    /// 内购
    /// </summary>
    public new static IAPCtrl IAPCtrl { get; private set; }

    /// <summary>
    /// 通知
    /// </summary>
    public new static NotificationCtrl NotificationCtrl { get; private set; }

    /// <summary>
    /// 自动跟踪
    /// </summary>
    public new static AutoFollowCtrl AutoFollowCtrl { get; private set; }

    /// <summary>
    /// 配置导出
    /// </summary>
    public new static ConfigCtrl ConfigCtrl { get; private set; }

    /// <summary>
    /// 桥
    /// </summary>
    public new static BridgeCtrl BridgeCtrl { get; private set; }

    /// <summary>
    /// 原生插件辅助
    /// </summary>
    public new static NativeCtrl NativeCtrl { get; private set; }

    /// <summary>
    /// Tip
    /// </summary>
    public new static TipCtrl TipCtrl { get; private set; }

    /// <summary>
    /// 场景
    /// </summary>
    public new static GameSceneCtrl GameSceneCtrl { get; private set; }

    /// <summary>
    /// GM命令
    /// </summary>
    public new static GameTestCtrl GameTest { get; private set; }

    /// <summary>
    /// AB测试
    /// </summary>
    public new static ABTestCtrl ABTest { get; private set; }

    /// <summary>
    /// 插件检查
    /// </summary>
    public new static PluginCheckCtrl PluginCheck { get; private set; }

    /// <summary>
    /// 广告回调
    /// </summary>
    public static ADRewardCtrl ADReward { get; private set; }

    /// <summary>
    /// 地皮
    /// </summary>
    public new static TerrainCtrl Terrain { get; private set; }

    /// <summary>
    /// 转盘
    /// </summary>
    public new static TurntableCtrl TurntableCtrl { get; private set; }
    /// <summary>
    /// TaskCtrl, MainTaskCtrl and every property declared from ADReward to the end of the class are
    /// assigned in InitGameCtrls, the last of Awake's three passes, so they are still null while
    /// the base and common passes run.
    /// </summary>
    public new static TaskCtrl TaskCtrl { get; private set; }
    public new static MainTaskCtrl MainTaskCtrl { get; private set; }


    public new static BattlePassTaskCtrl BattlePassTask { get; private set; }


    public new static OfflineIncomeCtrl OfflineIncome { get; private set; }


    public new static StoreCtrl Store { get; private set; }

    public new static GuideCtrl GuideCtrl { get; private set; }

    /// <summary>
    /// Login has no new modifier, like BackpackCtrl, ADReward, FiveStarGuide, BattlePassCtrl,
    /// RedDot and every property from Equip onward except MainTab; the properties marked new
    /// declare that, when accessed through GameEntity, they hide a member of the same name
    /// inherited from Entity.
    /// </summary>
    public static LoginCtrl Login { get; private set; }

    public new static FlyAnimCtrl FlyAnim { get; private set; }

    public static FiveStarGuideCtrl FiveStarGuide { get; private set; }

    public new static TerrainUpgradeCtrl TerrainUpgrade { get; private set; }
    public new static TechnologyCtrl Technology { get; private set; }
    public static BattlePassCtrl BattlePassCtrl { get; private set; }
    public new static BigMapCtrl BigMap { get; private set; }
    public new static CharacterCtrl Character { get; private set; }
    /// <summary>
    /// BuyProduct.OnStart calls GameEntity.Device.GetDeviceById to read a device's
    /// ProcessingDuration, so this property must already hold the DeviceCtrl that InitGameCtrls
    /// assigns before that behavior task starts.
    /// </summary>
    public new static DeviceCtrl Device { get; private set; }
    public new static WarehouseCtrl Warehouse { get; private set; }
    public new static GatheringPointCtrl GatheringPoint { get; private set; }
    public new static RawMaterialCtrl Rawmaterial { get; private set; }
    public new static FeeCtrl Fee { get; private set; }
    public new static MaterialCtrl Material { get; private set; }
    public new static CombatCtrl Combat { get; private set; }
    public static RedDotCtrl RedDot { get; private set; }
    public new static BattleCtrl Battle { get; private set; }


    public static EquipCtrl Equip { get; private set; }
    public static LootCtrl Loot { get; private set; }
    public static PlayerCtrl Player { get; private set; }
    public static TacticalCtrl Tactical { get; private set; }
    public new static MainTabCtrl MainTab { get; private set; }


    public static BulletCtrl Bullet { get; private set; }

    public static FlagCtrl Flag { get; private set; }

    public static PetCtrl Pet { get; private set; }

    public static WebRequestCtrl WebRequest { get; private set; }

    public static DateTimeServerCtrl DateTimeServer { get; private set; }

    public static ActivityCtrl Activity { get; private set; }

    public static RankCtrl Rank { get; private set; }
    public static ArenaCtrl Arena { get; private set; }
    public static ArenaTaskCtrl ArenaTask { get; private set; }

    public static SavingPotCtrl SavingPot { get; private set; }

    public static FreeRewardCtrl FreeReward { get; private set; }
    
    /// <summary>
    /// 每日签到
    /// </summary>
    public static SignInCtrl SignInCtrl { get; private set; }

    public static T3RegionCtrl T3Region { get; private set; }
    
    /// <summary>
    /// 邮件
    /// </summary>
    public static EmailCtrl Email { get; private set; }
    
    /// <summary>
    /// 账户
    /// </summary>
    public static AccountCtrl Account { get; private set; }
    
    /// <summary>
    /// 制造相关
    /// </summary>
    public static BlueprintCtrl Blueprint { get; private set; }
    
    /// <summary>
    /// 商城购买相关
    /// </summary>
    public static ShopRankTaskCtrl ShopRankTask { get; private set; }
    
    
    /// <summary>
    /// 累计充值相关
    /// </summary>
    public static TotalRevenueCtrl TotalRevenue { get; private set; }
    
    /// <summary>
    /// 宝箱独立模块
    /// </summary>
    public static OpenChestCtrl OpenChest {get; private set; }
    
    /// <summary>
    /// 延时显示
    /// </summary>
    public static DelayShowCtrl DelayShow { get; private set; }
    public static StoryCtrl Story { get; private set; }
    public static FingerCtrl Finger { get; private set; }
    
    /// <summary>
    /// 地形轮盘相关
    /// </summary>
    public static ActivityTerrainTaskCtrl ActivityTerrainTask {get; private set; }
    
    /// <summary>
    /// 地形轮盘
    /// </summary>
    public static ActivityTerrainCtrl ActivityTerrain {get; private set; }
    
    /// <summary>
    /// 经理
    /// </summary>
    public static ManagerCtrl Manager {get; private set; }
    
    
    /// <summary>
    /// 运营活动包相关
    /// </summary>
    public static ActBundleCtrl ActBundle {get; private set; }
    
    /// <summary>
    /// 老虎机
    /// </summary>
    public static SlotMachineCtrl SlotMachine {get; private set; }
    
    /// <summary>
    /// 副本
    /// </summary>
    public static DungeonCtrl Dungeon {get; private set; }

    /// <summary>
    /// 战斗离线挂机
    /// </summary>
    public static BattleAFKIncomeCtrl BattleAFKIncome { get; private set; }

    /// <summary>
    /// 兑换码
    /// </summary>
    public static RedeemCodeCtrl RedeemCode { get; private set; }

    /// <summary>
    /// SprintActCtrl shares its type's name, as do AudioCtrl, ReturnRewardCtrl and many others;
    /// C#'s rule for a member named like its own type lets SprintActCtrl.Member inside GameEntity
    /// reach both instance members of the cached controller and static members of the SprintActCtrl
    /// type.
    /// </summary>
    public static SprintActCtrl SprintActCtrl { get; private set; }
    
    /// <summary>
    /// 功能开关
    /// </summary>
    public static FeatureSwitchCtrl FeatureSwitch { get; private set; }

    public static ActGrowthPackCtrl ActGrowthPack { get; private set; }
    
    public static ZombieTDCtrl ZombieTD { get; private set; }
    

    public static DailyTaskCtrl DailyTask { get; private set; }

    public static FlipBoxCtrl FlipBox { get; private set; }

    public static CoachCtrl Coach { get; private set; }
    public static SevenDayCtrl SevenDay { get; private set; }

    public static OrderCtrl Order { get; private set; }
    public static ProductPreferCtrl ProductPrefer { get; private set; }
    
    public static ReturnRewardCtrl ReturnRewardCtrl { get; private set; }
    
    public static WindowPopCtrl WindowPop { get; private set; }

    /// <summary>
    /// 一键打造
    /// </summary>
    public static AutoBuildGearCtrl AutoBuildGear { get; private set; }
    
    /// <summary>
    /// 周周排行
    /// </summary>
    public static WeeklyRankCtrl WeeklyRank { get; private set; }

    public static HallowmasCtrl Hallowmas { get; private set; }


    public static StatueCtrl Statue { get; private set; }
    
    /// <summary>
    /// 新版活动Passport
    /// </summary>
    public static ActivityPassCtrl ActivityPass { get; private set; }
    
    /// <summary>
    /// 感恩节活动
    /// </summary>
    public static ThanksgivingCtrl Thanksgiving { get; private set; }
    
    /// <summary>
    /// 黑五活动
    /// </summary>
    public static BlackFridayCtrl BlackFriday { get; private set; }

    /// <summary>
    /// 圣诞活动
    /// </summary>
    public static ChristmasCtrl Christmas { get; private set; }
    
    /// <summary>
    /// 世界boss
    /// </summary>
    public static WorldBossCtrl WorldBoss { get; private set; }
    
    /// <summary>
    /// 畅玩包
    /// </summary>
    public static DecorationCtrl Decoration { get; private set; }
    
    /// <summary>
    /// 赛季Pass功能
    /// </summary>
    public static ActivityPassActCtrl ActivityPassAct { get; private set; }
    
    /// <summary>
    /// 累计充值
    /// </summary>
    public static CumulativePayCtrl CumulativePay { get; private set; }
    
    /// <summary>
    /// 第三方直充
    /// </summary>
    public static ThirdChannelPayCtrl ThirdChannelPay { get; private set; }
    
    /// <summary>
    /// 春节活动
    /// </summary>
    public static NewYearCtrl NewYear { get; private set; }

    /// <summary>
    /// 西点活动
    /// </summary>
    public static ValentinesDayCtrl ValentinesDay { get; private set; }
    
    /// <summary>
    /// 周年庆活动
    /// </summary>
    public static BirthdayOneCtrl BirthdayOne { get; private set; }
    
    /// <summary>
    /// 复活节活动
    /// </summary>
    public static EasterCtrl Easter { get; private set; }
    
    /// <summary>
    /// 母亲💐活动
    /// </summary>
    public static MothersDayCtrl MothersDay { get; private set; }
    
    /// <summary>
    /// 监督者
    /// </summary>
    public static SupervisorCtrl Supervisor { get; private set; }
    
    /// <summary>
    /// Overrides Entity's Awake without calling base.Awake and fills every static controller
    /// property; the order of the calls below is significant.
    /// </summary>
    public override void Awake()
    {
        // Keeps this GameEntity's GameObject alive when a new scene loads, so the object that
        // performed these lookups outlives scene changes.
        DontDestroyOnLoad(gameObject);

        // The base pass runs before any controller types from this assembly are registered.
        InitBaseCtrls();
        
        //注册本程序集的ctrl
        RegisterCtrlTypeInAssembly(typeof(GameEntity).Assembly);

         
        // The common and game passes come after RegisterCtrlTypeInAssembly, so controller types
        // defined in GameEntity's own assembly are registered before GetCtrlByType is asked for
        // them.
        InitCommonCtrls();
        // Game controllers are fetched after the common ones, so by the time any game controller
        // lookup runs, DataCtrl, ConfigCtrl and the other common properties are already set.
        InitGameCtrls();
    }

    /// <summary>
    /// Caches the common controllers in declaration order; SystemCtrl, GameTest, ABTest and
    /// PluginCheck have property names that differ from their types, which are SystemStatusCtrl,
    /// GameTestCtrl, ABTestCtrl and PluginCheckCtrl.
    /// </summary>
    private void InitCommonCtrls()
    {
        // DataCtrl is fetched first in this pass; ProtoDataSaveTestHelper later reads
        // GameEntity.DataCtrl.UserData, which relies on this assignment having happened.
        DataCtrl = GetCtrlByType<DataCtrl>();
        AdsCtrl = GetCtrlByType<AdsCtrl>();
        EventTrackCtrl = GetCtrlByType<EventTrackCtrl>();
        BackpackCtrl = GetCtrlByType<BackpackCtrl>();
        CameraCtrl = GetCtrlByType<CameraCtrl>();
        EffectCtrl = GetCtrlByType<EffectCtrl>();
        SystemCtrl = GetCtrlByType<SystemStatusCtrl>();
        IAPCtrl = GetCtrlByType<IAPCtrl>();
        NotificationCtrl = GetCtrlByType<NotificationCtrl>();
        AutoFollowCtrl = GetCtrlByType<AutoFollowCtrl>();
        ConfigCtrl = GetCtrlByType<ConfigCtrl>();
        BridgeCtrl = GetCtrlByType<BridgeCtrl>();
        NativeCtrl = GetCtrlByType<NativeCtrl>();
        TipCtrl = GetCtrlByType<TipCtrl>();
        GameSceneCtrl = GetCtrlByType<GameSceneCtrl>();
        GameTest = GetCtrlByType<GameTestCtrl>();
        ABTest = GetCtrlByType<ABTestCtrl>();
        PluginCheck = GetCtrlByType<PluginCheckCtrl>();
    }

    /// <summary>
    /// Caches the game controllers, the largest pass; the lookup order here does not follow
    /// declaration order, for example SignInCtrl is fetched right after GuideCtrl while Login comes
    /// much later after FreeReward.
    /// </summary>
    private void InitGameCtrls()
    {
        // ADReward opens the game pass; every controller in it is only stored as a reference, and
        // nothing in these Init methods calls into the controllers themselves.
        ADReward = GetCtrlByType<ADRewardCtrl>();
        TurntableCtrl = GetCtrlByType<TurntableCtrl>();
        TaskCtrl = GetCtrlByType<TaskCtrl>();
        MainTaskCtrl = GetCtrlByType<MainTaskCtrl>();
        OfflineIncome = GetCtrlByType<OfflineIncomeCtrl>();
        Store = GetCtrlByType<StoreCtrl>();
        GuideCtrl = GetCtrlByType<GuideCtrl>();
        SignInCtrl = GetCtrlByType<SignInCtrl>();
        FlyAnim = GetCtrlByType<FlyAnimCtrl>();
        FiveStarGuide = GetCtrlByType<FiveStarGuideCtrl>();
        Terrain = GetCtrlByType<TerrainCtrl>();
        TerrainUpgrade = GetCtrlByType<TerrainUpgradeCtrl>();
        Technology = GetCtrlByType<TechnologyCtrl>();
        Character = GetCtrlByType<CharacterCtrl>();
        Device = GetCtrlByType<DeviceCtrl>();
        Fee = GetCtrlByType<FeeCtrl>();
        Warehouse = GetCtrlByType<WarehouseCtrl>();
        GatheringPoint = GetCtrlByType<GatheringPointCtrl>();
        Rawmaterial = GetCtrlByType<RawMaterialCtrl>();
        // Fee is looked up a second time here, replacing the value stored a few lines above with
        // the result of another GetCtrlByType<FeeCtrl> call.
        Fee = GetCtrlByType<FeeCtrl>();
        Material = GetCtrlByType<MaterialCtrl>();
        Combat = GetCtrlByType<CombatCtrl>();
        RedDot = GetCtrlByType<RedDotCtrl>();
        BigMap = GetCtrlByType<BigMapCtrl>();
        Battle = GetCtrlByType<BattleCtrl>();
        BattlePassCtrl = GetCtrlByType<BattlePassCtrl>();
        BattlePassTask = GetCtrlByType<BattlePassTaskCtrl>();
        Equip = GetCtrlByType<EquipCtrl>();
        Loot = GetCtrlByType<LootCtrl>();
        Player = GetCtrlByType<PlayerCtrl>();
        Tactical = GetCtrlByType<TacticalCtrl>();
        MainTab = GetCtrlByType<MainTabCtrl>();
        Bullet = GetCtrlByType<BulletCtrl>();
        Flag = GetCtrlByType<FlagCtrl>();
        Pet = GetCtrlByType<PetCtrl>();
        Activity = GetCtrlByType<ActivityCtrl>();
        Rank = GetCtrlByType<RankCtrl>();
        WebRequest = GetCtrlByType<WebRequestCtrl>();
        DateTimeServer = GetCtrlByType<DateTimeServerCtrl>();
        // Reassigns NativeCtrl, first set by InitCommonCtrls; the value left after Awake is the
        // one from this second lookup.
        NativeCtrl = GetCtrlByType<NativeCtrl>();
        Arena = GetCtrlByType<ArenaCtrl>();
        ArenaTask = GetCtrlByType<ArenaTaskCtrl>();
        SavingPot = GetCtrlByType<SavingPotCtrl>();
        FreeReward = GetCtrlByType<FreeRewardCtrl>();
        Login = GetCtrlByType<LoginCtrl>();
        T3Region = GetCtrlByType<T3RegionCtrl>();
        Email = GetCtrlByType<EmailCtrl>();
        Account = GetCtrlByType<AccountCtrl>();
        Blueprint = GetCtrlByType<BlueprintCtrl>();
        ShopRankTask = GetCtrlByType<ShopRankTaskCtrl>();
        TotalRevenue = GetCtrlByType<TotalRevenueCtrl>();
        OpenChest = GetCtrlByType<OpenChestCtrl>();
        DelayShow = GetCtrlByType<DelayShowCtrl>();
        Story = GetCtrlByType<StoryCtrl>();
        Finger = GetCtrlByType<FingerCtrl>();
        ActivityTerrainTask = GetCtrlByType<ActivityTerrainTaskCtrl>();
        ActivityTerrain = GetCtrlByType<ActivityTerrainCtrl>();
        Manager = GetCtrlByType<ManagerCtrl>();
        ActBundle = GetCtrlByType<ActBundleCtrl>();
        SlotMachine = GetCtrlByType<SlotMachineCtrl>();
        Dungeon = GetCtrlByType<DungeonCtrl>();
        BattleAFKIncome = GetCtrlByType<BattleAFKIncomeCtrl>();
        RedeemCode = GetCtrlByType<RedeemCodeCtrl>();
        SprintActCtrl = GetCtrlByType<SprintActCtrl>();
        FeatureSwitch = GetCtrlByType<FeatureSwitchCtrl>();
        ActGrowthPack = GetCtrlByType<ActGrowthPackCtrl>();
        ZombieTD = GetCtrlByType<ZombieTDCtrl>();
        DailyTask = GetCtrlByType<DailyTaskCtrl>();
        FlipBox = GetCtrlByType<FlipBoxCtrl>();
        Coach = GetCtrlByType<CoachCtrl>();
        SevenDay = GetCtrlByType<SevenDayCtrl>();
        Order = GetCtrlByType<OrderCtrl>();
        ProductPrefer = GetCtrlByType<ProductPreferCtrl>();
        ReturnRewardCtrl = GetCtrlByType<ReturnRewardCtrl>();
        WindowPop = GetCtrlByType<WindowPopCtrl>();
        AutoBuildGear = GetCtrlByType<AutoBuildGearCtrl>();
        Hallowmas = GetCtrlByType<HallowmasCtrl>();
        Statue = GetCtrlByType<StatueCtrl>();
        WeeklyRank = GetCtrlByType<WeeklyRankCtrl>();
        ActivityPass = GetCtrlByType<ActivityPassCtrl>();
        Thanksgiving = GetCtrlByType<ThanksgivingCtrl>();
        BlackFriday = GetCtrlByType<BlackFridayCtrl>();
        Christmas = GetCtrlByType<ChristmasCtrl>();
        WorldBoss = GetCtrlByType<WorldBossCtrl>();
        Decoration = GetCtrlByType<DecorationCtrl>();
        ActivityPassAct = GetCtrlByType<ActivityPassActCtrl>();
        CumulativePay = GetCtrlByType<CumulativePayCtrl>();
        ThirdChannelPay = GetCtrlByType<ThirdChannelPayCtrl>();
        NewYear = GetCtrlByType<NewYearCtrl>();
        ValentinesDay = GetCtrlByType<ValentinesDayCtrl>();
        BirthdayOne = GetCtrlByType<BirthdayOneCtrl>();
        Easter = GetCtrlByType<EasterCtrl>();
        MothersDay = GetCtrlByType<MothersDayCtrl>();
        // Supervisor is the last controller fetched, so once this line returns every property
        // declared above has been assigned by Awake.
        Supervisor = GetCtrlByType<SupervisorCtrl>();
    }
}
