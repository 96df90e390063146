/*
 * Drives the product-order cycle through a four-state machine (None, WaitAccept, InProgress, CD).
 * The current state is saved through the order data service, so a restart resumes where it
 * stopped. In WaitAccept, a one-second timer rebuilds the three offered orders when they are due.
 * Accepting an order keeps only that order, plays its reward fly and spawns the customer NPC for
 * its device. Progress reports move to CD once the needed count is reached, and leaving CD builds
 * a fresh order set before WaitAccept. Every transition goes through SetOrderState, which writes
 * the state, switches the machine and fires a change event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Dortario.Game.Order;

public class OrderCtrl : BaseCtrl
{
    private bool _isOrderEntranceHasRedDot;
    /// <summary>
    /// The change event fires only when the value actually flips, so setting the same value again
    /// stays silent.
    /// </summary>
    public bool IsOrderEntranceHasRedDot
    {
        get => _isOrderEntranceHasRedDot;
        set
        {
            if (_isOrderEntranceHasRedDot == value)
                return;

            _isOrderEntranceHasRedDot = value;
            GameEntity.EventCtrl.TriggerEvent("Order_Entrance_RedDot_Change");
        }
    }

    public bool IsSystemOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ProductOrder);

    /// <summary>
    /// Three order slots per refresh. The top-profit device pick asks for one fewer, so normal and
    /// special orders draw from at most two devices.
    /// </summary>
    private const int ORDER_COUNT = 3;

    private OrderAdventurer orderAdventurer;
    public bool IsOrderAdventurerWaitToCreate { get; private set; }
    /// <summary>
    /// Reads None while no adventurer reference is held, e.g. before creation finishes or after
    /// leaving InProgress.
    /// </summary>
    public AdventurerState OrderAdventurerState => orderAdventurer?.AdventurerState ?? AdventurerState.None;

    // 本次产出最高的2台设备 ids
    private int[] highestProfitDeviceIds;

    // 订单状态机
    private FSM<OrderState> fsm;

    /// <summary>
    /// Read from saved data, so InitFsm starts the machine in whatever state was stored last.
    /// </summary>
    private OrderState curOrderState => GameEntity.DataCtrl.Order.CurOrderState;

    // TimerKeys
    private const string TK_TryRefreshOrder = "TryRefreshOrder";

    /// <summary>
    /// Does nothing while the order system is locked, so fsm stays null until UnlockOrder calls
    /// this again.
    /// </summary>
    public override void InitCtrl()
    {
        if (!IsSystemOpen)
            return;

        InitFsm();
    }

    public void UnlockOrder()
    {
        // 锁 -> 解锁
        InitCtrl(); // 初始化三路订单 + 进入订单状态机
        // InitCtrl starts the machine in the stored state, then this forces WaitAccept so the
        // one-second refresh timer begins.
        SetOrderState(OrderState.WaitAccept);
    }

    // 指定第一个出现的特殊订单 id
    public int GuidingSpecialOrderId
    {
        get; 
        private set;
    }
    // Guide调用
    // 指定某个特殊订单
    public void StartOrderGuide(int specialOrderID)
    {
        GuidingSpecialOrderId = specialOrderID;
    }

    #region 订单生成

    private const string TK_TryEndCD = "TryEndCD";
    
    // bool是否VIP保底刷新
    private bool isRefreshWithVIPGuarantee = false;

    /// <summary>
    /// Runs every second while in WaitAccept; only rebuilds orders once the auto-refresh interval
    /// has passed, or at once for an empty list (none were made while the terrain's first device
    /// lacked the level orders need), and never before that device has it.
    /// </summary>
    void TryAutoRefreshOrder()
    {
        // Returns unless orders are unlocked and either the interval has passed or the list is
        // empty, so an empty list refreshes on the very next tick.
        if (!OrderCfgHelper.IsOrderUnlock() || (!IsTriggerOrderRefresh() && GameEntity.DataCtrl.Order.GetOrders().Count != 0))
            return;
        RefreshOrder();
        IsOrderEntranceHasRedDot = true;    // 订单刷新有红点
    }

    bool IsTriggerOrderRefresh()
    {
        DateTime refreshTime = GameEntity.DataCtrl.Order.GetOrderRefreshStartTime();
        var nextRefreshTime = refreshTime.AddMinutes(OrderCfgHelper.Const.OrderAutoRefreshMinutes);
        // Example: a refresh at time T with a 30-minute interval keeps this false until the clock
        // reaches T plus 30 minutes.
        return GameEntity.DateTime.Now >= nextRefreshTime;
    }

    void RefreshOrder(bool isVIPGuarantee=false)
    {
        #region Data ready   

        // Until the terrain's first device has the level orders need, none are offered (an
        // accepted order left in the list included); from then on its devices are unlocked.
        if (!OrderCfgHelper.IsOrderUnlock())
        {
            // Clearing here also drops an order left in the list, so GetOrders stays empty until
            // the first device is ready.
            GameEntity.DataCtrl.Order.ClearOrders();
            return;
        }
        // 高利润前2
        if (!isVIPGuarantee)
            isVIPGuarantee = OrderCfgHelper.Const.VIPOrderRefreshProbability > RandomUtils.GetRandom(0, 100);
        // Past the check above the first device is unlocked, so these are the current terrain's
        // device ids.
        var tmpHighestProfitDeviceIds = GetHighestProfitDeviceIds(ORDER_COUNT - 1);
        // An empty result keeps the ids from the previous refresh instead of overwriting them,
        // since the order builders index into this array.
        if (tmpHighestProfitDeviceIds.Length != 0)
            highestProfitDeviceIds = tmpHighestProfitDeviceIds;
        var lastUnlockDeviceId = DeviceCfgHelper.GetLastUnlockedDeviceID(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene);
        var needShopLv = 0;
        var cfg = DeviceCfgHelper.GetDeviceCfg(lastUnlockDeviceId);
        // Orders need one shop level above the last unlocked device's unlock level, e.g.
        // UnlcokShopLv 4 gives 5. With no config it stays 0.
        if(cfg != null)
            needShopLv = cfg.UnlcokShopLv+1;
        List<OrderType> orderList = new List<OrderType>();
        // The VIP roll above succeeds when the configured probability beats a random number in
        // 0..100, e.g. 30 against a roll of 25. Even a guaranteed refresh makes only the third
        // slot VIP, and only while today's VIP acceptances stay under the daily cap.
        if (isVIPGuarantee && GameEntity.DataCtrl.Order.GetAllCompletedVipOrderCount() < OrderCfgHelper.GetAllVipOrderMaxCountPerDayWithSystem())
        {
            orderList.Add(OrderType.Normal);
            orderList.Add(OrderType.Normal);
            orderList.Add(OrderType.Vip);
        }
        else
        {
            orderList.Add(OrderType.Normal);
            orderList.Add(OrderType.Normal);
            orderList.Add(OrderType.Normal);
        }

        // 检查是否可以显示特殊订单，有的话，把第一个普通订单替换掉
        for (int i = 0; i < orderList.Count; i++)
        {
            // 只覆盖普通订单，不覆盖VIP订单
            if (orderList[i] == OrderType.Normal )
            {
                // 按概率出现 并且 特殊订单数量没有超过当日上限 
                if (OrderCfgHelper.Const.Normal2SpecialOrderProbability > RandomUtils.GetRandom(0, 100)
                    && GameEntity.DataCtrl.Order.GetAllCompletedSpecialOrderCount() < OrderCfgHelper.GetAllSpecialOrderMaxCountPerDayWithSystem())
                {
                    // Each normal slot rolls in turn and the first success becomes special, so one
                    // refresh holds at most one special order and the VIP slot is never replaced.
                    orderList[i] = OrderType.Special;
                    break;
                }
            }
        }

        #endregion

        SingleOrderData[] orders = new SingleOrderData[ORDER_COUNT];
        // Slot index i also selects the i-th level-limit probability, so each slot has its own
        // chance of ignoring the shop level requirement.
        for (int i = 0; i < orderList.Count; i++)
        {
            var ot = orderList[i];
            if(ot == OrderType.Normal)
                orders[i] = GetRandomNormalOrder(highestProfitDeviceIds, OrderCfgHelper.Const.NormalOrderExistLvLimitProbabilitys[i], needShopLv);
            else if(ot == OrderType.Vip)
                orders[i] = GetRandomVipOrder(lastUnlockDeviceId, needShopLv);
            else if (ot == OrderType.Special)
                orders[i] = GetSpecialOrder(highestProfitDeviceIds, OrderCfgHelper.Const.NormalOrderExistLvLimitProbabilitys[i], needShopLv);
            else
                UnityEngine.Debug.LogError("请补充逻辑");
        }
        // Overwrites all stored orders and restarts the auto-refresh interval from now.
        GameEntity.DataCtrl.Order.SetOrders(orders);
        GameEntity.DataCtrl.Order.SetOrderRefreshStartTime(GameEntity.DateTime.Now);
    }

    /// <summary>
    /// Unlocked devices of the current terrain, sorted by profit descending and cut to needNum.
    /// Returns an empty array when the terrain has no devices or none is unlocked.
    /// </summary>
    private int[] GetHighestProfitDeviceIds(int needNum)
    {
        var curTerrainId = GameEntity.DataCtrl.TerrainData.CurrentTerrainScene;
        var deviceIds = DeviceCfgHelper.GetAllDeviceIdInTerrain(curTerrainId);
        if (deviceIds == null || deviceIds.Length == 0)
            return new int[0];
        // 按产量排列，选出产量最高的2台设备，返回设备ids
        var result = deviceIds
            .Where(deviceId => GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(curTerrainId, deviceId))
            .OrderByDescending(deviceId => DeviceCfgHelper.GetDeviceProfitByTerrainId(deviceId, curTerrainId)).ToArray();
        // Example: five unlocked devices and needNum 2 return the two most profitable; with only
        // one unlocked, that single id comes back.
        if (result.Length > needNum)
        {
            var r = new int[needNum];
            Array.Copy( result, r, needNum);
            return r;
        }

        return result;
    }

    SingleOrderData GetSpecialOrder(int[] deviceIds, float hasLvLimitProbability, int needShopLv)
    {
        // Built like a normal order except that Factor is 0 and a special config id is attached,
        // so its reward comes from that config rather than from device profit.
        var result = new SingleOrderData
        {
            DeviceID = deviceIds[RandomUtils.GetRandom(0, deviceIds.Length)],
            ProductGetNum = 0,
            ProductNeedNum = RandomUtils.GetRandom(OrderCfgHelper.Const.ProductNumRange[0], OrderCfgHelper.Const.ProductNumRange[1] + 1),
            Factor = 0,
            OrderType = OrderType.Special,
            RoleID = OrderCfgHelper.GetRandomRole(),
            IsIgnoreLvLimit = !(hasLvLimitProbability > RandomUtils.GetRandom(0, 100)), // 概率无视等级限制
            NeedShopLv = needShopLv,
            SpecialOrderID = GameEntity.DataCtrl.Order.FindRandomAvailableSpecialOrderWithSystem(),
        };
        return result;
    }

    /// <summary>
    /// IsIgnoreLvLimit is true only when the roll fails, so the slot probability is the chance of
    /// keeping the level limit: 70 means about seven in ten orders carry it.
    /// </summary>
    SingleOrderData GetRandomNormalOrder(int[] deviceIds, float hasLvLimitProbability, int needShopLv)
    {
        var result = new SingleOrderData
        {
            DeviceID = deviceIds[RandomUtils.GetRandom(0, deviceIds.Length)],
            ProductGetNum = 0,
            ProductNeedNum = RandomUtils.GetRandom(OrderCfgHelper.Const.ProductNumRange[0],
                OrderCfgHelper.Const.ProductNumRange[1] + 1),
            Factor = RandomUtils.GetRandom(OrderCfgHelper.Const.SingleProductMinuteIncomeRange[0],
                OrderCfgHelper.Const.SingleProductMinuteIncomeRange[1]),
            OrderType = OrderType.Normal,
            RoleID = OrderCfgHelper.GetRandomRole(),
            IsIgnoreLvLimit = !(hasLvLimitProbability > RandomUtils.GetRandom(0,100)), // 概率无视等级限制
            NeedShopLv = needShopLv
        };
        return result;
    }

    /// <summary>
    /// A VIP order targets the last unlocked device instead of a top-profit one and always keeps
    /// the level limit.
    /// </summary>
    SingleOrderData GetRandomVipOrder(int deviceID, int needShopLv)
    {
        var result = new SingleOrderData
        {
            DeviceID = deviceID,
            ProductGetNum = 0,
            ProductNeedNum = RandomUtils.GetRandom(OrderCfgHelper.Const.ProductNumRange[0], OrderCfgHelper.Const.ProductNumRange[1] + 1),
            Factor = 0,
            OrderType = OrderType.Vip,
            RoleID = OrderCfgHelper.GetRandomRole(),
            IsIgnoreLvLimit = false,
            NeedShopLv = needShopLv,

            VipOrderID = GameEntity.DataCtrl.Order.FindRandomAvailableVipOrderWithSystem(),
        };
        return result;
    }

    public void AcceptOrder(SingleOrderData order, double scale = 1)
    {
        // The reward is computed and saved first, so GetOrderReward reads SavedRewardNum already
        // scaled, e.g. a reward of 200 with scale 2 saves 400.
        order.SaveRewardNum(scale); // 计算并保存奖励数量
        // The data layer keeps only this order, at slot 0, which later progress and completion
        // checks read.
        GameEntity.DataCtrl.Order.AcceptOrder(order);
        GetOrderReward(order);
        // Entering InProgress tries to spawn the customer NPC for the order's device.
        SetOrderState(OrderState.InProgress);
        order.GetRewardID();

        var orderType1 = order.OrderType;
        if (orderType1 == OrderType.Vip)
        {
            // Daily VIP and special counts grow when an order is accepted, not when it is
            // completed. The next refresh checks these counts against the daily caps.
            GameEntity.DataCtrl.Order.AddTodayCompletedVipOrderCount(order.VipOrderID); // VIP订单计数器
        }
        else if (orderType1 == OrderType.Special)
        {
            GameEntity.DataCtrl.Order.AddTodayCompletedSpecialOrderCount(order.SpecialOrderID);
        }
    }

    void GetOrderReward(SingleOrderData order)
    {
        var id = (PropsIdEnum)order.GetRewardID();
        double num = order.SavedRewardNum;
        GameEntity.FlyAnim.PlayPropFly(id, InputUtility.PointerUIWorldPos, num);
    }

    public void RejectOrder()
    {
        // 进入冷却CD
        EnterCD();
    }
    // 增加订单完成度
    public void AddOrderProgress(int num = 1)
    {
        // 更新数据层
        GameEntity.DataCtrl.Order.AddOrderProgress(num);
        // 冲突的优先级：订单完成 >= 订单进度增加
        if(TryCompleteOrder() == false)
        {
            GameEntity.EventCtrl.TriggerEvent("Order_Progress_Change");
        }
    }

    // true：订单完成
    bool TryCompleteOrder()
    {
        // 获取order
        var order = GameEntity.DataCtrl.Order.GetInProgressOrder();
        // Returns false when no order is stored, so progress before any acceptance never triggers
        // completion.
        if (order == null)
            return false;
        // 达成目标数量，订单完成
        var isComplete = order.ProductGetNum >= order.ProductNeedNum;
        // Completion moves straight to CD, and the caller then skips the progress event.
        if (isComplete)
            EnterCD();
        return isComplete;
    }

    public void EnterCD()
    {
        // The CD start time is stored before the state switch so the countdown read by TryEndCD
        // starts from this moment.
        GameEntity.DataCtrl.Order.SetOrderCDStartTime(GameEntity.DateTime.Now);
        SetOrderState(OrderState.CD);
    }
    void TryEndCD()
    {
        // Each tick with seconds left only fires the countdown event. The first tick at zero ends
        // the CD as a normal refresh without a VIP guarantee.
        if (OrderCfgHelper.GetCDLeftSeconds() > 0)
        {
            // 通知“冷却倒计时有更新”
            GameEntity.EventCtrl.TriggerEvent("Order_CD_TimerTick");
            return;
        }

        // 进入下一状态
        EndCD();    // 默认普通订单结束冷却
    }
    public void EndCD(bool isVIPGuarantee = false)
    {
        // 保存保底VIP刷新的bool
        isRefreshWithVIPGuarantee = isVIPGuarantee;
        // The flag must be set before the state change, because leaving CD rebuilds orders using
        // it and entering WaitAccept clears it again.
        SetOrderState(OrderState.WaitAccept);
    }

    #endregion

    public void Dispose()
    {
        // Only drops the adventurer reference; timers and the state machine are left as they are.
        orderAdventurer = null;
    }

    #region 新领域逻辑：刷新订单
    public void EnterNewTerrainResetState()
    {
        if (!IsSystemOpen)
            return;

        // Skipped while the machine was never built, since EnterCD switches its state.
        if (fsm == null)
            return;

        // Forcing CD discards the current order. When the CD ends, leaving it rebuilds orders from
        // the new terrain's devices.
        EnterCD();
    }

    public void TryCreateOrderAdventurer()
    {
        // At most one adventurer exists per order; the reference is cleared when InProgress is
        // left.
        if (orderAdventurer != null)
            return;

        if (!GameEntity.Terrain.IsLoaded)
            return;

        var order = GameEntity.DataCtrl.Order.GetInProgressOrder();
        // The device is looked up in the loaded terrain; if it is not there, the order is dropped
        // into CD.
        var device = GameEntity.Device.GetDeviceById(order.DeviceID);
        if (device == null)
        {
            EnterCD();
            return;
        }

        // 设备没有空闲工位时，等交易完成后再创建
        if (device.Type == DeviceType.Usage && !device.HasAnyEmptyWorkingPlace())
        {
            // A Usage device without a free working place defers creation. OrderEventCenter
            // retries after the next completed transaction while this flag is set.
            IsOrderAdventurerWaitToCreate = true;
            return;
        }

        CreateOrderAdventurerAsync().Coroutine();
    }

    private async ETTask CreateOrderAdventurerAsync()
    {
        // Cleared before awaiting, so a transaction completing during creation does not start a
        // second attempt through the event handler.
        IsOrderAdventurerWaitToCreate = false;
        // create NPC
        orderAdventurer = await GameEntity.Terrain.CreateOrderAdventurer();
    }

    #endregion

    #region 订单状态机

    private void InitFsm()
    {
        fsm = GameEntity.FsmCtrl.CreateFSM<OrderState>(nameof(OrderCtrl));
        fsm.AddState(new FsmState<OrderState>(OrderState.None).OnEnter(OnEnter_None));
        fsm.AddState(new FsmState<OrderState>(OrderState.WaitAccept).OnEnter(OnEnter_WaitAccept).OnLeave(OnLeave_WaitAccept));
        fsm.AddState(new FsmState<OrderState>(OrderState.InProgress).OnEnter(OnEnter_InProgress).OnLeave(OnLeave_InProgress));
        fsm.AddState(new FsmState<OrderState>(OrderState.CD).OnEnter(OnEnter_CD).OnLeave(OnLeave_CD));
        // The machine starts in the saved state, so a saved CD or InProgress resumes after a
        // restart.
        fsm.StartFsm(curOrderState, true);
    }

    private void OnEnter_None()
    {
        IsOrderAdventurerWaitToCreate = false;
        isRefreshWithVIPGuarantee = false;
        orderAdventurer = null;
        // None resets all runtime order state and empties the stored orders.
        GameEntity.DataCtrl.Order.ClearOrders();
    }

    private void OnEnter_WaitAccept()
    {
        // Clears any VIP guarantee left from the CD exit that led here.
        isRefreshWithVIPGuarantee = false;
        // On entry, the entrance red dot shows only once orders are unlocked.
        IsOrderEntranceHasRedDot = OrderCfgHelper.IsOrderUnlock();
        // The existence check keeps re-entry from adding a second timer with the same key.
        if (!GameEntity.TimerCtrl.ExistTimer(TK_TryRefreshOrder))
            GameEntity.TimerCtrl.AddTimer(TK_TryRefreshOrder, 1f, -1, TryAutoRefreshOrder, destroyOnSceneChange: false);
    }

    private void OnLeave_WaitAccept()
    {
        // The refresh timer lives only in WaitAccept, so removing it stops auto refresh while an
        // order is accepted or cooling down.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_TryRefreshOrder);
        IsOrderEntranceHasRedDot = false;
    }

    private void OnEnter_InProgress()
    {
        TryCreateOrderAdventurer();
    }

    private void OnLeave_InProgress()
    {
        // The accumulated customer waiting time belongs to one order, so it is reset whenever
        // InProgress ends.
        GameEntity.DataCtrl.Order.ResetOrderCustomerWaitingSec();
        orderAdventurer = null;
    }

    private void OnEnter_CD()
    {
        if (!GameEntity.TimerCtrl.ExistTimer(TK_TryEndCD))
            GameEntity.TimerCtrl.AddTimer(TK_TryEndCD, 1f, -1, TryEndCD, destroyOnSceneChange: false);
    }

    private void OnLeave_CD()
    {
        // Every exit from CD rebuilds the order set, including an exit forced by EndCD with a VIP
        // guarantee.
        RefreshOrder(isRefreshWithVIPGuarantee);
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_TryEndCD);
    }

    private void SetOrderState(OrderState state)
    {
        // Saved before switching, so the stored state already names the target while enter and
        // leave handlers run.
        GameEntity.DataCtrl.Order.SetCurOrderState(state);
        fsm.SetState(state);
        GameEntity.EventCtrl.TriggerEvent("Order_State_Change");
    }

    #endregion
}
