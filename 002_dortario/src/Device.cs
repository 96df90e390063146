/*
 * Runs one pooled production station in the scene. OnBeginUse subscribes to game events and caches
 * child parts. OnShow then loads the config for a device id, derives level, profit, processing
 * time and seat count, sets the locked or built look, places the supervisor, opens seats and
 * attaches Autonomy or TowerDefence modules. Characters claim and release seats through
 * m_WorkingPlace, while event handlers recompute profit, duration, red dot, chest and seats as
 * game data changes. Clear, run at end of use and on destroy, disposes modules, empties seats and
 * removes the same listeners; in activity scenes the station also spawns and restores
 * collectibles.
 */
using System.Collections.Generic;
using DG.Tweening;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using UnityEngine;

public partial class Device : GameObjectPoolItem, IClickable
{
    /// <summary>
    /// Cached in Awake; OnCurrencyChange tests it against null before refreshing anything.
    /// </summary>
    public GameObject GameObject;
    /// <summary>
    /// Set once the unlock chest is claimed in GetUnlockReward; from then on UpdateChest keeps the
    /// chest sprite hidden.
    /// </summary>
    private bool isReceived;
    /// <summary>
    /// Maps a seat anchor (the first child of an opened product position) to its occupant, where a
    /// null value marks an empty seat. Keys are added only in UpdateWorkPositions and dropped only
    /// by Clear, so a released seat keeps its key with a null occupant.
    /// </summary>
    private readonly Dictionary<Transform, CharacterBase> m_WorkingPlace = new();

    public bool IsGenerable { get; set; } = true;

    public DeviceType Type { get; private set; }

    /// <summary>
    /// Two rows built in OnShow: row 0 holds raw material ids and row 1 the matching amounts,
    /// paired by index.
    /// </summary>
    public int[][] Formula { get; private set; }

    public int Id { get; private set; }

    public int ProductId { get; private set; }

    public int SupervisorId { get; private set; }

    public AdventurerType[] AdventurerTypes { get; private set; }

    public string IconPath { get; private set; }

    public string Name { get; private set; }

    // 产品等级
    public int Lvl { get; private set; }

    // 总星级数
    public int StarLvlTotal { get; private set; }

    // 当前星级数
    public int CurrentStarLvl { get; private set; }

    // 当前改造等级 
    public int CurrentRankLvl { get; private set; }

    // 当前星级进度值 
    public float StarLvlProgress { get; private set; }
    /// <summary>
    /// Number of seats opened since the last reset in HandleSeats, UpgradeToMax or Clear;
    /// UpdateWorkPositions compares it with index + 1 to skip a seat already counted.
    /// </summary>
    private int m_WorkingPositionInitAmount { get; set; }

    public int MaxLvl { get; private set; }

    public double Cost { get; private set; }

    public Vector2 Position => transform.position;

    public int SitNum { get; private set; }

    public double Profit { get; private set; }

    public float ProcessingDuration { get; private set; }

    /// <summary>
    /// Scales the per-cycle Profit by 60 / ProcessingDuration, e.g. Profit 10 with
    /// ProcessingDuration 5 gives 10 / 5 * 60 = 120; a zero duration yields 0 instead of dividing.
    /// </summary>
    public double ProfitPerMinute => ProcessingDuration == 0 ? 0 : Profit / ProcessingDuration * 60;

    public string RewardIcon { get; private set; }

    public int CurrentEquipId { get; private set; }

    public RedDoter RedDoter { get; private set; }

    public SpriteRenderer ChestSpriteRenderer { get; private set; }

    public Transform SupervisorTransform { get; private set; }

    public GameObject LockArea { get; private set; }

    /// <summary>
    /// 装饰图标的量区相关变量
    /// </summary>
    public bool IsBoxExist { get; set; }

    /// <summary>
    /// Looping red-dot wobble; AnimateRedDoterSequence kills a live one before building a new
    /// sequence, so only one runs at a time.
    /// </summary>
    private DG.Tweening.Sequence m_RedDoterSequence;

    #region 活动收集物相关

    /// <summary>
    /// Cooldown gate for GenerateCollection: cleared when a generation attempt starts and set back
    /// by a timer after the device's GenerateInterval. OnShow seeds it from Lvl &gt; 0 in activity
    /// scenes, and Build sets it after one interval.
    /// </summary>
    private bool isCollectionGenerable;

    /// <summary>
    /// Parent of the collectible slots, where each child is one slot identified by its child index;
    /// when unset, the collection methods return early.
    /// </summary>
    [SerializeField] private Transform collectionTransform;
    #endregion
    #region 装饰物相关 组件

    /// <summary>
    /// Holds at most one module per runtime type; AddModule fills it and Clear disposes and empties
    /// it.
    /// </summary>
    protected readonly Dictionary<System.Type, ModuleBase> m_Modules = new();

    #endregion

    #region 产品显示 组件

    /// <summary>
    /// Seat slots under Skins/ProductPositions: child i is seat i, and its first child is the
    /// anchor stored in m_WorkingPlace.
    /// </summary>
    private Transform m_ProductPositionParent;
    private SpriteRenderer m_ProductIcon;
    private SpriteRenderer m_Exhibit;
    private Transform m_Skins;
    private SkeletonAnimation m_Vfx_Upgrade;
    private Transform m_upgradeWindowPos;
    /// <summary>
    /// 碰撞箱
    /// </summary>
    private BoxCollider2D m_Collider2D;

    #endregion
    #region 基础方法

    /// <summary>
    /// Caches gameObject so event handlers can check GameObject against null.
    /// </summary>
    private void Awake()
    {
        GameObject = gameObject;
    }

    /// <summary>
    /// Every listener added here has a matching RemoveListener in Clear; keep the two lists in step
    /// when adding or removing an event.
    /// </summary>
    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        GameEntity.EventCtrl.AddListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
        GameEntity.EventCtrl.AddListener("Event_Currency_Change", OnCurrencyChange);
        GameEntity.EventCtrl.AddListener("Event_OnADProcessingMultiplier", OnProcessingSpeedUp);
        GameEntity.EventCtrl.AddListener("TotalIncomeAdditionMayChange", OnUpdateProfit);
        GameEntity.EventCtrl.AddListener("Blueprint_Gear_DressedChange", OnGearDressedChange);
        GameEntity.EventCtrl.AddListener("Manager_Lv_Change", OnManagerLvlChange);
        GameEntity.EventCtrl.AddListener("DeviceRenovate_LvChange", OnDeviceRenovateLvChange);
        GameEntity.EventCtrl.AddListener("Event_SystemStatus_Change", OnSupervisorSystemUnlock);
        GameEntity.EventCtrl.AddListener("Supervisor_Unlock", OnSupervisorUnlock);
        GameEntity.EventCtrl.AddListener("Supervisor_StarUp", OnSupervisorStarUp);
        GameEntity.EventCtrl.AddListener("Supervisor_LevelUp", OnSupervisorLevelUp);

