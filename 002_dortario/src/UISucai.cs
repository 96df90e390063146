/*
 * A panel of controls that change live game state directly: backpack props, levels, upgrades,
 * speeds, camera, adventurer and monster settings, language, archives and account actions. Awake
 * finds the child widgets by path and then runs the Init methods, which fill dropdowns and clone
 * template rows. The public handlers are hooked to UI events in the scene and forward into
 * GameEntity controllers. Static fields hold settings that other systems read, and several static
 * getters report true only after Awake has set isSucai. OnEnable rebuilds the terrain-dependent
 * adventurer rows when the current scene has changed, and Update runs the customer-choosing mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Most settings are static so other systems can read them without a reference to this component.
/// The instance fields hold widget references, which come from Awake lookups or from the inspector.
/// </summary>
public class UISucai : MonoBehaviour
{
    /// <summary>
    /// Func_qgg stores 1 under this PlayerPrefs key and Func_qgg2 stores 0; nothing here reads it
    /// back.
    /// </summary>
    public const string SUCAIADKEY = "sucaiadkyehw";
    /// <summary>
    /// Set to true in Awake and never cleared here. BlockBubble, IsCtrlRecruitSeatAndInterval and
    /// IsSoldierCheckInUnlimit all read false until a UISucai has woken.
    /// </summary>
    public static bool isSucai;
    /// <summary>
    /// Copied from bubbleToggle.isOn in Awake and again in ShowBUbble.
    /// </summary>
    private static bool isShowBubble;
    
    private static bool isCtrlRecruitSeatAndInterval; // 控制员工上岗间隔和位置开关
    /// <summary>
    /// True only when the panel exists and the bubble toggle is off.
    /// </summary>
    public static bool BlockBubble => isSucai && !isShowBubble;
    /// <summary>
    /// The private flag is copied from ctrlSeatAndIntervalToggle by CtrlRecruitSeatAndInterval, but
    /// it has effect only while isSucai is true.
    /// </summary>
    public static bool IsCtrlRecruitSeatAndInterval => isSucai && isCtrlRecruitSeatAndInterval;

    
    #region 全局速度设置
    
    /// <summary>
    /// Multipliers start at 1 and are replaced by SetSpeed(GMSpeedSettingEnum, float) from the
    /// speed setting rows; the other systems read them from here.
    /// </summary>
    public static float CustomerSpeed = 1;
    public static float ProcessSpeed = 1;
    public static float ProductSpeed = 1;
    public static float ExploreSpeed = 1;
    public static float GlobalSpeed = 1;

    #endregion
    #region 冒险者控制
    
    /// <summary>
    /// InitAdventureSetting reloads this list from config for m_TerrainId, and the row toggles then
    /// add or remove entries.
    /// </summary>
    private static List<AdventurerType> adventurerTypePool = new List<AdventurerType>();
    /// <summary>
    /// The getter returns a fresh array each time, so callers cannot edit the pool through it.
    /// </summary>
    public static AdventurerType[] AdventurerTypePool
    {
        get => adventurerTypePool.ToArray();
        private set { }
    }
    /// <summary>
    /// Starts at 3 and is replaced by any text in adventureCountInputField that parses as an int;
    /// no range is enforced.
    /// </summary>
    public static int AdventureCountLimit { get; private set; } = 3;
    
    #endregion
    #region 怪物控制
    
    /// <summary>
    /// InitMonsterSetting sets this to the terrain's first spawn monster, and after that it follows
    /// the monster dropdown.
    /// </summary>
    public static int MonsterId { get; private set; }
    public static int MonsterCountLimit { get; private set; } = 5;
    private static List<Data_Monster> monsterCfgs = new List<Data_Monster>();
    /// <summary>
    /// An index into monsterCfgs. It matches the dropdown option index because both are filled in
    /// the same loop and in the same order.
    /// </summary>
    private static int currSelectMonsterIndex = 0;
    public static bool AdventureAndMonsterSettingIsTakeEffect = false;
    
    #endregion
    #region 基础装备
    
    /// <summary>
    /// Holds every EquipSlot value except None, in enum order, so position i matches option i of
    /// baseEquipTypeDropDown.
    /// </summary>
    private static List<EquipSlot> equipSlots = new List<EquipSlot>();
    public static EquipSlot BaseEquipDropSlotType { get; private set; } = EquipSlot.Weapon;
    public static bool IsUseGMBaseEquipType { get; private set; } = false;
    public static bool IsShowEquipInfoWindowByAutoLoot { get; private set; } = true;
    
    #endregion
    /// <summary>
    /// HiddenMainUI copies isMainUIShow into this field each time it toggles.
    /// </summary>
    public static bool IsShowUIEffect = false;
    public static bool IsRemoveAd { get; private set; }
    public static bool IsSkipGuide { get; private set; }
    
    /// <summary>
    /// Filled with Dictionary.Add, which throws on a key that already exists, so it must be empty
    /// when InitWindowGroupSettingUI runs. Because the field is static, its contents outlive any
    /// single instance.
    /// </summary>
    private static Dictionary<UIGroupEnum, bool> uiGroupShowStateDic = new Dictionary<UIGroupEnum, bool>();
    
    
    /// <summary>
    /// Maps a prop dropdown index to a prop config id. Only configs that produce non-empty text
    /// receive an index.
    /// </summary>
    private Dictionary<int, int> propDic = new Dictionary<int, int>();
    private Dictionary<int, int> coachDic = new Dictionary<int, int>();

    /// <summary>
    /// Stays -1 until Awake reads the current scene. OnEnable compares it against the live scene id
    /// to detect a terrain change.
    /// </summary>
    private int m_TerrainId = -1;

    private bool isMainUIShow = true;

    private CanvasGroup canvasGroup;

    private Toggle bubbleToggle;
    private Toggle soldierCheckInToggle;
    private Toggle ctrlSeatAndIntervalToggle; // 控制员工上岗间隔和位置
    private Toggle deviceRedDotToggle;

    private InputField coachNumInputField;
    private InputField speedUpTimeInputFilelds;
    private InputField upgradeLvCountInputFields;
    
    /// <summary>
    /// The prop id used by the backpack handlers. Prop replaces it, and it starts at 1 until a
    /// dropdown selection arrives.
    /// </summary>
    private int prop = 1;
    
    [SerializeField]
    private Dropdown propDropDown;

    [SerializeField]
    private Dropdown buildingDropDown;

    public static int customer = 10;

    public static float cusInterval = 60;
    
    /// <summary>
    /// Filled with 1..OpenHighestTerrainId, so dropdown index i always maps to level i + 1.
    /// </summary>
    private List<int> levels = new List<int>();
    
    private int level = 1;

    [SerializeField]
    private Dropdown levelDropDown;

    /// <summary>
    /// Order matters here: every widget lookup must finish before the Init calls that use those
    /// widgets, and m_TerrainId must be set before InitAdventureSetting and InitMonsterSetting read
    /// it.
    /// </summary>
    private void Awake()
    {
        isSucai               = true;
        // Setting this here also means the OnEnable that follows sees no terrain change and skips
        // a redundant rebuild.
        m_TerrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        canvasGroup           = this.GetComponent<CanvasGroup>();

        
        bubbleToggle          = transform.Find("MainPanel/ShowBubble")?.GetComponent<Toggle>();
        // The bubble state starts from the toggle's state as it is authored in the prefab.
        isShowBubble = bubbleToggle.isOn ;
        deviceRedDotToggle    = transform.Find("MainPanel/ShowDeviceRedDot")?.GetComponent<Toggle>();
        propInputField        = transform.Find("MainPanel/PropInputField").GetComponent<InputField>();
        shopLvInputField      = transform.Find("MainPanel/ShopLvInputField").GetComponent<InputField>();
        archiveNameInputFields = transform.Find("MainPanel/ArchiveNameInputField").GetComponent<InputField>();
        archiveBtn = transform.Find("MainPanel/SaveArchive").GetComponent<Button>();
        switchToLowValueTypeBtn = transform.Find("MainPanel/UserIAPValueTypeChangeNode/SwitchToLowValueType").GetComponent<Button>();
        switchToHighValueTypeBtn = transform.Find("MainPanel/UserIAPValueTypeChangeNode/SwitchToHighValueType").GetComponent<Button>();


        // These lookups go through the serialized mainPanelGroup, so that field must be assigned
        // in the inspector before Awake runs.
        windowGroupSettingMaskBtn = mainPanelGroup.transform.Find("SetWindowGrouptState/Mask").GetComponent<Button>();
        openWindowGroupSettingUIBtn = mainPanelGroup.transform.Find("SetWindowGrouptState/OpenSettingUI").GetComponent<Button>();
        windowGroupSettingUI = mainPanelGroup.transform.Find("SetWindowGrouptState/SettingUI").gameObject;
        windowGroupSettingItemContent = mainPanelGroup.transform.Find("SetWindowGrouptState/SettingUI/Viewport/Content");
        
        
        speedSettingBtn = mainPanelGroup.transform.Find("SpeedSetting/OpenSpeedSetting").GetComponent<Button>();
        speedSettingMaskBtn = mainPanelGroup.transform.Find("SpeedSetting/Mask").GetComponent<Button>();
        speedSettingItemGroup = mainPanelGroup.transform.Find("SpeedSetting/SpeedSettingItemGroup");
        speedSettingItemContent = mainPanelGroup.transform.Find("SpeedSetting/SpeedSettingItemGroup/Viewport/Content");
        
        
        adventureAndMonsterSettingMaskBtn = mainPanelGroup.transform.Find("AdventureAndMonsterSetting/Mask").GetComponent<Button>();
        openAdventureAndMonsterSettingBtn = mainPanelGroup.transform.Find("AdventureAndMonsterSetting/OpenAdventureSetting").GetComponent<Button>();
        adventureAndMonsterSettingArea = mainPanelGroup.transform.Find("AdventureAndMonsterSetting/SettingArea");
        adventureSettingItemContent = mainPanelGroup.transform.Find("AdventureAndMonsterSetting/SettingArea/AdventureSettingItemGroup/Viewport/Content");
        adventureCountInputField = mainPanelGroup.transform.Find("AdventureAndMonsterSetting/SettingArea/AdventureCountSettingArea").GetComponent<InputField>();
        monsterDropDown = mainPanelGroup.transform.Find("AdventureAndMonsterSetting/SettingArea/MonsterSettingArea/Dropdown").GetComponent<Dropdown>();
        monsterCountInputField = mainPanelGroup.transform.Find("AdventureAndMonsterSetting/SettingArea/MonsterCountSettingArea").GetComponent<InputField>();
        
        cameraSizeInputField = mainPanelGroup.transform.Find("CameraSetting/InputField").GetComponent<InputField>();
        
        baseEquipSettingMaskBtn = mainPanelGroup.transform.Find("BaseEquipSetting/Mask").GetComponent<Button>();
        openBaseEquipSettingBtn = mainPanelGroup.transform.Find("BaseEquipSetting/OpenBaseEquipSetting").GetComponent<Button>();
        baseEquipSettingArea = mainPanelGroup.transform.Find("BaseEquipSetting/SettingArea");
        baseEquipIdInputField = mainPanelGroup.transform.Find("BaseEquipSetting/SettingArea/MonsterCountSettingArea/IDInputField").GetComponent<InputField>();
        baseEquipLevelInputField = mainPanelGroup.transform.Find("BaseEquipSetting/SettingArea/MonsterCountSettingArea/LevelInputField").GetComponent<InputField>();
        baseEquipTypeDropDown = mainPanelGroup.transform.Find("BaseEquipSetting/SettingArea/RandomEquipTypeSettingArea/Dropdown").GetComponent<Dropdown>();
        baseEquipSettingToggle = mainPanelGroup.transform.Find("BaseEquipSetting/SettingArea/RandomEquipTypeSettingArea/Toggle").GetComponent<Toggle>();

        revenueToggle = mainPanelGroup.transform.Find("ShowRevenue").GetComponent<Toggle>();
        revenueGather = mainPanelGroup.transform.Find("ShowRevenue/#/ScrollView/Viewport/Content/RevenueGather").GetComponent<MyText>();

        bubbleAdDropDown = mainPanelGroup.transform.Find("ShowBubbleAd/Dropdown").GetComponent<Dropdown>();
        setBubbleAdBtn = mainPanelGroup.transform.Find("ShowBubbleAd/Dropdown/SetBtn").GetComponent<Button>();

        
        // Shows the AB test group returned for the "numbertest" key.
        txtABTestValue.SetText(string.Format("当前AB测数值组\n{0}", ABTestCfgHelper.GetABTestGroup("numbertest")));

        InitPropDropDownOptions();
        InitLevelDropDownOptions();
        // ShowOrHiddenUI flips the current visibility. A panel authored with alpha 1 therefore
        // starts hidden, and one authored with alpha 0 starts shown.
        ShowOrHiddenUI();
        UpdateSaveArchiveBtnText();
        UpdateUserIAPValueTypeChangeBtn();
        
        InitWindowGroupSettingUI();
        InitSpeedSettingUI();
        InitAdventureSetting();
        InitMonsterSetting();
        InitBaseEquipTypeDropDown();
        
        InitBubbleAdDropDown();
    }

    /// <summary>
    /// Runs only when the scene has changed since the last check. It moves the level dropdown to
    /// terrain id minus one (terrain 3 selects index 2) and rebuilds the adventurer rows. This
    /// assumes the terrain id lies within 1..OpenHighestTerrainId. ShowOrHiddenUI also calls this
    /// method directly whenever it shows the panel.
    /// </summary>
    private void OnEnable()
    {
        int curTerrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        if (m_TerrainId != curTerrainId)
        {
            m_TerrainId = curTerrainId;
            level = m_TerrainId;
            levelDropDown.value = level - 1;
            OnTerrainChange();
        }
    }

    private void OnTerrainChange()
    {
        UpdateAdventureContent();
    }

    void InitPropDropDownOptions()
    {
        // The listener is attached before the options are added, so Prop receives indices that
        // line up with propDic.
        propDropDown.onValueChanged.AddListener(Prop);

        var AllGamePropCfg = GamePropCfgHelper.GetAllGamePropCfg();
        List<string> strs = new List<string>();
        int index         = 0;
        // Null configs are skipped without using up an index. For configs [A, null, B], propDic
        // becomes {0: A.id, 1: B.id}, and the options are the texts of A and B.
        foreach (var cfg in AllGamePropCfg)
        {
            string data = GetPropInfo(cfg);
            if (!string.IsNullOrEmpty(data))
            {
                strs.Add(data);
                propDic.Add(index++, cfg.id);
            }
        }

        propDropDown.AddOptions(strs);
    }

    void InitLevelDropDownOptions()
    {
        levelDropDown.onValueChanged.AddListener(Level);
        List<string> str = new List<string>();
        // Example: with OpenHighestTerrainId 4, the options are "1" to "4" and levels is [1, 2, 3,
        // 4].
        for (int i = 1; i <= NormalCfgHelper.Data.OpenHighestTerrainId; i++)
        {
            levels.Add(i);
            str.Add(i.ToString());
        }

        levelDropDown.AddOptions(str);
    }

    
    
    private Text speedText;
    /// <summary>
    /// An alpha of exactly 0 counts as hidden. That case shows the panel, activates mainPanelGroup
    /// and refreshes terrain data through OnEnable; any other alpha hides the panel and deactivates
    /// the group. Without a CanvasGroup the method does nothing.
    /// </summary>
    public void ShowOrHiddenUI()
    {
        if (canvasGroup != null)
        {
            // This local isOpacity means "currently hidden". It shadows the isOpacity field that
            // SetGMOpacity uses.
            bool isOpacity = canvasGroup.alpha == 0;
            canvasGroup.alpha = isOpacity ? 1 : 0;
            mainPanelGroup.SetActive(isOpacity);
            if (isOpacity)
            {
                OnEnable();
            }
        }
    }

    /// <summary>
    /// Toggles the alpha of every direct child of BaseRoot/UICanvas except the ones named "None"
    /// and "UISucai". A CanvasGroup is added to children that lack one so their alpha can be set.
    /// Only alpha changes.
    /// </summary>
    public void HiddenMainUI()
    {
        isMainUIShow = !isMainUIShow;
        Transform parent = GameObject.Find("BaseRoot/UICanvas").transform;
        List<string> hideneTransform = new List<string>() { "None","UISucai" };
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform trans = parent.transform.GetChild(i);
            if (!hideneTransform.Contains(trans.name))
            {
                CanvasGroup cg = trans.GetComponent<CanvasGroup>();
                if (cg == null)
                {
                    cg = trans.gameObject.AddComponent<CanvasGroup>();
                }

                cg.alpha = (isMainUIShow ? 1 : 0);
            }
        }

        IsShowUIEffect = isMainUIShow;
    }

    /// <summary>
    /// Looks up the config id for the selected option. The key must exist in propDic, which holds
    /// only the options added by InitPropDropDownOptions.
    /// </summary>
    public void Prop(int propIndex)
    {
        prop = propDic[propIndex];
    }

    /// <summary>
    /// Set by Func_slxg; all the backpack handlers below use it as their amount.
    /// </summary>
    private double propCount = 0;
    private InputField propInputField;

    /// <summary>
    /// Adds propCount of the selected prop to the backpack.
    /// </summary>
    public void Func_jdj()
    {
        GameEntity.BackpackCtrl.AddProps(prop, propCount);
    }

    /// <summary>
    /// Deducts propCount only when CheckCountIsEnough allows it; otherwise the prop is set to 0
    /// through Func_qc. Example: holding 5 with propCount 8 leaves 0.
    /// </summary>
    public void Func_sdj()
    {
        if (GameEntity.BackpackCtrl.CheckCountIsEnough(prop, propCount))
        {
            GameEntity.BackpackCtrl.CostProps(prop, propCount);
        }
        else
        {
            Func_qc();
        }
    }

    /// <summary>
    /// Sets the selected prop to exactly propCount, whatever the current amount is.
    /// </summary>
    public void Func_sz()
    {
        GameEntity.BackpackCtrl.SetProp(prop, propCount);
    }

    public void Func_qc()
    {
        GameEntity.BackpackCtrl.SetProp(prop, 0);
    }

    /// <summary>
    /// Builds an option text of the form "id name", with the name in Simplified Chinese; a config
    /// with id 1001 gives "1001 " followed by its name. A null config yields an empty string, and
    /// the caller skips it.
    /// </summary>
    private string GetPropInfo(Data_GameProps cfg)
    {
        if (cfg == null)
        {
            return string.Empty;
        }

        string str  = cfg.id.ToString();
        string name = GameEntity.LanguageCtrl.GetById(cfg.name, Language.ChineseSimplified);
        return str + " " + name;
    }

    /// <summary>
    /// True while SetGMOpacity has made the panel transparent.
    /// </summary>
    private bool isOpacity = false;

    /// <summary>
    /// Parses propInputField's text rather than the str argument, which appears only in the error
    /// log. A failed TryParse still writes 0 into propCount, so bad input resets the amount to 0
    /// and the method returns.
    /// </summary>
    public void Func_slxg(string str)
    {
        if (!double.TryParse(propInputField.text, out propCount))
        {
            UnityEngine.Debug.LogError("输入格式错误：" + str);
            return;
        }
    }

    /// <summary>
    /// Func_jq, Func_AddSholve and Func_jz each add the same fixed literal amount of one prop
    /// (Coin, Shovel or Diamond) and ignore propCount.
    /// </summary>
    public void Func_jq()
    {
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, 1.7976931348623156e+306);
    }

    public void Func_AddSholve()
    {
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Shovel, 1.7976931348623156e+306);
    }

    public void Func_jz()
    {
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 1.7976931348623156e+306);
    }

    /// <summary>
    /// Converts a dropdown index into a level; index 2 gives level 3.
    /// </summary>
    private void Level(int index)
    {
        level = levels[index];
    }

    /// <summary>
    /// The selected level is used as the terrain id for both the unlock call and the enter call.
    /// </summary>
    public void JumpScene()
    {
        GameEntity.BigMap.UnlockTerrain(level);
        GameEntity.GameSceneCtrl.EnterTerrain(level);
    }

    
    private InputField shopLvInputField;
    
    /// <summary>
    /// Uses int.Parse, so empty or non-numeric text throws a FormatException instead of being
    /// ignored. Valid input is clamped to 1..max shop level: 0 becomes 1, and anything above the
    /// max becomes the max. The change event fires after the level is stored.
    /// </summary>
    public void SetShopLv()
    {
        int inputLv = int.Parse(shopLvInputField.text);
        inputLv = Math.Clamp(inputLv, 1, BlueprintCfgHelper.GetMaxShopLv());
        GameEntity.DataCtrl.Blueprint.SetLv(inputLv);
        GameEntity.EventCtrl.TriggerEvent("Blueprint_ShopLv_Change");
    }
    
    /// <summary>
    /// Calls UpgradeToMax on each device in GameEntity.Device.Devices.
    /// </summary>
    public void UpgradeAllDevicesToMax()
    {
        foreach (var device in GameEntity.Device.Devices)
        {
            device.UpgradeToMax();
        }
    }

    /// <summary>
    /// Applies every remaining upgrade of the current terrain, walking the list from last to first.
    /// A HireNewEmployee upgrade is recorded through AddUpgradeId, and its employee (id taken from
    /// Params_1) is spawned only when the record succeeds and a spawn position exists. Every other
    /// type goes through Terrain.AddUpgrade with false. Event_OnDeviceBuild fires once after the
    /// loop.
    /// </summary>
    public void UpgradeAllTerrainUpgrades()
    {
        List<int> remainUpgrades = TerrainCfgHelper.GetRemainTerrainUpgrades(GameEntity.Terrain.CurrentTerrainId);
        for (int i = remainUpgrades.Count - 1; i >= 0; i--)
        {
            int terrainId = GameEntity.Terrain.CurrentTerrainId;
            int upgradeId = remainUpgrades[i];
            Data_TerrainUpgrade upgradeCfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
            if (upgradeCfg.Type == TerrainUpgradeType.HireNewEmployee)
            {
                if (GameEntity.DataCtrl.TerrainData.AddUpgradeId(terrainId, upgradeId))
                {
                    int employeeId = (int)upgradeCfg.Params_1;
                    var spawnPosition = GameEntity.Terrain.GetEmployeeSpawnPosition(employeeId);
                    if (spawnPosition != null)
                    {
                        GameEntity.Character.CreateEmployeeSync(spawnPosition.Value, employeeId);
                    }
                }
            }
            else
            {
                GameEntity.Terrain.AddUpgrade(upgradeId, false);
            }
        }
        
        GameEntity.EventCtrl.TriggerEvent("Event_OnDeviceBuild");
    }

    /// <summary>
    /// 管理员升到满级
    /// </summary>
    public void UpgradeAllManagerToMax()
    {
        if (!GameEntity.Terrain.IsActivityTerrain)
        {
            return;
        }
        void UpgradeManagerLevel(int managerID, int upgradeLv)
        {
            GameEntity.DataCtrl.Manager.AddManagerLv(managerID, upgradeLv);
        }
        var managers = ManagerCfgHelper.GetAllManagersAtCurrentTerrain();
        foreach (var managerCfg in managers)
        {
            int currLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerCfg.managerID);
            int maxLv = ManagerCfgHelper.GetManagerMaxLv(managerCfg.managerID);
            
            if (currLv == 0)
            {
                currLv = 1;
                UpgradeManagerLevel(managerCfg.managerID, 1);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Manager_Unlock", managerCfg.managerID));
            }

            UpgradeManagerLevel(managerCfg.managerID, maxLv - currLv);
            //如果设备已经建好，则将管理员替换为自动出售模式
            if (managerCfg.correspondDeviceID > 0 && !GameEntity.DataCtrl.Manager.IsManagerActiveAutomaticByDeviceId(managerCfg.correspondDeviceID))
            {
                GameEntity.DataCtrl.Manager.ActivateAutomaticByDeviceId(managerCfg.correspondDeviceID);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Manager_ActiveAutomatic", managerCfg.managerID));
            }
        }
    }


    /// <summary>
    /// 设备装修升到满级
    /// </summary>
    public void UpgradeAllDeviceRenovateToMax()
    {
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return;
        }
        var devices = GameEntity.Device.Devices;
        foreach (var device in devices)
        {
            int deviceId = device.Id;
            int renovateLv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId);
            int maxRenovateLv = DeviceRenovateCfgHelper.GetDeviceMaxRenovateLv(deviceId);
            int needLevelUp = maxRenovateLv - renovateLv;
            if (needLevelUp > 0)
            {
                GameEntity.DataCtrl.ActivityTerrain.AddDeviceRenovateLv(deviceId, needLevelUp);
            }
        }
    }

    
    public void Func_qgg()
    {
        PlayerPrefs.SetInt(SUCAIADKEY, 1);
    }

    public void Func_qgg2()
    {
        PlayerPrefs.SetInt(SUCAIADKEY, 0);
    }

    /// <summary>
    /// Changes only the alpha. mainPanelGroup and raycast blocking stay as they are, which is
    /// unlike ShowOrHiddenUI.
    /// </summary>
    public void SetGMOpacity()
    {
        isOpacity = !isOpacity;
        canvasGroup.alpha = isOpacity ? 0 : 1;
    }

    /// <summary>
    /// SetPoint stores the camera position here and SetMove returns the camera to it. pointSpeed
    /// starts at 0.2 and is then replaced by SetSpeed(Slider).
    /// </summary>
    private Vector3 point = Vector3.zero;
    private float pointSpeed = 0.2f;

    public void SetPoint()
    {
        point = GameEntity.CameraCtrl.transform.position;
    }

    public void SetMove()
    {
        GameEntity.CameraCtrl.SetTargetPos(point, pointSpeed,null, true);
    }

    /// <summary>
    /// The speed label is looked up on the first slider passed in and cached. Later calls update
    /// that same label even if a different slider is passed.
    /// </summary>
    public void SetSpeed(Slider slider)
    {
        pointSpeed = slider.value;
        if (speedText == null)
        {
            speedText = slider.transform.Find("SpeedText").GetComponent<Text>();
        }

        speedText.text = pointSpeed.ToString();
    }


    /// <summary>
    /// Dropdown indices 0 to 4 map in order to Simplified Chinese, English, Traditional Chinese,
    /// Korean and Japanese. Any other index leaves the language unchanged, so the option order in
    /// the dropdown must match this mapping.
    /// </summary>
    public void ChangeLanguage(Dropdown dropdown)
    {
        if (dropdown.value == 0)
        {
            GameEntity.LanguageCtrl.ChangeLanguage(Language.ChineseSimplified);
        }
        else if (dropdown.value == 1)
        {
            GameEntity.LanguageCtrl.ChangeLanguage(Language.English);
        }
        else if (dropdown.value == 2)
        {
            GameEntity.LanguageCtrl.ChangeLanguage(Language.ChineseTraditional);
        }
        else if (dropdown.value == 3)
        {
            GameEntity.LanguageCtrl.ChangeLanguage(Language.Korean);
        }
        else if (dropdown.value == 4)
        {
            GameEntity.LanguageCtrl.ChangeLanguage(Language.Japanese);
        }
    }

    #region 看广告奖励

    /// <summary>
    /// The three ad handlers only raise events; the rewards are granted by whatever listens for
    /// those events.
    /// </summary>
    public void ADSpeedUp()
    {
        GameEntity.EventCtrl.TriggerEvent("Event_FreeAdSpeed");
    }

    public void ADMorePeople()
    {
        GameEntity.EventCtrl.TriggerEvent("Event_FreeAdBus");
    }

    public void ADMoreCoin()
    {
        GameEntity.EventCtrl.TriggerEvent("Event_FreeAdCoin");
    }


    #endregion

    // 视角偏向
    private float xValue;
    private float yValue;

    /// <summary>
    /// Each slider change turns the camera's yaw by 1 degree. The direction comes from comparing
    /// the new value with the previous one, not from how far the slider moved. When the value comes
    /// within 1 of either end, the slider is recentred so the user can keep dragging; with range
    /// 0–100, a value of 99.2 resets it to 50.
    /// </summary>
    public void OnCameraViewChangeX(Slider cameraViewXSlider)
    {
        if (xValue > cameraViewXSlider.value)
        {
            GameEntity.CameraCtrl.transform.eulerAngles -= (new Vector3(0, 1f));
        }
        else
        {
            GameEntity.CameraCtrl.transform.eulerAngles += (new Vector3(0, 1f));
        }

        xValue = cameraViewXSlider.value;
        if (xValue >= cameraViewXSlider.maxValue - 1 || xValue <= cameraViewXSlider.minValue + 1)
        {
            cameraViewXSlider.value = (cameraViewXSlider.maxValue + cameraViewXSlider.minValue) / 2;
        }
    }

    /// <summary>
    /// Works the same as the X handler, but turns the camera around its x axis (pitch) instead of
    /// yaw.
    /// </summary>
    public void OnCameraViewChangeY(Slider cameraViewYSlider)
    {
        if (yValue > cameraViewYSlider.value)
        {
            GameEntity.CameraCtrl.transform.eulerAngles -= (new Vector3(1, 0));
        }
        else
        {
            GameEntity.CameraCtrl.transform.eulerAngles += (new Vector3(1, 0));
        }

        yValue = cameraViewYSlider.value;
        if (yValue >= cameraViewYSlider.maxValue - 1 || yValue <= cameraViewYSlider.minValue + 1)
        {
            cameraViewYSlider.value = (cameraViewYSlider.maxValue + cameraViewYSlider.minValue) / 2;
        }
    }

    #region 主界面（冒泡、设备红点）

    /// <summary>
    /// Ignores isToggle and reads bubbleToggle directly. Only UICanvas children named "None" have
    /// their alpha set, and a CanvasGroup is added to them first if missing.
    /// </summary>
    public void ShowBUbble(bool isToggle)
    {
        isShowBubble = bubbleToggle.isOn;
        CanvasScaler cs = GameObject.Find("BaseRoot/UICanvas").GetComponent<CanvasScaler>();
        List<string> hideneTransform = new List<string>() { "None" };
        for (int i = 0; i < cs.transform.childCount; i++)
        {
            Transform trans = cs.transform.GetChild(i);
            if (hideneTransform.Contains(trans.name))
            {
                CanvasGroup cg = trans.GetComponent<CanvasGroup>();
                if (cg == null)
                {
                    cg = trans.gameObject.AddComponent<CanvasGroup>();
                }

                cg.alpha = (isShowBubble ? 1 : 0);
            }
        }

        Debug.Log("isShowBubble:" + isShowBubble);
    }

    public void SetDeviceAndWarehouseRedDot(bool isOn)
    {
        GameEntity.Device.GMSetRedDotState(isOn);
    }

    #endregion

    #region 招员工日常控制

    /// <summary>
    /// Reads the toggle's current state rather than the isToggle argument.
    /// </summary>
    public void CtrlRecruitSeatAndInterval(bool isToggle)
    {
        isCtrlRecruitSeatAndInterval = ctrlSeatAndIntervalToggle.isOn;
    }

    // 0.81版新增 速刷员工上限
    private static bool isSoldierCheckInUnlimit;
    /// <summary>
    /// Reads false until isSucai is set, whatever the toggle says.
    /// </summary>
    public static bool IsSoldierCheckInUnlimit => isSucai && isSoldierCheckInUnlimit;
    public void SoldierCheckInUnlimit(bool isToggle)
    {
        isSoldierCheckInUnlimit = soldierCheckInToggle.isOn;
    }

    #endregion

    #region 速刷加速

    /// <summary>
    /// Parses the field's text rather than the str argument. Unparseable input logs an error and
    /// keeps the previous value. A valid value is stored, with a floor of 0.1, and saved to
    /// PlayerPrefs under "UIsucai_SpeedUpInputField".
    /// </summary>
    public void OnChangeSpeedUpTime(string str)
    {
        float time = 0f;
        if (!float.TryParse(speedUpTimeInputFilelds.text, out time))
        {
            Debug.LogError("输入格式错误：" + str);
            return;
        }

        Debug.Log("SPeedupTIme:" + time);
        speedUpExerciseTime = Mathf.Max(0.1f, time); // 限定最小加速时间为0.1秒，防止出现加速时间为0导致游戏速度过快
        PlayerPrefs.SetFloat("UIsucai_SpeedUpInputField", speedUpExerciseTime);
    }

    #endregion

    #region 窗口组显隐管理

    /// <summary>
    /// Hidden while a customer is being chosen and shown again by EndChooseACustomer.
    /// </summary>
    [SerializeField] CanvasGroup stopCusFollowBtn;

    [SerializeField] GameObject mainPanelGroup;

    Button windowGroupSettingMaskBtn;
    Button openWindowGroupSettingUIBtn;
    GameObject windowGroupSettingUI;
    Transform windowGroupSettingItemContent;

    /// <summary>
    /// Builds one row per UIGroupEnum value. The first child is the template, and copies are added
    /// until the row count matches: five values and one row gives four clones. Extra rows are
    /// deactivated, and when there are more rows than values no clones are made. At least one child
    /// must exist. Each row's button flips the group's state, applies it and relabels itself.
    /// </summary>
    private void InitWindowGroupSettingUI()
    {
        Array array = Enum.GetValues(typeof(UIGroupEnum));
        foreach (UIGroupEnum type in array)
        {
            uiGroupShowStateDic.Add(type, true);
        }
        
        int addItemCount = array.Length - windowGroupSettingItemContent.childCount;
        GameObject item = windowGroupSettingItemContent.GetChild(0).gameObject;
        for (int i = 0; i < addItemCount; i++)
        {
            GameObject.Instantiate(item, windowGroupSettingItemContent);
        }
        for (int i = 0; i < windowGroupSettingItemContent.childCount; i++)
        {
            Transform tran = windowGroupSettingItemContent.GetChild(i);
            tran.gameObject.SetActive(i < array.Length);
            if (i < array.Length)
            {
                // groupType is declared inside the loop, so each button's lambda captures its own
                // enum value.
                UIGroupEnum groupType = (UIGroupEnum)array.GetValue(i);
                Text nameTxt = tran.Find("GroupName").GetComponent<Text>();
                Text btnTxt = tran.Find("Btn/BtnTxt").GetComponent<Text>();
                Button btn = tran.Find("Btn").GetComponent<Button>();
                nameTxt.SetText(groupType.ToString());
                btnTxt.SetText(uiGroupShowStateDic[groupType] ? "隐藏" : "显示");
                btn.onClick.AddListener(() =>
                {
                    uiGroupShowStateDic[groupType] = !uiGroupShowStateDic[groupType];
                    SetUIGroupState(groupType, uiGroupShowStateDic[groupType]);
                    btnTxt.SetText(uiGroupShowStateDic[groupType] ? "隐藏" : "显示");
                });
            }
        }
    }

    /// <summary>
    /// Looks up a UICanvas child whose name equals the enum value's name. If the root or the child
    /// is missing, nothing happens.
    /// </summary>
    private void SetUIGroupState(UIGroupEnum groupType, bool isShow)
    {
        GameObject root = GameObject.Find("BaseRoot/UICanvas");
        Transform groupTran = root ? root.transform.Find(groupType.ToString()) : null;
        GameObject go = groupTran ? groupTran.gameObject : null;
        if (go)
        {
            // Transform.Find also returns inactive children, so a hidden group can be shown again.
            go.gameObject.SetActive(isShow);
        }
    }

    #endregion

    #region 速度控制

    Button speedSettingBtn;
    Button speedSettingMaskBtn;
    Transform speedSettingItemGroup;
    Transform speedSettingItemContent;

    /// <summary>
    /// Uses the same template-row scheme as InitWindowGroupSettingUI, with one row per
    /// GMSpeedSettingEnum value. An edit is applied only when the field loses focus and its text
    /// parses as a float; anything else is ignored.
    /// </summary>
    public void InitSpeedSettingUI()
    {
        Array array = Enum.GetValues(typeof(GMSpeedSettingEnum));
        int addItemCount = array.Length - speedSettingItemContent.childCount;
        GameObject item = speedSettingItemContent.GetChild(0).gameObject;
        for (int i = 0; i < addItemCount; i++)
        {
            GameObject.Instantiate(item, speedSettingItemContent);
        }
        for (int i = 0; i < speedSettingItemContent.childCount; i++)
        {
            Transform tran = speedSettingItemContent.GetChild(i);
            tran.gameObject.SetActive(i < array.Length);
            if (i < array.Length)
            {
                GMSpeedSettingEnum type = (GMSpeedSettingEnum)array.GetValue(i);
                Text desc = tran.Find("Desc").GetComponent<Text>();
                InputField inputField = tran.Find("InputField").GetComponent<InputField>();
                desc.SetText(GetGMSpeedSettingName(type));
                inputField.onEndEdit.AddListener((string speedStr) =>
                {
                    if (float.TryParse(speedStr, out float speed))
                    {
                        SetSpeed(type,speed);
                    }
                });
            }
        }
    }

    /// <summary>
    /// An enum value without a case gets an empty label.
    /// </summary>
    private string GetGMSpeedSettingName(GMSpeedSettingEnum type)
    {
        switch (type)
        {
            case GMSpeedSettingEnum.Customer:
                return "顾客行走速度";
            case GMSpeedSettingEnum.Process:
                return "加工速度";
            case GMSpeedSettingEnum.Product:
                return "生产速度";
            case GMSpeedSettingEnum.Explore:
                return "探索速度";
            case GMSpeedSettingEnum.Global:
                return "全局速度";
        }

        return "";
    }

    #endregion

    #region 顾客面板
    

    public void OnOpenCustomerPanel()
    {
        transform.Find("CustomerPanel").GetComponent<UISucaiCustomerView>().Show();
    }

    #endregion

    #region 主界面快捷开关

    public void OnShowMainUIArea()
    {
        transform.Find("MainUIShowPanel").GetComponent<UISucaiMainUIShowPanel>().Show(true);
    }

    #endregion

    #region 冒险者设置

    /// <summary>
    /// Replaces the pool with the config list for m_TerrainId and reuses or clones template rows to
    /// match its size, hiding any surplus rows. Every visible toggle starts on. Turning a toggle
    /// off removes its type from the pool, and turning it on adds the type back, with no
    /// duplicates. OnEnable calls this method again after a terrain change.
    /// </summary>
    public void InitAdventureSetting()
    {
        adventurerTypePool = DeviceCfgHelper.GetAdventurerTypePool(m_TerrainId);
        //根据条目数创建冒险者设置项
        int addItemCount = adventurerTypePool.Count - adventureSettingItemContent.childCount;
        GameObject item = adventureSettingItemContent.GetChild(0).gameObject;
        for (int i = 0; i < addItemCount; i++)
        {
            GameObject.Instantiate(item, adventureSettingItemContent);
        }

        //赋值
        for (int i = 0; i < adventureSettingItemContent.childCount; i++)
        {
            Transform tran = adventureSettingItemContent.GetChild(i);
            tran.gameObject.SetActive(i < adventurerTypePool.Count);
            if (i < adventurerTypePool.Count)
            {
                //冒险者类型
                Toggle toggle = tran.Find("Toggle").GetComponent<Toggle>();
                // Clearing the old listeners first stops repeated calls from stacking several
                // handlers on the same toggle.
                toggle.onValueChanged.RemoveAllListeners();
                // Setting the toggle without notification keeps this reset from firing the old or
                // new handler, either of which would edit the pool while the rows are being built.
                toggle.SetIsOnWithoutNotify(true);
                // The type is read into a loop-local variable, so each toggle's lambda keeps its
                // own value even after later edits to the pool.
                AdventurerType adventureType = adventurerTypePool[i];
                Text label = tran.Find("Toggle/Label").GetComponent<Text>();
                label.SetText(GetAdventureTypeName(adventureType));
                toggle.onValueChanged.AddListener((bool isOn) =>
                {
                    if (isOn)
                    {
                        if (!adventurerTypePool.Contains(adventureType))
                        {
                            adventurerTypePool.Add(adventureType);
                        }
                    }
                    else
                    {
                        if (adventurerTypePool.Contains(adventureType))
                        {
                            adventurerTypePool.Remove(adventureType);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// 切换场景后更新冒险者的托管类型
    /// </summary>
    private void UpdateAdventureContent()
    {
        // The pool is reset to the new terrain's defaults, and the rows, labels and toggle states
        // are rebuilt from it.
        InitAdventureSetting();
    }

    /// <summary>
    /// An unhandled type logs an error and gets an empty label.
    /// </summary>
    private string GetAdventureTypeName(AdventurerType type)
    {
        switch (type)
        {
            case AdventurerType.Archer:
                return "弓箭手";
            case AdventurerType.Warrior:
                return "战士";
            case AdventurerType.Mage:
                return "法师";
        }

        Debug.LogError($"未处理的冒险者类型：{type}");
        return "";
    }

    #endregion

    #region 速度控制

    /// <summary>
    /// Written by OnChangeSpeedUpTime; others read it statically.
    /// </summary>
    public static float speedUpExerciseTime;

    /// <summary>
    /// Opens or closes the speed settings group and its mask button together, based on whether the
    /// group is currently active.
    /// </summary>
    public void SetSpeedSettingUIState()
    {
        bool isOpen = speedSettingItemGroup.gameObject.activeSelf;
        speedSettingItemGroup.gameObject.SetActive(!isOpen);
        speedSettingMaskBtn.gameObject.SetActive(!isOpen);
    }

    public void HideSpeedSettingUI()
    {
        speedSettingItemGroup.gameObject.SetActive(false);
        speedSettingMaskBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stores the multiplier for the chosen category and notifies the system that uses it:
    /// adventurer speed for Customer, device speed for Process, an event for Product, and nothing
    /// for Explore. For Global, GlobalSpeed keeps the raw value while Time.timeScale gets 1 when
    /// the value is 0, so this path never freezes the game. For example, 0 gives GlobalSpeed 0 and
    /// timeScale 1, and 2 sets both to 2.
    /// </summary>
    public void SetSpeed(GMSpeedSettingEnum type, float speed)
    {
        switch (type)
        {
            case GMSpeedSettingEnum.Customer:
                CustomerSpeed = speed;
                GameEntity.Character.GMUpdateAdventurerSpeed();
                break;
            case GMSpeedSettingEnum.Process:
                ProcessSpeed = speed;
                GameEntity.Device.GMUpdateProductSpeed();
                break;
            case GMSpeedSettingEnum.Product:
                ProductSpeed = speed;
                GameEntity.EventCtrl.TriggerEvent("Event_GMProductSpeedChange");
                break;
            case GMSpeedSettingEnum.Explore:
                ExploreSpeed = speed;
                break;
            case GMSpeedSettingEnum.Global:
                GlobalSpeed = speed;
                if (speed == 0)
                {
                    speed = 1;
                }
                Time.timeScale = speed;
                break;
            default:
                Debug.LogError($"未处理的类型：{type}");
                break;
        }
    }

    #endregion

    #region 冒险者

    Button openAdventureAndMonsterSettingBtn;
    Button adventureAndMonsterSettingMaskBtn;
    Transform adventureAndMonsterSettingArea;
    Transform adventureSettingItemContent;
    InputField adventureCountInputField;

    

    /// <summary>
    /// Uses the same open/close pattern as the speed settings, here for the adventurer and monster
    /// area and its mask.
    /// </summary>
    public void SetAdventureSettingAreaState()
    {
        bool isOpen = adventureAndMonsterSettingArea.gameObject.activeSelf;
        adventureAndMonsterSettingArea.gameObject.SetActive(!isOpen);
        adventureAndMonsterSettingMaskBtn.gameObject.SetActive(!isOpen);
    }

    public void HideAdventureSettingArea()
    {
        adventureAndMonsterSettingArea.gameObject.SetActive(false);
        adventureAndMonsterSettingMaskBtn.gameObject.SetActive(false);
    }


    /// <summary>
    /// Text that does not parse as an int is ignored; any int, including zero or a negative number,
    /// is accepted.
    /// </summary>
    public void OnAdventureCountLimitChange(string counStr)
    {
        if (int.TryParse(counStr, out int count))
        {
            AdventureCountLimit = count;
        }
    }
    #endregion


    #region 怪物设置

    Dropdown monsterDropDown;
    
    InputField monsterCountInputField;

    /// <summary>
    /// MonsterId is set only when the terrain lists spawn monsters; a null or empty array fails the
    /// `?.Length &gt; 0` test and leaves the earlier value in place. Options are appended, not
    /// cleared. If several configs match MonsterId, the last match sets the selection; if none
    /// match, the previous index is kept.
    /// </summary>
    private void InitMonsterSetting()
    {
        var cfg = TerrainCfgHelper.GetTerrainCfg(m_TerrainId);
        if (cfg.SpawnMonsterIds?.Length > 0)
        {
            MonsterId = cfg.SpawnMonsterIds[0];
        }
        
        monsterCfgs = MonsterCfgHelper.GetAllMonsterCfg();
        for (int i = 0; i < monsterCfgs.Count; i++)
        {
            monsterDropDown.options.Add(new Dropdown.OptionData(monsterCfgs[i].Name));
            if (monsterCfgs[i].MonsterId == MonsterId)
            {
                currSelectMonsterIndex = i;
            }
        }

        monsterDropDown.value = currSelectMonsterIndex;
    }

    /// <summary>
    /// The index must be within monsterCfgs, which holds exactly the options added in
    /// InitMonsterSetting.
    /// </summary>
    public void OnMonsterDropDownValueChange(int index)
    {
        currSelectMonsterIndex = index;
        MonsterId = monsterCfgs[currSelectMonsterIndex].MonsterId;
    }

    /// <summary>
    /// Unparseable text is ignored; any int is accepted as the limit.
    /// </summary>
    public void OnMonsterCountInputFieldValueChange(string countStr)
    {
        if (int.TryParse(countStr, out int count))
        {
            MonsterCountLimit = count;
        }
    }
    

    public void OnAdventureAndMonsterSettingStateChange(bool isOn)
    {
        AdventureAndMonsterSettingIsTakeEffect = isOn;
    }
    #endregion


    #region 摄像机设置

    InputField cameraSizeInputField;
    /// <summary>
    /// Sets the allowed size range to exactly this value and then applies the size. Text that does
    /// not parse is ignored.
    /// </summary>
    public void OnCameraSizeValueChanged(string sizeStr)
    {
        if (float.TryParse(sizeStr, out float size))
        {
            var cameraCtrl = GameEntity.CameraCtrl;
            cameraCtrl.SetSizeRange(size, size);
            cameraCtrl.SetSize(size);
        }
    }

    #endregion


    #region 基础装备管理

    Button baseEquipSettingMaskBtn;
    Button openBaseEquipSettingBtn;
    Transform baseEquipSettingArea;
    InputField baseEquipIdInputField;
    InputField baseEquipLevelInputField;
    Dropdown baseEquipTypeDropDown;
    Toggle baseEquipSettingToggle;

    /// <summary>
    /// Skipping None keeps equipSlots and the dropdown options aligned, and index 0 selects the
    /// first real slot. BaseEquipDropSlotType keeps its Weapon default until the dropdown reports a
    /// change.
    /// </summary>
    private void InitBaseEquipTypeDropDown()
    {
        Array array = System.Enum.GetValues(typeof(EquipSlot));
        for (int i = 0; i < array.Length; i++)
        {
            EquipSlot slot = (EquipSlot)array.GetValue(i);
            if (slot == EquipSlot.None)
            {
                continue;
            }
            equipSlots.Add(slot);
            baseEquipTypeDropDown.options.Add(new Dropdown.OptionData(GetEquipSlotName(slot)));
        }

        baseEquipTypeDropDown.value = 0;
    }

    private string GetEquipSlotName(EquipSlot slotType)
    {
        switch (slotType)
        {
            case EquipSlot.Weapon:
                return "武器";
            case EquipSlot.Suit:
                return "衣服";
            case EquipSlot.Helmet:
                return "头部";
            case EquipSlot.Ring:
                return "戒指";
            case EquipSlot.Necklace:
                return "项链";
            case EquipSlot.Prop:
                return "道具";
        }

        return "";
    }


    public void SetBaseEquipSettingAreaState()
    {
        bool isOpen = baseEquipSettingArea.gameObject.activeSelf;
        baseEquipSettingArea.gameObject.SetActive(!isOpen);
        baseEquipSettingMaskBtn.gameObject.SetActive(!isOpen);
    }

    public void HideBaseEquipSettingArea()
    {
        baseEquipSettingArea.gameObject.SetActive(false);
        baseEquipSettingMaskBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Nothing happens, with no tip, unless both fields parse as ints. An unknown id shows a tip
    /// and stops, and so does a level outside 1–5 inclusive (6 is rejected). Only after both checks
    /// does the equip get granted.
    /// </summary>
    public void OnGetBaseEquip()
    {
        if (int.TryParse(baseEquipIdInputField.text, out int equipId)
            && int.TryParse(baseEquipLevelInputField.text, out int equipLevel))
        {
            if (BaseEquipCfgHelper.GetEquipCfg(equipId) == null)
            {
                GameEntity.TipCtrl.Tip("装备id不存在");
                return;
            }
            if (equipLevel <= 0 || equipLevel > 5)
            {
                GameEntity.TipCtrl.Tip("装备等级必须在1-5之间");
                return;
            }
            GameEntity.Loot.GMGetEquip(equipId, equipLevel);
        }
    }

    public void OnBaseEquipToggleValueChange(bool isOn)
    {
        IsUseGMBaseEquipType = isOn;
    }
    
    public void OnBaseEquipDropDownValueChange(int index)
    {
        BaseEquipDropSlotType = equipSlots[index];
    }

    #endregion
    

    public void OnRemoveAdToggleValueChange(bool isOn)
    {
        IsRemoveAd = isOn;
    }

    public void OnSkipGuide(bool isOn)
    {
        IsSkipGuide = isOn;
    }

    #region 总收益展示

    private MyText revenueGather;

    /// <summary>
    /// The text is rebuilt only when the toggle turns on; turning it off leaves the last text in
    /// place. The blueprint values show 0 while the Blueprint system is locked.
    /// </summary>
    public void OnRevenueToggleChange(bool isOn)
    {
        if (isOn)
        {
            double revenueMultipleInShop = GameEntity.DataCtrl.StoreData.GetForeverDoubleRevenueMultiple();
            double doubleRevenueMultiple = GameEntity.DataCtrl.StoreData.GetDoubleRevenuePayInDiamondMultiple();
            double quadrupleRevenueMultiple = GameEntity.DataCtrl.StoreData.GetQuadrupleRevenueMultiple();
            float adRevenueMultiple = GameEntity.DataCtrl.ADReward.GetRevenueMultiple();
            bool isOpenBlueprintSystem = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint);
            float rankIncomeMultiple = BlueprintCfgHelper.GetCurrShopRankIncomePercentAddtion();
            // A nonzero addition a becomes the multiplier 1 + a, so 0.25 is shown as 1.25; an
            // addition of 0 is shown as 0, not 1. The dress addition below follows the same rule.
            rankIncomeMultiple = rankIncomeMultiple == 0 ? 0 : rankIncomeMultiple + 1;
            float blueprintDressRevenueMultiple = BlueprintCfgHelper.GetDressedGearIncomeAddition();
            blueprintDressRevenueMultiple = blueprintDressRevenueMultiple == 0 ? 0 : blueprintDressRevenueMultiple + 1;

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append($"商城永久2倍收益加成：{revenueMultipleInShop}\n");
            stringBuilder.Append($"钻石购买2倍收益加成：{doubleRevenueMultiple}\n");
            stringBuilder.Append($"商城4倍收益加成：{quadrupleRevenueMultiple}\n");
            stringBuilder.Append($"主界面底部广告加成：{adRevenueMultiple}\n");
            stringBuilder.Append($"图纸阶级加成：{(isOpenBlueprintSystem ? rankIncomeMultiple : 0)}\n");
            stringBuilder.Append($"图纸装备加成：{(isOpenBlueprintSystem ? blueprintDressRevenueMultiple : 0)}\n\n\n");

            stringBuilder.Append($"总收益加成：{GameEntity.TotalRevenue.GetTotalRevenueNotContainTerrainUpgrade()}\n");


            revenueGather.SetText(stringBuilder.ToString());
            // The layout is rebuilt immediately, for both the text and its parent, so the scroll
            // content size fits the new text in the same frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(revenueGather.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(revenueGather.transform.parent.transform as RectTransform);
        }
    }

    #endregion

    #region 看广告展示气泡

    private Toggle revenueToggle;
    private Dropdown bubbleAdDropDown;
    private Button setBubbleAdBtn;
    int currSelectBubbleAdIndex;

    /// <summary>
    /// Takes the configured bubble round group, appends the value 1 and adds one option per entry,
    /// titled from the ad config found by casting that entry to ETVideoType. The option order
    /// follows this list.
    /// </summary>
    private void InitBubbleAdDropDown()
    {
        var BubbleRoundGroup = AdsCfgHelper.GetBubbleRoundGroup().ToList();
        BubbleRoundGroup.Add(1);
        for (int i = 0; i < BubbleRoundGroup.Count; i++)
        {
            var cfg = AdsCfgHelper.GetAdCfg((ETVideoType)BubbleRoundGroup[i]);
            bubbleAdDropDown.options.Add(new Dropdown.OptionData() { text = GameEntity.LanguageCtrl.GetById(cfg.Title) });
        }
    }

    public void OnBubbleAdDropDownChange(int index)
    {
        currSelectBubbleAdIndex = index;
    }

    /// <summary>
    /// Passes the selected dropdown index, not the video type value, to GMShowAdBubble.
    /// </summary>
    public void OnSetBubbleAd()
    {
        GameEntity.ADReward.GMShowAdBubble(currSelectBubbleAdIndex);
    }
    #endregion


    #region 主界面工具

    public void OnHideEquipInfoWindowToggleValueChange(bool isShow)
    {
        IsShowEquipInfoWindowByAutoLoot = isShow;
    }
    

    #endregion
    

    #region 选择客户
    bool canChooseCus;
    
    /// <summary>
    /// Enters choosing mode. The panel becomes invisible and stops catching raycasts, the stop
    /// button is hidden, and time slows to 0.2 so Update can handle clicks while characters barely
    /// move.
    /// </summary>
    public void BeginChooseACustomer()
    {
        canChooseCus = true;
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        stopCusFollowBtn.alpha = 0;

        Time.timeScale = 0.2f;
    }

    /// <summary>
    /// Does nothing unless choosing mode is active. Otherwise it restores the panel and the stop
    /// button, sets the time scale to 1 and stops the camera from following.
    /// </summary>
    public void EndChooseACustomer()
    {
        if (!canChooseCus)
            return;
        
        canChooseCus = false;
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = true;
        stopCusFollowBtn.alpha = 1;
        Time.timeScale = 1;
        GameEntity.CameraCtrl.StopFollow();
    }

    private Ray? cachedRays = null;
    /// <summary>
    /// Does nothing outside choosing mode. On each click or touch, a world ray is built from the
    /// camera and cast up to 1000 units against the "PostProcessing" layer. The last ray is kept
    /// and drawn every frame after that.
    /// </summary>
    private void Update()
    {
        if (!canChooseCus)
            return;

        if (GetScreenPos(out var inputScreenPos)) //点到了屏幕
        {
            //屏幕射线转世界射线
            Ray worldRay = GameEntity.CameraCtrl.mainCamera.ScreenPointToRay(inputScreenPos);
            cachedRays = worldRay;
            //射线命中
            if (Physics.Raycast(worldRay, out RaycastHit hit, 1000.0f, 1 << LayerMask.NameToLayer("PostProcessing")))
            {
                Transform selectTrs = hit.transform;
            }
        }
        if (cachedRays != null)
        {
            //绘制线段需要在update或者ongizmo里面,绘制表达用,如果平时关闭不会用到
            Debug.DrawRay(cachedRays.Value.origin, cachedRays.Value.direction * 1000, Color.yellow);//两个点绘制的只是一条线段，如果想画射线，需要通过方向x距离计算终点
        }
    }

    /// <summary>
    /// In the editor, only the frame in which the left mouse button goes down counts. On device,
    /// the first touch counts on every frame it is held. When there is no input, screenPos is set
    /// to zero and the method returns false.
    /// </summary>
    private bool GetScreenPos(out Vector2 screenPos)
    {
        if (Application.isEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                screenPos = Input.mousePosition;
                return true;
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                screenPos = Input.GetTouch(0).position;
                return true;
            }
        }

        screenPos = Vector2.zero;
        return false;
    }
    
    /// <summary>
    /// The local account is marked unbound only if the server reports success; on failure the bind
    /// flag stays as it was.
    /// </summary>
    internal static async ETTask UnbindGoogleAccount()
    {
        (bool isSuccess, _, _) = await GameEntity.WebRequest.RequestGoogleUnbind();
        if (isSuccess)
        {
            GameEntity.Account.SetGoogleBind(false);
        }
    }

    #endregion

    private InputField archiveNameInputFields;
    private Button archiveBtn;
    /// <summary>
    /// An empty name falls back to DateTime.Now.ToString(). After saving, the button is disabled
    /// and shows a success text. After 1.5 seconds UpdateSaveArchiveBtnText restores it, and it
    /// stays disabled if CanSaveArchive returns false.
    /// </summary>
    public void SaveArchive()
    {
        string str = archiveNameInputFields.text;
        if (string.IsNullOrEmpty(str))
        {
            str = DateTime.Now.ToString();
        }
        BaseEntity.TestArchiveCtrl.AddArchive(str);
        
        archiveBtn.interactable = false;
        archiveBtn.GetComponentInChildren<Text>().text = "<color=#00B722>保存成功!</color>";
        BaseEntity.TimerCtrl.Delay(1.5f, ()=>
        {
            UpdateSaveArchiveBtnText();
        });
    }

    public void DeleteAccount()
    {
        // Coroutine() starts the deletion without waiting for it, so the panel toggles before the
        // deletion has finished.
        GameEntity.Login.DeleteAccount().Coroutine();
        ShowOrHiddenUI();
    }

    /// <summary>
    /// The button is enabled and labelled for saving only while CanSaveArchive is true; otherwise
    /// it shows the limit message.
    /// </summary>
    private void UpdateSaveArchiveBtnText()
    {
        bool canSave = BaseEntity.TestArchiveCtrl.CanSaveArchive();
        archiveBtn.interactable = canSave;
        archiveBtn.GetComponentInChildren<Text>().text = canSave ? "即时存档" : "<color=#ff0000>存档达到上限20</color>";
    }
    
    /// <summary>
    /// Opens or closes the window-group settings list and its mask button together.
    /// </summary>
    public void SetWindowGroupSettingUIState()
    {
        bool isOpen = windowGroupSettingUI.activeSelf;
        windowGroupSettingUI.gameObject.SetActive(!isOpen);
        windowGroupSettingMaskBtn.gameObject.SetActive(!isOpen);
    }

    public void HideWindowGroupSettingUI()
    {
        windowGroupSettingUI.gameObject.SetActive(false);
        windowGroupSettingMaskBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the guide controller's jump flag directly; IsSkipGuide is a separate flag set by
    /// OnSkipGuide.
    /// </summary>
    public void JumpGuide()
    {
        GameEntity.GuideCtrl.IsJumpGuide = true;
    }

    [SerializeField] MyText txtABTestValue;
    private Button switchToLowValueTypeBtn;
    private Button switchToHighValueTypeBtn;
    /// <summary>
    /// The button for the current UserIAPValueType is tinted green and the other white.
    /// </summary>
    private void UpdateUserIAPValueTypeChangeBtn()
    {
        bool isLow = GameEntity.DataCtrl.PlayerData.GetUserIAPValueType() == UserIAPValueType.Low;
        switchToLowValueTypeBtn.image.SetColor(isLow ? Color.green : Color.white);
        switchToHighValueTypeBtn.image.SetColor(isLow ? Color.white : Color.green);
    }

    /// <summary>
    /// Each switch handler changes the type through GameEntity.ABTest and then recolours both
    /// buttons.
    /// </summary>
    public void SwitchToLowValueType()
    {
        GameEntity.ABTest.ChangeUserIAPValueType(UserIAPValueType.Low);
        UpdateUserIAPValueTypeChangeBtn();
    }

    public void SwitchToHighValueType()
    {
        GameEntity.ABTest.ChangeUserIAPValueType(UserIAPValueType.High);
        UpdateUserIAPValueTypeChangeBtn();
    }

    /// <summary>
    /// Runs the unbind only when the account is bound to Google; it does not wait for the result.
    /// </summary>
    public void ExitGoogleAccount()
    {
        if (!GameEntity.Account.AccountInfo.BindGoogle) return;
        UnbindGoogleAccount().Coroutine();
    }

    /// <summary>
    /// Outside an activity scene the 100 exp goes to ActivityPass; inside one it goes to
    /// ActivityPassAct.
    /// </summary>
    public void AddActivityPassExp_100()
    {
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            GameEntity.ActivityPass.AddPassExp(100);
            return;
        }
        GameEntity.ActivityPassAct.AddPassExp(100);
    }
    
    public void ChristmasTotalDrawTimes_100()
    {
        // Adds 100 draw times through GameEntity.MothersDay.
        GameEntity.MothersDay.AddTotalDrawTimes(100);
    }

    public void AddWorldBossScore500()
    {
        // The returned new-record flag is ignored.
        GameEntity.WorldBoss.AddScoreAndReturnIsNewRecord(500);
    }
}
