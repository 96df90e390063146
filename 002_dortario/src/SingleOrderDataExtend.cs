/*
 * Derives an order's reward from its type. VIP and special orders read the item id and amount from
 * their configs, while normal orders use reward id 1 and an amount based on current device profit.
 * SaveRewardNum fixes the amount when the order is accepted.
 */
using Dortario.PB;
using UnityEngine;

public static class SingleOrderDataExtend
{
    public static int GetRewardID(this SingleOrderData order)
    {
        if (order.OrderType == OrderType.Vip)
        {
            if(order.VipOrderID > 0)
                return OrderCfgHelper.GetVipOrderCfgById(order.VipOrderID).RewardID;
            // A VIP id of 0 or less is overwritten with 1 on the order itself before the lookup.
            order.VipOrderID = UnityEngine.Mathf.Max(1, order.VipOrderID);
            return OrderCfgHelper.GetVipOrderCfgById(order.VipOrderID).RewardID;
        }
        else if (order.OrderType == OrderType.Normal)
        {
            return 1;
        }
        else if (order.OrderType == OrderType.Special)
        {
            return OrderCfgHelper.GetSpecialOrderCfgByID(order.SpecialOrderID).RewardID;
        }
        else
        {
            UnityEngine.Debug.LogError("请补充逻辑");
            return 0;
        }
    }

    public static double GetRewardNum(this SingleOrderData order)
    {
        if (order.OrderType == OrderType.Vip)
        {
            if(order.VipOrderID > 0)
                return OrderCfgHelper.GetVipOrderCfgById(order.VipOrderID).RewardNum;
            order.VipOrderID = UnityEngine.Mathf.Max(1, order.VipOrderID);
            return OrderCfgHelper.GetVipOrderCfgById(order.VipOrderID).RewardNum;
        }
        else if (order.OrderType == OrderType.Normal)
        {
            // Example: summed profit per minute of 100, 5 needed and factor 3 give 1500. With the
            // level limit kept and a multiplier of 1.5, the result is 2250.
            double result = GameEntity.Device.GetProfitPerMinuteSum() * order.ProductNeedNum * order.Factor;
            // 有等级限制的订单，奖励乘以配置倍率
            if (!order.IsIgnoreLvLimit)
                return result * OrderCfgHelper.Const.LvLimitOrderRewardMultiplier;
            return result;
        }
        else if (order.OrderType == OrderType.Special)
        {
            return OrderCfgHelper.GetSpecialOrderCfgByID(order.SpecialOrderID).RewardNum;
        }
        else
        {
            UnityEngine.Debug.LogError("请补充逻辑");
            return 0;
        }
    }

    public static void SaveRewardNum(this SingleOrderData order, double scale = 1)
    {
        // Stores the scaled amount, so later profit changes do not alter SavedRewardNum for an
        // accepted order.
        order.SavedRewardNum = order.GetRewardNum() * scale;
    }
}