        // Runs here, before OnShow, because OnShow writes through ChestSpriteRenderer, m_Skins,
        // LockArea and the other references this assigns.
        GetAllComponents();
    }

    public async ETTask OnShow(Vector3 spawnPosition, int deviceId)
    {
        transform.position = spawnPosition;
        Id = deviceId;

        // Both configs are looked up by the device id; the product id and supervisor id are read
        // from them.
        var deviceCfg = DeviceCfgHelper.GetDeviceCfg(Id);
        var productCfg = DeviceCfgHelper.GetProductCfgByDeviceId(Id);

        ProductId = productCfg.ProductId;
        SupervisorId = deviceCfg.SupervisorId;
        AdventurerTypes = productCfg.AdventurerType().GetIncludeTypes();
        Type = deviceCfg.Type;
        // 设置等级上限
        MaxLvl = DeviceCfgHelper.GetDeviceMaxLvl(Id);
        //制作公式
        Formula = new[] { deviceCfg.NeedRawmaterialIds, deviceCfg.NeedRawmaterialNum };
        //设置箱子宝石
        ChestSpriteRenderer.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(deviceCfg.RewardId));

        UpdateDeviceProduct(productCfg);

        // May raise a level-0 device to level 1 in saved data, so the UpdateData call that follows
        // already reads the new Lvl.
        CheckAndUpgradeDeviceLvl(deviceCfg);
        // Called without a reward position, so it only records CurrentStarLvl and grants no star
        // rewards; UpdateChest after it depends on the Lvl just read.
        UpdateData();
        UpdateChest();


        SetDeviceSkinAndLockState(deviceCfg);
        // false makes a missing supervisor appear directly instead of behind a clickable box.
        UpdateSupervisor(false);
        // Relies on SitNum, which UpdateData set above.
        HandleSeats();
        AnimateRedDoterSequence();
        SetClickable(true);

        // Modules are awaited until initialised, so OnShow completes only after they are ready.
        if (Type == DeviceType.Autonomy)
        {
            await AddModule<AutonomyModule>();
        }

        if (Type == DeviceType.TowerDefence)
        {
            await AddModule<TowerDefenceModule>();
        }
        // In activity scenes, generation is allowed only for built devices, and saved collectibles
        // are rebuilt in their slots.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            isCollectionGenerable = Lvl > 0;
            await RecoveryCollection();
        }
    }

    private void OnDestroy()
    {
        Clear();
    }

    protected override void OnEndUse()
    {
        Clear();
        base.OnEndUse();
    }

    /// <summary>
    /// Shared by OnEndUse and OnDestroy, so it undoes everything OnBeginUse and OnShow registered:
    /// modules, seats, the seat counter, listeners and the collection timer.
    /// </summary>
    private void Clear()
    {
        foreach (var module in m_Modules)
        {
            module.Value.Dispose();
        }


        m_Modules.Clear();
        m_WorkingPlace.Clear();
        m_WorkingPositionInitAmount = 0;
        GameEntity.EventCtrl.RemoveListener("Event_OnADProcessingMultiplier",
            OnProcessingSpeedUp);

        GameEntity.EventCtrl.RemoveListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
        GameEntity.EventCtrl.RemoveListener("Event_Currency_Change", OnCurrencyChange);
        GameEntity.EventCtrl.RemoveListener("TotalIncomeAdditionMayChange", OnUpdateProfit);
        GameEntity.EventCtrl.RemoveListener("Blueprint_Gear_DressedChange", OnGearDressedChange);
        GameEntity.EventCtrl.RemoveListener("Manager_Lv_Change", OnManagerLvlChange);
        GameEntity.EventCtrl.RemoveListener("DeviceRenovate_LvChange", OnDeviceRenovateLvChange);
        GameEntity.EventCtrl.RemoveListener("Event_SystemStatus_Change", OnSupervisorSystemUnlock);
        GameEntity.EventCtrl.RemoveListener("Supervisor_Unlock", OnSupervisorUnlock);
        GameEntity.EventCtrl.RemoveListener("Supervisor_StarUp", OnSupervisorStarUp);
        GameEntity.EventCtrl.RemoveListener("Supervisor_LevelUp", OnSupervisorLevelUp);

        // Removes any timer registered under this device's collection key.
        GameEntity.TimerCtrl.RemoveTimerByKey($"Device_Generate_Collection_{Id}", false);
    }


    /// <summary>
    /// The prefab must contain each of these child paths, because the result of Find is
    /// dereferenced or used straight away.
    /// </summary>
    private void GetAllComponents()
    {
        #region 产品显示 组件

        m_Skins = transform.Find("Skins");
        LockArea = transform.Find("LockArea").gameObject;
        ChestSpriteRenderer = transform.Find("Chest").GetComponent<SpriteRenderer>();

        RedDoter = transform.Find("RedDot").GetComponent<RedDoter>();
        m_ProductPositionParent = transform.Find("Skins/ProductPositions");
        m_ProductIcon = LockArea.transform.Find("ProductIcon").GetComponent<SpriteRenderer>();
        m_Exhibit = m_Skins.Find("Main/Exhibit").GetComponent<SpriteRenderer>();

        m_Collider2D = transform.GetComponent<BoxCollider2D>();
        m_Vfx_Upgrade = m_Skins.Find("Main/Vfx_CrateUpgrade").GetComponent<SkeletonAnimation>();

        m_upgradeWindowPos = transform.Find("UpgradeWindowPos");
        // In activity scenes the supervisor anchor is not looked up, so SupervisorTransform is not
        // assigned here.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene) { return; }
        SupervisorTransform = transform.Find("Skins/OtherPositions/SupervisorPosition");

        #endregion
    }

    public void OnClick()
    {
         OnClick(0.1f);
    }

    /// <summary>
    /// 判断一下相机是不是聚焦在当前点击的工作台中心位置， 如果不是先移动位置再打开装置升级窗口
    /// </summary>
    public void OnClick(float duration) {
        // While a clickable box is over the device, clicks do not open the upgrade window.
        if (IsBoxExist) { return; }
        // When the device lies outside the screen's vertical band, the camera first moves to x 0,
        // y = device y + 2, and the window opens from the move's callback.
        if (!GameEntity.CameraCtrl.IsInAreaOfScreen(AxisType.Vertical, transform.position))
        {
            var targetPosition = new Vector3(0, transform.position.y + 2, 0);
            GameEntity.CameraCtrl.SetTargetPos(targetPosition, duration,
                () => { OpenUI(); });
        }
        else
        {
            OpenUI();
        }

        // The attack range is shown right away, even while the camera is still moving.
        if (Type == DeviceType.TowerDefence)
        {
            GetModule<TowerDefenceModule>().SetShowAttackRange(true);
        }
    }

    private void OpenUI()
    {
        // Falls back to the device position when the prefab has no UpgradeWindowPos child.
        var uiPos = m_upgradeWindowPos?.position ?? transform.position;
        // An already open upgrade window is re-pointed at this device rather than opened a second
        // time.
        if (GameEntity.UICtrl.HasOpen<UIUpgradeWindow>())
        {
            GameEntity.UICtrl.GetOpenWindow<UIUpgradeWindow>().OnShow(this, uiPos);
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIUpgradeWindow>(win => { win.OnShow(this, uiPos); });
        }
    }

    /// <summary>
    /// 设置是否可以点击碰撞箱 
    /// </summary>
    /// <param name="isClickable"></param>
    public void SetClickable(bool isClickable)
    {
        m_Collider2D.enabled = isClickable;
    }


    /// <summary>
    /// 更新产品显示
    /// </summary>
    public void UpdateWorkPositions(int index, bool needClickableBox = false)
    {
        // Negative indices and seats at or beyond the star config's SitNum are ignored.
        if (index < 0 || index >= SitNum) { return; }

        // 新增装置 - 替换装置解锁条件
        if (GameEntity.Supervisor.IsSupervisorAvailable && !GameEntity.DataCtrl.Supervisor.ContainsDeviceId(Id))
        {
            // This supervisor-level gate applies only while the supervisor system is available and
            // this device id is not listed in supervisor data.
            var deviceCfg = DeviceCfgHelper.GetDeviceCfg(Id);
            var supervisorCfg = SupervisorConfigHelper.GetSupervisorConfigById(SupervisorId);
            // Required supervisor level per seat: seat 0 needs none, seats 1 and 2 read
            // UnlockLevel[1] and UnlockLevel[2], and any higher seat needs int.MaxValue, so it
            // never opens under this gate. E.g. UnlockLevel[1] = 3 with supervisor level 2 keeps
            // seat 1 closed.
            int positionOpenConditionSatisfied = index switch
            {
                0 => 0,
                1 => deviceCfg.UnlockLevel[1],
                2 => deviceCfg.UnlockLevel[2],
                _ => int.MaxValue
            };
            if (GameEntity.DataCtrl.Supervisor.GetNowLevelById(supervisorCfg.Id) < positionOpenConditionSatisfied )
            {
                return;
            }
        }

        var childTransform = m_ProductPositionParent.GetChild(index);
        // Skips a seat that is already shown or whose index the open count already covers;
        // HandleSeats deactivates the seats and resets the count first, so they can reopen.
        if (childTransform == null || childTransform.gameObject.activeSelf || m_WorkingPositionInitAmount >= index + 1)
        {
            return;
        }

        {
            // Counted before the optional box appears, so when seats open in order a repeat call
            // for this seat, made while the box is still pending, returns at the check above.
            m_WorkingPositionInitAmount++;
            if (!needClickableBox) {
                UpdateWorkPosition();
            } else {
                // The seat appears only after the player taps the box spawned 0.4 units above it.
                GameEntity.Device.CreateClickableBox((Vector2)childTransform.position + Vector2.up * 0.4f, "skin2", _ => UpdateWorkPosition(), effectEnum: EffectEnum.Smoke_2).Coroutine();
            }
        }
        return;

        // Shows the seat and registers its first child as an empty anchor; the first pathfinding
        // graph is rescanned only when that anchor is new, so it takes in the newly visible seat.
        void UpdateWorkPosition() {
            childTransform.gameObject.SetActive(true);
            //直接添加 不检测是否有
            if (m_WorkingPlace.TryAdd(childTransform.transform.GetChild(0), null)) {
                AstarPath.active.graphs[0].Scan();
            }
        }
    }

    public void UpdateData(Vector3? rewardStartPosition = null, bool fromUpgrade = false)
    {
        // The upgrade effect is stretched to 2 x 1.5 on activity terrain and reset to normal scale
        // otherwise, because the scale stays on the pooled object between uses.
        if (fromUpgrade)
        {
            if (GameEntity.Terrain.IsActivityTerrain)
            {
                m_Vfx_Upgrade.transform.localScale = new Vector3(2f, 1.5f, 1f);
            }
            else
            {
                m_Vfx_Upgrade.transform.localScale = Vector3.one;
            }
            m_Vfx_Upgrade.Play("start", 0, false);
        }
        // The level comes from saved terrain data rather than from this object, so the values set
        // below follow the stored level.
        Lvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, Id);

        var deviceLevel = DeviceCfgHelper.GetDeviceLvlCfg(Id, Lvl);
        var deviceStarCfg = DeviceCfgHelper.GetDeviceStarCfg(Id, Lvl);

        // The rank config is picked by the rank level derived from Lvl; its RankLvl then gives the
        // star cap.
        var deviceRankCfg = DeviceCfgHelper.GetDeviceRankCfg(Id, DeviceCfgHelper.GetDeviceRankLvl(Id, Lvl));

        StarLvlTotal = DeviceCfgHelper.GetDeviceStarMax(Id, deviceRankCfg.RankLvl);
        StarLvlProgress = DeviceCfgHelper.GetStarLvlProgress(Id, Lvl);

        // UpdateProfit needs the Lvl set above and raises the profit event only when the value
        // changes.
        UpdateProfit();
        UpdateProcessingDuration();
        SitNum = deviceStarCfg.SitNum;
        Cost = deviceLevel.Cost;
        CurrentRankLvl = deviceRankCfg.RankLvl;
        RewardIcon = GamePropCfgHelper.GetPropsIconPath(deviceStarCfg.RewardId);
        // Star rewards fire only when a reward position is passed and the star level differs from
        // the one stored by the previous call. CurrentStarLvl is updated after this check, so
        // moving that assignment above it would suppress every reward.
        if (rewardStartPosition.HasValue && CurrentStarLvl != deviceStarCfg.StarLvl)
        {
            // Rewards come from the star config of the previous level, except at MaxLvl, where the
            // current level's config is used; e.g. an upgrade from level 9 to 10 below the cap
            // reads level 9's rewards.
            var preDevice = DeviceCfgHelper.GetDeviceStarCfg(Id, Lvl == MaxLvl ? Lvl : Lvl - 1);
            GameEntity.EventTrackCtrl.Event_DeviceUpgrade(this);
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Event_OnUpgradeStar",
                (PropsIdEnum)preDevice.RewardId,
                preDevice.RewardNum, (Vector2)rewardStartPosition.Value));

            // 对应排行榜数据
            var rankItem = BaseRewardItem.CreateByRewardId((ushort)PropsIdEnum.WeeklyRankPointUnlimited,
                preDevice.WeeklyRankPointRewardCount);
            // Each reward item is launched from the given position; the festival points below are
            // granted only while their event is unlocked and open.
            rankItem.RewardGet(true, 1f, rewardStartPosition.Value);

            //圣诞分数
            if (GameEntity.Christmas.IsSystemUnlock && GameEntity.Christmas.IsOpen)
            {
                var christmasItem = BaseRewardItem.CreateByRewardId((ushort)PropsIdEnum.ChristmasPointUnlimited,
                    preDevice.ChristmasPointRewardCount);
                christmasItem.RewardGet(true, 1f, rewardStartPosition.Value);
            }

            // 对应节日爆发排行榜
            if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ValentinesDay) &&
                GameEntity.ValentinesDay.State == ValentinesDayState.Open)
            {
                var validDayRankItem = BaseRewardItem.CreateByRewardId((ushort)PropsIdEnum.ValentinesPointUnlimited,
                    preDevice.ValentinesPointRewardCount);
                validDayRankItem.RewardGet(true, 1f, rewardStartPosition.Value);
            }

            // 周年庆典分数
            if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BirthdayOne) &&
                GameEntity.BirthdayOne.State == BirthdayOneState.Open)
            {
                var anniversaryRankItem = BaseRewardItem.CreateByRewardId((ushort)PropsIdEnum.BirthdayOnePointUnlimited,
                    preDevice.BirthdayOnePointRewardCount);
                anniversaryRankItem.RewardGet(true, 1f, rewardStartPosition.Value);
            }
        }

        CurrentStarLvl = deviceStarCfg.StarLvl;
        // At MaxLvl there is no further upgrade, so the red dot is disabled.
        RedDoter.EnableRedDot = Lvl != MaxLvl;
        UpdateRedDot();
    }

    /// <summary>
    /// 更新产品显示
    /// </summary>
    /// <param name="productCfg"></param>
    private void UpdateDeviceProduct(Data_Product productCfg)
    {
        // Activity terrain names the device after the product's equip, while other terrains use
        // the device table name.
        if (GameEntity.Terrain.IsActivityTerrain)
        {
            var equipCfg = EquipCfgHelper.GetEquipCfg(productCfg.EquipId);
            Name = equipCfg.Name;
        }
        else
        {
            var deviceTableCfg = DeviceCfgHelper.GetDeviceTableCfg(DeviceCfgHelper.GetDeviceTableIdByDeviceId(Id));
            Name = deviceTableCfg.Name;
        }

        //优先查找活动图纸
        if (!GameEntity.Terrain.IsActivityTerrain &&
            BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(Id, out int equipId, out var _))
        {
            // On non-activity terrain a dressed blueprint gear overrides the product's icon and
            // equip id; the quality output is discarded.
            var equipData = EquipCfgHelper.GetEquipCfg(equipId);
            IconPath = equipData.IconPath;
            CurrentEquipId = equipData.EquipId;
        }
        else
        {
            IconPath = productCfg.IconPath();
            CurrentEquipId = productCfg.EquipId;
        }

        m_ProductIcon.SetSpritePath(IconPath);

        // Autonomy and TowerDefence devices hide the exhibit and never receive its sprite.
        if (m_Exhibit != null)
        {
            m_Exhibit.SetActive(Type != DeviceType.Autonomy && Type != DeviceType.TowerDefence);
        }

        if (Type == DeviceType.Autonomy || Type == DeviceType.TowerDefence) return;
        m_Exhibit.SetSpritePath(IconPath);
    }

    private void UpdateProcessingDuration()
    {
        // The supervisor skill value divides the base duration for ordinary devices, e.g. base 6
        // with skill value 0.5 gives 6 / 1.5 = 4.
        var skillLvl = GameEntity.Supervisor.GetSkillEffectValue(SupervisorId, 1, 1);
        if (Type == DeviceType.Autonomy || Type == DeviceType.TowerDefence)
        {
            ProcessingDuration = DeviceCfgHelper.GetDeviceProcessingDurationForActivity(Id);
        }
        else
        {
            ProcessingDuration = DeviceCfgHelper.GetDeviceProcessingDuration(Id) / (1 + (float)skillLvl);
        }

        // The result is held within ProcessingDurationCamp.x to .y, and this applies to activity
        // durations too.
        ProcessingDuration = Mathf.Clamp(ProcessingDuration,
            NormalCfgHelper.Data.ProcessingDurationCamp.x, NormalCfgHelper.Data.ProcessingDurationCamp.y);
    }

    private void UpdateProfit()
    {
        // An unbuilt device earns nothing; this path sets 0 without raising the profit event.
        if (Lvl == 0)
        {
            Profit = 0;
            return;
        }


        double incomeScale = 1;
        // The income scale stays 1 unless the supervisor system is available and this supervisor
        // is owned.
        if (GameEntity.Supervisor.IsSupervisorAvailable && GameEntity.DataCtrl.Supervisor.HasSupervisor(SupervisorId))
        {
            incomeScale = GameEntity.Supervisor.GetSupervisorCurrentIncome(SupervisorId);
        }

        // Activity-scene profit comes from its own table and ignores the supervisor income scale.
        var profit = GameEntity.DataCtrl.TerrainData.IsInActivityScene
            ? DeviceCfgHelper.GetDeviceProfitForActivity(Id, Lvl)
            : DeviceCfgHelper.GetDeviceProfit(GameEntity.Terrain.CurrentTerrainId, Id, Lvl) * incomeScale;

        // Exact comparison, so listeners are notified only when the profit really changed.
        if (System.Math.Abs(Profit - profit) == 0)
        {
            return;
        }

        Profit = profit;
        GameEntity.EventCtrl.TriggerEvent("Event_OnDeviceProfitUpdated");
    }

    /// <summary>
    ///  安放人物
    /// </summary>
    /// <param name="character"></param>
    /// <returns>位置 null 表示失败</returns>
    public Vector2? AddCharacter(CharacterBase character)
    {
        // A character may hold at most one seat.
        if (m_WorkingPlace.ContainsValue(character))
        {
            Debug.LogError("AddCharacter: character already in WorkingPlace");
            return null;
        }

        // Takes the first empty seat in the dictionary's enumeration order and returns right after
        // writing the occupant, so the loop does not continue past the change.
        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value == null)
            {
                m_WorkingPlace[kvp.Key] = character;
                return kvp.Key.position;
            }
        }


        // Also reached when no seat has been opened yet.
        Debug.LogError("AddCharacter: WorkingPlace is full");
        return null;
    }

    /// <summary>
    /// 移除人物
    /// </summary>
    /// <param name="character"></param>
    public void RemoveCharacter(CharacterBase character)
    {
        // Only the occupant is cleared and the seat key stays, so the seat can be taken again.
        if (!m_WorkingPlace.ContainsValue(character))
        {
            return;
        }

        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value == character)
            {
                m_WorkingPlace[kvp.Key] = null;
                return;
            }
        }
    }

    /// <summary>
    /// 是否有空工位
    /// </summary>
    /// <returns></returns>
    public bool HasAnyEmptyWorkingPlace()
    {
        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value == null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 获取工位位置
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public Vector2? GetWorkingPlacePosition(CharacterBase character)
    {
        // Reports the anchor position of the seat this character holds, logging an error when it
        // holds none.
        if (!m_WorkingPlace.ContainsValue(character))
        {
            Debug.LogError("GetWorkingPlacePosition: character is not in WorkingPlace");
            return null;
        }

        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value == character)
            {
                return kvp.Key.position;
            }
        }

        return null;
    }


    /// <summary>
    /// 人物是否在工作位置
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public bool IsCharacterInWorkingPlace(CharacterBase character)
    {
        return m_WorkingPlace.ContainsValue(character);
    }

    /// <summary>
    /// Same lookup as GetWorkingPlacePosition, but returns the anchor transform itself.
    /// </summary>
    public Transform GetWorkingPlaceTransform(CharacterBase character)
    {
        if (!m_WorkingPlace.ContainsValue(character))
        {
            Debug.LogError("GetWorkingPlacePosition: character is not in WorkingPlace");
            return null;
        }

        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value == character)
            {
                return kvp.Key;
            }
        }

        return null;
    }

    /// <summary>
    /// Only the seat held by this employee gets a product fill; nothing happens if the employee
    /// holds no seat.
    /// </summary>
    public async ETTask FillProduct(Employee employee, float duration)
    {
        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value != employee)
            {
                continue;
            }

            // While a processing multiplier is active, a dust effect plays under the seat for the
            // fill's duration.
            if (GameEntity.DataCtrl.TerrainData.GetProcessingMultiplierRemainingTime() > 0) {
                var position = (Vector2)kvp.Key.position + Vector2.down * 0.5f;
                GameEntity.EffectCtrl.Play(EffectEnum.Dust_21, position, time: duration);
            }

            // The terrain id is captured before the pooled load; if the terrain changed while
            // awaiting, the fill goes back to the pool instead of appearing in the wrong scene.
            var tempId = GameEntity.Terrain.CurrentTerrainId;
            var productFill = await GameEntity.GameObjectPool.Show<ProductFill>(
                "Assets/ResBundles/Prefabs/Device/ProductFillItem.prefab");
            if (tempId != GameEntity.Terrain.CurrentTerrainId)
            {
                GameEntity.GameObjectPool.Release(productFill);
                return;
            }

            // The fill is placed one unit above the seat's parent and is given the anchor
            // transform.
            productFill.OnShow(Id, IconPath, duration, (Vector2)kvp.Key.parent.position + Vector2.up, kvp.Key);
            break;
        }
    }

    #endregion
    /// <summary>
    /// 点击修建 或者点击锁定区域 之后执行的动画过渡=》激活装置 =》显示升级界面
    /// </summary>
    public void Build()
    {
        // Data is refreshed before UpdateSupervisor so its Lvl check sees the built level, and the
        // pathfinding graph is rescanned last, once the skins are visible.
        SetClickable(true);
        RedDoter.EnableRedDot = true;
        UpdateData();
        UpdateSupervisor(true);
        m_Skins.gameObject.SetActive(true);
        LockArea.gameObject.SetActive(false);
        // Collection generation becomes possible only one GenerateInterval after building.
        GameEntity.TimerCtrl.Delay(DeviceCfgHelper.GetDeviceCfg(Id).GenerateInterval, () => {
            isCollectionGenerable = true;
        }, true);

        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceBuild", Id));
        AstarPath.active.graphs[0].Scan();
    }

    /// <summary>
    /// Does nothing until the DeviceUnlockReward system is unlocked.
    /// </summary>
    public void GetUnlockReward()
    {
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.DeviceUnlockReward)) { return; }
        // Marked before the chest window opens, so UpdateChest hides the chest immediately.
        isReceived = true;
        UpdateChest();
        var chestDropId = DeviceCfgHelper.GetDeviceCfg(Id).RewardId;
        // The prop goes into the backpack here, separately from the chest animation that follows.
        GameEntity.BackpackCtrl.AddProps(chestDropId, 1); 
        var deviceCfg = DeviceCfgHelper.GetDeviceCfg(Id);
        string iconPath = GamePropCfgHelper.GetPropsIconPath(deviceCfg.RewardId);
        // Main terrain opens the reward as a blueprint chest and activity terrain as an activity
        // store chest; both animate from the chest sprite's position and then show the opener at
        // the configured spine scale.
        if (!GameEntity.Terrain.IsActivityTerrain)
        {
            //普通世界
            var reward = BasePropDetail.Create(chestDropId, 1);
            IOpenChest chestOpener = GameEntity.OpenChest.GetOpenChestHelper(ChestType.Print);
            (chestOpener as PrintChestOpener).Init(reward as BlueprintChestPropDetail);
            Data_BlueprintBoxDetail chestCfg = GamePropCfgHelper.GetBlueprintChestCfgByPropId(chestDropId);
            GameEntity.UICtrl.OpenWindow<UIOpenChestWindow>(win =>
            {
                win.InitViewPlayAnimation(iconPath, ChestSpriteRenderer.transform.position, () =>
                {
                    win.InitViewWithScale(chestOpener, ChestType.Print, chestCfg.SpineScale);
                });
            });
            return;
        }

        // 活动世界
        var reward2 = BasePropDetail.Create(chestDropId, 1);
        IOpenChest chestOpener2 = GameEntity.OpenChest.GetOpenChestHelper(ChestType.ActivityChest);
        (chestOpener2 as ActivityStoreChestOpener).Init(reward2 as ActivityStoreChestDetail);
        var chestCfg2 = GamePropCfgHelper.GetOperationBoxCfgByPropId(chestDropId);
        GameEntity.UICtrl.OpenWindow<UIOpenChestWindow>(win =>
        {
            win.InitViewPlayAnimation(iconPath, ChestSpriteRenderer.transform.position, () =>
            {
                win.InitViewWithScale(chestOpener2, ChestType.ActivityChest, chestCfg2.SpineScale);
            });
        });
    }

    /// <summary>
    ///  刷新红点
    /// </summary>
    private void UpdateRedDot()
    {
        // The coin cost of the next level feeds the affordability check behind the red dot.
        RedDoter.UpdateCost(CurrencyEnum.Coin, Cost);
        RedDoter.UpdateRedDot(CurrencyEnum.Coin);
    }

    private void UpdateChest()
    {
        // The chest shows only for an unbuilt device whose reward was not yet claimed, and only
        // once the reward system is unlocked.
        if (Lvl == 0 && !isReceived && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.DeviceUnlockReward))
        {
            ChestSpriteRenderer.SetActive(true);
        }
        else
        {
            ChestSpriteRenderer.SetActive(false);

        }

    }

    /// <summary>
    /// With needBox true the supervisor spawns behind a clickable box; OnShow passes false, so a
    /// supervisor for an already built device appears without one.
    /// </summary>
    private void UpdateSupervisor(bool needBox = true)
    {
        // When the system is unavailable the supervisor anchor is hidden; the null-conditional
        // covers scenes where it was not assigned.
        if (!GameEntity.Supervisor.IsSupervisorAvailable)
        {
            var supervisorTransform = SupervisorTransform;
            supervisorTransform?.SetActive(false);
            return;
        }

        // 主管等级小于1，显示未解锁状态下主管头像
        if (GameEntity.DataCtrl.Supervisor.GetNowLevelById(SupervisorId) <= 0)
        {
            SupervisorTransform.SetActive(true);
            SupervisorTransform.GetComponent<SpriteRenderer>().SetSpritePath(SupervisorConfigHelper
                .GetLockedAvatarPathById(SupervisorId));
            // Tapping the locked avatar opens the supervisor level-up window for this supervisor.
            SupervisorTransform.GetOrAddComponent<BaseColliderClick>("").SetClickAction(_ => {
                GameEntity.UICtrl.OpenWindow<UISupervisorLevelUpWindow>(win => {
                    win.RefreshWindow(SupervisorId);
                });
            });
            return;
        }

        // 当装置并未进行生产，隐藏装饰物
        if (Lvl <= 0 || GameEntity.Character.GetSupervisorById(SupervisorId) != null)
        {
            return;
        }

        SupervisorTransform.SetActive(false);
        // The marker is hidden and the supervisor is placed 0.5 units below it, facing the device
        // config's SupervisorDirection.
        var supervisorPositon = new Vector3(SupervisorTransform.position.x, SupervisorTransform.position.y - 0.5f);

        if (!needBox) {
            GameEntity.Character.CreateSupervisor(SupervisorId,
                supervisorPositon, DeviceCfgHelper.GetDeviceCfg(Id).SupervisorDirection).Coroutine();
        } else
        {
            GameEntity.Device.CreateClickableBox(SupervisorTransform.position, "skin1", _ => {
                // Tapping the box also advances a running guide step before the supervisor enters.
                if (GameEntity.GuideCtrl.IsGuiding)
                {
                    GameEntity.GuideCtrl.CheckGuide(GuideCheckType.OnClickSupervisorBox);
                }

                // 主管平滑入场
                GameEntity.Character.CreateSupervisor(SupervisorId,
                    supervisorPositon, DeviceCfgHelper.GetDeviceCfg(Id).SupervisorDirection).Coroutine();
            }, effectEnum: EffectEnum.GoldLight).Coroutine();
        }
    }



    /// <summary>
    /// 判断并更新基础装置等级
    /// </summary>
    /// <param name="deviceCfg"></param>
    private void CheckAndUpgradeDeviceLvl(Data_Device deviceCfg)
    {
        // Terrain ids 2 and below are skipped.
        var terrainId = GameEntity.Terrain.CurrentTerrainId;
        if (terrainId <= 2) { return; }
        var lvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(terrainId, Id);
        if (!ShouldUnlockDeviceByFirst(deviceCfg, lvl)) { return; }
        GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(terrainId, Id, 1);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", Id));
    }

    private bool ShouldUnlockDeviceByFirst(Data_Device deviceCfg, int lvl)
    {
        // Reads the segment after the last '_' in SceneWorldPositionCode, so a code ending in "_1"
        // parses to 1. The device unlocks only when that number is 1, it is still level 0, the
        // terrain is not the main first terrain, and it is not an activity terrain.
        var strArr = deviceCfg.SceneWorldPositionCode.Split('_');
        var validParse = int.TryParse(strArr[^1], out int parsedNum);
        var isActivityWorld = !GameEntity.Terrain.IsMainFirstTerrain;
        var isActivityScene = !GameEntity.Terrain.IsActivityTerrain;
        return validParse && parsedNum == 1 && lvl == 0 && isActivityWorld && isActivityScene;
    }

    private void SetDeviceSkinAndLockState(Data_Device deviceCfg)
    {
        // Level 0 shows the lock area and any other level shows the skins.
        var lvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, deviceCfg.DeviceId);
        m_Skins.gameObject.SetActive(lvl != 0);
        LockArea.gameObject.SetActive(lvl == 0);
    }


    /// <summary>
    /// 按条件更新装置位置和装饰物相关内容
    /// </summary>
    private void HandleSeats()
    {
        // 活动塔防相关 不处理台阶相关
        if (Type == DeviceType.TowerDefence) { return; }

        // The counter is reset and every seat deactivated, so UpdateWorkPositions reopens them
        // from 0 and stops at SitNum.
        m_WorkingPositionInitAmount = 0;
        for (var i = 0; i < m_ProductPositionParent.childCount; i++)
        {
            //关闭 所有台阶位置
            m_ProductPositionParent.GetChild(i).gameObject.SetActive(false);
            UpdateWorkPositions(i);
        }
    }
    /// <summary>
    /// 得到第进度条位置
    /// </summary>
    /// <returns></returns>
    public Transform GetWorkingPositionTransformByIndex(int index)
    {
        if (index >= m_ProductPositionParent.childCount)
        {
            Debug.LogError($"GetWorkingPositionTransformByIndex: index {index} is out of range");
            return null;
        }

        // Returns the seat slot transform, not its anchor child.
        return m_ProductPositionParent.GetChild(index);
    }
    /// <summary>
    /// 红点动画
    /// </summary>
    private void AnimateRedDoterSequence()
    {
        // Kills a running sequence, so repeated OnShow calls on a reused object do not stack
        // animations.
        if (m_RedDoterSequence != null && m_RedDoterSequence.IsActive())
        {
            m_RedDoterSequence.Kill();
            m_RedDoterSequence = null;
        }

        m_RedDoterSequence = DOTween.Sequence();
        RedDoter.transform.localEulerAngles = Vector3.zero;
        // A 1-second punch rotation of 45 degrees around z, then a 1-second pause, looping forever
        // back and forth.
        m_RedDoterSequence.Append(RedDoter.transform.DOPunchRotation(Vector3.forward * 45f, 1f, 2, 1f));
        m_RedDoterSequence.AppendInterval(1f);
        m_RedDoterSequence.SetLoops(-1, LoopType.Yoyo);
        m_RedDoterSequence.Play();
    }
    #region 活动收集物相关

    /// <summary>
    /// 查找可以添加收集物的位置
    /// </summary>
    /// <returns></returns>
    private int GetAvailableCollectionId()
    {
        // Returns the first slot index with no collectible registered for this device, or -1 when
        // the slots are all taken or absent.
        if (collectionTransform == null) { return -1; }
        for (var i = 0; i < collectionTransform.childCount; i++)
        {
            if (GameEntity.ActivityPassAct.HasActivityCollection(Id, i)) { continue; }
            return i;
        }

        return -1;
    }

    /// <summary>
    /// 生成收集物
    /// </summary>
    public async ETTask GenerateCollection()
    {
        if (!isCollectionGenerable || !GameEntity.ActivityPassAct.IsGenerable) { return; }
        var iconPath = ActivityPassCfgHelper.GetActivityPassCollectionIconPath(GameEntity.ActivityPassAct.CurPassId);
        // The count is the stored rate times a random count for this device; nothing spawns when
        // it is zero or below.
        var collectionCount = GameEntity.DataCtrl.ActivityPassAct.CollectionCountRate * GameEntity.ActivityPassAct.GetRandomCollectionCount(Id);
        // 没有收集物 或 没有配置收集物生成图片路径 或配置生成数量小于1的情况
        if (collectionTransform == null || string.IsNullOrEmpty(iconPath) || collectionCount <= 0) { return; }
        // The cooldown starts before the probability roll, so a failed roll still waits a full
        // GenerateInterval.
        isCollectionGenerable = false;
        GameEntity.TimerCtrl.Delay(DeviceCfgHelper.GetDeviceCfg(Id).GenerateInterval, () => {
            isCollectionGenerable = true;
        }, true);
        // Spawns only when the random double does not exceed the level's GenerateProbability; e.g.
        // probability 0.3 with a roll of 0.5 skips this cycle.
        if (RandomUtils.GetRandomDouble() > DeviceCfgHelper.GetDeviceLvlCfg(Id, Lvl).GenerateProbability)
        {
            return;
        }

        var collection = await GameEntity.GameObjectPool.Show<ActivityCollection>(
            "Assets/ResBundles/Prefabs/Other/ActivityCollection.prefab");
        await collection.OnShow(Id, collectionTransform.position, iconPath, collectionCount);

        // The slot is chosen after the collectible is shown; with no free slot, or at the
        // activity's peak count, it plays its broken animation and is not registered.
        var index = GetAvailableCollectionId();
        if (index == -1 ||
            GameEntity.ActivityPassAct.GetCurrentActivityCollectionCount() >=
            ActivityPassActCfgHelper.Const.ActivityPeakNumber)
        {
            collection.PlayBrokenAnimation();
        }
        else
        {
            collection.PlayGenerateAnimation(index, collectionTransform.GetChild(index).position);
            GameEntity.ActivityPassAct.AddActivityCollection(Id, index, collection);
        }
    }

    private async ETTask RecoveryCollection()
    {
        if (!GameEntity.ActivityPassAct.IsGenerable) { return; }
        if (collectionTransform == null) { return; }
        // Restores each saved slot with a count above zero, placing the collectible directly at
        // its slot in idle state instead of playing the generate animation.
        for (var i = 0; i < collectionTransform.childCount; i++)
        {
            var iconPath = ActivityPassActCfgHelper.GetActivityPassCollectionIconPath(GameEntity.ActivityPassAct.CurPassId);
            var count = GameEntity.DataCtrl.ActivityPassAct.GetCollectionCount(Id, i);
            if (count == 0) { continue; }
            var collection = await GameEntity.GameObjectPool.Show<ActivityCollection>(
                "Assets/ResBundles/Prefabs/Other/ActivityCollection.prefab");
            await collection.OnShow(Id, collectionTransform.GetChild(i).position, iconPath, count);
            collection.PlayIdleAnimation(i);
            GameEntity.ActivityPassAct.AddActivityCollection(Id, i, collection);
        }
    }
    #endregion
    #region 事件监听

    private void OnCurrencyChange(BaseEventArgs obj)
    {
        // Skips the refresh once the cached object is gone.
        if (GameObject == null)
        {
            return;
        }

        // A currency change affects both the upgrade's affordability and the chest check.
        UpdateRedDot();
        UpdateChest();
    }

    private void OnTerrainUpgradeAdded(BaseEventArgs obj)
    {
        // Events with other argument types are ignored, and only speed or income upgrade types
        // trigger a recompute.
        if (obj is not EventArgsTwo<TerrainUpgradeType, float[]> eventArgs)
        {
            return;
        }

        var upgradeType = eventArgs.param1;

        switch (upgradeType)
        {
            case TerrainUpgradeType.DeviceSpeedAdd:
                UpdateProcessingDuration();
                break;
            case TerrainUpgradeType.DeviceIncomeAdd:
            case TerrainUpgradeType.GlobalIncomeAdd:
                UpdateProfit();
                break;
            default:
                return;
        }
    }

    private void OnProcessingSpeedUp(BaseEventArgs obj) { UpdateProcessingDuration(); }

    private void OnUpdateProfit(BaseEventArgs obj) { UpdateProfit(); }

    private void OnGearDressedChange(BaseEventArgs arg)
    {
        // Refreshes the product display only when the changed gear slot relates to this device.
        if (arg is not EventArgsOne<int> eventArgs) return;
        if (!BlueprintCfgHelper.IsDeviceIdRelatedToSlotId(Id, eventArgs.param1)) return;
        UpdateDeviceProduct(DeviceCfgHelper.GetProductCfgByDeviceId(Id));
    }

    private void OnManagerLvlChange(BaseEventArgs arg)
    {
        if (arg is not EventArgsOne<int> eventArgs)
            return;
        // Only managers of type 3 cause a processing-duration recompute here.
        if (ManagerCfgHelper.GetManagerCfg(eventArgs.param1).managerType == 3) { UpdateProcessingDuration(); }
    }

    private void OnDeviceRenovateLvChange(BaseEventArgs arg)
    {
        // Renovation of other devices is ignored.
        if (arg is not EventArgsOne<int> eventArgs || eventArgs.param1 != Id)
            return;
        UpdateProfit();
    }

    private void OnSupervisorUnlock(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> eventArgs) return;
        if (eventArgs.param1 != SupervisorId) return;
        UpdateSupervisor(true);
    }

    private void OnSupervisorSystemUnlock(BaseEventArgs obj)
    {
        // Only the unlock of the supervisor system itself brings up this device's supervisor spot.
        if (obj is not EventArgsOne<SystemIDEnum[]> eventArgs || System.Array.IndexOf(eventArgs.param1, SystemIDEnum.Supervisor) < 0) return;
        UpdateSupervisor(true);
    }


    private void OnSupervisorStarUp(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> eventArgs) return;
        if (eventArgs.param1 != SupervisorId) return;
        // Recomputes both values that read this supervisor's data.
        UpdateProfit();
        UpdateProcessingDuration();
    }

    private void OnSupervisorLevelUp(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> eventArgs) return;
        if (eventArgs.param1 != SupervisorId) return;
        UpdateProfit();
        // 激活解锁台阶内容

        for (var i = 0; i < m_ProductPositionParent.childCount; i++)
        {
            // Passing true reveals each seat newly allowed by the supervisor level behind a
            // clickable box.
            UpdateWorkPositions(i,true);
        }
    }
    #endregion

    #region GM 相关
    /// <summary>
    /// Raises the device straight to MaxLvl. An unbuilt device is first raised to 1 and built, so
    /// changeLvl counts from the new level, e.g. MaxLvl 50 from level 0 gives +1 then +49.
    /// </summary>
    public void UpgradeToMax()
    {
        if (Lvl == MaxLvl) { return; }
        if (Lvl == 0)
        {
            UpgradeDeviceLvlByAdd();
            Build();
        }
        var changeLvl = MaxLvl - Lvl;
        UpgradeDeviceLvlByAdd(changeLvl);
        m_WorkingPositionInitAmount = 0;
        // Seats are reset and reopened up to the new SitNum.
        for (var i = 0; i < m_ProductPositionParent.childCount; i++)
        {
            //关闭 所有台阶位置
            m_ProductPositionParent.GetChild(i).gameObject.SetActive(false);
            if (i >= SitNum) { continue; }
            UpdateWorkPositions(i);
        }
    }

    public void GMSetRedDotState(bool isEnable)
    {
        RedDoter.EnableRedDot = isEnable;
        UpdateRedDot();
    }

    public void GMUpdateProcessingDuration() { UpdateProcessingDuration(); }
    #endregion
    /// <summary>
    /// Editor gizmos: white and yellow for the collection parent and its slots, green at the first
    /// child of each active child under the first child's second child, and red for the tower
    /// attack range.
    /// </summary>
    void OnDrawGizmos()
    {
        if (collectionTransform != null)
        {
            Gizmos.color = Color.white;
            Gizmos.DrawWireSphere(collectionTransform.position, 0.3f);

            for (var i = 0; i < collectionTransform.childCount; i++)
            {
                Gizmos.color = Color.yellow;
                Gizmos.DrawWireSphere(collectionTransform.GetChild(i).position, 0.3f);
            }
        }

        if (transform.childCount <= 0) { return; }
        var t = transform.GetChild(0);
        if (t.childCount <= 1) { return; }
        t = t.GetChild(1);
        for (var i = 0; i < t.childCount; i++)
        {
            // On objects whose name contains Activity, only the first entry is drawn.
            if (name.Contains("Activity") && i == 1)
            {
                return;
            }
            var workPoint = t.GetChild(i);
            if (!workPoint.gameObject.activeInHierarchy)
            {
                continue;
            }

            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(workPoint.GetChild(0).position, 0.25f);
        }

        if (Type == DeviceType.TowerDefence)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(transform.position, ZombieTDCfgHelper.Const.TowerAttackRange);
        }
    }


    #region 模块

    /// <summary>
    /// 尝试获取模块
    /// </summary>
    /// <param name="t"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public bool TryGetModule<T>(out T t) where T : ModuleBase
    {
        // Returns false when the stored module is not a T, as well as when none is stored.
        if (m_Modules.TryGetValue(typeof(T), out var module))
        {
            t = module as T;
            return t != null;
        }

        t = null;
        return false;
    }

    public T GetModule<T>() where T : ModuleBase
    {
        if (m_Modules.TryGetValue(typeof(T), out var module))
        {
            return module as T;
        }

        return null;
    }

    private async ETTask<T> AddModule<T>() where T : ModuleBase, new()
    {
        // Returns null when the owning object is gone.
        if (gameObject == null) { return null; }
        // The module comes from the object pool and is bound to this device's GameObject before it
        // is stored.
        var module = ObjectPoolKit.Spawn<T>();
        module.SetOwner(gameObject);

        // Modules are keyed by runtime type; a second module of the same type is released and the
        // existing one is used instead.
        if (!m_Modules.ContainsKey(module.GetType()))
        {
            m_Modules.Add(module.GetType(), module);
        }
        else { Debug.Log("重复添加模块"); module.Dispose(); module = (T)m_Modules[typeof(T)]; }

        // Waits until the module reports it is initialised, so callers awaiting AddModule get a
        // ready module.
        await new WaitUntil(() => module.IsInited);
        return module;
    }

    public void RemoveModule<T>() where T : ModuleBase
    {
        // Disposed before removal; a type that is not present is ignored.
        if (m_Modules.ContainsKey(typeof(T)))
        {
            m_Modules[typeof(T)].Dispose();
            m_Modules.Remove(typeof(T));
        }
    }

    #endregion

    /// <summary>
    /// Writes the new level to terrain data, then UpdateData reloads the derived values from it
    /// without granting star rewards.
    /// </summary>
    private void UpgradeDeviceLvlByAdd(int addLv = 1)
    {
        GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(GameEntity.Terrain.CurrentTerrainId, Id, addLv);
        UpdateData();
    }
}
