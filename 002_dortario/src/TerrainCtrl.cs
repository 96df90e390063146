/*
 * Manages one terrain (level) scene: it loads the scene's position data, creates its devices,
 * warehouses, gathering points, employees and event props, then keeps the terrain running.
 * LoadTerrainInfo reads a JSON position file into Positions, which almost every other method then
 * uses for spawn points. It starts coroutines that keep adventurers, monsters and zombies spawning
 * while CurrentTerrainId stays the same. It also counts down two ad-granted buffs through shared
 * pause flags and TerrainData. Event listeners added in InitCtrl react to device builds, ad
 * rewards and manager unlocks, and OnDestroy removes the same six listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Level;
using Newtonsoft.Json;
using UnityEngine;

public class TerrainCtrl : BaseCtrl
{
    /// <summary> 定时器运行间隔 /// </summary>
    private const float m_TickTime = 1f;
    /// <summary>
    /// Employee id used for the ad-granted extra employee; GetEmployeeSpawnPosition also gives it
    /// the first Employee position when no scene code matches.
    /// </summary>
    public const int ADEmployeeId = 2;
    /// <summary>
    /// Bag of adventurer types still to hand out in the current cycle; GetRandomAdventurerType
    /// draws from it and removes each pick, refilling from m_AdventurerTypePool when it runs empty.
    /// </summary>
    private readonly List<AdventurerType> m_CacheSpawnedTypePool = new();
    /// <summary>
    /// Both flags start paused; CheckBuffsRemainingTime or the ad handlers clear them only when the
    /// matching buff has time left.
    /// </summary>
    private bool m_IsPauseADProcessingMultiplierTimer = true;
    private bool m_IsPauseExtraEmployeeTimer = true;

    public bool IsFirstEnter;
    public int CurrentTerrainId { get; private set; }
    public Level.Positions Positions { get; private set; }

    /// <summary>
    /// Cap on undone adventurers for AutoGenerateAdventurer_CO; LoadTerrainInfo clamps it to at
    /// least 1 so spawning is never blocked by a zero config.
    /// </summary>
    public int TotalAdventurerAmount { get; set; } = 1;
    private Coroutine m_AutoGenerateAdventurer { get; set; }
    private Coroutine m_AutoGenerateMonster { get; set; }
    private Coroutine m_AutoGenerateZombie { get; set; }
    private Coroutine m_AutoGenerateZombieBoss { get; set; }
    /// <summary>
    /// Rebuilt by OnDeviceBuild from the terrain's device config, and used to refill
    /// m_CacheSpawnedTypePool.
    /// </summary>
    private AdventurerType[] m_AdventurerTypePool { get; set; }
    /// <summary>
    /// Types of the terrain's default device's product, used as the fallback when adventurer type
    /// selection throws.
    /// </summary>
    private AdventurerType[] m_DefaultAdventurerType { get; set; }
    public bool IsLoaded { get; private set; }
    public ExploreUnlockChest ExploreChest { get; private set; }
    /// <summary>
    /// Terrain ids from 100 up count as activity terrains, e.g. 104 is one and 2 is not.
    /// </summary>
    public bool IsActivityTerrain => CurrentTerrainId >= 100;
    public bool IsMainFirstTerrain => CurrentTerrainId == 1;

    public override void InitCtrl()
    {
        // Behavior trees are switched to manual updates so that Update can tick them only after a
        // terrain has finished loading.
        BehaviorManager.instance.UpdateInterval = UpdateIntervalType.Manual;
        GameEntity.EventCtrl.AddListener("Event_OnDeviceBuild", OnDeviceBuild);
        GameEntity.EventCtrl.AddListener("AD_EmployeeSpeedUp", OnProcessingSpeedUp);
        GameEntity.EventCtrl.AddListener("GetExtraEmployee", OnGetExtraEmployee);
        GameEntity.EventCtrl.AddListener("AD_GoldBubbleAdTrigger", OnGoldBubble);
        GameEntity.EventCtrl.AddListener("Manager_Unlock", OnManagerUnlock);
        GameEntity.EventCtrl.AddListener("AD_ActGoblinShow", OnActGoblin);
    }

    private void Update()
    {
        // IsLoaded is false while a terrain loads or after unload, so behavior trees are not
        // ticked during those times.
        if (!IsLoaded) return;
        BehaviorManager.instance.Tick();
    }

    private void OnDestroy()
    {
        // Spawn coroutines are stopped before the listeners are removed so no spawning continues
        // on a destroyed controller.
        CloseAllCoroutines();

        GameEntity.EventCtrl.RemoveListener("Event_OnDeviceBuild", OnDeviceBuild);
        GameEntity.EventCtrl.RemoveListener("AD_EmployeeSpeedUp", OnProcessingSpeedUp);
        GameEntity.EventCtrl.RemoveListener("GetExtraEmployee", OnGetExtraEmployee);
        GameEntity.EventCtrl.RemoveListener("AD_GoldBubbleAdTrigger", OnGoldBubble);
        GameEntity.EventCtrl.RemoveListener("Manager_Unlock", OnManagerUnlock);
        GameEntity.EventCtrl.RemoveListener("AD_ActGoblinShow", OnActGoblin);
    }

    public async ETTask LoadTerrainInfo(int nowLoadSceneId)
    {
        try
        {
            // IsLoaded stays false for the whole load; the finally block sets it back to true even
            // when loading throws or returns early.
            IsLoaded = false;
            CurrentTerrainId = nowLoadSceneId;

            var terrainCfg = TerrainCfgHelper.GetTerrainCfg(nowLoadSceneId);
            m_DefaultAdventurerType =
                DeviceCfgExtend.AdventurerType(DeviceCfgHelper.GetProductCfgByDeviceId(terrainCfg.DefaultDeviceId))
                    .GetIncludeTypes();

            var level = BytesHelper.ReadFile($"Assets/ResBundles/LevelInfos/{terrainCfg.SceneName}.bytes");
            Positions = JsonConvert.DeserializeObject<Positions>(level);

            // A configured total of 0 or less becomes 1, e.g. 0 gives 1 and 4 stays 4.
            TotalAdventurerAmount = Mathf.Max(1, TerrainCfgHelper.GetTotalAdventureAmount(nowLoadSceneId));

            // Calling with null skips the upgrade branch and only rebuilds m_AdventurerTypePool,
            // which the adventurer coroutine started later relies on.
            OnDeviceBuild(null);
            CheckTerrainIsUseShopUnlockLv();

            // 加载设备位置
            foreach (var (sceneCode, worldPosition) in Positions.Map[PositionsType.Device])
            {
                // Scene codes that map to no device are skipped rather than stopping the load.
                var deviceId = DeviceCfgHelper.GetDeviceIdBySceneCode(sceneCode);
                if (deviceId == null) continue;
                await GameEntity.Device.CreateDevice(deviceId.Value, worldPosition);
                // Each created object is followed by a one-frame wait, spreading creation work
                // over frames.
                await Awaiters.NextFrame;
            }

            //加载仓库
            foreach (var (sceneCode, worldPosition) in Positions.Map[PositionsType.Warehouse])
            {
                // The position comes from the warehouse list at the index given by the scene
                // code's numeric suffix minus one, e.g. a code ending in "_3" uses entry 2, not
                // the loop's own worldPosition.
                await GameEntity.Warehouse.CreateWarehouse(WarehouseCfgHelper.GetWarehouseIdBySceneWorldPositionCode(sceneCode), Positions.Map[PositionsType.Warehouse][int.Parse(sceneCode.Split("_").Last())-1].Item2);
                await Awaiters.NextFrame;
            }
            
            //加载聚集点
            foreach (var (name, worldPosition) in Positions.Map[PositionsType.GatheringPoint])
            {
                // Gathering point objects must be named by their numeric id; on a bad name the
                // load stops here, skipping employees, spawners, timers and the path scan, while
                // finally still marks the terrain loaded.
                if (!int.TryParse(name, out var gatheringPointId))
                {
                    Debug.LogError($"采集点位置GameObject名字不是数字，请打开场景{terrainCfg.SceneName}，修改相关名称为采集点Id，并重新扫描");
                    return;
                }
                await GameEntity.GatheringPoint.CreateGatheringPoint(gatheringPointId, worldPosition);
                await Awaiters.NextFrame;
            }

           
            // Default employees are created first, then every employee configured for the terrain;
            // ids without a matching position are logged and skipped inside
            // CreateEmployeeIfExistPosition.
            var empIds = TerrainCfgHelper.GetDefaultEmployeeIds(CurrentTerrainId);
            foreach (var employeeId in empIds)
            {
                await CreateEmployeeIfExistPosition(employeeId);
            }

            var allEmployees = TerrainCfgHelper.GetAllEmployees(CurrentTerrainId);
            foreach (var employeeId in allEmployees)
            {
                await CreateEmployeeIfExistPosition(employeeId);
            }

            // Employee 30001 is added on terrain 2 only after the Story1_2_2 guide group is
            // complete.
            if (CurrentTerrainId == 2 && GameEntity.DataCtrl.Guide.IsGroupComplete(GuideGroupEnum.Story1_2_2))
            {
                await CreateEmployeeIfExistPosition(30001);
            }

            if (!GameEntity.Terrain.IsActivityTerrain)
            {
                if (GameEntity.Hallowmas.State is HallowmasState.Open or HallowmasState.CloseAndShow ||
                    GameEntity.Statue.IsUnlockStatue())
                {
                    // These props are started without awaiting, so the load goes on while they are
                    // created.
                    CreateStatueInTerrain().Coroutine();
                }
            }

            if (!GameEntity.Terrain.IsActivityTerrain)
            {
                if (GameEntity.Christmas.State is ChristmasState.Open or ChristmasState.CloseAndShow ||
                    GameEntity.Decoration.IsUnlockChristmasTree())
                {
                    CreateDecorationInTerrain().Coroutine();
                }
            }

            if (!GameEntity.Terrain.IsActivityTerrain)
            {
                // Outside activity terrains the offline manager is created when the coach is
                // owned; see CreateOfflineManagerInTerrain.
                CreateOfflineManagerInTerrain().Coroutine();
            }

            //创建经理员工
            if (GameEntity.Terrain.IsActivityTerrain)
            {
                // On activity terrains the employee behind each unlocked manager is created;
                // managers with no config are skipped.
                var unlockedManagers = GameEntity.DataCtrl.Manager.GetUnlockedManagers();
                foreach (var id in unlockedManagers)
                {
                    var managerCfg = ManagerCfgHelper.GetManagerCfg(id);
                    if (managerCfg == null) continue;
                    await CreateEmployeeIfExistPosition(managerCfg.EmployeeId);
                }
            }

            if (GameEntity.Terrain.IsActivityTerrain && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActGoblin))
            {
                // Terrain 104 uses its own goblin variant; both variants use the first ActGoblin
                // position.
                if (CurrentTerrainId == 104)
                {
                    await GameEntity.Character.CreateParacargoBlueSync(Positions.Map[PositionsType.ActGoblin][0].Item2);
                }
                else
                {
                    await GameEntity.Character.CreateActGoblinSync(Positions.Map[PositionsType.ActGoblin][0].Item2);
                }
            }

            // Clearing drops types left over from the previous terrain so the new terrain's first
            // draw refills from its own pool.
            m_CacheSpawnedTypePool.Clear();
            //第一次加载地形时预备刷个一个冒险家
            if (CurrentTerrainId <= 2)
            {
                // On terrains 1 and 2 the bag is seeded with the default device's adventurer type,
                // so the first adventurer spawned is that type before the full pool is used.
                var ty = DeviceCfgHelper
                    .GetDeviceTableCfg(DeviceCfgHelper.GetDeviceCfg(
                        TerrainCfgHelper.GetTerrainCfg(CurrentTerrainId).DefaultDeviceId).DeviceIndex).AdventurerType;
                m_CacheSpawnedTypePool.Add(ty);
            }

            // Terrains 104 to 107 get no adventurer spawner; the monster spawner always starts but
            // ends at once when the terrain lists no monster ids.
            var excludeSpawnTerrainIds = new HashSet<int> { 104, 105, 106, 107 };
            if (!excludeSpawnTerrainIds.Contains(GameEntity.Terrain.CurrentTerrainId))
            {
                m_AutoGenerateAdventurer = StartCoroutine(AutoGenerateAdventurer_CO());
            }

            m_AutoGenerateMonster = StartCoroutine(AutoGenerateMonster_CO());
            if (GameEntity.Terrain.IsActivityTerrain && GameEntity.Terrain.CurrentTerrainId == 104)
            {
                m_AutoGenerateZombie = StartCoroutine(AutoGenerateZombie_CO());
            }

            // Buff countdowns are corrected for offline time before the tick timers are
            // registered, so the first tick sees the adjusted values and pause flags.
            CheckBuffsRemainingTime();

            // Timers are keyed by name and added only once; later terrain loads reuse the existing
            // ones, which read the pause flags and TerrainData on each tick.
            if (!GameEntity.TimerCtrl.ExistTimer("Event_OnADProcessingMultiplier"))
            {
                GameEntity.TimerCtrl.AddTimer("Event_OnADProcessingMultiplier", 1f, -1,
                    ADProcessingMultiplierTimer);
            }

            if (!GameEntity.TimerCtrl.ExistTimer("GetExtraEmployee"))
            {
                GameEntity.TimerCtrl.AddTimer("GetExtraEmployee", 1f, -1, ExtraEmployeeTimer);
            }

            // The pathfinding graph is rescanned only after all objects are placed, so it covers
            // the new layout.
            AstarPath.active.Scan();
        }
        catch (Exception e)
        {
            // Only the exception message is logged; the stack trace is lost.
            Debug.LogError(e.Message);
        }
        finally
        {
            IsLoaded = true;
        }
    }

    /// <summary>
    /// Creates one employee at its configured position, logging and swallowing any exception so
    /// that a single failure does not abort the load loops that call it.
    /// </summary>
    private async ETTask CreateEmployeeIfExistPosition(int employeeId)
    {
        try
        {
            var spawnPos = GetEmployeeSpawnPosition(employeeId);
            if (spawnPos != null)
            {
                await GameEntity.Character.CreateEmployee(spawnPos.Value, employeeId);
                await Awaiters.NextFrame;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// Stops the spawn coroutines and Update's behavior ticking; the named buff timers and event
    /// listeners stay registered.
    /// </summary>
    public void UnloadTerrainInfo()
    {
        IsLoaded = false;
        CloseAllCoroutines();
    }

    //领取本地形的解锁地形奖励
    public void ReceiveUnlockNewTerrainReward()
    {
        // The reward comes from the config of TerrainData.CurrentScene; when that has no config
        // nothing is changed.
        var preTerrainCfg = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
        if (preTerrainCfg == null) return;

        // The received state is recorded before the reward animation plays.
        GameEntity.DataCtrl.TerrainData.SetReceiveCurrTerrainRewardState(true);

        //解锁本地图资源
        GameEntity.FlyAnim.PlayPropFly(preTerrainCfg.unlockRewardIds, Vector3.zero,
            preTerrainCfg.unlockRewardCounts);

        //统计钻石获得
        if (GamePropCfgHelper.HasDiamond(preTerrainCfg.unlockRewardIds, out var index))
        {
            // unlockRewardIds and unlockRewardCounts are parallel arrays; HasDiamond returns the
            // diamond's index, which selects its count for tracking.
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get24,
                preTerrainCfg.unlockRewardCounts[index], "");
        }

        GameEntity.EventCtrl.TriggerEvent("Event_UnlockNewTerrainReward_Receive");
    }

    private void CloseAllCoroutines()
    {
        // Each handle is null until its coroutine has been started once, so only started spawners
        // are stopped.
        if (m_AutoGenerateAdventurer != null) StopCoroutine(m_AutoGenerateAdventurer);
        if (m_AutoGenerateMonster != null) StopCoroutine(m_AutoGenerateMonster);
        if (m_AutoGenerateZombie != null) StopCoroutine(m_AutoGenerateZombie);
        if (m_AutoGenerateZombieBoss != null) StopCoroutine(m_AutoGenerateZombieBoss);
    }

    private IEnumerator AutoGenerateAdventurer_CO()
    {
        // The first AdventurerSpawnPosition is pushed out to the screen edge, except on terrain
        // 103, which spawns at the configured point itself.
        var pos = Positions.Map[PositionsType.AdventurerSpawnPosition][0].Item2;
        if (GameEntity.Terrain.CurrentTerrainId != 103)
        {
            pos = CalculateIntersectionWorldPoint(pos);
        }

        // The coroutine remembers the terrain it started on and exits at the top of the loop once
        // another terrain is loaded.
        var terrainId_CO = CurrentTerrainId;
        while (true)
        {
            if (terrainId_CO != CurrentTerrainId)
            {
                yield break;
            }

            // Waits until fewer adventurers are undone than the limit, which is the debug-panel
            // count when its settings are active and TotalAdventurerAmount otherwise; on terrains
            // 1 and 2 a playing story also holds spawning.
            yield return new WaitUntil(() =>
                (terrainId_CO > 2 || !GameEntity.Story.IsPlayingStory) &&
                GameEntity.Character.GetUndoneAdventuresAmount() <
                (UISucai.isSucai && UISucai.AdventureAndMonsterSettingIsTakeEffect
                    ? UISucai.AdventureCountLimit
                    : TotalAdventurerAmount));

            try
            {
                var type = AdventurerType.None;
                // A preferred type from product preference wins; the random bag is used only when
                // no preference applies.
                if (!TryGetPreferAdventurerType(out type))
                {
                    type = GetRandomAdventurerType();
                }


                // A type that no device can serve is dropped for this round, and the loop waits
                // and draws again, except on terrains 1 and 2, which always spawn.
                if (GameEntity.Device.GetLegalTypes().Contains(type) || CurrentTerrainId <= 2)
                {
                    GameEntity.Character.CreateAdventurer(pos, type).Coroutine();
                }
            }
            catch (Exception e)
            {
                // If type selection throws, an adventurer of a random default-device type is
                // spawned instead so spawning continues.
                GameEntity.Character.CreateAdventurer(pos, m_DefaultAdventurerType.Random()).Coroutine();
                Debug.LogError(e);
            }

            // At most about two spawns per second, plus one frame.
            yield return new WaitForSeconds(0.5f + Time.deltaTime);
        }
    }

    public async ETTask<OrderAdventurer> CreateOrderAdventurer()
    {
        // Uses the same edge-shifted spawn point as the automatic adventurer spawner.
        var pos = Positions.Map[PositionsType.AdventurerSpawnPosition][0].Item2;
        if (GameEntity.Terrain.CurrentTerrainId != 103)
        {
            pos = CalculateIntersectionWorldPoint(pos);
        }

        return await GameEntity.Character.CreateOrderAdventurer(pos);
    }

    public async ETTask<SuperHeroAdventurer> CreateSuperHeroAdventurer(Vector3 spawnPosition)
    {
        // The super hero takes a random type from the default device's product.
        return await GameEntity.Character.CreateSuperHeroAdventurer(spawnPosition,
            m_DefaultAdventurerType.Random());
    }


    private AdventurerType GetRandomAdventurerType()
    {
        // While the debug panel's adventurer and monster settings are active, its own type pool
        // overrides all other rules.
        if (UISucai.isSucai && UISucai.AdventureAndMonsterSettingIsTakeEffect)
        {
            return UISucai.AdventurerTypePool.Random();
        }

        // While devices still have spare usage, types come from the bag so each type in the pool
        // appears once per cycle; e.g. a pool of A, B, C yields the three in some order before A
        // can repeat. When usage is full any currently legal type is picked.
        if (!GameEntity.Device.IsUsageFull())
        {
            if (m_CacheSpawnedTypePool.Count == 0)
            {
                m_CacheSpawnedTypePool.AddRange(m_AdventurerTypePool);
            }

            // An empty terrain pool after refilling falls back to the currently legal types.
            if (m_CacheSpawnedTypePool.Count == 0)
            {
                return GameEntity.Device.GetLegalTypes().Random();
            }

            var am = m_CacheSpawnedTypePool.Random();
            // Remove takes out only the first equal entry, so duplicates in the pool are drawn as
            // many times as they appear.
            m_CacheSpawnedTypePool.Remove(am);
            return am;
        }

        return GameEntity.Device.GetLegalTypes().Random();
    }

    /// <summary>
    /// 规则：  看看是否有经营的商品，根据商品id，看它对应的冒险家类型 随机生成其中一种
    /// 保底： 根据冒险家类型，看看是否有可用冒险家类型的设备，如果在有，生成对应的冒险家，
    ///     若无 走普通的刷冒险家规则
    /// </summary>
    /// <param name="adventurerType"></param>
    /// <returns></returns>
    private bool TryGetPreferAdventurerType(out AdventurerType adventurerType)
    {
        //优先
        adventurerType = AdventurerType.None;

        //活动地形，不出产品偏好冒险家
        if (GameEntity.Terrain.IsActivityTerrain) return false;

        //判断是否启动产品偏好
        if (!GameEntity.ProductPrefer.IsStart()) return false;

        //判断是否有可用  冒险家类型的设备
        var deviceId = GameEntity.DataCtrl.ProductPrefer.GetProductPreferDeviceId();
        // Returns true whenever preference is active on a non-activity terrain; with no usable
        // preferred device it still returns true but with a type from the random bag, so the
        // caller does not draw a second time.
        var deviceData = GameEntity.Device.GetDeviceById(deviceId);
        if (deviceData == null || deviceData.AdventurerTypes == null || deviceData.AdventurerTypes.Length == 0)
        {
            adventurerType = GetRandomAdventurerType();
        }
        else
        {
            adventurerType = deviceData.AdventurerTypes.Random();
        }

        return true;
    }

    /// <summary>
    /// Keeps the point's screen height but moves it to the nearer screen edge and 1.5 world units
    /// beyond it, so adventurers walk in from off screen; e.g. on a 1080-wide screen a point at
    /// screen x 400 goes to the left edge. Without a main camera the point is returned unchanged.
    /// </summary>
    private Vector2 CalculateIntersectionWorldPoint(Vector3 pos)
    {
        if (Camera.main != null)
        {
            var screenPos = Camera.main.WorldToScreenPoint(pos);
            if (screenPos.x < Screen.width * .5f)
            {
                var screenPoint = new Vector2(0, screenPos.y);
                var worldPoint = (Vector2)Camera.main.ScreenToWorldPoint(screenPoint) + Vector2.left * 1.5f;
                return worldPoint;
            }
            else
            {
                var screenPoint = new Vector2(Screen.width, screenPos.y);
                var worldPoint = (Vector2)Camera.main.ScreenToWorldPoint(screenPoint) + Vector2.right * 1.5f;
                return worldPoint;
            }
        }

        // The result is a Vector2, so callers storing it in a Vector3 get z of 0.
        return pos;
    }

    private IEnumerator AutoGenerateMonster_CO()
    {
        // Only the first configured monster id is spawned; an empty list ends the coroutine at
        // once.
        var spawnMonsterIds = TerrainCfgHelper.GetTerrainCfg(CurrentTerrainId).SpawnMonsterIds;
        if (spawnMonsterIds.Length == 0)
            yield break;

        var terrainId_CO = CurrentTerrainId;
        while (true)
        {
            if (terrainId_CO != CurrentTerrainId)
            {
                yield break;
            }

            // The live monster cap is 5, or the debug panel's limit while its settings are active.
            yield return new WaitUntil(() => GameEntity.Character.Monsters.Count <
                                             (UISucai.isSucai && UISucai.AdventureAndMonsterSettingIsTakeEffect
                                                 ? UISucai.MonsterCountLimit
                                                 : 5));

            var monsterId = spawnMonsterIds[0];
            // A non-zero debug panel monster id replaces the configured one.
            if (UISucai.isSucai && UISucai.AdventureAndMonsterSettingIsTakeEffect && UISucai.MonsterId != 0)
                monsterId = UISucai.MonsterId;

            GameEntity.Character.CreateMonster(GetMonsterSpawnPosition(), monsterId)
                .Coroutine();
            // The spawn interval comes from the shared normal config after each monster.
            yield return new WaitForSeconds(NormalCfgHelper.Data.SpawnMonsterInterval);
        }
    }

    //刷僵尸
    private IEnumerator AutoGenerateZombie_CO()
    {
        var terrainId_CO = CurrentTerrainId;
        while (true)
        {
            if (terrainId_CO != CurrentTerrainId)
            {
                yield break;
            }

            // Zombies wait for at least one unlocked device and pause while a boss challenge is
            // running.
            yield return new WaitUntil(() => GameEntity.Device.GetUnlockedDevices().Any());
            yield return new WaitUntil(() => !GameEntity.ZombieTD.IsChallengingBoss);

            // Paths are read again each wave from the Monster points, used as start and end, and
            // the TurningPoint list.
            var startEndPoints = Positions.Map[PositionsType.Monster].Select(item => item.Item2).ToList();
            var turningPoints = Positions.Map[PositionsType.TurningPoint].Select(item => item.Item2).ToList();


            // The current level decides the wait between zombies, so a level change takes effect
            // on the next wave.
            var curLevel = GameEntity.ZombieTD.CurLevel;
            var levelCfg = ZombieTDCfgHelper.GetLevelCfg(curLevel);

            GameEntity.ZombieTD.CreateZombie(startEndPoints, turningPoints).Coroutine();
            yield return Awaiters.NextFrame;
            yield return new WaitForSeconds(levelCfg.CreateInterval);
        }
    }

    /// <summary>
    /// Stores the boss coroutine handle so that CloseAllCoroutines can stop it.
    /// </summary>
    public void AutoGenerateZombieBoss()
    {
        m_AutoGenerateZombieBoss = StartCoroutine(AutoGenerateZombieBoss_CO());
    }

    private IEnumerator AutoGenerateZombieBoss_CO()
    {
        if (CurrentTerrainId != CurrentTerrainId) yield break;

        // The level config is read once, when the boss wave starts.
        var curLevel = GameEntity.ZombieTD.CurLevel;
        var levelCfg = ZombieTDCfgHelper.GetLevelCfg(curLevel);

        var startEndPoints = Positions.Map[PositionsType.Monster].Select(item => item.Item2)
            .ToList();
        var turningPoints = Positions.Map[PositionsType.TurningPoint].Select(item => item.Item2)
            .ToList();


        //boss战前等待3s
        yield return new WaitForSeconds(ZombieTDCfgHelper.Const.BeforeBossBattleWaitTime);

        // One boss is spawned per entry in BossSkinArray, passing its index, with the level's
        // create interval between them.
        for (var i = 0; i < levelCfg.BossSkinArray.Length; i++)
        {
            GameEntity.ZombieTD.CreateZombieBoss(startEndPoints, turningPoints, i).Coroutine();
            yield return new WaitForSeconds(levelCfg.CreateInterval);
        }
    }

    public async ETTask CreateOfflineManagerInTerrain(bool isFirstUnlock = false)
    {
        // Only manager 1003 is handled, and only when the player owns that coach.
        var managerId = 1003;

        if (GameEntity.DataCtrl.Coach.HaveCoachByCoachId(managerId))
        {
            var pos = GetOfflineManagerSpawnPos(managerId);
            await GameEntity.Character.CreateOfflineManager(pos, managerId, isFirstUnlock);
        }
    }

    public async ETTask CreateStatueInTerrain()
    {
        // Terrains without a Statue position skip the statue; otherwise the first one is used.
        if (!Positions.Map.ContainsKey(PositionsType.Statue)) return;
        var pos = Positions.Map[PositionsType.Statue][0].Item2;
        await GameEntity.Statue.CreateStatue(pos);
    }

    public async ETTask CreateDecorationInTerrain()
    {
        // Terrains without a Decoration position skip the tree; otherwise the first one is used.
        if (!Positions.Map.ContainsKey(PositionsType.Decoration)) return;
        var pos = Positions.Map[PositionsType.Decoration][0].Item2;
        await GameEntity.Decoration.CreateChristmasTree(pos);
    }

    public void AddUpgrade(int upgradeId, bool isWatchAd = false)
    {
        // Everything below runs only when TerrainData.AddUpgradeId reports success for this
        // terrain.
        if (GameEntity.DataCtrl.TerrainData.AddUpgradeId(CurrentTerrainId, upgradeId))
        {
            var cfg = TerrainCfgHelper.GetTerrainUpgrade(CurrentTerrainId, upgradeId);
            // The upgrade's two config parameters are sent with its type in the
            // Event_OnTerrainUpgradeAdded event.
            var param = new[] { cfg.Params_1, cfg.Params_2 };

            if (isWatchAd)
            {
                GameEntity.DataCtrl.TerrainData.AddWatchTerrainUpgradeAdCount();
            }

            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.UIBuyUpgrade);

            GameEntity.EventTrackCtrl.Event_trrain_upgrade(cfg.UpgradeId, (int)cfg.Type);
            GameEntity.EventCtrl.TriggerEvent(
                GameEventArgsPool.Args2("Event_OnTerrainUpgradeAdded", cfg.Type, param));
            GameEntity.EventCtrl.TriggerEvent(
                EventArgsPool.Args1("Event_OnTerrainUpgradeAdded_Succ", upgradeId));
            // The upgrade tip appears only outside activity scenes.
            if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
            {
                GameEntity.TipCtrl.UpgradeTip(cfg.GetDesc(), TerrainCfgHelper.GetTerrainUpgradeIconPath(cfg.UpgradeId),
                    600, 700);
            }
        }
    }

    public Vector2? GetEmployeeSpawnPosition(int employeeId)
    {
        // Returns the first Employee position whose code matches the employee's configured scene
        // code.
        var sceneWorldPositionCode = EmployeeCfgHelper.GetSceneWorldPositionCode(employeeId);
        foreach (var ve in Positions.Map[PositionsType.Employee])
        {
            if (ve.Item1 != sceneWorldPositionCode) continue;
            return ve.Item2;
        }

        //旺旺不在地图上设置位置，故用默认值
        if (employeeId == ADEmployeeId)
        {
            // Requires the Employee list to have at least one entry.
            return Positions.Map[PositionsType.Employee][0].Item2;
        }

        Debug.LogError($"员工{employeeId}没有找到对应的位置");
        return null;
    }

    private Vector3 GetOfflineManagerSpawnPos(int managerId)
    {
        // A missing coach config gives a null code, which normally matches no entry.
        var sceneWorldPositionCode = CoachCfgHelper.GetCoachCfg(managerId)?.SceneWorldPositionCode;
        foreach (var ve in Positions.Map[PositionsType.Employee])
        {
            if (ve.Item1 != sceneWorldPositionCode) continue;
            return ve.Item2;
        }

        // With no match the manager is placed at the world origin.
        return new Vector3();
    }

    public Vector2 GetMonsterSpawnPosition()
    {
        // Picks a Monster position at random (Range with ints excludes the upper bound) and adds a
        // random offset of up to one unit; the list must not be empty.
        var list = Positions.Map[PositionsType.Monster];
        var monsterSpawnPositionItem = list[UnityEngine.Random.Range(0, list.Count)];
        return (Vector2)monsterSpawnPositionItem.Item2 + UnityEngine.Random.insideUnitCircle;
    }

    public Vector2 GetMonsterWanderPosition()
    {
        // Picks a uniform random point inside CombatBounds.
        Vector2 Local()
        {
            return new Vector2(UnityEngine.Random.Range(Positions.CombatBounds.min.x, Positions.CombatBounds.max.x),
                UnityEngine.Random.Range(Positions.CombatBounds.min.y, Positions.CombatBounds.max.y));
        }

        // The point is snapped to the nearest node of graph index 1, so wandering targets lie on
        // that graph.
        return (Vector2)AstarPath.active.graphs[1].GetNearest(Local()).position;
    }

    private void CheckBuffsRemainingTime()
    {
        // Stored buff times are reduced by the time spent away; e.g. 300 seconds left and 120
        // offline leave 180 and unpause the timer, while 100 offline and 300 left stay at 200.
        var timeInterval = GameEntity.OfflineIncome.GetTerrainOfflineTimeSec();
        var adProcessingMultiplierRemainingTime =
            GameEntity.DataCtrl.TerrainData.GetProcessingMultiplierRemainingTime();
        adProcessingMultiplierRemainingTime -= (float)timeInterval;
        // When the offline time is zero or less, the processing and extra-employee buffs are set
        // to 0 and their timers stay paused; the profit buff is not reset this way.
        if (timeInterval <= 0.0f)
        {
            adProcessingMultiplierRemainingTime = 0;
        }

        GameEntity.DataCtrl.TerrainData.SetProcessingMultiplierRemainingTime(adProcessingMultiplierRemainingTime);
        m_IsPauseADProcessingMultiplierTimer = adProcessingMultiplierRemainingTime <= 0.0f;
        // The event fires even when the buff is over, so listeners pick up the current state.
        GameEntity.EventCtrl.TriggerEvent("Event_OnADProcessingMultiplier");

        var extraEmployeeRemainingTime = GameEntity.DataCtrl.TerrainData.GetExtraEmployeeRemainingTime();
        extraEmployeeRemainingTime -= (float)timeInterval;
        if (timeInterval <= 0.0f)
        {
            extraEmployeeRemainingTime = 0;
        }

        GameEntity.DataCtrl.TerrainData.SetExtraEmployeeRemainingTime(extraEmployeeRemainingTime);
        m_IsPauseExtraEmployeeTimer = extraEmployeeRemainingTime <= 0.0f;
        // An extra employee buff still running after offline time recreates the ad employee if it
        // is missing.
        if (extraEmployeeRemainingTime > 0.0f && !GameEntity.Character.IsEmployeeExist(ADEmployeeId))
        {
            GameEntity.Character.CreateADEmployee();
        }

        var profitMultiplierRemainingTime = GameEntity.DataCtrl.TerrainData.GetProfitMultiplierRemainingTime();
        profitMultiplierRemainingTime -= (float)timeInterval;
        GameEntity.DataCtrl.TerrainData.SetProfitMultiplierRemainingTime(profitMultiplierRemainingTime);
        Debug.Log("检查Buff剩余时间:" + $"【加速加工】剩余{adProcessingMultiplierRemainingTime}秒" +
                  $"【额外员工】剩余{extraEmployeeRemainingTime}秒" +
                  $"【利润加成】剩余{profitMultiplierRemainingTime}秒");
    }

    public bool NeedRelay()
    {
        return TerrainCfgHelper.GetTerrainCfg(CurrentTerrainId).NeedRelay;
    }

    public void CheckTerrainIsUseShopUnlockLv()
    {
        // Runs at most once per main terrain: the checked flag is set before any other test,
        // including when the terrain has no devices.
        if (IsActivityTerrain) return;
        
        var terrainId = CurrentTerrainId;
        var terrainData = GameEntity.DataCtrl.TerrainData;
        if (terrainData.IsCheckShopLvUnlock(terrainId)) return;
        terrainData.SetIsCheckShopLvUnlock(terrainId);
        var deviceIds = DeviceCfgHelper.GetAllDeviceIdInTerrain(terrainId);
        if (deviceIds == null || deviceIds.Length == 0) return;
        var cfg = DeviceCfgHelper.GetDeviceCfg(deviceIds[0]);
        var customerCfg = GameEntity.DataCtrl.Blueprint.GetLv();
        // Shop level unlock is used when the first device's unlock level is at most 5 above the
        // blueprint level; e.g. 12 against 8 gives true, 12 against 5 gives false.
        terrainData.SetIsUseShopLvUnlock(terrainId, cfg.UnlcokShopLv - customerCfg <= 5);
    }

    private void ADProcessingMultiplierTimer()
    {
        // Called every second by its named timer; it does nothing while paused.
        if (m_IsPauseADProcessingMultiplierTimer) return;

        var remainingTime = GameEntity.DataCtrl.TerrainData.GetProcessingMultiplierRemainingTime();
        // The end event fires on the tick after the time reaches 0; e.g. 2 seconds left goes to 1,
        // then to 0, and the third tick fires the event and pauses.
        if (remainingTime <= 0)
        {
            GameEntity.EventCtrl.TriggerEvent("Event_OnADProcessingMultiplier");
            m_IsPauseADProcessingMultiplierTimer = true;
            return;
        }

        remainingTime -= 1;
        GameEntity.DataCtrl.TerrainData.SetProcessingMultiplierRemainingTime(Mathf.Max(0, remainingTime));
    }

    /// <summary>
    /// Same countdown as ADProcessingMultiplierTimer, but it pauses without firing an event when
    /// time runs out.
    /// </summary>
    private void ExtraEmployeeTimer()
    {
        if (m_IsPauseExtraEmployeeTimer) return;

        var remainingTime = GameEntity.DataCtrl.TerrainData.GetExtraEmployeeRemainingTime();
        if (remainingTime <= 0)
        {
            m_IsPauseExtraEmployeeTimer = true;
            return;
        }

        remainingTime -= 1;
        GameEntity.DataCtrl.TerrainData.SetExtraEmployeeRemainingTime(Mathf.Max(0, remainingTime));
    }

    private void OnDeviceBuild(BaseEventArgs obj)
    {
        // Only int payloads of 10001 or more are handled as built devices; null, as passed during
        // loading, skips straight to the pool rebuild.
        if (obj is EventArgsOne<int> args)
        {
            if (args.param1 >= 10001)
            {
                var cfg = DeviceCfgHelper.GetDeviceCfg(args.param1);
                if (cfg == null)
                {
                    Debug.LogWarning($"找不到设备I为：{args.param1}的配置");
                    return;
                }

                // The early returns here and above leave m_AdventurerTypePool unchanged for that
                // event.
                if (cfg.BindingTerrainUpgradeId == 0 ||
                    !TerrainCfgHelper.IsExistTerrainUpgrade(CurrentTerrainId, cfg.BindingTerrainUpgradeId)) return;
                AddUpgrade(cfg.BindingTerrainUpgradeId);
            }
        }

        //设备构建的
        m_AdventurerTypePool = DeviceCfgHelper.GetAdventurerTypePool(GameEntity.Terrain.CurrentTerrainId).ToArray();
    }

    /// <summary>
    /// 看广告加速加工
    /// </summary>
    private void OnProcessingSpeedUp(BaseEventArgs obj)
    {
        if (obj is not EventArgsTwo<double, double> args) return;

        // param2 is in minutes and becomes seconds, e.g. 3 gives 180; param1 is not used here.
        var remainingTime = (float)args.param2 * 60;
        GameEntity.DataCtrl.TerrainData.SetProcessingMultiplierRemainingTime(remainingTime);
        GameEntity.EventCtrl.TriggerEvent("Event_OnADProcessingMultiplier");
        // Unpausing lets the per-second timer start counting down the new time.
        m_IsPauseADProcessingMultiplierTimer = false;
    }

    /// <summary>
    /// 看广告获得额外员工
    /// </summary>
    private void OnGetExtraEmployee(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<float> args) return;

        // param1 is in minutes, e.g. 1.5 gives 90 seconds.
        var remainingTime = args.param1 * 60;
        GameEntity.DataCtrl.TerrainData.SetExtraEmployeeRemainingTime(remainingTime);
        // The ad employee is created and the timer started together.
        GameEntity.Character.CreateADEmployee();
        m_IsPauseExtraEmployeeTimer = false;
    }

    /// <summary>
    /// 金气泡广告触发
    /// </summary>
    private void OnGoldBubble(BaseEventArgs obj)
    {
        // Without an Investor position the ad does nothing; otherwise the first one is used, with
        // terrain 104 getting its own variant.
        if (Positions.Map.TryGetValue(PositionsType.Investor, out var points))
        {
            Vector3 pos = points[0].Item2;

            if (GameEntity.Terrain.IsActivityTerrain && GameEntity.Terrain.CurrentTerrainId == 104)
            {
                GameEntity.Character.CreateParacargoGoldSync(pos).Coroutine();
            }
            else
            {
                GameEntity.Character.CreateInvestorSync(pos).Coroutine();
            }
        }
    }

    private void OnActGoblin(BaseEventArgs obj)
    {
        // Same placement rule as OnGoldBubble, but uses the ActGoblin position and its variants.
        if (Positions.Map.TryGetValue(PositionsType.ActGoblin, out var points))
        {
            Vector3 pos = points[0].Item2;
            
            if (GameEntity.Terrain.IsActivityTerrain && GameEntity.Terrain.CurrentTerrainId == 104)
            {
                GameEntity.Character.CreateParacargoBlueSync(pos).Coroutine();
            }
            else
            {
                GameEntity.Character.CreateActGoblinSync(pos).Coroutine();
            }
        }
    }

    public bool InCombatArea(Vector3 pos)
    {
        // The position is cast to Vector2, so only its x and y are tested.
        return Positions.CombatBounds.Contains((Vector2)pos);
    }

    private void OnManagerUnlock(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> args) return;
        // Unknown managers are ignored.
        if (ManagerCfgHelper.GetManagerCfg(args.param1) is not { } managerCfg) return;
        var employeeId = managerCfg.EmployeeId;
        var spawnPos = GetEmployeeSpawnPosition(employeeId);
        if (spawnPos == null)
        {
            Debug.LogError($"员工{employeeId}没有找到对应的位置");
            return;
        }

        var managerType = managerCfg.managerType;
        // Manager types 2 and 3 play an unlock effect at the spawn point, and it returns to the
        // pool once it finishes.
        if (managerType == 2  || managerType == 3)
        {
            GameEntity.GameObjectPool.ShowSync<SkeletonAnimationStart>("Assets/ResBundles/Prefabs/Vfx/ManagerShowUp.prefab",
                s =>
                {
                    //真经理解锁特效
                    s.transform.position = spawnPos.Value;
                    s.Play(() => GameEntity.GameObjectPool.Release(s));
                }, null);
        }

        // The manager's employee is created for every manager type.
        GameEntity.Character.CreateEmployee(spawnPos.Value, employeeId).Coroutine();
    }

    public Positions GetPositions()
    {
        return Positions;
    }

    public async ETTask GuideCreateExploreChest()
    {
        ExploreChest =
            await GameEntity.GameObjectPool.Show<ExploreUnlockChest>(
                "Assets/ResBundles/Prefabs/Guide/ExploreUnlockChest.prefab");
        // The guide chest always appears at the same fixed world position.
        ExploreChest.transform.position = new Vector3(-2.87f, 6.1f);
    }

    public void GuideRecycleExploreChest()
    {
        // Release runs only when a chest was created, and then the recycle event fires.
        if (ExploreChest != null)
        {
            GameEntity.GameObjectPool.Release(ExploreChest);
            GameEntity.EventCtrl.TriggerEvent("Event_ExploreChestRecycle");
        }
    }
}
