/*
 * Runs purchases made on a web page outside the app store and recovers orders that were paid but
 * not yet delivered. StartChannelPay marks that a server check is needed and opens the payment
 * page in the browser. ReplenishOrders later fetches unclaimed orders, with up to 3 attempts, and
 * queues their numbers in the shared ChannelPayData.NeedDeliveryOrders list. It then claims them
 * one at a time through StartVerifyOrder, with up to 2 attempts each, and calls
 * AfterChannelPaySuccess for each delivered SKU. IsReplenishing stops recovery runs from
 * overlapping, and a weekly web-purchase counter feeds the reward and reset methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Newtonsoft.Json;
using UnityEngine;
using static GameEventDefines;

/// <summary>
/// 安桌网页付费
/// </summary>
public class ThirdChannelPayCtrl : BaseCtrl
{
    //如果成功调用服务器校验未完成订单的接口，会是true
    public bool IsReplenishing = false;
    
    //领奖的时候设置的标志
    public bool IsChannelPayGetReward = false;
    
    /// <summary>
    /// Expression-bodied, so every access reads the current StoreData instance instead of one
    /// cached at construction.
    /// </summary>
    private ChannelPayData channelPayData => GameEntity.DataCtrl.StoreData.ChannelPayData;
    /// <summary>
    /// Stays false until the check started in InitCtrl completes; the request runs asynchronously,
    /// so early callers of IsOpenChannelPay see false.
    /// </summary>
    private bool isOpenChannelPay;
    
    /// <summary>
    /// ctrl初始化
    /// </summary>
    public override void InitCtrl()
    {
        CheckIsOpenChannelPay();
    }

    /// <summary>
    /// 官网支付开始
    /// </summary>
    /// <param name="productId">商品ID</param>
    public void StartChannelPay(string productId)
    {
        // 设置需要调用服务器校验未完成订单
        channelPayData.IsNeedCheckDeliveryOrder = true;
        // The flag is set before the browser opens, so the next ReplenishOrders call queries the
        // server even when forceCheck is false.
        var uid = GameEntity.Account.AccountInfo.Uid;
        string sku = productId;
        var platform = "";
        platform = "android";
        string adId = GameEntity.DataCtrl.BaseData.AdjustAdid;
        string name = GameEntity.Account.AccountInfo.Name;
        var idfv = SystemInfo.deviceUniqueIdentifier;
        // Newtonsoft serializes the single pair as [{"Key":"channel","Value":"ingame_redirect"}];
        // that text is UTF-8 encoded, then Base64 encoded, before it goes into extend_param.
        var json = JsonConvert.SerializeObject(new[]
        {
            new KeyValuePair<string, string>("channel", "ingame_redirect")
        });
        var str_extend_param = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        string url = $"https://weaponshop.example/pay.html?user_id={uid}&sku={sku}&platform={platform}&adid={adId}&name={name}&idfv={idfv}&extend_param={str_extend_param}";

        // Payment finishes in the external browser and nothing here waits for a result; delivery
        // happens later, when ReplenishOrders recovers the order.
        Application.OpenURL(url);
    }
    
    /// <summary>
    /// 安卓网页支付成功
    /// </summary>
    /// <param name="productId">商品ID</param>
    public void AfterChannelPaySuccess(string productId)
    {
        GameEntity.TipCtrl.Tip("ChannelPay_9");//tip购买成功！
        GameEntity.UICtrl.CloseWindow<UIChannelPay>();
        
        // Set before the purchase event is raised, so handlers can tell the reward comes from web
        // pay; this class never clears it.
        IsChannelPayGetReward = true;
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_On_PurchaseSuccessGetReward",
            productId, StorePriceEnum.Cash));
        // The count goes up once for each delivered order, so a recovery run that delivers three
        // orders raises it by three and opens the weekly window three times.
        GameEntity.DataCtrl.StoreData.WebPayTimesThisWeek++;
        GameEntity.EventCtrl.TriggerEvent("Event_ChannelPay_PayTimesThisWeek_Change");
        
        // 统计支付次数和商品ID
        GameEntity.EventTrackCtrl.Event(EventTrackType.webpay_success, "paytag", productId);
        
        // 打开周数据页面
        GameEntity.UICtrl.OpenWindow<UIChannelPayWeeklyWindow>(win =>
        {
            win.InitView(GameEntity.DataCtrl.StoreData.WebPayTimesThisWeek);
        });
       
    }
    
    /// <summary>
    /// 获取官网渠道的订单
    /// </summary>
    /// <param name="cb">回调(是否获取成功, 未领取奖励订单列表, 错误信息)</param>
    public void GetOrdersFromServer(Action<bool, List<OfficialShopNotClaimOrderItem>, WebErrorInfo> cb)
    {
        // The local function captures this counter across retries: it tries once, waits about 1
        // second after each failure, and reports false only after the third failure.
        var currentCount = 0;

        async ETTask GetOrderList()
        {
            currentCount++;
            Log($"GetOrdersFromServer Request retry {currentCount}/{3}");
            var (success, orders, webError) = await GameEntity.WebRequest.RequestNotGetOrderList();
            if (success)
            {
                // ToList gives the callback its own list, separate from the response object.
                cb(true, orders.Orders.ToList(), webError);
            }
            else if (currentCount < 3)
            {
                GameEntity.TimerCtrl.Delay(1f, () =>
                {
                    GetOrderList().Coroutine();
                });
            }
            else
            {
                // On final failure the list is null, and OnGetOrders returns before it is read.
                cb(false, default, webError);
            }
        }

        GetOrderList().Coroutine();
    }
    
    /// <summary>
    /// 服务器订单找回
    /// </summary>
    public void ReplenishOrders(bool forceCheck)
    {
        // The nested functions capture this counter; it is reset at the start of each run and
        // counts orders that were claimed successfully.
        int deliverySuccessCount = 0;

        void ShowReplenishOrdersRet()
        {
            // Clears the guard that blocks overlapping runs. The finished tip shows only when
            // nothing was delivered, because each delivery already shows its own success tip and
            // window.
            IsReplenishing = false;
            if (deliverySuccessCount <= 0)
            {
                GameEntity.TipCtrl.Tip("ChannelPay_8");//tip订单找回完毕
            }
        }

        // 逐个领取的订单入口
        void VerifyOrderOneByOne()
        {
            Log($"VerifyOrderOneByOne start:current count:{channelPayData.NeedDeliveryOrders.Count}");
            if (channelPayData.NeedDeliveryOrders.Count <= 0)
            {
                ShowReplenishOrdersRet();
                return;
            }

            // Always takes the head of the queue and removes it only in the callback;
            // IsReplenishing keeps a second ReplenishOrders run from starting in between.
            string orderId = channelPayData.NeedDeliveryOrders[0];
            StartVerifyOrder(orderId, (bool success, OfficialShopClaimOrderRsp res, WebErrorInfo webError) =>
            {
                Log($"VerifyOrderOneByOne success:{success}, webError:{webError}");
                // 领取之后，不论是否成功都从列表中移除
                channelPayData.NeedDeliveryOrders.RemoveAt(0);
                // A failed order is dropped and not retried in this run; it comes back only if a
                // later server fetch returns it again.
                if (success)
                {
                    // 里面有调成功发奖的调用
                    var sku = res.Goods.Count > 0 ? res.Goods[0].Sku : null;
                    if (!string.IsNullOrEmpty(sku))
                    {
                        Log($"VerifyOrderOneByOne productId: {sku}, payload: {orderId}");
                        AfterChannelPaySuccess(sku);
                    }
                    else
                    {
                        Debug.LogError($"ThirdChannelPayCtrl# order goods is empty: {orderId}");
                    }
                    deliverySuccessCount++;
                }
                else
                {
                    Debug.LogError($"ThirdChannelPayCtrl# Verify order failed: {orderId}.ErrorInfo:{webError}");
                }

                // The recursion runs through callbacks, so each claim waits for the previous one.
                // For a queue of [A, B]: claim A, remove it, claim B, remove it, then the empty
                // queue ends the run.
                VerifyOrderOneByOne();
            });
        }

        void OnGetOrders(bool success, List<OfficialShopNotClaimOrderItem> orders, WebErrorInfo err)
        {
            if (!success)
            {
                Debug.LogError($"ThirdChannelPayCtrl# Get orders failed: {err}");
                ShowReplenishOrdersRet();
                return;
            }
            // 找回订单成功之后，从服务器拉取最新订单，只有在找回成功的时候设置
            channelPayData.IsNeedCheckDeliveryOrder = false;
            if (orders != null && orders.Count > 0)
            {
                Log($"GetOrdersFromServer orders: {orders.Count}");
                // 更新需要领取的订单列表
                orders.ForEach(order =>
                {
                    // 已经存在的订单就不再添加了
                    if (channelPayData.NeedDeliveryOrders.Count > 0 && channelPayData.NeedDeliveryOrders.Any(e => e == order.OrderNo))
                    {
                        Log($"GetOrdersFromServer order already in needDeliveryOrders: {order.OrderNo}");
                    }
                    else
                    {
                        channelPayData.NeedDeliveryOrders.Add(order.OrderNo);
                        Log($"Add order to needDeliveryOrders: {order.OrderNo}");
                    }
                });
                // Orders from the response are claimed in the order they were added, after any
                // numbers already waiting in the queue.
                VerifyOrderOneByOne();
                return;
            }
            Log("GetOrdersFromServer orders is empty");
            ShowReplenishOrdersRet();
        }
        
        // 是否需要重试调用
        Log($"ReplenishOrders forceCheck: {forceCheck}, IsNeedCheckDeliveryOrder: {channelPayData.IsNeedCheckDeliveryOrder}");
        // 是否强制拉取
        if (forceCheck || channelPayData.IsNeedCheckDeliveryOrder)
        {
            Log("ReplenishOrders start!");
            // 正在找回中，提示
            if (IsReplenishing)
            {
                Log("ReplenishOrders IsReplenishing!");
                GameEntity.TipCtrl.Tip("ChannelPay_6");//tip订单找回中，请稍后再试
                return;
            }
            IsReplenishing = true;
            deliverySuccessCount = 0;
            // Leftover queued orders are claimed first, and the server is not queried in this run.
            // IsNeedCheckDeliveryOrder stays as it was, so a later call can still fetch.
            if (channelPayData.NeedDeliveryOrders.Count > 0)
            {
                // 如果本次还没有催单，则需要先催单
                Log("ReplenishOrders needDeliveryOrders > 0!");
                VerifyOrderOneByOne();
                return;
            }
            GetOrdersFromServer(OnGetOrders);
        }
    }
    
    /// <summary>
    /// 领取切换订单
    /// </summary>
    /// <param name="orderNo">订单ID</param>
    /// <param name="resultCallBack">回调</param>
    public void StartVerifyOrder(string orderNo, Action<bool, OfficialShopClaimOrderRsp, WebErrorInfo> resultCallBack)
    {
        // With a limit of 2 there is one retry, about 1 second after the first failure; then the
        // callback gets false.
        var currentCount = 0;

        async ETTask RequestClaimReward()
        {
            currentCount++;
            Log($"StartVerifyOrder Request retry {currentCount}/{2}");
            var (success, orders, webError) = await GameEntity.WebRequest.RequestOrderReward(orderNo);
            if (success)
            {
                resultCallBack(true, orders, default);
            }
            else if (currentCount < 2)
            {
                GameEntity.TimerCtrl.Delay(1f, () =>
                {
                    RequestClaimReward().Coroutine();
                });
            }
            else
            {
                // Passes on whatever response object the last failed request returned, together
                // with its error.
                resultCallBack(false, orders, webError);
            }
        }

        RequestClaimReward().Coroutine();
    }

    private void CheckIsOpenChannelPay()
    {
        CheckIsOpenChannelPayAsync().Coroutine();
    }

    private async ETTask CheckIsOpenChannelPayAsync()
    {
        var (success, webAnnounceRsp, error) = await GameEntity.WebRequest.RequestIsChannelPayOpen("payment_redirect");
        // The flag turns on only when the request succeeds and the first returned item has status
        // 1; a failed request leaves it false.
        isOpenChannelPay = success && webAnnounceRsp.Items[0].Status == 1;
    }
    
    /// <summary>
    /// 官网渠道是否开启
    /// </summary>
    public bool IsOpenChannelPay()
    {
        return isOpenChannelPay;
    }
    
    private void Log(string message)
    {
        Debug.Log("ThirdChannelPayCtrl#: " + message);
    }

    /// <summary>
    /// 周经营数据未达成  =》  低于，等于，大于  =》  领取奖励
    /// </summary>
    /// <param name="webPayTimes">当前周的支付次数</param>
    public void GetChannelPayReward(int webPayTimes)
    {
        // Gives the configured reward for this count, animating from the current pointer position,
        // then records the claim in StoreData for that count.
        ChannelPayCfgHelper.GetChannelPayReward(webPayTimes)
            .RewardGet(true, startPos: InputUtility.PointerUIWorldPos);
        GameEntity.DataCtrl.StoreData.AddChannelPayRewardGet(webPayTimes);
        //统计领取次数
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_ChannelPay_GetReward", webPayTimes));
        GameEntity.EventTrackCtrl.Event(EventTrackType.webpay_reward, "times", webPayTimes.ToString());
    }
    
    /// <summary>
    /// 每周0点重置 -》 经营日统计数据 -》  领取记录
    /// </summary>
    public void ResetWeeklyData()
    {
        // Clears the weekly counters and claim records in StoreData first, so listeners of the
        // reset event read the cleared values.
        GameEntity.DataCtrl.StoreData.ResetChannelPayWeeklyData();
        GameEntity.EventCtrl.TriggerEvent("Event_ChannelPay_WeeklyData_Reset");
    }
}
