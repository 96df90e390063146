/*
 * Shows the player's order board in one of four panels, picked from the current order state:
 * nothing on offer, a list of orders awaiting acceptance, the single order in progress, or a
 * cooldown countdown with diamond and video refresh buttons. Each show waits one frame and then
 * rebuilds the panel through UpdateView. Later state, progress, income, device-level and gear
 * events redraw only the part they affect, and most handlers ignore events while the window is not
 * open. Order item views are created on demand into the scroll content and reused across
 * refreshes. The in-progress card is bound lazily to an existing node, and every view created here
 * is destroyed with the window.
 */
using Dortario.Framework;
using ET;
using Dortario.Game.Order;
using UnityEngine;
using System;
using System.Collections.Generic;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.UIOrderWindow)]
public class UIOrderWindow : UIWindow
{
    // 订单
    private List<UIOrderItem> orderItems = new List<UIOrderItem>();
    /// <summary>
    /// Created up front but bound to the in-progress node only on first use; a null gameObject
    /// marks it as not yet bound.
    /// </summary>
    private UIOrderItem inProgressItem = new UIOrderItem();

    // 视图
    [UIViewBinding] private uiUIOrderWindow ui;
    /// <summary>
    /// Wires the four buttons; the close button goes to the base window's close path.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        this.ui.BtnReject.AddListener(this.BtnReject);
        this.ui.BtnClose.AddListener(this.ToCloseWindow);
        this.ui.BtnDiamondRefresh.AddListener(BtnDiamondRefresh);
        this.ui.BtnADRefresh.AddListener(BtnADRefresh);
    }

    protected override void OnDestroy()
    {
        // Destroys every reused order view, hidden ones included, then empties the list so no
        // destroyed view is reached again.
        orderItems.ForEach(item =>
        {
            item.Destroy();
        });
        orderItems.Clear();

        inProgressItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Delays the draw by one frame before any order data is read.
        await new WaitForUpdate();
        UpdateView();
    }

    /// <summary>
    /// Hides all four state panels and refreshes the daily VIP tip, then shows and fills only the
    /// panel for the current state.
    /// </summary>
    private void UpdateView()
    {
        this.ui.NoneNode.SetActive(false);
        this.ui.WaitAcceptNode.SetActive(false);
        this.ui.InProgressNode.SetActive(false);
        this.ui.CDNode.SetActive(false);

        int allCompletedVipOrderCount = GameEntity.DataCtrl.Order.GetAllCompletedVipOrderCount();
        int allVipOrderMaxCountPerDayWithSystem = OrderCfgHelper.GetAllVipOrderMaxCountPerDayWithSystem();

        // For example, 2 completed VIP orders against a daily cap of 5 show "(2/5)" in the tip.
        ui.Tiptxt.SetTextID("Delivery_14", string.Format("({0}/{1})", allCompletedVipOrderCount, allVipOrderMaxCountPerDayWithSystem));
        // Until the terrain's first device has the level orders need, the window offers none.
        switch (OrderCfgHelper.IsOrderUnlock() ? GameEntity.DataCtrl.Order.CurOrderState : OrderState.None)
        {
            case OrderState.None:
                {
                    this.ui.NoneNode.SetActive(true);
                    break;
                }
            case OrderState.WaitAccept:
                {
                    this.ui.WaitAcceptNode.SetActive(true);
                    UpdateWaitAcceptNode();

                    break;
                }
            case OrderState.InProgress:
                {
                    this.ui.InProgressNode.SetActive(true);
                    UpdateInProgressNode();

                    break;
                }
            case OrderState.CD:
                {
                    this.ui.CDNode.SetActive(true);
                    UpdateCDNode();
                    break;
                }
        }
    }

    private void UpdateWaitAcceptNode()
    {
        // Fire-and-forget call, so the synchronous UpdateView can start the async list rebuild
        // without waiting for it.
        UpdateWaitAcceptNodeAsync().Coroutine();
    }

    private async ETTask UpdateWaitAcceptNodeAsync() // 刷新订单
    {
        {
            List<SingleOrderData> orders = GameEntity.DataCtrl.Order.GetOrders();

            // 新手订单
            if (GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.SupervisorOrder))
            {
                // During the supervisor-order guide, the first order is rewritten as the guide's
                // special order with the level limit ignored, saved back, and given a new refresh
                // start time; this indexing needs at least one order in the list.
                orders[0].OrderType = OrderType.Special;
                orders[0].SpecialOrderID = GameEntity.Order.GuidingSpecialOrderId;
                orders[0].IsIgnoreLvLimit = true;
                GameEntity.DataCtrl.Order.SetOrders(orders.ToArray());
                GameEntity.DataCtrl.Order.SetOrderRefreshStartTime(GameEntity.DateTime.Now);
            }

            // Item views are only ever added, never removed, so orderItems can hold more entries
            // than orders. Views left over from an earlier, longer list are hidden below.
            if(orders.Count > orderItems.Count)
            {
                await new WaitForUpdate();

                // Creates only the missing views, one after another. With 3 orders and 1 existing
                // view, 2 are created, and appending keeps each list index equal to its order
                // index.
                int count = orders.Count - orderItems.Count;
                for (int i = 0; i < count; i++)
                {
                    var item = await GameEntity.UICtrl.CreateElement<UIOrderItem>(ui.Content.transform, "Assets/ResBundles/Prefabs/UI/Order/UIOrderItem.prefab", this);
                    orderItems.Add(item);
                }
            }

            for (int i = 0; i < orders.Count; i++)
            {
                var orderItem = orderItems[i];
                orderItem.gameObject.SetActive(true);
                // While the general order guide runs, only the first order is marked as
                // recommended.
                bool isRecommend = GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.Order) && i == 0;
                orderItem.InitView(orders[i], isRecommend);
            }

            for (int i = orders.Count; i < orderItems.Count; i++)
            {
                orderItems[i].gameObject.SetActive(false);
            }

            // Labels are picked after visibility is set, because UpdateLabel skips inactive views.
            UpdateLabel();
        }

    }

    private void UpdateInProgressNode()
    {
        UpdateInProgressNodeAsync().Coroutine();
    }

    private async ETTask UpdateInProgressNodeAsync()
    {
        // On first use this waits a frame, binds the card to the existing in-progress node, and
        // clears its label.
        if (inProgressItem.gameObject == null)
        {
            await new WaitForUpdate();

            await inProgressItem.Awake(ui.InProgressOrder.gameObject, this);
            inProgressItem.SetLabel(OrderLabel.None);
        }

        SingleOrderData orderInProgress = GameEntity.DataCtrl.Order.GetInProgressOrder();
        inProgressItem.InitView(orderInProgress, false);
        UpdateOrderAdventurerStateTxt();
    }

    private void UpdateOrderAdventurerStateTxt()
    {
        if (GameEntity.Order.OrderAdventurerState == AdventurerState.WaitForProducts)
        {
            ui.txtOrderAdventurerState.SetTextID("Delivery_11");
        }
        else
        {
            ui.txtOrderAdventurerState.SetTextID("Delivery_10");
        }
    }

    private void UpdateCDNode()
    {
        // Shows the diamond price for skipping the cooldown, then the remaining time; the CD timer
        // event keeps refreshing that time.
        ui.txtDiamond.SetCurrencyCountText(OrderCfgHelper.Const.OrderRefreshNeedDiamond);
        UpdateCDTime();
    }

    private void UpdateCDTime()
    {
        // The remaining cooldown is cast to long before it is formatted.
        long remainSec = (long)OrderCfgHelper.GetCDLeftSeconds();
        ui.txtCDLeftTime.SetTextID("Delivery_12", TimeFormatUtils.ToString(remainSec));
    }

    /// <summary>
    /// Resets labels as it scans, then marks the active order with the highest reward as Best. If
    /// an active VIP order turns up, the scan stops there, drops any Best pick, and only that VIP
    /// item is labelled. For rewards 100, 250 and 180 with no VIP, index 1 becomes Best; on a tie
    /// the earlier item wins because the comparison is strict.
    /// </summary>
    private void UpdateLabel()
    {
        int RecommendedOrderIndex = -1;
        int VipOrderIndex = -1;
        double rewardMaxNum = -1;

        for (int i = 0; i < orderItems.Count; i++)
        {
            UIOrderItem item = orderItems[i];
            item.SetLabel(OrderLabel.None);
            if (!item.gameObject.activeSelf)
            {
                continue;
            }

            if (item.Order.OrderType == OrderType.Vip)
            {
                RecommendedOrderIndex = -1;
                VipOrderIndex = i;
                break;
            }

            double rewardNum = item.Order.GetRewardNum();
            if (rewardNum > rewardMaxNum)
            {
                rewardMaxNum = rewardNum;
                RecommendedOrderIndex = i;
            }
        }

        if (RecommendedOrderIndex >= 0)
        {
            orderItems[RecommendedOrderIndex].SetLabel(OrderLabel.Best);
        }

        if (VipOrderIndex >= 0)
        {
            orderItems[VipOrderIndex].SetLabel(OrderLabel.Vip);
        }
    }

    private void BtnReject()
    {
        GameEntity.Order.RejectOrder();
    }

    private void BtnDiamondRefresh()
    {
        // Ends the cooldown only if the diamonds were actually spent; the video button ends it
        // with no cost check here.
        if(GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, OrderCfgHelper.Const.OrderRefreshNeedDiamond))
        {
            GameEntity.Order.EndCD(true);
        }
    }

    private void BtnADRefresh()
    {
        GameEntity.Order.EndCD(true);
    }

    #region 事件监听

    [EventBinding("Order_CD_TimerTick")]
    private void OnCDTimerTick(BaseEventArgs args)
    {
        // Like most handlers below, this ignores events while the window is closed; the next show
        // redraws everything anyway.
        if (!this.IsOpening)
        {
            return;
        }

        UpdateCDTime();
    }

    [EventBinding("Order_State_Change")]
    private void OnStatusChange(BaseEventArgs args)
    {
        if (!this.IsOpening)
        {
            return;
        }

        // A state change can switch panels, so the whole view is rebuilt.
        UpdateView();
    }

    [EventBinding("Order_Progress_Change")]
    private void OnProgressChange(BaseEventArgs args)
    {
        if (!this.IsOpening)
        {
            return;
        }

        inProgressItem.UpdateProgress();
    }

    [EventBinding("TotalIncomeAdditionMayChange")]
    private void OnTotalIncomeAdditionMayChange(BaseEventArgs args)
    {
        if (!this.IsOpening)
        {
            return;
        }

        // Reward values are refreshed only while orders await acceptance.
        if (GameEntity.DataCtrl.Order.CurOrderState == OrderState.WaitAccept)
        {
            foreach(UIOrderItem item in orderItems)
            {
                item.UpdateRewardNum();
            }
        }
    }

    [EventBinding("Blueprint_Gear_DressedChange")]
    private void OnDressedGearChange(BaseEventArgs args)
    {
        // Refreshes the product image of each order whose device is tied to the changed gear slot:
        // the in-progress card, or the listed orders while they are waiting.
        if (args is EventArgsOne<int> arg)
        {
            int changedSlotId = arg.param1;
            OrderState state = GameEntity.DataCtrl.Order.CurOrderState;
            if(state == OrderState.InProgress)
            {
                if(inProgressItem != null  && inProgressItem.Order != null)
                {
                    if (BlueprintCfgHelper.IsDeviceIdRelatedToSlotId(inProgressItem.Order.DeviceID, changedSlotId))
                    {
                        inProgressItem.UpdateProductImage();
                    }
                }
            }
            else if(state == OrderState.WaitAccept)
            {
                foreach (UIOrderItem item in orderItems)
                {
                    if (BlueprintCfgHelper.IsDeviceIdRelatedToSlotId(item.Order.DeviceID, changedSlotId))
                    {
                        item.UpdateProductImage();
                    }
                }
            }
        }
    }

    [EventBinding("Event_OnDeviceUpgradeLvl")]
    private void OnDeviceLvChange(BaseEventArgs args)
    {
        if (!this.IsOpening)
        {
            return;
        }

        if (GameEntity.DataCtrl.Order.CurOrderState == OrderState.WaitAccept)
        {
            foreach (UIOrderItem item in orderItems)
            {
                item.UpdateRewardNum();
            }
        }
    }

    [EventBinding("Order_AdventurerState_Change")]
    private void OnOrderAdventurerStateChange(BaseEventArgs args)
    {
        UpdateOrderAdventurerStateTxt();
    }
    #endregion

}
