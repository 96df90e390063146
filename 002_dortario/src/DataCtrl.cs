/*
 * Holds the player's whole save message and wraps each of its sub-messages in a data service
 * object, so game code reads and writes player state through the properties here. Loading goes
 * through GetPlayerDataInLocalOrNew, which reads the protobuf file on disk or builds a new
 * message. SetDatas then builds every service over that message and starts two repeating timers.
 * One timer checks for a day or week rollover and raises events; the other calls SaveData, which
 * writes the file and, outside the T3 region, uploads to the server at most once per 120 seconds
 * unless the save is marked important. Deleting the save removes the file and a PlayerPrefs key,
 * and the settings path also blocks every later save.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using ET;
using Dortario.Game;


public class DataCtrl : BaseCtrl
{
    /// <summary>
    /// Read-only view of the message passed to SetDatas; it is null until SetDatas has run.
    /// </summary>
    public UserUpdateData UserData => userData;

    UserUpdateData userData { get; set; }
  
    /// <summary>
    /// Starts true and is set false only by DeleteAllLocalData. Once it is false, every SaveData
    /// call only logs, so the auto-save timer cannot write a deleted save back to disk.
    /// </summary>
    bool CanSaveData = true;
    /// <summary>
    /// Timer key for the rollover check; AddTimers registers it with a 10-second interval.
    /// </summary>
    const string NEXTDAY_TIMER_KEY = "NEXTDAY_TIMER_KEY";
    const bool Encrypt = true;

    /// <summary>
    /// Time of the last remote upload; it starts at DateTime.MinValue, so the first SaveData call
    /// that gets past the CanSaveData and T3 checks always uploads, even when not important.
    /// </summary>
    DateTime lastSaveTime;


    #region All Game DataServices

    /// <summary>
    /// All service properties in this region are replaced on each AssignAllDatas call and are null
    /// before SetDatas, so a reference held across a second SetDatas call points at the old
    /// service.
    /// </summary>
    public UserBaseInfoService UserBaseInfo { get; private set; }
    public UserDetailInfoService UserDetailInfo { get; private set; }

    public BasePlayerDataService BaseData { get; private set; }

    public PlayerDataService PlayerData { get; private set;}

    public TerrainDataService TerrainData { get; private set;}

    public AdDataService AdData { get; private set;}

    public ADRewardDataService ADReward { get; private set; }

    public TaskDataService Task { get; private set; }

    public MainTaskDataService MainTask { get; private set; }

    public DoubleIncomeDataService DoubleIncome { get; private set; }

    public TurntableDataService Turntable { get; private set; }

    public SignInDataService SignIn { get; private set; }

    public GuideDataService Guide { get; private set; }

    public StoreDataService StoreData { get; private set; }

    public EventTrackDataService EventTrack { get; private set;}

    public ABTestDataService ABTest { get; private set; }

    public SystemStatusDataService SystemStatus { get; private set; }

    public TechnologyDataService Technology { get; private set; }

    public BattleDataService Battle { get; private set; }

    public EquipDataService Equip { get; private set; }

    public TacticalEquipDataService Tactical { get; private set; }

    public FlagDataService Flag { get; private set; }

    public PetDataService Pet { get; private set; }

    public ArenaTaskDataService ArenaTask { get; private set; }

    public SavingPotDataService SavingPot { get; private set;}

    public FreeRewardDataService FreeReward { get; private set;}

    public BattlePassDataService BattlePassData { get; private set;}

    public EmailDataService Email { get; private set; }

    public BlueprintDataService Blueprint { get; private set; }

    public ArenaDataService Arena { get; private set; }

    public StoryDataService Story { get; private set; }

    public ActivityTerrainDataService ActivityTerrain { get; private set; }

    public ManagerDataService Manager { get; private set; }

    public ActBundleDataService ActBundle { get; private set; }

    public SlotMachineDataService SlotMachine { get; private set; }

    public DungeonDataService Dungeon { get; private set; }

    public BattleAFKIncomeDataService BattleAFKIncome { get; private set; }

    public SprintActDataService SprintAct { get; private set; }

    public DailyTaskDataService DailyTask { get; private set; }

    public FlipBoxDataService FlipBox { get; private set; }

    public CoachDataService Coach { get; private set; }

    public SevenDayDataService SevenDay { get; private set; }

    public OrderDataService Order { get; private set; }

    public ProductPreferDataService ProductPrefer { get; private set; }

    public ReturnRewardDataService ReturnReward { get; private set; }

    public HallowmasDataService Hallowmas { get; private set; }

    public StatueDataService Statue { get; private set; }

    public WeeklyRankDataService WeeklyRank { get; private set; }

    public ActivityPassDataService ActivityPass { get; private set; }

    public ThanksgivingDataService Thanksgiving { get; private set; }

    public ChristmasDataService Christmas { get; private set; }
    public WorldBossDataService WorldBoss { get; private set; }
    
    public DecorationDataService Decoration { get; private set; }

    public ActivityPassActDataService ActivityPassAct { get; private set; }

    public CumulativePayDataService CumulativePay { get; private set; }

    public NewYearDataService NewYear { get; private set; }

    public ValentinesDayDataService ValentinesDay { get; private set; }

    public BirthdayOneDataService BirthdayOne { get; private set; }

    public EasterDataService Easter { get; private set; }

    public MothersDayService MothersDay { get; private set;}

    public SupervisorDataService Supervisor { get; private set; }
    #endregion

    /// <summary>
    /// Configures the save system with a PlayerPrefs adapter and an empty list of save data types.
    /// The player file itself is read and written directly by the methods in the player data
    /// region.
    /// </summary>
    public override void InitCtrl()
    {
        var saveDataTypes = new Type[] { };
        GameEntity.DataSaveCtrl.SetAdapter(new PlayerPrefsDataSaveAdapter());
        GameEntity.DataSaveCtrl.SetSaveDataTypes(saveDataTypes);
    }

    /// <summary>
    /// Entry point after loading: stores the message, rebuilds all services, then starts the
    /// timers. The services must exist before the timers run, because CheckNextDay dereferences
    /// BaseData.
    /// </summary>
    public void SetDatas(UserUpdateData datas)
    {
        userData = datas;
        AssignAllDatas();
        AddTimers();
    }

    /// <summary>
    /// Builds one service per sub-message of the stored UserUpdateData, handing each its matching
    /// field.
    /// </summary>
    void AssignAllDatas()
    {
        var t = this.userData;
        BaseData = new BasePlayerDataService(t.BasePlayerData);
        PlayerData = new PlayerDataService(t.PlayerData);
        TerrainData = new TerrainDataService(t.TerrainData);
        AdData = new AdDataService(t.AdData);
        ADReward = new ADRewardDataService(t.AdRewardData);
        Task = new TaskDataService(t.TaskData);
        MainTask = new MainTaskDataService(t.MainTaskData);
        DoubleIncome = new DoubleIncomeDataService(t.DoubleIncomeData);
        Turntable = new TurntableDataService(t.TurntableData);
        SignIn = new SignInDataService(t.SignInData);
        Guide = new GuideDataService(t.GuideData);
        StoreData = new StoreDataService(t.StoreData);
        EventTrack = new EventTrackDataService(t.EventTrackData);
        ABTest = new ABTestDataService(t.AbTestData);
        SystemStatus = new SystemStatusDataService(t.SystemStatusData);
        Technology = new TechnologyDataService(t.TechnologyData);
        Battle = new BattleDataService(t.BattleData);
        Equip = new EquipDataService(t.EquipData);
        Tactical = new TacticalEquipDataService(t.TacticalEquipData);
        Flag = new FlagDataService(t.FlagData);
        Pet = new PetDataService(t.PetData);
        ArenaTask = new ArenaTaskDataService(t.ArenaTaskData);
        SavingPot = new SavingPotDataService(t.SavingPotData);
        FreeReward = new FreeRewardDataService(t.FreeRewardData);
        BattlePassData = new BattlePassDataService(t.BattlePassData);
        Email = new EmailDataService(t.EmailData);
        Blueprint = new BlueprintDataService((t.BlueprintData));
        Arena = new ArenaDataService(t.ArenaData);
        Story = new StoryDataService(t.StoryData);
        ActivityTerrain = new ActivityTerrainDataService(t.ActivityTerrainData);
        Manager = new ManagerDataService(t.ManagerData);
        ActBundle = new ActBundleDataService(t.ActBundleData);
        SlotMachine = new SlotMachineDataService(t.SlotMachineData);
        Dungeon = new DungeonDataService(t.DungeonData);
        BattleAFKIncome = new BattleAFKIncomeDataService(t.BattleAFKIncomeData);
        SprintAct = new SprintActDataService(t.SprintActData);
        DailyTask = new DailyTaskDataService(t.DailyTaskData);
        FlipBox = new FlipBoxDataService(t.FlipBoxData);
        Coach = new CoachDataService(t.CoachData);
        SevenDay = new SevenDayDataService(t.SevenDayData);
        Order = new OrderDataService(t.OrderData);
        ProductPrefer = new ProductPreferDataService(t.ProductPreferData);
        ReturnReward = new ReturnRewardDataService(t.ReturnRewardData);
        Hallowmas = new HallowmasDataService(t.HallowmasData);
        Statue = new StatueDataService(t.StatueData);
        WeeklyRank = new WeeklyRankDataService(t.WeeklyRankData);
        ActivityPass = new ActivityPassDataService(t.ActivityPassData);
        Thanksgiving = new ThanksgivingDataService(t.ThanksgivingData);
        Christmas = new ChristmasDataService(t.ChristmasData);
        WorldBoss = new WorldBossDataService(t.WorldBossData);
        Decoration = new DecorationDataService(t.DecorationData);
        ActivityPassAct = new ActivityPassActDataService(t.ActivityPassActData);
        CumulativePay = new CumulativePayDataService(t.CumulativePayData);
        NewYear = new NewYearDataService(t.NewYearData);
        ValentinesDay = new ValentinesDayDataService(t.ValentinesDayData);
        BirthdayOne = new BirthdayOneDataService(t.BirthdayOneData);
        Easter = new EasterDataService(t.EasterData);
        MothersDay = new MothersDayService(t.MothersDayData);
        Supervisor = new SupervisorDataService(t.SupervisorData);
        UserBaseInfo = new UserBaseInfoService(t.UserBaseInfo);
        UserDetailInfo = new UserDetailInfoService(t.UserDetailInfo);
    }

    /// <summary>
    /// Both timers are registered with destroyOnSceneChange false, so they keep running across
    /// scene loads. The rollover check runs every 10 seconds and auto-save every 30.
    /// </summary>
    void AddTimers()
    {
        GameEntity.TimerCtrl.AddTimer(NEXTDAY_TIMER_KEY, 10, -1, CheckTimeChange, destroyOnSceneChange: false);
        GameEntity.TimerCtrl.AddTimer("AutoSaveData", 30, -1, AutoCheckSaveData, destroyOnSceneChange: false);
    }

    /// <summary>
    /// Routine save, not important, so the remote upload happens only if 120 seconds have passed
    /// since the last one.
    /// </summary>
    private void AutoCheckSaveData()
    {
        SaveData(false);
    }

    /// <summary>
    /// 每10秒检查一次跨天
    /// 游戏加载场景时不再检查
    /// </summary>
    public void CheckTimeChange()
    {
        if (GameEntity.SceneCtrl.IsLoadingScene)
        {
            return;
        }
        if (!CheckNextDay())
        {
            return;
        }
        // The week is checked only after a day change, so Event_Time_Week_Change can fire only on
        // a tick that also raised Event_Time_Day_Change.
        CheckNextWeek();
    }
    /// <summary>
    /// 跨天
    /// </summary>
    public bool CheckNextDay()
    {
        // A false result from TryRecordLoginDays ends the check without raising the day event and
        // makes CheckTimeChange skip the week check.
        if (!BaseData.TryRecordLoginDays(BaseData.ThisLoginTime, GameEntity.DateTime.Now, false))
        {
            return false;
        }
        GameEntity.EventCtrl.TriggerEvent("Event_Time_Day_Change");
        return true;
    }
    /// <summary>
    /// 周一为一周开始
    /// </summary>
    public bool CheckNextWeek()
    {
        if(!BaseData.IsWeekChange(BaseData.ThisLoginTime,GameEntity.DateTime.Now))
        {
            return false;
        }
        GameEntity.EventCtrl.TriggerEvent("Event_Time_Week_Change");
        return true;
    }
    #region player data
    /// <summary>
    /// 本地玩家数据保存路径
    /// </summary>
    string _localPlayerDataSavePath=> GetDataSavePath();

    /// <summary>
    /// Static so it can be called without an instance. Every read, write and delete of the save
    /// file in this class goes through this path under Application.persistentDataPath.
    /// </summary>
    public static string GetDataSavePath() {
        return Application.persistentDataPath + "/Ys19Ko.bin";
    }


    /// <summary>
    /// 新建玩家数据
    /// </summary>
    public UserUpdateData CreatePlayerData()
    {
        Debug.Log("User Create Player Data");
        var data = new UserUpdateData();
        // UpdateTime starts at 1, and SaveDataInLocal increments it before each write, so the
        // first file written for a new player carries 2.
        data.UpdateTime = 1;
        data.OnCreate();
        return data;
    }
    /// <summary>
    /// 本地读取玩家数据
    /// </summary>
    public UserUpdateData GetPlayerDataInLocal()
    {
        // Returns null both when no file exists and when reading or parsing throws.
        // GetPlayerDataInLocalOrNew treats both cases as a fresh start.
        if (!System.IO.File.Exists(_localPlayerDataSavePath))
            return null;
        try
        {
            // The true passed here matches the true passed to ToByteArray in SaveDataInLocal.
            UserUpdateData player = ProtobufSerializer.ToMessage<UserUpdateData>(System.IO.File.ReadAllBytes(_localPlayerDataSavePath), true);
            return player;
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
        return null;
    }

    /// <summary>
    /// 读取本地游戏数据，若没有则创建新的
    /// </summary>
    public UserUpdateData GetPlayerDataInLocalOrNew()
    {
        // Goes through GameEntity.DataCtrl rather than this, so it uses the registered controller
        // instance.
        var user = GameEntity.DataCtrl.GetPlayerDataInLocal();
        if (user == null)
        {
            user = GameEntity.DataCtrl.CreatePlayerData();
        }

        return user;
    }
    /// <summary>
    /// 本地保存游戏数据
    /// </summary>
    public void SaveDataInLocal()
    {
        try
        {
            // The counter is bumped before serialization, so it advances even if the write then
            // fails; for example, a value of 5 becomes 6 in memory whether or not the file is
            // written.
            userData.UpdateTime++;
            byte[] data = ProtobufSerializer.ToByteArray(userData, true);
            // WriteAllBytes replaces the whole file on each save.
            System.IO.File.WriteAllBytes(_localPlayerDataSavePath, data);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }
    /// <summary>
    /// 保存游戏数据
    /// </summary>
    public void SaveData(bool important, bool delayUpdateRemote = false)
    {
        // When saving is disabled nothing is written, neither locally nor remotely.
        if (!CanSaveData)
        {
            Debug.Log("cannot save data!");
        }
        else
        {
            // The local file is written on every allowed call before the region check, so T3
            // players still get a local save but no upload.
            SaveDataInLocal();

            if(GameEntity.T3Region.IsT3)
            {
                return;
            }
            
            // With only auto-saves running, uploads at 30-second intervals happen on every fourth
            // call (30, 60, 90, then 120 ≥ 120). Uses the system clock DateTime.Now rather than
            // GameEntity.DateTime. lastSaveTime is set before the request starts, so a failed
            // upload still delays the next one.
            if (important || (DateTime.Now - lastSaveTime).TotalSeconds >= 120d)
            {
                lastSaveTime = DateTime.Now;
                // Coroutine() starts the ETTask without awaiting it, so SaveData returns before
                // the request completes.
                SaveDataToRemote(delayUpdateRemote).Coroutine();
            }
        }
    }

    public async ETTask SaveDataToRemote(bool delayOneFrame)
    {
        // With delayOneFrame the request sends userData as it stands on the next frame.
        if(delayOneFrame)await Awaiters.NextFrame;
        var (isSuccess,data,webError) = await GameEntity.WebRequest.RequestUpdatePlayerDataReq(userData);
        // The archive save time and the props check run after every request, whether it succeeded
        // or not.
        GameEntity.DataCtrl.PlayerData.UpdateLastArchiveSaveTime();

        GameEntity.PluginCheck.CheckPropsChange();

        if (!Application.isPlaying)//上一行代码执行还未结束，应用已经退出,协程回调返回
        {
            return;
        }

        if (isSuccess)
        {
            // On success, the time in the reply updates the server clock.
            GameEntity.DateTimeServer.UpdateServerTime(data.Time);
        }
        else
        {
            Debug.LogError(webError);
        }
    }

    /// <summary>
    /// 清除本地存档
    /// 删除游戏内用户在本地的数据并退出游戏，把本地数据全部删除，等于重新开始游戏，慎用，目前只在设置里有调用
    /// </summary>
    public void DeleteAllLocalData()
    {
        // Disabling saves first stops the auto-save timer from writing the file back after
        // deletion. Nothing in this class turns saving back on.
        CanSaveData = false;

        DeleteAllLocalDataSafely();
    }


    /// <summary>
    /// Performs the same deletion but leaves CanSaveData untouched, so saving continues afterwards.
    /// </summary>
    public void DeleteAllLocalDataWhenLogin()
    {
        DeleteAllLocalDataSafely();
    }

    void DeleteAllLocalDataSafely()
    {
        try
        {
            if (System.IO.File.Exists(_localPlayerDataSavePath))
            {
                System.IO.File.Delete(_localPlayerDataSavePath);
            }

            // Also removes this PlayerPrefs key, and Save flushes PlayerPrefs to disk at once.
            PlayerPrefs.DeleteKey("T3_KEY_V1.0.8");

            PlayerPrefs.Save();
        }
        catch (System.Exception ex)
        {
            // Any failure is logged with its stack trace and swallowed, so callers are not told
            // the deletion failed.
            Debug.LogError("删除所有本地数据：" + ex.StackTrace);
        }
    }
    #endregion
}
