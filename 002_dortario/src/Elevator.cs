/*
 * Drives a mine elevator that carries ore from mine devices back to an idle point, and keeps its
 * upgrade button up to date. Awake collects the current terrain's mine device ids minus the
 * elevator's own device, caches the mine stop positions and rope renderers, then starts a state
 * machine. In it, Idle waits until any mine has product, GoToNextMine tweens down to the next
 * stop, and CheckLoad and LoadOre take ore up to the free capacity. Back then returns to the idle
 * point, and UnloadOre hands the load on through an event and clears it. Each frame the ropes are
 * stretched to the car's height, while event listeners keep the asynchronously created upgrade
 * button's level, arrow and visibility current.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;

public partial class Elevator : MonoBehaviour
{
    [SerializeField] private Transform      elevator;
    [SerializeField] private SpriteRenderer elevatorBgOre;
    [SerializeField] private Transform      idlePos;
    [SerializeField] private Transform      minePosParent;
    /// <summary>
    /// Local positions of minePosParent's children. The same curMineIndex picks both a stop here
    /// and an id in mineDeviceIds, so the children must be ordered like those ids.
    /// </summary>
    private                  Vector3[]      minePosArray;
    [SerializeField] private Transform      ropeParent;
    private                  SpriteRenderer[] ropes;
    [SerializeField] private SkeletonAnimation spineUnload;

    [SerializeField]          Transform             m_upgradeBtnPos;
    private Act6UpgradeBtn_AutoFollow m_upgradeBtn;
    private Device                       m_device;

    private const string AnimName_Spine     = "start";
    private const float  Rope_Default_Height = 0.75f;

    /// <summary>
    /// The elevator's own device: its Profit is the carrying capacity, and Awake removes it from
    /// the list of mines to visit.
    /// </summary>
    private const int DeviceId = 10035;

    private async ETTask initUpgradeBtn()
    {
        var entity = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<Act6UpgradeBtn_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/Act6UpgradeBtn.prefab",
            m_upgradeBtnPos);
        // Until this assignment m_upgradeBtn is null, which is why the event handlers and
        // updateUpgradeArrow check it first.
        m_upgradeBtn = entity;
        m_upgradeBtn.SetLevel(m_device.Lvl);
        m_upgradeBtn.SetImgBtn("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Btn3_2.png");
        updateUpgradeArrow();
    }

    private void Awake()
    {
        m_device = GetComponent<Device>();
        GameEntity.EventCtrl.AddListener("Event_OnDeviceUpgradeLvl", onDeviceUpgradeLevl);
        GameEntity.EventCtrl.AddListener("Event_Currency_Change", onCurrencyChange);
        GameEntity.EventCtrl.AddListener("Event_OnOpenUpgradeWindow", onOpenUpgradeWindow);
        GameEntity.EventCtrl.AddListener("Event_OnCloseUpgradeWindow", onCloseUpgradeWindow);
        // The mine list must be filled before the state machine starts, because Idle's update
        // scans it immediately.
        mineDeviceIds = DeviceCfgHelper.GetAllDeviceIdInTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene).ToList();
        mineDeviceIds.Remove(DeviceId);
        InitMinePos();
        InitRope();
        InitFsm();
        StartFsm();
    }

    private int CurDeviceId => mineDeviceIds[curMineIndex];

    private double Capacity => GameEntity.Device.GetDeviceById(DeviceId).Profit;

    /// <summary>
    /// Load fractions that pick the ore sprite stage in UpdateElevatorOre.
    /// </summary>
    private readonly double[] loadPhase = { 0.25f, 0.5f, 0.75f };
    private double _curLoad;

    private double CurLoad
    {
        get => _curLoad;
        // Only a real change refreshes the ore sprite, so assigning the same value again does
        // nothing visible.
        set
        {
            if (value != _curLoad)
            {
                _curLoad = value;
                UpdateElevatorOre();
            }
        }
    }

    private double FreeCapacity => Capacity - CurLoad;


    private void Start()
    {
        // Runs fire-and-forget, so Awake's state machine may already be moving before the upgrade
        // button exists.
        InitAsync().Coroutine();
    }

    private async ETTask InitAsync()
    {
        await initUpgradeBtn();
        checkNeedUpgradeElevator();
    }

    private void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("Event_OnDeviceUpgradeLvl", onDeviceUpgradeLevl);
        GameEntity.EventCtrl.RemoveListener("Event_Currency_Change", onCurrencyChange);
        GameEntity.EventCtrl.RemoveListener("Event_OnOpenUpgradeWindow", onOpenUpgradeWindow);
        GameEntity.EventCtrl.RemoveListener("Event_OnCloseUpgradeWindow", onCloseUpgradeWindow);
        // Listener removal mirrors the four registrations in Awake, with the same handlers.
        EndFsm();
    }

    private void InitMinePos()
    {
        var childCount = minePosParent.childCount;
        minePosArray = new Vector3[childCount];
        for (int i = 0; i < childCount; i++)
        {
            minePosArray[i] = minePosParent.GetChild(i).transform.localPosition;
        }
    }

    private void InitRope()
    {
        ropes = new SpriteRenderer[ropeParent.childCount];
        int index = 0;
        foreach (Transform child in ropeParent)
        {
            ropes[index++] = child.GetComponent<SpriteRenderer>();
        }
    }

    private void Update()
    {
        UpdateRopeHeight();
    }

    private void UpdateRopeHeight()
    {
        // The rope spans from the idle point down to the car plus a fixed overhang. For example,
        // idle y 5 and car y 2 give 3 + 0.75 = 3.75.
        var height = idlePos.transform.position.y - elevator.transform.position.y + Rope_Default_Height;
        foreach (var rope in ropes)
        {
            rope.size = new Vector2(rope.size.x, height);
        }
    }

    private void UpdateElevatorOre()
    {
        // An empty car shows no ore sprite at all.
        if (CurLoad == 0)
        {
            elevatorBgOre.sprite = null;
            return;
        }

        // Stage chosen from load/capacity: 0.25 gives 1, 0.3 gives 2 (first threshold it does not
        // exceed is 0.5), 0.8 matches no threshold and keeps 3, and 1 or more gives 4.
        var part = 1;
        var process = CurLoad / Capacity;
        if (process >= 1)
        {
            part = 4;
        }
        else
        {
            part = 3;
            for (var index = 0; index < loadPhase.Length; index++)
            {
                if (process <= loadPhase[index])
                {
                    part = index + 1;
                    break;
                }
            }
        }

        var iconPath = $"Assets/ResBundles/UITextures/ActivityTerrain/Activity_6/huangj{part}.png";
        elevatorBgOre.SetSpritePath(iconPath);
    }

    private void updateUpgradeArrow()
    {
        if (m_upgradeBtn == null) return;
        // At max level the arrow is hidden regardless of coins.
        if (GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, m_device.Id) ==
            m_device.MaxLvl)
        {
            m_upgradeBtn.SetShowArrow(false);
            return;
        }

        // Otherwise the arrow shows whenever the player's coins cover the device's current upgrade
        // cost.
        m_upgradeBtn.SetShowArrow(
            GameEntity.BackpackCtrl.CheckCountIsEnough(
                GamePropCfgHelper.GetPropIDByCurrencyEnum(CurrencyEnum.Coin), m_device.Cost));
    }

    private void onDeviceUpgradeLevl(BaseEventArgs args)
    {
        var arg = args as EventArgsOne<int>;
        if (arg == null) return;
        // Events carry a device id; only this elevator's own device is handled here.
        if (arg.param1 == m_device.Id && m_upgradeBtn != null)
        {
            var lvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, m_device.Id);
            m_upgradeBtn.SetLevel(lvl);
            updateUpgradeArrow();
            checkNeedUpgradeElevator();
        }
    }

    private void onCurrencyChange(BaseEventArgs args)
    {
        updateUpgradeArrow();
    }


    private void onOpenUpgradeWindow(BaseEventArgs args)
    {
        var arg = args as EventArgsOne<int>;
        if (arg == null) return;
        if (arg.param1 == m_device.Id && m_upgradeBtn != null)
        {
            m_upgradeBtn.gameObject.SetActive(false);
        }
    }

    private void onCloseUpgradeWindow(BaseEventArgs args)
    {
        var arg = args as EventArgsOne<int>;
        if (arg == null) return;
        if (arg.param1 == m_device.Id && m_upgradeBtn != null)
        {
            m_upgradeBtn.gameObject.SetActive(true);
        }
    }

    private void checkNeedUpgradeElevator()
    {
        // Non-profit devices are excluded from the production rate the elevator is compared
        // against.
        var unlockedDevices = GameEntity.Device.GetUnlockedDevices().Where((device => device.Type != DeviceType.NonProfit)).ToList();
        // Factory output rate: the sum of Profit per ProcessingDuration over the counted unlocked
        // devices.
        var rateFactory = unlockedDevices.Sum((device => device.Profit / device.ProcessingDuration));

        float mineSpacing = 3.6f;
        // Estimated elevator throughput: capacity over the travel time across all counted devices
        // at the configured speed, halved. For example, capacity 100, 4 devices and speed 2 give
        // 100 / 7.2 / 2 ≈ 6.9. The upgrade hint shows when this falls below the factory rate.
        var rateElevator = Capacity / (mineSpacing * unlockedDevices.Count / NormalCfgHelper.GetElevatorDeviceSpeed) / 2;
        m_upgradeBtn.SetShowElevatorBtn(rateElevator < rateFactory);
    }
}

public partial class Elevator
{
    public enum ElevatorState
    {
        Idle,
        GoToNextMine,
        CheckLoad,
        LoadOre,
        Back,
        UnloadOre
    }

    private List<int> mineDeviceIds;
    private int curMineIndex;

    private Dortario.Framework.FSM<ElevatorState> fsm;

    private void InitFsm()
    {
        fsm = GameEntity.FsmCtrl.CreateFSM<ElevatorState>("Activity6Elevator");

        fsm.AddState(new FsmState<ElevatorState>(ElevatorState.Idle)
            .OnEnter(OnEnter_Idle)
            .OnUpdate(OnUpdate_Idle));
        fsm.AddState(new FsmState<ElevatorState>(ElevatorState.GoToNextMine)
            .OnEnter(OnEnter_GoToNextMine));
        fsm.AddState(new FsmState<ElevatorState>(ElevatorState.CheckLoad)
            .OnEnter(OnEnter_CheckLoad));
        fsm.AddState(new FsmState<ElevatorState>(ElevatorState.LoadOre)
            .OnEnter(OnEnter_LoadOre));
        fsm.AddState(new FsmState<ElevatorState>(ElevatorState.Back)
            .OnEnter(OnEnter_Back));
        fsm.AddState(new FsmState<ElevatorState>(ElevatorState.UnloadOre)
            .OnEnter(OnEnter_UnloadOre));
    }

    private void StartFsm() { fsm.StartFsm(ElevatorState.Idle, true); }

    private void EndFsm() { fsm.EndFsm(); }

    private void OnEnter_Idle()
    {
        // Reset to -1 so the first GoToNextMine increment lands on stop 0.
        curMineIndex = -1;
    }

    private void OnUpdate_Idle()
    {
        if (CheckAnyMineLoadable())
            fsm.SetState(ElevatorState.GoToNextMine);
    }

    private void OnEnter_GoToNextMine()
    {
        curMineIndex++;
        // SetSpeedBased makes the second argument a speed rather than a duration, so the travel
        // time grows with distance. CheckLoad runs only when the tween completes.
        elevator.DOLocalMoveY(minePosArray[curMineIndex].y, NormalCfgHelper.GetElevatorDeviceSpeed).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() => { fsm.SetState(ElevatorState.CheckLoad); });
    }

    private void OnEnter_CheckLoad()
    {
        // A mine without product is skipped, and the car either continues downward or returns if
        // no further unlocked mine exists.
        if (GameEntity.Device.GetDeviceById(CurDeviceId).GetModule<AutonomyModule>().HasProduct)
        {
            fsm.SetState(ElevatorState.LoadOre);
        }
        else
        {
            if (IsLastUnlockDevice())
            {
                fsm.SetState(ElevatorState.Back);
            }
            else
            {
                fsm.SetState(ElevatorState.GoToNextMine);
            }
        }
    }

    private void OnEnter_LoadOre()
    {
        LoadOre().Coroutine();
    }

    private async ETTask LoadOre()
    {
        // Ore is taken from the device's AutonomyModule, whose Price is treated as its stored ore
        // amount.
        var device = GameEntity.Device.GetDeviceById(CurDeviceId);
        var autoModel = device.GetModule<AutonomyModule>();
        if (autoModel == null) return;
        // Listeners get the device id right away, and the actual transfer happens after the
        // half-second wait.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActivityTerrain6_LoadOre", CurDeviceId));
        await new WaitForSeconds(0.5f);
        if (autoModel == null) return;
        var price = autoModel.Price;
        var currencCap = System.Math.Min(FreeCapacity, price); //所有可运输矿石量
        // The mine keeps whatever did not fit. For example, free capacity 30 and price 50 load 30
        // and leave 20, which fills the car and sends it Back.
        autoModel.ChangePrice(price - currencCap);
        CurLoad += currencCap;
        NextStepAfterLoad();
    }

    private void NextStepAfterLoad()
    {
        // Return when full or when the next mine is locked or absent, otherwise descend to the
        // next stop.
        if (FreeCapacity <= 0 || IsLastUnlockDevice())
        {
            fsm.SetState(ElevatorState.Back);
        }
        else
        {
            fsm.SetState(ElevatorState.GoToNextMine);
        }
    }

    private void OnEnter_Back()
    {
        elevator.DOMoveY(idlePos.transform.position.y, NormalCfgHelper.GetElevatorDeviceSpeed).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() => { fsm.SetState(ElevatorState.UnloadOre); });
        // The upgrade hint is re-evaluated on every return trip, since unlocked devices may have
        // changed.
        checkNeedUpgradeElevator();
    }

    private void OnEnter_UnloadOre()
    {
        UnloadOre().Coroutine();
    }

    private async ETTask UnloadOre()
    {
        // The animation stops itself on completion, but the handover below waits only a fixed half
        // second, not for the animation.
        spineUnload.Play(AnimName_Spine, 0, false).OnComplete((_) => { spineUnload.Stop(); });
        await new WaitForSeconds(0.5f);
        // The whole load is passed on through the event before CurLoad is cleared, which also
        // clears the ore sprite.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActivityTerrain6_PipeTransferOre", CurLoad));
        CurLoad = 0;
        fsm.SetState(ElevatorState.Idle);
    }

    private bool CheckAnyMineLoadable()
    {
        // Ids without a device or without an AutonomyModule are skipped rather than failing.
        foreach (var id in mineDeviceIds)
        {
            if (GameEntity.Device.TryGetDeviceById(id, out var device))
            {
                if (device.TryGetModule<AutonomyModule>(out var module))
                {
                    if (module.HasProduct) return true;
                }
            }
        }

        return false;
    }

    private bool IsLastUnlockDevice()
    {
        // The bottom of the list always ends the descent.
        if (curMineIndex == mineDeviceIds.Count - 1)
        {
            return true;
        }

        // Mines are visited in list order, so a locked next mine ends the trip even if later ones
        // are unlocked.
        var nextNeedUnlockId = mineDeviceIds[curMineIndex + 1];
        if (GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, nextNeedUnlockId))
        {
            return false;
        }

        return true;
    }
}
