/*
 * Wraps the saved ProductOrderData: the current state as an int, the offered or accepted orders,
 * CD and refresh timestamps, customer waiting time, and per-id counts of accepted VIP and special
 * orders. The order list has two uses: it holds the three offers, and after acceptance only the
 * accepted order sits at slot 0. The Find methods walk the order configs cyclically from a random
 * start and return the first id still allowed today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using Dortario.Game.Order;

public class OrderDataService
{
    private ProductOrderData data;

    public OrderDataService(ProductOrderData d)
    {
        this.data = d;
    }

    /// <summary>
    /// The machine state is stored as an int and cast back here; SetCurOrderState does the reverse.
    /// </summary>
    public OrderState CurOrderState => (OrderState)data.CurOrderState;

    #region VIP订单刷新 统计

    // 获取当日全部vip订单完成次数
    public int GetAllCompletedVipOrderCount()
    {
        var count = 0;
        // Sums across all ids, giving the total that OrderCtrl.RefreshOrder compares with the
        // daily cap.
        foreach (var kv in data.TodayCompletedVipOrder)
        {
            count += kv.Value;
        }
        return count;
    }

    // 增加某vip订单完成次数
    public void AddTodayCompletedVipOrderCount(int vipOrderId)
    {
        if (data.TodayCompletedVipOrder.ContainsKey(vipOrderId))
        {
            data.TodayCompletedVipOrder[vipOrderId]++;
        }
        else
        {
            data.TodayCompletedVipOrder[vipOrderId] = 1;
        }
    }

    // 获取某vip订单的当日完成次数
    public int GetCompletedVipOrderCountByVipOrderId(int vipOrderId)
    {
        if (data.TodayCompletedVipOrder.TryGetValue(vipOrderId, out int count))
        {
            return count;
        }
        else
        {

            // Looking up an unseen id also inserts it with a 0 count, so reading changes the
            // dictionary.
            data.TodayCompletedVipOrder[vipOrderId] = 0; 
            return 0;
        }
    }

    // 某VIP订单是否达到当日上限
    public bool IsTargetVipOrderReachMax(int vipOrderId)
    {
        var count = GetCompletedVipOrderCountByVipOrderId(vipOrderId);
        // Reached when today's count meets or passes the config's MaxCountPerDay, e.g. 3 accepted
        // with a cap of 3.
        if (count >= OrderCfgHelper.GetVipOrderCfgById(vipOrderId).MaxCountPerDay)
            return true;
        return false;
    }

    /// <summary>
    /// 检查系统配置开启的强制刷VIP订单逻辑，获取随机的id
    /// </summary>
    public int FindRandomAvailableVipOrderWithSystem()
    {
        // Random.Range with int arguments excludes the upper bound, so the start is any id from 1
        // to the count.
        int index = UnityEngine.Random.Range(1, OrderCfgHelper.GetAllVipOrderCount() + 1);
        int maxCount = OrderCfgHelper.GetAllVipOrderCount();
        int cnt = 0;
        // Visits each id once, wrapping past the last to 1: with 4 configs and a start of 3, the
        // order is 3, 4, 1, 2. An id passes if it is under its daily cap and its system is
        // unlocked or 0.
        while (cnt < maxCount)
        {
            Data_Order_Vip cfg = OrderCfgHelper.GetVipOrderCfgById(index);
            if (!IsTargetVipOrderReachMax(index) && (GameEntity.SystemCtrl.IsSystemUnlock(cfg.System) || cfg.System == 0))
                return index;

            // 循环偏移
            index++;
            cnt++;
            if (index > maxCount)
                index = 1;
        }
        // When no id qualifies, or there are no configs, id 1 is returned.
        return 1;
    }

    public void ResetTodayCompletedOrderCount()
    {
        data.TodayCompletedVipOrder.Clear();
        data.TodayCompletedSpecialOrder.Clear();
    }

    #endregion
    #region 特殊订单刷新 统计

    // 获取当日全部 特殊订单 完成次数
    public int GetAllCompletedSpecialOrderCount()
    {
        var count = 0;
        foreach (var kv in data.TodayCompletedSpecialOrder)
        {
            count += kv.Value;
        }
        return count;
    }

    // 增加某 特殊订单 完成次数
    public void AddTodayCompletedSpecialOrderCount(int specialOrderId)
    {
        if (data.TodayCompletedSpecialOrder.ContainsKey(specialOrderId))
        {
            data.TodayCompletedSpecialOrder[specialOrderId]++;
        }
        else
        {
            data.TodayCompletedSpecialOrder[specialOrderId] = 1;
        }
    }

    // 获取某 特殊订单 的当日完成次数
    public int GetCompletedSpecialOrderCountBySpecialOrderId(int specialOrderId)
    {
        if (data.TodayCompletedSpecialOrder.TryGetValue(specialOrderId, out int count))
        {
            return count;
        }
        else
        {

            data.TodayCompletedSpecialOrder[specialOrderId] = 0; 
            return 0;
        }
    }

    // 某 特殊订单 是否达到当日上限
    public bool IsTargetSpecialOrderReachMax(int specialOrderId)
    {
        // 当日计数
        var todayCount = GetCompletedSpecialOrderCountBySpecialOrderId(specialOrderId);
        // Excel中添加-1则为无上限
        if (OrderCfgHelper.GetSpecialOrderCfgByID(specialOrderId).MaxCountPerDay < 0)
            return false;
        // 超过Excel中设置的上限次数
        if (todayCount >= OrderCfgHelper.GetSpecialOrderCfgByID(specialOrderId).MaxCountPerDay)
        {
            return true;
        }
        return false;
    }

    public int FindRandomAvailableSpecialOrderWithSystem()
    {
        int index = UnityEngine.Random.Range(1, OrderCfgHelper.GetAllSpecialOrderCount() + 1);
        int maxCount = OrderCfgHelper.GetAllSpecialOrderCount();
        int cnt = 0;
        while (cnt < maxCount)
        {
            Data_Order_Special cfg = OrderCfgHelper.GetSpecialOrderCfgByID(index);
            if (!IsTargetSpecialOrderReachMax(index) && (GameEntity.SystemCtrl.IsSystemUnlock(cfg.System) || cfg.System == 0))
            {
                // Special ids also need the current terrain id to be at least the config's
                // UnlockNeedTerrainID.
                if (GameEntity.DataCtrl.TerrainData.CurrentTerrainScene >= cfg.UnlockNeedTerrainID)
                    return index;
            }

            // 循环偏移
            index++;
            cnt++;
            if (index > maxCount)
                index = 1;
        }
        return 1;
    }
    #endregion

    // 设置订单状态机当前状态
    public void SetCurOrderState(OrderState state)
    {
        data.CurOrderState = (int)state;
    }

    public List<SingleOrderData> GetOrders()
    {
        // Returns a new list, so changes to it do not reach the saved orders; SetOrders writes
        // them.
        return data.AllOrders.ToList();
    }
    public void SetOrders(SingleOrderData[] orders)
    {
        data.AllOrders.Clear();
        data.AllOrders.AddRange(orders);
    }
    public void ClearOrders()
    {
        data.AllOrders.Clear();
    }
    public void AcceptOrder(SingleOrderData order)
    {
        data.AllOrders.Clear();
        // After acceptance the list holds exactly this one order, which GetInProgressOrder reads
        // from slot 0.
        data.AllOrders.Add(order);  // 订单数组长度置0 + 锁定需要完成的订单
    }

    // 获取进行中订单
    public SingleOrderData GetInProgressOrder()
    {
        if (data.AllOrders.Count == 0)
            return null;
        // Any non-empty list makes slot 0 count as in progress, including the first offered order
        // during WaitAccept.
        return data.AllOrders[0];   // 返回进行中订单
    }
    // 订单目标数增加
    public void AddOrderProgress(int num)
    {
        // Indexes slot 0 directly, so the list must not be empty.
        data.AllOrders[0].ProductGetNum += num;
    }

    public void SetOrderCDStartTime(DateTime time)
    {
        // Times are saved as timestamps and converted back to local time on read.
        data.OrderCDStartTime = time.ToTimeStramp();
    }

    public DateTime GetOrderCDStartTime()
    {
        return data.OrderCDStartTime.ToLocalDateTime();
    }

    public void SetOrderRefreshStartTime(DateTime time)
    {
        data.OrderRefreshStartTime = time.ToTimeStramp();
    }

    public DateTime GetOrderRefreshStartTime()
    {
        return data.OrderRefreshStartTime.ToLocalDateTime();
    }

    #region 服务等级 - 订单顾客总等待时间
    public float OrderCustomerTotalWaitingSeconds => data.OrderCustomerTotalWaitingSeconds;

    public void AddOrderCustomerWaitingSec(float sec)
    {
        data.OrderCustomerTotalWaitingSeconds += sec;
    }

    // 退出当前订单
    public void ResetOrderCustomerWaitingSec()
    {
        // OrderCtrl calls this whenever the InProgress state ends.
        data.OrderCustomerTotalWaitingSeconds = 0;
    }

    #endregion
}
