/*
 * Holds one user's update payload as a protocol-buffer message: an unsigned 64-bit update time in
 * field 1 and 62 nested message fields numbered 2 to 5, 11 to 52 and 54 to 69. Each nested field
 * sits in a private backing field and is exposed through a plain get/set property. A new or parsed
 * instance starts with every nested slot filled by a fresh object, so WriteTo, CalculateSize,
 * GetHashCode and OnCreate see objects there unless a setter or the copy constructor has stored
 * null. WriteTo and CalculateSize must agree field by field, because the length prefix this
 * message gets when nested or framed comes from CalculateSize. MergeFrom(CodedInputStream)
 * reverses WriteTo tag by tag and keeps unrecognised input in _unknownFields, which WriteTo emits
 * again. OnCreate is separate from the wire code: it walks the private fields by reflection and
 * calls OnCreate on each one whose type implements IBaseData.
 */
namespace Dortario.PB {

  #region Messages
  /// <summary>
  /// Sealed message type implementing IMessage&lt;UserUpdateData&gt;. Equality, hashing, cloning,
  /// sizing, writing and both merge paths each list the same 63 fields by hand. Adding a field
  /// means changing the constants, the backing fields, the constructor, the copy constructor,
  /// Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads. For OnCreate to
  /// reach the new field, it must also be a non-public instance field whose concrete type
  /// implements IBaseData.
  /// </summary>
  public sealed class UserUpdateData : Google.Protobuf.IMessage<UserUpdateData> {
    /// <summary>
    /// One parser shared by all callers. Its factory calls the parameterless constructor, so every
    /// message it parses starts with all 62 nested objects already created. Data read from the
    /// stream is then merged into those objects rather than into empty slots.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<UserUpdateData> _parser = new Google.Protobuf.MessageParser<UserUpdateData>(() => new UserUpdateData());
    /// <summary>
    /// Holds fields read from the wire whose tag matched no case in MergeFrom(CodedInputStream). It
    /// stays null until the first such field arrives. Equals, GetHashCode, WriteTo and
    /// CalculateSize treat null as "nothing unknown". The copy constructor and
    /// MergeFrom(UserUpdateData) hand it to UnknownFieldSet static helpers and store the result
    /// back.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    /// <summary>
    /// Calls OnCreate on each non-null private instance field whose declared type is a concrete
    /// class or struct implementing Dortario.Framework.IBaseData, and writes a numbered log line
    /// before each call. It acts only on the objects the fields hold at the moment of the call. An
    /// object assigned later through a setter is not covered unless OnCreate runs again, and
    /// calling it twice calls each nested OnCreate twice.
    /// </summary>
    public void OnCreate()
    {
      // Counts only the fields whose OnCreate actually runs. A null field logs an error without
      // advancing the counter: if the second qualifying field is null, the log shows 1 for the
      // first and 2 for the third.
      var order = 0;
      // Returns the non-public instance fields of this class, such as userBaseInfo_, updateTime_
      // and _unknownFields. The runtime does not promise declaration order here, so the order of
      // the OnCreate calls and the numbers in the log follow whatever order GetFields yields, not
      // necessarily field-number order.
      var fields = GetType().GetFields(System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
      foreach(var field in fields)
      {
        // Skips fields whose declared type cannot hold an IBaseData, such as updateTime_ (a ulong)
        // and _unknownFields. It also skips abstract and interface field types even when they are
        // assignable, so a field declared as IBaseData itself would never be visited. Only
        // concrete types pass.
        if(field.FieldType.IsAbstract || field.FieldType.IsInterface || !typeof(Dortario.Framework.IBaseData).IsAssignableFrom(field.FieldType))
          continue;
        // Reads the object currently stored in the field. Because the type test above already
        // guarantees the field type implements IBaseData, the as-cast yields null only when the
        // field itself holds null.
        var val = field.GetValue(this) as Dortario.Framework.IBaseData;
        // A null slot is reported through Unity's error log and skipped, not thrown on. A setter
        // that stored null therefore leaves that part without OnCreate, while the loop still goes
        // on to the remaining fields.
        if(val == null)
          UnityEngine.Debug.LogError($"IBaseData {field.Name} is null!!");
        else
        {
          // The pre-increment makes numbering start at 1: the first non-null qualifying field logs
          // as "1-<fieldName> OnCreate!". The line is written before the nested OnCreate runs. If
          // that call throws, the exception leaves this loop, the remaining fields get no
          // OnCreate, and the last log line names the field that failed.
          UnityEngine.Debug.Log($"{++order}-{field.Name} OnCreate!");
          val.OnCreate();
        }
      }
    }

    /// <summary>
    /// DebuggerNonUserCode marks the member as non-user code, so debuggers set to "just my code"
    /// step over it instead of into it. The same attribute sits on each wire and accessor member
    /// below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<UserUpdateData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Looks up this message's schema as entry 0 of the file descriptor's message types. The
      // index is positional, tying this class to the first message type listed in that descriptor.
      // The descriptor's field list is what JsonFormatter walks in ToString.
      get { return UserUpdateDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Field number 1 carries the update time as a varint. Its wire tag is (1 &lt;&lt; 3) | 0 = 8,
    /// the value WriteTo writes and MergeFrom(CodedInputStream) matches.
    /// </summary>
    public const int UpdateTimeFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, which is also treated as absent. WriteTo and CalculateSize omit it,
    /// GetHashCode ignores it, and MergeFrom(UserUpdateData) will not copy a 0 over a non-zero
    /// value.
    /// </summary>
    private ulong updateTime_;

    /// <summary>
    /// Field numbers of the nested messages. Each is length-delimited (wire type 2), so its tag is
    /// number * 8 + 2: UserBaseInfo 2 gives 18, and TerrainData 11 gives 90. Numbers 6 to 10 have
    /// no constant, so no method here reads or writes them as known fields.
    /// </summary>
    public const int UserBaseInfoFieldNumber = 2;
    public const int UserDetailInfoFieldNumber = 3;
    public const int BasePlayerDataFieldNumber = 4;
    public const int PlayerDataFieldNumber = 5;
    /// <summary>
    /// The jump from 5 to 11 is why WriteTo goes straight from tag 42 to tag 90, and why the reader
    /// has no cases between them.
    /// </summary>
    public const int TerrainDataFieldNumber = 11;
    public const int AdDataFieldNumber = 12;
    public const int AdRewardDataFieldNumber = 13;
    public const int TaskDataFieldNumber = 14;
    public const int MainTaskDataFieldNumber = 15;
    /// <summary>
    /// From 16 upward the tag needs two varint bytes. DoubleIncomeData 16 gives 16 * 8 + 2 = 130,
    /// written as the bytes 130, 1 and counted as 2 tag bytes in CalculateSize. Fields 2 to 15 fit
    /// in a single byte.
    /// </summary>
    public const int DoubleIncomeDataFieldNumber = 16;
    public const int TurntableDataFieldNumber = 17;
    public const int LoginDataFieldNumber = 18;
    public const int GuideDataFieldNumber = 19;
    public const int StoreDataFieldNumber = 20;
    public const int EventTrackDataFieldNumber = 21;
    public const int AbTestDataFieldNumber = 22;
    public const int SystemStatusDataFieldNumber = 23;
    public const int TechnologyDataFieldNumber = 24;
    public const int BattleDataFieldNumber = 25;
    public const int EquipDataFieldNumber = 26;
    public const int TacticalEquipDataFieldNumber = 27;
    public const int FlagDataFieldNumber = 28;
    public const int PetDataFieldNumber = 29;
    public const int ArenaDataFieldNumber = 30;
    public const int ArenaTaskDataFieldNumber = 31;
    public const int SavingPotDataFieldNumber = 32;
    public const int FreeRewardDataFieldNumber = 33;
    public const int BattlePassDataFieldNumber = 34;
    public const int EmailDataFieldNumber = 35;
    public const int BlueprintDataFieldNumber = 36;
    public const int SignInDataFieldNumber = 37;
    public const int StoryDataFieldNumber = 38;
    public const int ManagerDataFieldNumber = 39;
    public const int ActivityTerrainDataFieldNumber = 40;
    public const int ActBundleDataFieldNumber = 41;
    public const int SlotMachineDataFieldNumber = 42;
    public const int DungeonDataFieldNumber = 43;
    public const int BattleAFKIncomeDataFieldNumber = 44;
    public const int SprintActDataFieldNumber = 45;
    public const int DailyTaskDataFieldNumber = 46;
    public const int FlipBoxDataFieldNumber = 47;
    public const int CoachDataFieldNumber = 48;
    public const int SevenDayDataFieldNumber = 49;
    public const int OrderDataFieldNumber = 50;
    public const int ProductPreferDataFieldNumber = 51;
    public const int ReturnRewardDataFieldNumber = 52;
    /// <summary>
    /// Number 53 has no constant: the sequence goes from ReturnRewardData 52 to HallowmasData 54. A
    /// field 53 arriving on the wire (tag 53 * 8 + 2 = 426) therefore lands in _unknownFields and
    /// is written out again from there.
    /// </summary>
    public const int HallowmasDataFieldNumber = 54;
    public const int StatueDataFieldNumber = 55;
    public const int WeeklyRankDataFieldNumber = 56;
    public const int ActivityPassDataFieldNumber = 57;
    public const int ThanksgivingDataFieldNumber = 58;
    public const int ChristmasDataFieldNumber = 59;
    public const int WorldBossDataFieldNumber = 60;
    public const int DecorationDataFieldNumber = 61;
    public const int CumulativePayDataFieldNumber = 62;
    public const int ActivityPassActDataFieldNumber = 63;
    public const int NewYearDataFieldNumber = 64;
    public const int ValentinesDayDataFieldNumber = 65;
    public const int BirthdayOneDataFieldNumber = 66;
    public const int EasterDataFieldNumber = 67;
    public const int SupervisorDataFieldNumber = 68;
    public const int MothersDayDataFieldNumber = 69;
    /// <summary>
    /// Backing fields for the 62 nested messages, in field-number order. Properties and methods
    /// reach them both directly (null checks) and through the properties (values), which return the
    /// same reference.
    /// </summary>
    private UserBaseInfo userBaseInfo_;
    private UserDetailInfo userDetailInfo_;
    private BasePlayerData basePlayerData_;
    private PlayerData playerData_;
    private TerrainData terrainData_;
    private AdData adData_;
    /// <summary>
    /// Typed ADRewardData while the property is named AdRewardData; the constructor, reader and
    /// merge all use ADRewardData for field 13.
    /// </summary>
    private ADRewardData adRewardData_;
    private TaskData taskData_;
    private MainTaskData mainTaskData_;
    private DoubleIncomeData doubleIncomeData_;
    private TurntableData turntableData_;
    private LoginData loginData_;
    private GuideData guideData_;
    private StoreData storeData_;
    private EventTrackData eventTrackData_;
    /// <summary>
    /// Typed ABTestData behind the AbTestData property, field 22.
    /// </summary>
    private ABTestData abTestData_;
    private SystemStatusData systemStatusData_;
    private TechnologyData technologyData_;
    private BattleData battleData_;
    private EquipData equipData_;
    private TacticalEquipData tacticalEquipData_;
    private FlagData flagData_;
    private PetData petData_;
    private ArenaData arenaData_;
    private ArenaTaskData arenaTaskData_;
    private SavingPotData savingPotData_;
    private FreeRewardData freeRewardData_;
    private BattlePassData battlePassData_;
    private EmailData emailData_;
    private BlueprintData blueprintData_;
    private SignInData signInData_;
    private StoryData storyData_;
    private ManagerData managerData_;
    private ActivityTerrainData activityTerrainData_;
    private ActBundleData actBundleData_;
    private SlotMachineData slotMachineData_;
    private DungeonData dungeonData_;
    private BattleAFKIncomeData battleAFKIncomeData_;
    private SprintActData sprintActData_;
    private DailyTaskData dailyTaskData_;
    private FlipBoxData flipBoxData_;
    private CoachData coachData_;
    private SevenDayData sevenDayData_;
    /// <summary>
    /// Named orderData_ and exposed as OrderData, but typed ProductOrderData. Every method below
    /// uses ProductOrderData for field 50.
    /// </summary>
    private ProductOrderData orderData_;
    private ProductPreferData productPreferData_;
    private ReturnRewardData returnRewardData_;
    private HallowmasData hallowmasData_;
    private StatueData statueData_;
    private WeeklyRankData weeklyRankData_;
    private ActivityPassData activityPassData_;
    private ThanksgivingData thanksgivingData_;
    private ChristmasData christmasData_;
    private WorldBossData worldBossData_;
    private DecorationData decorationData_;
    private CumulativePayData cumulativePayData_;
    private ActivityPassActData activityPassActData_;
    private NewYearData newYearData_;
    private ValentinesDayData valentinesDayData_;
    private BirthdayOneData birthdayOneData_;
    private EasterData easterData_;
    private SupervisorData supervisorData_;
    private MothersDayData mothersDayData_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserUpdateData() {
      // Field 2's default object. The remaining assignments follow field-number order and mirror
      // the declarations above one for one.
      userBaseInfo_ = new UserBaseInfo();
      userDetailInfo_ = new UserDetailInfo();
      basePlayerData_ = new BasePlayerData();
      playerData_ = new PlayerData();
      terrainData_ = new TerrainData();
      adData_ = new AdData();
      adRewardData_ = new ADRewardData();
      taskData_ = new TaskData();
      mainTaskData_ = new MainTaskData();
      doubleIncomeData_ = new DoubleIncomeData();
      turntableData_ = new TurntableData();
      loginData_ = new LoginData();
      guideData_ = new GuideData();
      storeData_ = new StoreData();
      eventTrackData_ = new EventTrackData();
      abTestData_ = new ABTestData();
      systemStatusData_ = new SystemStatusData();
      technologyData_ = new TechnologyData();
      battleData_ = new BattleData();
      equipData_ = new EquipData();
      tacticalEquipData_ = new TacticalEquipData();
      flagData_ = new FlagData();
      petData_ = new PetData();
      arenaData_ = new ArenaData();
      arenaTaskData_ = new ArenaTaskData();
      savingPotData_ = new SavingPotData();
      freeRewardData_ = new FreeRewardData();
      battlePassData_ = new BattlePassData();
      emailData_ = new EmailData();
      blueprintData_ = new BlueprintData();
      signInData_ = new SignInData();
      storyData_ = new StoryData();
      managerData_ = new ManagerData();
      activityTerrainData_ = new ActivityTerrainData();
      actBundleData_ = new ActBundleData();
      slotMachineData_ = new SlotMachineData();
      dungeonData_ = new DungeonData();
      battleAFKIncomeData_ = new BattleAFKIncomeData();
      sprintActData_ = new SprintActData();
      dailyTaskData_ = new DailyTaskData();
      flipBoxData_ = new FlipBoxData();
      coachData_ = new CoachData();
      sevenDayData_ = new SevenDayData();
      // Field 50 receives a ProductOrderData, matching the type of the OrderData property.
      orderData_ = new ProductOrderData();
      productPreferData_ = new ProductPreferData();
      returnRewardData_ = new ReturnRewardData();
      hallowmasData_ = new HallowmasData();
      statueData_ = new StatueData();
      weeklyRankData_ = new WeeklyRankData();
      activityPassData_ = new ActivityPassData();
      thanksgivingData_ = new ThanksgivingData();
      christmasData_ = new ChristmasData();
      worldBossData_ = new WorldBossData();
      decorationData_ = new DecorationData();
      cumulativePayData_ = new CumulativePayData();
      activityPassActData_ = new ActivityPassActData();
      newYearData_ = new NewYearData();
      valentinesDayData_ = new ValentinesDayData();
      birthdayOneData_ = new BirthdayOneData();
      easterData_ = new EasterData();
      supervisorData_ = new SupervisorData();
      // Last default, for field 69. After this, every nested property returns a non-null object
      // until a setter or the copy constructor puts null in.
      mothersDayData_ = new MothersDayData();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserUpdateData(UserUpdateData other) : this() {
      // The ulong timestamp is copied as a value. Each nested field below receives the result of
      // that message's own Clone, or null when other's slot is null.
      updateTime_ = other.updateTime_;
      // Null in other stays null here, so Equals still finds the two messages equal and WriteTo
      // still omits field 2 in both.
      userBaseInfo_ = other.userBaseInfo_ != null ? other.userBaseInfo_.Clone() : null;
      userDetailInfo_ = other.userDetailInfo_ != null ? other.userDetailInfo_.Clone() : null;
      basePlayerData_ = other.basePlayerData_ != null ? other.basePlayerData_.Clone() : null;
      playerData_ = other.playerData_ != null ? other.playerData_.Clone() : null;
      terrainData_ = other.terrainData_ != null ? other.terrainData_.Clone() : null;
      adData_ = other.adData_ != null ? other.adData_.Clone() : null;
      adRewardData_ = other.adRewardData_ != null ? other.adRewardData_.Clone() : null;
      taskData_ = other.taskData_ != null ? other.taskData_.Clone() : null;
      mainTaskData_ = other.mainTaskData_ != null ? other.mainTaskData_.Clone() : null;
      doubleIncomeData_ = other.doubleIncomeData_ != null ? other.doubleIncomeData_.Clone() : null;
      turntableData_ = other.turntableData_ != null ? other.turntableData_.Clone() : null;
      loginData_ = other.loginData_ != null ? other.loginData_.Clone() : null;
      guideData_ = other.guideData_ != null ? other.guideData_.Clone() : null;
      storeData_ = other.storeData_ != null ? other.storeData_.Clone() : null;
      eventTrackData_ = other.eventTrackData_ != null ? other.eventTrackData_.Clone() : null;
      abTestData_ = other.abTestData_ != null ? other.abTestData_.Clone() : null;
      systemStatusData_ = other.systemStatusData_ != null ? other.systemStatusData_.Clone() : null;
      technologyData_ = other.technologyData_ != null ? other.technologyData_.Clone() : null;
      battleData_ = other.battleData_ != null ? other.battleData_.Clone() : null;
      equipData_ = other.equipData_ != null ? other.equipData_.Clone() : null;
      tacticalEquipData_ = other.tacticalEquipData_ != null ? other.tacticalEquipData_.Clone() : null;
      flagData_ = other.flagData_ != null ? other.flagData_.Clone() : null;
      petData_ = other.petData_ != null ? other.petData_.Clone() : null;
      arenaData_ = other.arenaData_ != null ? other.arenaData_.Clone() : null;
      arenaTaskData_ = other.arenaTaskData_ != null ? other.arenaTaskData_.Clone() : null;
      savingPotData_ = other.savingPotData_ != null ? other.savingPotData_.Clone() : null;
      freeRewardData_ = other.freeRewardData_ != null ? other.freeRewardData_.Clone() : null;
      battlePassData_ = other.battlePassData_ != null ? other.battlePassData_.Clone() : null;
      emailData_ = other.emailData_ != null ? other.emailData_.Clone() : null;
      blueprintData_ = other.blueprintData_ != null ? other.blueprintData_.Clone() : null;
      signInData_ = other.signInData_ != null ? other.signInData_.Clone() : null;
      storyData_ = other.storyData_ != null ? other.storyData_.Clone() : null;
      managerData_ = other.managerData_ != null ? other.managerData_.Clone() : null;
      activityTerrainData_ = other.activityTerrainData_ != null ? other.activityTerrainData_.Clone() : null;
      actBundleData_ = other.actBundleData_ != null ? other.actBundleData_.Clone() : null;
      slotMachineData_ = other.slotMachineData_ != null ? other.slotMachineData_.Clone() : null;
      dungeonData_ = other.dungeonData_ != null ? other.dungeonData_.Clone() : null;
      battleAFKIncomeData_ = other.battleAFKIncomeData_ != null ? other.battleAFKIncomeData_.Clone() : null;
      sprintActData_ = other.sprintActData_ != null ? other.sprintActData_.Clone() : null;
      dailyTaskData_ = other.dailyTaskData_ != null ? other.dailyTaskData_.Clone() : null;
      flipBoxData_ = other.flipBoxData_ != null ? other.flipBoxData_.Clone() : null;
      coachData_ = other.coachData_ != null ? other.coachData_.Clone() : null;
      sevenDayData_ = other.sevenDayData_ != null ? other.sevenDayData_.Clone() : null;
      // Field 50 is cloned through ProductOrderData.Clone, so the copy keeps the same type as the
      // source slot.
      orderData_ = other.orderData_ != null ? other.orderData_.Clone() : null;
      productPreferData_ = other.productPreferData_ != null ? other.productPreferData_.Clone() : null;
      returnRewardData_ = other.returnRewardData_ != null ? other.returnRewardData_.Clone() : null;
      hallowmasData_ = other.hallowmasData_ != null ? other.hallowmasData_.Clone() : null;
      statueData_ = other.statueData_ != null ? other.statueData_.Clone() : null;
      weeklyRankData_ = other.weeklyRankData_ != null ? other.weeklyRankData_.Clone() : null;
      activityPassData_ = other.activityPassData_ != null ? other.activityPassData_.Clone() : null;
      thanksgivingData_ = other.thanksgivingData_ != null ? other.thanksgivingData_.Clone() : null;
      christmasData_ = other.christmasData_ != null ? other.christmasData_.Clone() : null;
      worldBossData_ = other.worldBossData_ != null ? other.worldBossData_.Clone() : null;
      decorationData_ = other.decorationData_ != null ? other.decorationData_.Clone() : null;
      cumulativePayData_ = other.cumulativePayData_ != null ? other.cumulativePayData_.Clone() : null;
      activityPassActData_ = other.activityPassActData_ != null ? other.activityPassActData_.Clone() : null;
      newYearData_ = other.newYearData_ != null ? other.newYearData_.Clone() : null;
      valentinesDayData_ = other.valentinesDayData_ != null ? other.valentinesDayData_.Clone() : null;
      birthdayOneData_ = other.birthdayOneData_ != null ? other.birthdayOneData_.Clone() : null;
      easterData_ = other.easterData_ != null ? other.easterData_.Clone() : null;
      supervisorData_ = other.supervisorData_ != null ? other.supervisorData_.Clone() : null;
      mothersDayData_ = other.mothersDayData_ != null ? other.mothersDayData_.Clone() : null;
      // Unrecognised fields are carried over through the library's static clone helper, so the
      // copy writes out the same unknown data as the source.
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserUpdateData Clone() {
      // Returns a new instance built by the copy constructor. This path does not call OnCreate on
      // the new message or on its nested objects.
      return new UserUpdateData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ulong UpdateTime {
      get { return updateTime_; }
      // Accepts any ulong without validation. Setting 0 makes the field absent on the wire,
      // because WriteTo and CalculateSize skip zero.
      set {
        updateTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserBaseInfo UserBaseInfo {
      get { return userBaseInfo_; }
      // Stores the reference as given, null included. Null drops field 2 from WriteTo,
      // CalculateSize and GetHashCode. It also makes OnCreate log an error if this field's type is
      // one OnCreate visits, and lets either MergeFrom create a new object later. Every nested
      // setter below behaves the same way for its own field.
      set {
        userBaseInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserDetailInfo UserDetailInfo {
      get { return userDetailInfo_; }
      set {
        userDetailInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BasePlayerData BasePlayerData {
      get { return basePlayerData_; }
      set {
        basePlayerData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerData PlayerData {
      get { return playerData_; }
      set {
        playerData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TerrainData TerrainData {
      get { return terrainData_; }
      set {
        terrainData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdData AdData {
      get { return adData_; }
      set {
        adData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ADRewardData AdRewardData {
      // Takes an ADRewardData; the property name and the type differ only in capitalisation.
      get { return adRewardData_; }
      set {
        adRewardData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskData TaskData {
      get { return taskData_; }
      set {
        taskData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MainTaskData MainTaskData {
      get { return mainTaskData_; }
      set {
        mainTaskData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DoubleIncomeData DoubleIncomeData {
      get { return doubleIncomeData_; }
      set {
        doubleIncomeData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurntableData TurntableData {
      get { return turntableData_; }
      set {
        turntableData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoginData LoginData {
      get { return loginData_; }
      set {
        loginData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GuideData GuideData {
      get { return guideData_; }
      set {
        guideData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreData StoreData {
      get { return storeData_; }
      set {
        storeData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EventTrackData EventTrackData {
      get { return eventTrackData_; }
      set {
        eventTrackData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ABTestData AbTestData {
      // Takes an ABTestData for field 22.
      get { return abTestData_; }
      set {
        abTestData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SystemStatusData SystemStatusData {
      get { return systemStatusData_; }
      set {
        systemStatusData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TechnologyData TechnologyData {
      get { return technologyData_; }
      set {
        technologyData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleData BattleData {
      get { return battleData_; }
      set {
        battleData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EquipData EquipData {
      get { return equipData_; }
      set {
        equipData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TacticalEquipData TacticalEquipData {
      get { return tacticalEquipData_; }
      set {
        tacticalEquipData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FlagData FlagData {
      get { return flagData_; }
      set {
        flagData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PetData PetData {
      get { return petData_; }
      set {
        petData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArenaData ArenaData {
      get { return arenaData_; }
      set {
        arenaData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArenaTaskData ArenaTaskData {
      get { return arenaTaskData_; }
      set {
        arenaTaskData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SavingPotData SavingPotData {
      get { return savingPotData_; }
      set {
        savingPotData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FreeRewardData FreeRewardData {
      get { return freeRewardData_; }
      set {
        freeRewardData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattlePassData BattlePassData {
      get { return battlePassData_; }
      set {
        battlePassData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmailData EmailData {
      get { return emailData_; }
      set {
        emailData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlueprintData BlueprintData {
      get { return blueprintData_; }
      set {
        blueprintData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SignInData SignInData {
      get { return signInData_; }
      set {
        signInData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoryData StoryData {
      get { return storyData_; }
      set {
        storyData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManagerData ManagerData {
      get { return managerData_; }
      set {
        managerData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityTerrainData ActivityTerrainData {
      get { return activityTerrainData_; }
      set {
        activityTerrainData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActBundleData ActBundleData {
      get { return actBundleData_; }
      set {
        actBundleData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SlotMachineData SlotMachineData {
      get { return slotMachineData_; }
      set {
        slotMachineData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DungeonData DungeonData {
      get { return dungeonData_; }
      set {
        dungeonData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattleAFKIncomeData BattleAFKIncomeData {
      get { return battleAFKIncomeData_; }
      set {
        battleAFKIncomeData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SprintActData SprintActData {
      get { return sprintActData_; }
      set {
        sprintActData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyTaskData DailyTaskData {
      get { return dailyTaskData_; }
      set {
        dailyTaskData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FlipBoxData FlipBoxData {
      get { return flipBoxData_; }
      set {
        flipBoxData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CoachData CoachData {
      get { return coachData_; }
      set {
        coachData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SevenDayData SevenDayData {
      get { return sevenDayData_; }
      set {
        sevenDayData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProductOrderData OrderData {
      get { return orderData_; }
      // Takes a ProductOrderData for field 50; the property name does not match the type name.
      set {
        orderData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProductPreferData ProductPreferData {
      get { return productPreferData_; }
      set {
        productPreferData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReturnRewardData ReturnRewardData {
      get { return returnRewardData_; }
      set {
        returnRewardData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HallowmasData HallowmasData {
      get { return hallowmasData_; }
      set {
        hallowmasData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StatueData StatueData {
      get { return statueData_; }
      set {
        statueData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeeklyRankData WeeklyRankData {
      get { return weeklyRankData_; }
      set {
        weeklyRankData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassData ActivityPassData {
      get { return activityPassData_; }
      set {
        activityPassData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ThanksgivingData ThanksgivingData {
      get { return thanksgivingData_; }
      set {
        thanksgivingData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChristmasData ChristmasData {
      get { return christmasData_; }
      set {
        christmasData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WorldBossData WorldBossData {
      get { return worldBossData_; }
      set {
        worldBossData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DecorationData DecorationData {
      get { return decorationData_; }
      set {
        decorationData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CumulativePayData CumulativePayData {
      get { return cumulativePayData_; }
      set {
        cumulativePayData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassActData ActivityPassActData {
      get { return activityPassActData_; }
      set {
        activityPassActData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NewYearData NewYearData {
      get { return newYearData_; }
      set {
        newYearData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ValentinesDayData ValentinesDayData {
      get { return valentinesDayData_; }
      set {
        valentinesDayData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BirthdayOneData BirthdayOneData {
      get { return birthdayOneData_; }
      set {
        birthdayOneData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EasterData EasterData {
      get { return easterData_; }
      set {
        easterData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SupervisorData SupervisorData {
      get { return supervisorData_; }
      set {
        supervisorData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MothersDayData MothersDayData {
      get { return mothersDayData_; }
      // Last nested setter, for field 69; like the others it replaces the reference without
      // merging contents.
      set {
        mothersDayData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserUpdateData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserUpdateData other) {
      // Null is never equal. A reference to this same instance is equal at once, without comparing
      // fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first mismatch returns false.
      // UpdateTime compares by value, so 0 and 0 match whether or not either side was ever set.
      if (UpdateTime != other.UpdateTime) return false;
      // object.Equals treats two nulls as equal and one null as unequal, and otherwise calls the
      // nested message's Equals. A null slot and an object in the same slot are therefore unequal,
      // which matches WriteTo: it emits a field for the object and nothing for null.
      if (!object.Equals(UserBaseInfo, other.UserBaseInfo)) return false;
      if (!object.Equals(UserDetailInfo, other.UserDetailInfo)) return false;
      if (!object.Equals(BasePlayerData, other.BasePlayerData)) return false;
      if (!object.Equals(PlayerData, other.PlayerData)) return false;
      if (!object.Equals(TerrainData, other.TerrainData)) return false;
      if (!object.Equals(AdData, other.AdData)) return false;
      if (!object.Equals(AdRewardData, other.AdRewardData)) return false;
      if (!object.Equals(TaskData, other.TaskData)) return false;
      if (!object.Equals(MainTaskData, other.MainTaskData)) return false;
      if (!object.Equals(DoubleIncomeData, other.DoubleIncomeData)) return false;
      if (!object.Equals(TurntableData, other.TurntableData)) return false;
      if (!object.Equals(LoginData, other.LoginData)) return false;
      if (!object.Equals(GuideData, other.GuideData)) return false;
      if (!object.Equals(StoreData, other.StoreData)) return false;
      if (!object.Equals(EventTrackData, other.EventTrackData)) return false;
      if (!object.Equals(AbTestData, other.AbTestData)) return false;
      if (!object.Equals(SystemStatusData, other.SystemStatusData)) return false;
      if (!object.Equals(TechnologyData, other.TechnologyData)) return false;
      if (!object.Equals(BattleData, other.BattleData)) return false;
      if (!object.Equals(EquipData, other.EquipData)) return false;
      if (!object.Equals(TacticalEquipData, other.TacticalEquipData)) return false;
      if (!object.Equals(FlagData, other.FlagData)) return false;
      if (!object.Equals(PetData, other.PetData)) return false;
      if (!object.Equals(ArenaData, other.ArenaData)) return false;
      if (!object.Equals(ArenaTaskData, other.ArenaTaskData)) return false;
      if (!object.Equals(SavingPotData, other.SavingPotData)) return false;
      if (!object.Equals(FreeRewardData, other.FreeRewardData)) return false;
      if (!object.Equals(BattlePassData, other.BattlePassData)) return false;
      if (!object.Equals(EmailData, other.EmailData)) return false;
      if (!object.Equals(BlueprintData, other.BlueprintData)) return false;
      if (!object.Equals(SignInData, other.SignInData)) return false;
      if (!object.Equals(StoryData, other.StoryData)) return false;
      if (!object.Equals(ManagerData, other.ManagerData)) return false;
      if (!object.Equals(ActivityTerrainData, other.ActivityTerrainData)) return false;
      if (!object.Equals(ActBundleData, other.ActBundleData)) return false;
      if (!object.Equals(SlotMachineData, other.SlotMachineData)) return false;
      if (!object.Equals(DungeonData, other.DungeonData)) return false;
      if (!object.Equals(BattleAFKIncomeData, other.BattleAFKIncomeData)) return false;
      if (!object.Equals(SprintActData, other.SprintActData)) return false;
      if (!object.Equals(DailyTaskData, other.DailyTaskData)) return false;
      if (!object.Equals(FlipBoxData, other.FlipBoxData)) return false;
      if (!object.Equals(CoachData, other.CoachData)) return false;
      if (!object.Equals(SevenDayData, other.SevenDayData)) return false;
      // OrderData compares the ProductOrderData objects for field 50.
      if (!object.Equals(OrderData, other.OrderData)) return false;
      if (!object.Equals(ProductPreferData, other.ProductPreferData)) return false;
      if (!object.Equals(ReturnRewardData, other.ReturnRewardData)) return false;
      if (!object.Equals(HallowmasData, other.HallowmasData)) return false;
      if (!object.Equals(StatueData, other.StatueData)) return false;
      if (!object.Equals(WeeklyRankData, other.WeeklyRankData)) return false;
      if (!object.Equals(ActivityPassData, other.ActivityPassData)) return false;
      if (!object.Equals(ThanksgivingData, other.ThanksgivingData)) return false;
      if (!object.Equals(ChristmasData, other.ChristmasData)) return false;
      if (!object.Equals(WorldBossData, other.WorldBossData)) return false;
      if (!object.Equals(DecorationData, other.DecorationData)) return false;
      if (!object.Equals(CumulativePayData, other.CumulativePayData)) return false;
      if (!object.Equals(ActivityPassActData, other.ActivityPassActData)) return false;
      if (!object.Equals(NewYearData, other.NewYearData)) return false;
      if (!object.Equals(ValentinesDayData, other.ValentinesDayData)) return false;
      if (!object.Equals(BirthdayOneData, other.BirthdayOneData)) return false;
      if (!object.Equals(EasterData, other.EasterData)) return false;
      if (!object.Equals(SupervisorData, other.SupervisorData)) return false;
      // Last nested comparison. A nested field left out of this chain would let two messages that
      // differ only in that field compare equal.
      if (!object.Equals(MothersDayData, other.MothersDayData)) return false;
      // Unknown fields count towards equality. Two messages with identical known fields but
      // different unrecognised wire data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each present field. A zero UpdateTime or a null
      // nested slot contributes nothing, so messages that Equals calls equal reach the same value.
      // XOR also makes the result independent of the order fields are visited in.
      int hash = 1;
      // A ulong hashes by folding its high and low 32 bits together. For example, UpdateTime = 5
      // hashes to 5, and 1 ^ 5 = 4.
      if (UpdateTime != 0UL) hash ^= UpdateTime.GetHashCode();
      // Tests the backing field but hashes through the property, which returns that same
      // reference.
      if (userBaseInfo_ != null) hash ^= UserBaseInfo.GetHashCode();
      if (userDetailInfo_ != null) hash ^= UserDetailInfo.GetHashCode();
      if (basePlayerData_ != null) hash ^= BasePlayerData.GetHashCode();
      if (playerData_ != null) hash ^= PlayerData.GetHashCode();
      if (terrainData_ != null) hash ^= TerrainData.GetHashCode();
      if (adData_ != null) hash ^= AdData.GetHashCode();
      if (adRewardData_ != null) hash ^= AdRewardData.GetHashCode();
      if (taskData_ != null) hash ^= TaskData.GetHashCode();
      if (mainTaskData_ != null) hash ^= MainTaskData.GetHashCode();
      if (doubleIncomeData_ != null) hash ^= DoubleIncomeData.GetHashCode();
      if (turntableData_ != null) hash ^= TurntableData.GetHashCode();
      if (loginData_ != null) hash ^= LoginData.GetHashCode();
      if (guideData_ != null) hash ^= GuideData.GetHashCode();
      if (storeData_ != null) hash ^= StoreData.GetHashCode();
      if (eventTrackData_ != null) hash ^= EventTrackData.GetHashCode();
      if (abTestData_ != null) hash ^= AbTestData.GetHashCode();
      if (systemStatusData_ != null) hash ^= SystemStatusData.GetHashCode();
      if (technologyData_ != null) hash ^= TechnologyData.GetHashCode();
      if (battleData_ != null) hash ^= BattleData.GetHashCode();
      if (equipData_ != null) hash ^= EquipData.GetHashCode();
      if (tacticalEquipData_ != null) hash ^= TacticalEquipData.GetHashCode();
      if (flagData_ != null) hash ^= FlagData.GetHashCode();
      if (petData_ != null) hash ^= PetData.GetHashCode();
      if (arenaData_ != null) hash ^= ArenaData.GetHashCode();
      if (arenaTaskData_ != null) hash ^= ArenaTaskData.GetHashCode();
      if (savingPotData_ != null) hash ^= SavingPotData.GetHashCode();
      if (freeRewardData_ != null) hash ^= FreeRewardData.GetHashCode();
      if (battlePassData_ != null) hash ^= BattlePassData.GetHashCode();
      if (emailData_ != null) hash ^= EmailData.GetHashCode();
      if (blueprintData_ != null) hash ^= BlueprintData.GetHashCode();
      if (signInData_ != null) hash ^= SignInData.GetHashCode();
      if (storyData_ != null) hash ^= StoryData.GetHashCode();
      if (managerData_ != null) hash ^= ManagerData.GetHashCode();
      if (activityTerrainData_ != null) hash ^= ActivityTerrainData.GetHashCode();
      if (actBundleData_ != null) hash ^= ActBundleData.GetHashCode();
      if (slotMachineData_ != null) hash ^= SlotMachineData.GetHashCode();
      if (dungeonData_ != null) hash ^= DungeonData.GetHashCode();
      if (battleAFKIncomeData_ != null) hash ^= BattleAFKIncomeData.GetHashCode();
      if (sprintActData_ != null) hash ^= SprintActData.GetHashCode();
      if (dailyTaskData_ != null) hash ^= DailyTaskData.GetHashCode();
      if (flipBoxData_ != null) hash ^= FlipBoxData.GetHashCode();
      if (coachData_ != null) hash ^= CoachData.GetHashCode();
      if (sevenDayData_ != null) hash ^= SevenDayData.GetHashCode();
      // Field 50 contributes its ProductOrderData hash like any other nested slot.
      if (orderData_ != null) hash ^= OrderData.GetHashCode();
      if (productPreferData_ != null) hash ^= ProductPreferData.GetHashCode();
      if (returnRewardData_ != null) hash ^= ReturnRewardData.GetHashCode();
      if (hallowmasData_ != null) hash ^= HallowmasData.GetHashCode();
      if (statueData_ != null) hash ^= StatueData.GetHashCode();
      if (weeklyRankData_ != null) hash ^= WeeklyRankData.GetHashCode();
      if (activityPassData_ != null) hash ^= ActivityPassData.GetHashCode();
      if (thanksgivingData_ != null) hash ^= ThanksgivingData.GetHashCode();
      if (christmasData_ != null) hash ^= ChristmasData.GetHashCode();
      if (worldBossData_ != null) hash ^= WorldBossData.GetHashCode();
      if (decorationData_ != null) hash ^= DecorationData.GetHashCode();
      if (cumulativePayData_ != null) hash ^= CumulativePayData.GetHashCode();
      if (activityPassActData_ != null) hash ^= ActivityPassActData.GetHashCode();
      if (newYearData_ != null) hash ^= NewYearData.GetHashCode();
      if (valentinesDayData_ != null) hash ^= ValentinesDayData.GetHashCode();
      if (birthdayOneData_ != null) hash ^= BirthdayOneData.GetHashCode();
      if (easterData_ != null) hash ^= EasterData.GetHashCode();
      if (supervisorData_ != null) hash ^= SupervisorData.GetHashCode();
      if (mothersDayData_ != null) hash ^= MothersDayData.GetHashCode();
      // The unknown-field set is hashed only once some unrecognised field has been read or merged
      // in; until then it is null and skipped.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the library's diagnostic JSON text by walking the descriptor, for logs and
      // debugging rather than as a wire format.
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Zero is the default and stays off the wire. Tag 8 is field 1 with wire type 0, a varint.
      if (UpdateTime != 0UL) {
        output.WriteRawTag(8);
        output.WriteUInt64(UpdateTime);
      }
      // Null is the only condition that drops a nested field. An object with no content still
      // writes tag 18 followed by a zero length.
      if (userBaseInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(UserBaseInfo);
      }
      if (userDetailInfo_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(UserDetailInfo);
      }
      if (basePlayerData_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(BasePlayerData);
      }
      if (playerData_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(PlayerData);
      }
      if (terrainData_ != null) {
        // Tag 90 is field 11: 11 * 8 + 2 = 90. Fields 6 to 10 do not exist here, so nothing is
        // written between fields 5 and 11.
        output.WriteRawTag(90);
        output.WriteMessage(TerrainData);
      }
      if (adData_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(AdData);
      }
      if (adRewardData_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(AdRewardData);
      }
      if (taskData_ != null) {
        output.WriteRawTag(114);
        output.WriteMessage(TaskData);
      }
      if (mainTaskData_ != null) {
        // Tag 122 is field 15, the last number whose tag fits in one byte: 15 * 8 + 2 = 122, which
        // is below 128.
        output.WriteRawTag(122);
        output.WriteMessage(MainTaskData);
      }
      if (doubleIncomeData_ != null) {
        // Field 16 needs two tag bytes. 16 * 8 + 2 = 130; its low seven bits, 2, are written with
        // the continuation bit set as 130, followed by 130 >> 7 = 1.
        output.WriteRawTag(130, 1);
        output.WriteMessage(DoubleIncomeData);
      }
      if (turntableData_ != null) {
        output.WriteRawTag(138, 1);
        output.WriteMessage(TurntableData);
      }
      if (loginData_ != null) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(LoginData);
      }
      if (guideData_ != null) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(GuideData);
      }
      if (storeData_ != null) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(StoreData);
      }
      if (eventTrackData_ != null) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(EventTrackData);
      }
      if (abTestData_ != null) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(AbTestData);
      }
      if (systemStatusData_ != null) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(SystemStatusData);
      }
      if (technologyData_ != null) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(TechnologyData);
      }
      if (battleData_ != null) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(BattleData);
      }
      if (equipData_ != null) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(EquipData);
      }
      if (tacticalEquipData_ != null) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(TacticalEquipData);
      }
      if (flagData_ != null) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(FlagData);
      }
      if (petData_ != null) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(PetData);
      }
      if (arenaData_ != null) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(ArenaData);
      }
      if (arenaTaskData_ != null) {
        // Field 31 gives 31 * 8 + 2 = 250. The first byte is (250 & 127) | 128 = 250 and the
        // second is 250 >> 7 = 1, so this is the last tag whose second byte is 1.
        output.WriteRawTag(250, 1);
        output.WriteMessage(ArenaTaskData);
      }
      if (savingPotData_ != null) {
        // Field 32 gives 258. Since 258 & 127 = 2, the first byte is 130 again, and 258 >> 7 = 2
        // becomes the second byte. The pattern 130, 138, 146 … then repeats with second byte 2.
        output.WriteRawTag(130, 2);
        output.WriteMessage(SavingPotData);
      }
      if (freeRewardData_ != null) {
        output.WriteRawTag(138, 2);
        output.WriteMessage(FreeRewardData);
      }
      if (battlePassData_ != null) {
        output.WriteRawTag(146, 2);
        output.WriteMessage(BattlePassData);
      }
      if (emailData_ != null) {
        output.WriteRawTag(154, 2);
        output.WriteMessage(EmailData);
      }
      if (blueprintData_ != null) {
        output.WriteRawTag(162, 2);
        output.WriteMessage(BlueprintData);
      }
      if (signInData_ != null) {
        output.WriteRawTag(170, 2);
        output.WriteMessage(SignInData);
      }
      if (storyData_ != null) {
        output.WriteRawTag(178, 2);
        output.WriteMessage(StoryData);
      }
      if (managerData_ != null) {
        output.WriteRawTag(186, 2);
        output.WriteMessage(ManagerData);
      }
      if (activityTerrainData_ != null) {
        output.WriteRawTag(194, 2);
        output.WriteMessage(ActivityTerrainData);
      }
      if (actBundleData_ != null) {
        output.WriteRawTag(202, 2);
        output.WriteMessage(ActBundleData);
      }
      if (slotMachineData_ != null) {
        output.WriteRawTag(210, 2);
        output.WriteMessage(SlotMachineData);
      }
      if (dungeonData_ != null) {
        output.WriteRawTag(218, 2);
        output.WriteMessage(DungeonData);
      }
      if (battleAFKIncomeData_ != null) {
        // Field 44 gives 44 * 8 + 2 = 354. 354 & 127 = 98, so the first byte is 98 | 128 = 226,
        // and 354 >> 7 = 2.
        output.WriteRawTag(226, 2);
        output.WriteMessage(BattleAFKIncomeData);
      }
      if (sprintActData_ != null) {
        output.WriteRawTag(234, 2);
        output.WriteMessage(SprintActData);
      }
      if (dailyTaskData_ != null) {
        output.WriteRawTag(242, 2);
        output.WriteMessage(DailyTaskData);
      }
      if (flipBoxData_ != null) {
        output.WriteRawTag(250, 2);
        output.WriteMessage(FlipBoxData);
      }
      if (coachData_ != null) {
        // Field 48 begins the third group: 48 * 8 + 2 = 386, written as 130, 3.
        output.WriteRawTag(130, 3);
        output.WriteMessage(CoachData);
      }
      if (sevenDayData_ != null) {
        output.WriteRawTag(138, 3);
        output.WriteMessage(SevenDayData);
      }
      if (orderData_ != null) {
        // Field 50 is written from the OrderData property, whose object is a ProductOrderData.
        output.WriteRawTag(146, 3);
        output.WriteMessage(OrderData);
      }
      if (productPreferData_ != null) {
        output.WriteRawTag(154, 3);
        output.WriteMessage(ProductPreferData);
      }
      if (returnRewardData_ != null) {
        output.WriteRawTag(162, 3);
        output.WriteMessage(ReturnRewardData);
      }
      if (hallowmasData_ != null) {
        // Field 54 writes 178, 3, since 54 * 8 + 2 = 434. The pair 170, 3 that field 53 would use
        // never appears, so the output jumps from field 52 straight to 54.
        output.WriteRawTag(178, 3);
        output.WriteMessage(HallowmasData);
      }
      if (statueData_ != null) {
        output.WriteRawTag(186, 3);
        output.WriteMessage(StatueData);
      }
      if (weeklyRankData_ != null) {
        output.WriteRawTag(194, 3);
        output.WriteMessage(WeeklyRankData);
      }
      if (activityPassData_ != null) {
        output.WriteRawTag(202, 3);
        output.WriteMessage(ActivityPassData);
      }
      if (thanksgivingData_ != null) {
        output.WriteRawTag(210, 3);
        output.WriteMessage(ThanksgivingData);
      }
      if (christmasData_ != null) {
        output.WriteRawTag(218, 3);
        output.WriteMessage(ChristmasData);
      }
      if (worldBossData_ != null) {
        output.WriteRawTag(226, 3);
        output.WriteMessage(WorldBossData);
      }
      if (decorationData_ != null) {
        output.WriteRawTag(234, 3);
        output.WriteMessage(DecorationData);
      }
      if (cumulativePayData_ != null) {
        output.WriteRawTag(242, 3);
        output.WriteMessage(CumulativePayData);
      }
      if (activityPassActData_ != null) {
        output.WriteRawTag(250, 3);
        output.WriteMessage(ActivityPassActData);
      }
      if (newYearData_ != null) {
        // Field 64 gives 64 * 8 + 2 = 514, written as 130, 4.
        output.WriteRawTag(130, 4);
        output.WriteMessage(NewYearData);
      }
      if (valentinesDayData_ != null) {
        output.WriteRawTag(138, 4);
        output.WriteMessage(ValentinesDayData);
      }
      if (birthdayOneData_ != null) {
        output.WriteRawTag(146, 4);
        output.WriteMessage(BirthdayOneData);
      }
      if (easterData_ != null) {
        output.WriteRawTag(154, 4);
        output.WriteMessage(EasterData);
      }
      if (supervisorData_ != null) {
        output.WriteRawTag(162, 4);
        output.WriteMessage(SupervisorData);
      }
      if (mothersDayData_ != null) {
          // Field 69, the highest number: 69 * 8 + 2 = 554. 554 & 127 = 42 gives a first byte of
          // 170, and 554 >> 7 = 4.
          output.WriteRawTag(170, 4);
          output.WriteMessage(MothersDayData);
      }
      // Unrecognised fields are written after all known ones. Their bytes are kept, but their
      // position in the output can differ from where they sat in the input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Zero means nothing is present; with the constructor's defaults that never happens, because
      // every nested slot starts non-null.
      int size = 0;
      if (UpdateTime != 0UL) {
        // One byte for tag 8 plus the varint length of the value. For example, UpdateTime = 300
        // takes 2 varint bytes, so this field adds 3.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeUInt64Size(UpdateTime);
      }
      if (userBaseInfo_ != null) {
        // Fields 2 to 15 use one tag byte. A nested message whose own size is 0 still adds 1 + 1 =
        // 2 bytes here: the tag plus a zero length prefix.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(UserBaseInfo);
      }
      if (userDetailInfo_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(UserDetailInfo);
      }
      if (basePlayerData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BasePlayerData);
      }
      if (playerData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(PlayerData);
      }
      if (terrainData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(TerrainData);
      }
      if (adData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(AdData);
      }
      if (adRewardData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(AdRewardData);
      }
      if (taskData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(TaskData);
      }
      if (mainTaskData_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(MainTaskData);
      }
      if (doubleIncomeData_ != null) {
        // From field 16 the tag takes 2 bytes, matching the two-byte WriteRawTag calls. For
        // example, a 200-byte nested message adds 2 + 2 (the varint for 200) + 200 = 204.
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DoubleIncomeData);
      }
      if (turntableData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(TurntableData);
      }
      if (loginData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(LoginData);
      }
      if (guideData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(GuideData);
      }
      if (storeData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(StoreData);
      }
      if (eventTrackData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(EventTrackData);
      }
      if (abTestData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(AbTestData);
      }
      if (systemStatusData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SystemStatusData);
      }
      if (technologyData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(TechnologyData);
      }
      if (battleData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BattleData);
      }
      if (equipData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(EquipData);
      }
      if (tacticalEquipData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(TacticalEquipData);
      }
      if (flagData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(FlagData);
      }
      if (petData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(PetData);
      }
      if (arenaData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ArenaData);
      }
      if (arenaTaskData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ArenaTaskData);
      }
      if (savingPotData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SavingPotData);
      }
      if (freeRewardData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(FreeRewardData);
      }
      if (battlePassData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BattlePassData);
      }
      if (emailData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(EmailData);
      }
      if (blueprintData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BlueprintData);
      }
      if (signInData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SignInData);
      }
      if (storyData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(StoryData);
      }
      if (managerData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ManagerData);
      }
      if (activityTerrainData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ActivityTerrainData);
      }
      if (actBundleData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ActBundleData);
      }
      if (slotMachineData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SlotMachineData);
      }
      if (dungeonData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DungeonData);
      }
      if (battleAFKIncomeData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BattleAFKIncomeData);
      }
      if (sprintActData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SprintActData);
      }
      if (dailyTaskData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DailyTaskData);
      }
      if (flipBoxData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(FlipBoxData);
      }
      if (coachData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(CoachData);
      }
      if (sevenDayData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SevenDayData);
      }
      if (orderData_ != null) {
        // Field 50 is sized through the ProductOrderData in OrderData, with a two-byte tag.
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(OrderData);
      }
      if (productPreferData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ProductPreferData);
      }
      if (returnRewardData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ReturnRewardData);
      }
      // Field 54 counts a 2-byte tag like every field from 16 to 69. There is no entry for 53, in
      // step with WriteTo.
      if (hallowmasData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(HallowmasData);
      }
      if (statueData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(StatueData);
      }
      if (weeklyRankData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(WeeklyRankData);
      }
      if (activityPassData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ActivityPassData);
      }
      if (thanksgivingData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ThanksgivingData);
      }
      if (christmasData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ChristmasData);
      }
      if (worldBossData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(WorldBossData);
      }
      if (decorationData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DecorationData);
      }
      if (cumulativePayData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(CumulativePayData);
      }
      if (activityPassActData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ActivityPassActData);
      }
      if (newYearData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(NewYearData);
      }
      if (valentinesDayData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ValentinesDayData);
      }
      if (birthdayOneData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BirthdayOneData);
      }
      if (easterData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(EasterData);
      }
      if (supervisorData_ != null) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SupervisorData);
      }
      if (mothersDayData_ != null) {
        // Tags below 16384 fit in two varint bytes; field 69's tag, 554, is well inside that, so
        // it still counts 2.
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(MothersDayData);
      }
      if (_unknownFields != null) {
        // Adds the unknown fields' own encoded size, which includes their original tags, so the
        // total still matches WriteTo.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserUpdateData other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // A zero in other counts as unset, so merging cannot set UpdateTime back to 0. Otherwise the
      // incoming value wins: 100 merged with 250 leaves 250.
      if (other.UpdateTime != 0UL) {
        UpdateTime = other.UpdateTime;
      }
      if (other.userBaseInfo_ != null) {
        // The local slot is null only after a setter or the copy constructor stored null. Creating
        // the object through the property fills the backing field before the nested merge runs.
        if (userBaseInfo_ == null) {
          UserBaseInfo = new global::Dortario.PB.UserBaseInfo();
        }
        // Delegates to the nested message's own merge, so field 2 is combined with what is already
        // here rather than replaced. To replace it outright, assign through the property instead.
        UserBaseInfo.MergeFrom(other.UserBaseInfo);
      }
      if (other.userDetailInfo_ != null) {
        if (userDetailInfo_ == null) {
          UserDetailInfo = new global::Dortario.PB.UserDetailInfo();
        }
        UserDetailInfo.MergeFrom(other.UserDetailInfo);
      }
      if (other.basePlayerData_ != null) {
        if (basePlayerData_ == null) {
          BasePlayerData = new global::Dortario.PB.BasePlayerData();
        }
        BasePlayerData.MergeFrom(other.BasePlayerData);
      }
      if (other.playerData_ != null) {
        if (playerData_ == null) {
          PlayerData = new global::Dortario.PB.PlayerData();
        }
        PlayerData.MergeFrom(other.PlayerData);
      }
      if (other.terrainData_ != null) {
        if (terrainData_ == null) {
          TerrainData = new global::Dortario.PB.TerrainData();
        }
        TerrainData.MergeFrom(other.TerrainData);
      }
      if (other.adData_ != null) {
        if (adData_ == null) {
          AdData = new global::Dortario.PB.AdData();
        }
        AdData.MergeFrom(other.AdData);
      }
      if (other.adRewardData_ != null) {
        if (adRewardData_ == null) {
          AdRewardData = new global::Dortario.PB.ADRewardData();
        }
        AdRewardData.MergeFrom(other.AdRewardData);
      }
      if (other.taskData_ != null) {
        if (taskData_ == null) {
          TaskData = new global::Dortario.PB.TaskData();
        }
        TaskData.MergeFrom(other.TaskData);
      }
      if (other.mainTaskData_ != null) {
        if (mainTaskData_ == null) {
          MainTaskData = new global::Dortario.PB.MainTaskData();
        }
        MainTaskData.MergeFrom(other.MainTaskData);
      }
      if (other.doubleIncomeData_ != null) {
        // Fields 16 and up follow the same create-then-merge steps. This method never looks at
        // wire tags, so the one-byte/two-byte split does not matter here.
        if (doubleIncomeData_ == null) {
          DoubleIncomeData = new global::Dortario.PB.DoubleIncomeData();
        }
        DoubleIncomeData.MergeFrom(other.DoubleIncomeData);
      }
      if (other.turntableData_ != null) {
        if (turntableData_ == null) {
          TurntableData = new global::Dortario.PB.TurntableData();
        }
        TurntableData.MergeFrom(other.TurntableData);
      }
      if (other.loginData_ != null) {
        if (loginData_ == null) {
          LoginData = new global::Dortario.PB.LoginData();
        }
        LoginData.MergeFrom(other.LoginData);
      }
      if (other.guideData_ != null) {
        if (guideData_ == null) {
          GuideData = new global::Dortario.PB.GuideData();
        }
        GuideData.MergeFrom(other.GuideData);
      }
      if (other.storeData_ != null) {
        if (storeData_ == null) {
          StoreData = new global::Dortario.PB.StoreData();
        }
        StoreData.MergeFrom(other.StoreData);
      }
      if (other.eventTrackData_ != null) {
        if (eventTrackData_ == null) {
          EventTrackData = new global::Dortario.PB.EventTrackData();
        }
        EventTrackData.MergeFrom(other.EventTrackData);
      }
      if (other.abTestData_ != null) {
        if (abTestData_ == null) {
          AbTestData = new global::Dortario.PB.ABTestData();
        }
        AbTestData.MergeFrom(other.AbTestData);
      }
      if (other.systemStatusData_ != null) {
        if (systemStatusData_ == null) {
          SystemStatusData = new global::Dortario.PB.SystemStatusData();
        }
        SystemStatusData.MergeFrom(other.SystemStatusData);
      }
      if (other.technologyData_ != null) {
        if (technologyData_ == null) {
          TechnologyData = new global::Dortario.PB.TechnologyData();
        }
        TechnologyData.MergeFrom(other.TechnologyData);
      }
      if (other.battleData_ != null) {
        if (battleData_ == null) {
          BattleData = new global::Dortario.PB.BattleData();
        }
        BattleData.MergeFrom(other.BattleData);
      }
      if (other.equipData_ != null) {
        if (equipData_ == null) {
          EquipData = new global::Dortario.PB.EquipData();
        }
        EquipData.MergeFrom(other.EquipData);
      }
      if (other.tacticalEquipData_ != null) {
        if (tacticalEquipData_ == null) {
          TacticalEquipData = new global::Dortario.PB.TacticalEquipData();
        }
        TacticalEquipData.MergeFrom(other.TacticalEquipData);
      }
      if (other.flagData_ != null) {
        if (flagData_ == null) {
          FlagData = new global::Dortario.PB.FlagData();
        }
        FlagData.MergeFrom(other.FlagData);
      }
      if (other.petData_ != null) {
        if (petData_ == null) {
          PetData = new global::Dortario.PB.PetData();
        }
        PetData.MergeFrom(other.PetData);
      }
      if (other.arenaData_ != null) {
        if (arenaData_ == null) {
          ArenaData = new global::Dortario.PB.ArenaData();
        }
        ArenaData.MergeFrom(other.ArenaData);
      }
      if (other.arenaTaskData_ != null) {
        if (arenaTaskData_ == null) {
          ArenaTaskData = new global::Dortario.PB.ArenaTaskData();
        }
        ArenaTaskData.MergeFrom(other.ArenaTaskData);
      }
      if (other.savingPotData_ != null) {
        if (savingPotData_ == null) {
          SavingPotData = new global::Dortario.PB.SavingPotData();
        }
        SavingPotData.MergeFrom(other.SavingPotData);
      }
      if (other.freeRewardData_ != null) {
        if (freeRewardData_ == null) {
          FreeRewardData = new global::Dortario.PB.FreeRewardData();
        }
        FreeRewardData.MergeFrom(other.FreeRewardData);
      }
      if (other.battlePassData_ != null) {
        if (battlePassData_ == null) {
          BattlePassData = new global::Dortario.PB.BattlePassData();
        }
        BattlePassData.MergeFrom(other.BattlePassData);
      }
      if (other.emailData_ != null) {
        if (emailData_ == null) {
          EmailData = new global::Dortario.PB.EmailData();
        }
        EmailData.MergeFrom(other.EmailData);
      }
      if (other.blueprintData_ != null) {
        if (blueprintData_ == null) {
          BlueprintData = new global::Dortario.PB.BlueprintData();
        }
        BlueprintData.MergeFrom(other.BlueprintData);
      }
      if (other.signInData_ != null) {
        if (signInData_ == null) {
          SignInData = new global::Dortario.PB.SignInData();
        }
        SignInData.MergeFrom(other.SignInData);
      }
      if (other.storyData_ != null) {
        if (storyData_ == null) {
          StoryData = new global::Dortario.PB.StoryData();
        }
        StoryData.MergeFrom(other.StoryData);
      }
      if (other.managerData_ != null) {
        if (managerData_ == null) {
          ManagerData = new global::Dortario.PB.ManagerData();
        }
        ManagerData.MergeFrom(other.ManagerData);
      }
      if (other.activityTerrainData_ != null) {
        if (activityTerrainData_ == null) {
          ActivityTerrainData = new global::Dortario.PB.ActivityTerrainData();
        }
        ActivityTerrainData.MergeFrom(other.ActivityTerrainData);
      }
      if (other.actBundleData_ != null) {
        if (actBundleData_ == null) {
          ActBundleData = new global::Dortario.PB.ActBundleData();
        }
        ActBundleData.MergeFrom(other.ActBundleData);
      }
      if (other.slotMachineData_ != null) {
        if (slotMachineData_ == null) {
          SlotMachineData = new global::Dortario.PB.SlotMachineData();
        }
        SlotMachineData.MergeFrom(other.SlotMachineData);
      }
      if (other.dungeonData_ != null) {
        if (dungeonData_ == null) {
          DungeonData = new global::Dortario.PB.DungeonData();
        }
        DungeonData.MergeFrom(other.DungeonData);
      }
      if (other.battleAFKIncomeData_ != null) {
        if (battleAFKIncomeData_ == null) {
          BattleAFKIncomeData = new global::Dortario.PB.BattleAFKIncomeData();
        }
        BattleAFKIncomeData.MergeFrom(other.BattleAFKIncomeData);
      }
      if (other.sprintActData_ != null) {
        if (sprintActData_ == null) {
          SprintActData = new global::Dortario.PB.SprintActData();
        }
        SprintActData.MergeFrom(other.SprintActData);
      }
      if (other.dailyTaskData_ != null) {
        if (dailyTaskData_ == null) {
          DailyTaskData = new global::Dortario.PB.DailyTaskData();
        }
        DailyTaskData.MergeFrom(other.DailyTaskData);
      }
      if (other.flipBoxData_ != null) {
        if (flipBoxData_ == null) {
          FlipBoxData = new global::Dortario.PB.FlipBoxData();
        }
        FlipBoxData.MergeFrom(other.FlipBoxData);
      }
      if (other.coachData_ != null) {
        if (coachData_ == null) {
          CoachData = new global::Dortario.PB.CoachData();
        }
        CoachData.MergeFrom(other.CoachData);
      }
      if (other.sevenDayData_ != null) {
        if (sevenDayData_ == null) {
          SevenDayData = new global::Dortario.PB.SevenDayData();
        }
        SevenDayData.MergeFrom(other.SevenDayData);
      }
      if (other.orderData_ != null) {
        if (orderData_ == null) {
          // Field 50 is recreated as a ProductOrderData, the type behind the OrderData property.
          OrderData = new global::Dortario.PB.ProductOrderData();
        }
        OrderData.MergeFrom(other.OrderData);
      }
      if (other.productPreferData_ != null) {
        if (productPreferData_ == null) {
          ProductPreferData = new global::Dortario.PB.ProductPreferData();
        }
        ProductPreferData.MergeFrom(other.ProductPreferData);
      }
      if (other.returnRewardData_ != null) {
        if (returnRewardData_ == null) {
          ReturnRewardData = new global::Dortario.PB.ReturnRewardData();
        }
        ReturnRewardData.MergeFrom(other.ReturnRewardData);
      }
      if (other.hallowmasData_ != null) {
        if (hallowmasData_ == null) {
          HallowmasData = new global::Dortario.PB.HallowmasData();
        }
        HallowmasData.MergeFrom(other.HallowmasData);
      }
      if (other.statueData_ != null) {
        if (statueData_ == null) {
          StatueData = new global::Dortario.PB.StatueData();
        }
        StatueData.MergeFrom(other.StatueData);
      }
      if (other.weeklyRankData_ != null) {
        if (weeklyRankData_ == null) {
          WeeklyRankData = new global::Dortario.PB.WeeklyRankData();
        }
        WeeklyRankData.MergeFrom(other.WeeklyRankData);
      }
      if (other.activityPassData_ != null) {
        if (activityPassData_ == null) {
          ActivityPassData = new global::Dortario.PB.ActivityPassData();
        }
        ActivityPassData.MergeFrom(other.ActivityPassData);
      }
      if (other.thanksgivingData_ != null) {
        if (thanksgivingData_ == null) {
          ThanksgivingData = new global::Dortario.PB.ThanksgivingData();
        }
        ThanksgivingData.MergeFrom(other.ThanksgivingData);
      }
      if (other.christmasData_ != null) {
        if (christmasData_ == null) {
          ChristmasData = new global::Dortario.PB.ChristmasData();
        }
        ChristmasData.MergeFrom(other.ChristmasData);
      }
      if (other.worldBossData_ != null) {
        if (worldBossData_ == null) {
          WorldBossData = new global::Dortario.PB.WorldBossData();
        }
        WorldBossData.MergeFrom(other.WorldBossData);
      }
      if (other.decorationData_ != null) {
        if (decorationData_ == null) {
          DecorationData = new global::Dortario.PB.DecorationData();
        }
        DecorationData.MergeFrom(other.DecorationData);
      }
      if (other.cumulativePayData_ != null) {
        if (cumulativePayData_ == null) {
          CumulativePayData = new global::Dortario.PB.CumulativePayData();
        }
        CumulativePayData.MergeFrom(other.CumulativePayData);
      }
      if (other.activityPassActData_ != null) {
        if (activityPassActData_ == null) {
          ActivityPassActData = new global::Dortario.PB.ActivityPassActData();
        }
        ActivityPassActData.MergeFrom(other.ActivityPassActData);
      }
      if (other.newYearData_ != null) {
        if (newYearData_ == null) {
          NewYearData = new global::Dortario.PB.NewYearData();
        }
        NewYearData.MergeFrom(other.NewYearData);
      }
      if (other.valentinesDayData_ != null) {
        if (valentinesDayData_ == null) {
          ValentinesDayData = new global::Dortario.PB.ValentinesDayData();
        }
        ValentinesDayData.MergeFrom(other.ValentinesDayData);
      }
      if (other.birthdayOneData_ != null) {
        if (birthdayOneData_ == null) {
          BirthdayOneData = new global::Dortario.PB.BirthdayOneData();
        }
        BirthdayOneData.MergeFrom(other.BirthdayOneData);
      }
      if (other.easterData_ != null) {
        if (easterData_ == null) {
          EasterData = new global::Dortario.PB.EasterData();
        }
        EasterData.MergeFrom(other.EasterData);
      }
      if (other.supervisorData_ != null) {
        if (supervisorData_ == null) {
          SupervisorData = new global::Dortario.PB.SupervisorData();
        }
        SupervisorData.MergeFrom(other.SupervisorData);
      }
      if (other.mothersDayData_ != null) {
          // Same pattern for the last field, 69; every nested field has its own block in this
          // method.
          if (mothersDayData_ == null) {
              MothersDayData = new global::Dortario.PB.MothersDayData();
          }
          MothersDayData.MergeFrom(other.MothersDayData);
      }
      // Unknown fields from other are merged into this instance's set through the static helper,
      // which receives the current set and returns the result stored back into _unknownFields.
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              // Any tag without a case, including field 53 (tag 426) and numbers 6 to 10, is
              // consumed together with its value and kept in _unknownFields, so the loop continues
              // at the next tag and WriteTo can emit that field again.
              default:
                _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              // Tag 8 is field 1 as a varint. A later occurrence of the same tag overwrites the
              // earlier value.
              case 8: {
                UpdateTime = input.ReadUInt64();
                break;
              }
              case 18: {
                // Nested messages merge into the existing object instead of replacing it, so when
                // field 2 appears twice the second occurrence is combined with the first. Since
                // the constructor already filled the slot, the null check matters only after a
                // setter stored null.
                if (userBaseInfo_ == null) {
                  UserBaseInfo = new global::Dortario.PB.UserBaseInfo();
                }
                // ReadMessage reads the length prefix and limits the nested parse to that many
                // bytes, so the nested loop stops at its own end and control returns to this loop.
                input.ReadMessage(UserBaseInfo);
                break;
              }
              case 26: {
                if (userDetailInfo_ == null) {
                  UserDetailInfo = new global::Dortario.PB.UserDetailInfo();
                }
                input.ReadMessage(UserDetailInfo);
                break;
              }
              case 34: {
                if (basePlayerData_ == null) {
                  BasePlayerData = new global::Dortario.PB.BasePlayerData();
                }
                input.ReadMessage(BasePlayerData);
                break;
              }
              case 42: {
                if (playerData_ == null) {
                  PlayerData = new global::Dortario.PB.PlayerData();
                }
                input.ReadMessage(PlayerData);
                break;
              }
              // Case 90 is field 11, the first number after the gap from 6 to 10.
              case 90: {
                if (terrainData_ == null) {
                  TerrainData = new global::Dortario.PB.TerrainData();
                }
                input.ReadMessage(TerrainData);
                break;
              }
              case 98: {
                if (adData_ == null) {
                  AdData = new global::Dortario.PB.AdData();
                }
                input.ReadMessage(AdData);
                break;
              }
              case 106: {
                if (adRewardData_ == null) {
                  AdRewardData = new global::Dortario.PB.ADRewardData();
                }
                input.ReadMessage(AdRewardData);
                break;
              }
              case 114: {
                if (taskData_ == null) {
                  TaskData = new global::Dortario.PB.TaskData();
                }
                input.ReadMessage(TaskData);
                break;
              }
              // Case 122 is field 15, the last single-byte tag.
              case 122: {
                if (mainTaskData_ == null) {
                  MainTaskData = new global::Dortario.PB.MainTaskData();
                }
                input.ReadMessage(MainTaskData);
                break;
              }
              // ReadTag returns the decoded tag value, not raw bytes, so the two bytes 130, 1
              // written for field 16 arrive here as 2 + 1 * 128 = 130.
              case 130: {
                if (doubleIncomeData_ == null) {
                  DoubleIncomeData = new global::Dortario.PB.DoubleIncomeData();
                }
                input.ReadMessage(DoubleIncomeData);
                break;
              }
              case 138: {
                if (turntableData_ == null) {
                  TurntableData = new global::Dortario.PB.TurntableData();
                }
                input.ReadMessage(TurntableData);
                break;
              }
              case 146: {
                if (loginData_ == null) {
                  LoginData = new global::Dortario.PB.LoginData();
                }
                input.ReadMessage(LoginData);
                break;
              }
              case 154: {
                if (guideData_ == null) {
                  GuideData = new global::Dortario.PB.GuideData();
                }
                input.ReadMessage(GuideData);
                break;
              }
              case 162: {
                if (storeData_ == null) {
                  StoreData = new global::Dortario.PB.StoreData();
                }
                input.ReadMessage(StoreData);
                break;
              }
              case 170: {
                if (eventTrackData_ == null) {
                  EventTrackData = new global::Dortario.PB.EventTrackData();
                }
                input.ReadMessage(EventTrackData);
                break;
              }
              case 178: {
                if (abTestData_ == null) {
                  AbTestData = new global::Dortario.PB.ABTestData();
                }
                input.ReadMessage(AbTestData);
                break;
              }
              case 186: {
                if (systemStatusData_ == null) {
                  SystemStatusData = new global::Dortario.PB.SystemStatusData();
                }
                input.ReadMessage(SystemStatusData);
                break;
              }
              case 194: {
                if (technologyData_ == null) {
                  TechnologyData = new global::Dortario.PB.TechnologyData();
                }
                input.ReadMessage(TechnologyData);
                break;
              }
              case 202: {
                if (battleData_ == null) {
                  BattleData = new global::Dortario.PB.BattleData();
                }
                input.ReadMessage(BattleData);
                break;
              }
              case 210: {
                if (equipData_ == null) {
                  EquipData = new global::Dortario.PB.EquipData();
                }
                input.ReadMessage(EquipData);
                break;
              }
              case 218: {
                if (tacticalEquipData_ == null) {
                  TacticalEquipData = new global::Dortario.PB.TacticalEquipData();
                }
                input.ReadMessage(TacticalEquipData);
                break;
              }
              case 226: {
                if (flagData_ == null) {
                  FlagData = new global::Dortario.PB.FlagData();
                }
                input.ReadMessage(FlagData);
                break;
              }
              case 234: {
                if (petData_ == null) {
                  PetData = new global::Dortario.PB.PetData();
                }
                input.ReadMessage(PetData);
                break;
              }
              case 242: {
                if (arenaData_ == null) {
                  ArenaData = new global::Dortario.PB.ArenaData();
                }
                input.ReadMessage(ArenaData);
                break;
              }
              // Case 250 is field 31. The next case, 258, is field 32, whose bytes 130, 2 decode
              // to 2 + 2 * 128 = 258.
              case 250: {
                if (arenaTaskData_ == null) {
                  ArenaTaskData = new global::Dortario.PB.ArenaTaskData();
                }
                input.ReadMessage(ArenaTaskData);
                break;
              }
              case 258: {
                if (savingPotData_ == null) {
                  SavingPotData = new global::Dortario.PB.SavingPotData();
                }
                input.ReadMessage(SavingPotData);
                break;
              }
              case 266: {
                if (freeRewardData_ == null) {
                  FreeRewardData = new global::Dortario.PB.FreeRewardData();
                }
                input.ReadMessage(FreeRewardData);
                break;
              }
              case 274: {
                if (battlePassData_ == null) {
                  BattlePassData = new global::Dortario.PB.BattlePassData();
                }
                input.ReadMessage(BattlePassData);
                break;
              }
              case 282: {
                if (emailData_ == null) {
                  EmailData = new global::Dortario.PB.EmailData();
                }
                input.ReadMessage(EmailData);
                break;
              }
              case 290: {
                if (blueprintData_ == null) {
                  BlueprintData = new global::Dortario.PB.BlueprintData();
                }
                input.ReadMessage(BlueprintData);
                break;
              }
              case 298: {
                if (signInData_ == null) {
                  SignInData = new global::Dortario.PB.SignInData();
                }
                input.ReadMessage(SignInData);
                break;
              }
              case 306: {
                if (storyData_ == null) {
                  StoryData = new global::Dortario.PB.StoryData();
                }
                input.ReadMessage(StoryData);
                break;
              }
              case 314: {
                if (managerData_ == null) {
                  ManagerData = new global::Dortario.PB.ManagerData();
                }
                input.ReadMessage(ManagerData);
                break;
              }
              case 322: {
                if (activityTerrainData_ == null) {
                  ActivityTerrainData = new global::Dortario.PB.ActivityTerrainData();
                }
                input.ReadMessage(ActivityTerrainData);
                break;
              }
              case 330: {
                if (actBundleData_ == null) {
                  ActBundleData = new global::Dortario.PB.ActBundleData();
                }
                input.ReadMessage(ActBundleData);
                break;
              }
              case 338: {
                if (slotMachineData_ == null) {
                  SlotMachineData = new global::Dortario.PB.SlotMachineData();
                }
                input.ReadMessage(SlotMachineData);
                break;
              }
              case 346: {
                if (dungeonData_ == null) {
                  DungeonData = new global::Dortario.PB.DungeonData();
                }
                input.ReadMessage(DungeonData);
                break;
              }
              // Case 354 is field 44: the bytes 226, 2 decode to (226 - 128) + 2 * 128 = 98 + 256
              // = 354.
              case 354: {
                if (battleAFKIncomeData_ == null) {
                  BattleAFKIncomeData = new global::Dortario.PB.BattleAFKIncomeData();
                }
                input.ReadMessage(BattleAFKIncomeData);
                break;
              }
              case 362: {
                if (sprintActData_ == null) {
                  SprintActData = new global::Dortario.PB.SprintActData();
                }
                input.ReadMessage(SprintActData);
                break;
              }
              case 370: {
                if (dailyTaskData_ == null) {
                  DailyTaskData = new global::Dortario.PB.DailyTaskData();
                }
                input.ReadMessage(DailyTaskData);
                break;
              }
              case 378: {
                if (flipBoxData_ == null) {
                  FlipBoxData = new global::Dortario.PB.FlipBoxData();
                }
                input.ReadMessage(FlipBoxData);
                break;
              }
              case 386: {
                if (coachData_ == null) {
                  CoachData = new global::Dortario.PB.CoachData();
                }
                input.ReadMessage(CoachData);
                break;
              }
              case 394: {
                if (sevenDayData_ == null) {
                  SevenDayData = new global::Dortario.PB.SevenDayData();
                }
                input.ReadMessage(SevenDayData);
                break;
              }
              // Case 402 is field 50 (50 * 8 + 2), read into a ProductOrderData.
              case 402: {
                if (orderData_ == null) {
                  OrderData = new global::Dortario.PB.ProductOrderData();
                }
                input.ReadMessage(OrderData);
                break;
              }
              case 410: {
                if (productPreferData_ == null) {
                  ProductPreferData = new global::Dortario.PB.ProductPreferData();
                }
                input.ReadMessage(ProductPreferData);
                break;
              }
              // Case 418 is field 52. The next case is 434 (field 54), so tag 426 for field 53
              // goes to the default branch.
              case 418: {
                if (returnRewardData_ == null) {
                  ReturnRewardData = new global::Dortario.PB.ReturnRewardData();
                }
                input.ReadMessage(ReturnRewardData);
                break;
              }
              // Case 434 is field 54, read from the bytes 178, 3: 50 + 3 * 128 = 434.
              case 434: {
                if (hallowmasData_ == null) {
                  HallowmasData = new global::Dortario.PB.HallowmasData();
                }
                input.ReadMessage(HallowmasData);
                break;
              }
              case 442: {
                if (statueData_ == null) {
                  StatueData = new global::Dortario.PB.StatueData();
                }
                input.ReadMessage(StatueData);
                break;
              }
              case 450: {
                if (weeklyRankData_ == null) {
                  WeeklyRankData = new global::Dortario.PB.WeeklyRankData();
                }
                input.ReadMessage(WeeklyRankData);
                break;
              }
              case 458: {
                if (activityPassData_ == null) {
                  ActivityPassData = new global::Dortario.PB.ActivityPassData();
                }
                input.ReadMessage(ActivityPassData);
                break;
              }
              case 466: {
                if (thanksgivingData_ == null) {
                  ThanksgivingData = new global::Dortario.PB.ThanksgivingData();
                }
                input.ReadMessage(ThanksgivingData);
                break;
              }
              case 474: {
                if (christmasData_ == null) {
                  ChristmasData = new global::Dortario.PB.ChristmasData();
                }
                input.ReadMessage(ChristmasData);
                break;
              }
              case 482: {
                if (worldBossData_ == null) {
                  WorldBossData = new global::Dortario.PB.WorldBossData();
                }
                input.ReadMessage(WorldBossData);
                break;
              }
              case 490: {
                if (decorationData_ == null) {
                  DecorationData = new global::Dortario.PB.DecorationData();
                }
                input.ReadMessage(DecorationData);
                break;
              }
              case 498: {
                if (cumulativePayData_ == null) {
                  CumulativePayData = new global::Dortario.PB.CumulativePayData();
                }
                input.ReadMessage(CumulativePayData);
                break;
              }
              case 506: {
                if (activityPassActData_ == null) {
                  ActivityPassActData = new global::Dortario.PB.ActivityPassActData();
                }
                input.ReadMessage(ActivityPassActData);
                break;
              }
              // Case 514 is field 64, read from the bytes 130, 4: 2 + 4 * 128 = 514.
              case 514: {
                if (newYearData_ == null) {
                  NewYearData = new global::Dortario.PB.NewYearData();
                }
                input.ReadMessage(NewYearData);
                break;
              }
              case 522: {
                if (valentinesDayData_ == null) {
                  ValentinesDayData = new global::Dortario.PB.ValentinesDayData();
                }
                input.ReadMessage(ValentinesDayData);
                break;
              }
              case 530: {
                if (birthdayOneData_ == null) {
                  BirthdayOneData = new global::Dortario.PB.BirthdayOneData();
                }
                input.ReadMessage(BirthdayOneData);
                break;
              }
              case 538: {
                if (easterData_ == null) {
                  EasterData = new global::Dortario.PB.EasterData();
                }
                input.ReadMessage(EasterData);
                break;
              }
              case 546: {
                if (supervisorData_ == null) {
                  SupervisorData = new global::Dortario.PB.SupervisorData();
                }
                input.ReadMessage(SupervisorData);
                break;
              }
              // Case 554 is field 69, the highest number this message reads. Higher numbers fall
              // through to the default branch and are kept as unknown fields.
              case 554: {
                if (mothersDayData_ == null) {
                  MothersDayData = new global::Dortario.PB.MothersDayData();
                }
                // After this last case the loop asks for the next tag, and a tag of 0 ends this
                // message's parse.
                input.ReadMessage(MothersDayData);
                break;
              }
            }
        }
    }

  }
  #endregion


}
