/*
 * Shows a purchase offer for one product with two ways to pay: a channel (web) payment or the
 * official in-app purchase. It also shows a weekly progress track of channel-payment counts with
 * rewards that can be claimed. InitView takes the product's paytag and fills both prices and the
 * bonus diamonds, then the pay-count text, the progress bar, the reward nodes and the weekly
 * countdown. The bar and the reward nodes sit in one horizontal scroll, and the scroll handler
 * keeps them lined up. Events for a claimed reward or a changed weekly count refresh only the
 * parts that depend on them, always reading the count from store data.
 */
using UnityEngine.UI;
using Dortario.Framework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.ChannelPay)]
public class UIChannelPay : UIWindow
{
    [UIViewBinding]
    private uiUIChannelPay ui;

    /// <summary>
    /// Paytag given to InitView; every click handler reuses it as the tracking tag and to look up
    /// the product again.
    /// </summary>
    private string productID;

    /// <summary>
    /// Read again on every access, so each refresh sees the weekly count currently held in store
    /// data.
    /// </summary>
    private int webPayTimesThisWeek => GameEntity.DataCtrl.StoreData.ChannelPayData.WebPayTimesThisWeek;

    /// <summary>
    /// Reward nodes created on demand in UpdateRewardAsync; the list only grows, and OnDestroy
    /// destroys its contents.
    /// </summary>
    private List<UIChannelPayProgressAward> channelPayProgressAwardList = new List<UIChannelPayProgressAward>();

    protected override async ETTask OnAwake()
    {
        // Keeps the progress bar scrolling in step with the reward nodes.
        ui.scrollView.onValueChanged.AddListener(OnScrollValueChanged);
        ui.channelBtn.AddListener(OnClickGotoChannelPay);
        ui.iapPayBtn.AddListener(OnClickGotoOfficialPay);
        ui.close.AddListener(OnClickClose);
    }

    
    protected override void OnDestroy()
    {
        // The reward nodes were created by this window through UICtrl, so it destroys them itself.
        channelPayProgressAwardList.ForEach(item => item.Destroy());
        channelPayProgressAwardList.Clear();
    }

    /// <summary>
    /// Starts a timer keyed by WindowName that calls UpdateTime; OnBeforeHide removes it by the
    /// same key, so the countdown runs only while the window is shown.
    /// </summary>
    protected override async ETTask OnBeforeShow(params object[] args)
    {
        //倒计时
        GameEntity.TimerCtrl.AddTimer(WindowName, 1, -1, UpdateTime);
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(WindowName);
    }

    //充值界面
    public void InitView(string product)
    {
        productID = product;

        GameEntity.EventTrackCtrl.Event(EventTrackType.webpay_show, "paytag", productID);

        StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(product);

        // Both price labels show the same local store price of the product that the paytag maps
        // to.
        string localPrice = GameEntity.IAPCtrl.GetLocalPrice(productEnum);

        ui.iapPrice.text = localPrice;

        ui.chanelPrice.text = localPrice;

        // Bonus diamonds come from the product's base config and are shown with a leading plus,
        // e.g. 50 becomes "+50".
        int award = StoreCfgHelper.GetProductBaseCfg(productEnum).ChannelPayAwardDiamonds;
        ui.txtDiamondGet.SetText($"+{award}");

        //刷新充值进度
        UpdateWebPayTimes();

        UpdateSlider();

        //刷新奖励状态
        UpdateReward();

        //刷新时间: 
        UpdateTime();
    }

    /// <summary>
    /// 刷新进度条
    /// </summary>
    private void UpdateSlider()
    {
        // Each reward config gets a fixed 160-unit segment, so the bar is 160 times the config
        // count wide. The fill adds a whole segment for each threshold already reached. At the
        // first unreached threshold it adds part of 160, in proportion to progress since the
        // previous threshold, and stops. Example with thresholds 1, 3, 6 and a count of 4: 160 +
        // 160 + (4-3)*160/(6-3) ≈ 373 of 480. A count of zero or less leaves the fill at 0.
        Data_ChannelPay_Reward[] rewardCfgs = ChannelPayCfgHelper.GetAllChannelPayRewardCfgs();

        (ui.slider.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rewardCfgs.Length * 160);

        float fillWidth = 0;
        if (webPayTimesThisWeek > 0)
        {
            for (int i = 0; i < rewardCfgs.Length; i++)
            {
                Data_ChannelPay_Reward cfg = rewardCfgs[i];
                if (webPayTimesThisWeek >= cfg.WebPayTimes)
                {
                    fillWidth += 160;
                }
                else
                {
                    // For the first segment the previous threshold counts as 0, so that segment
                    // spans from 0 to its own threshold.
                    int cfgSub = cfg.WebPayTimes - (i > 0 ? rewardCfgs[i - 1].WebPayTimes : 0);
                    int webPaySub = webPayTimesThisWeek - (i > 0 ? rewardCfgs[i - 1].WebPayTimes : 0);

                    fillWidth += webPaySub * 160f / cfgSub;

                    break;
                }
            }
        }

        (ui.sliderFill.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, fillWidth);

    }

    /// <summary>
    /// 刷新奖励列表, 领取状态
    /// </summary>
    private void UpdateReward()
    {
        // Fire-and-forget: node creation is awaited inside, so the nodes may finish updating after
        // this call returns.
        UpdateRewardAsync().Coroutine();
    }

    private async ETTask UpdateRewardAsync()
    {
        // Creates only the missing nodes, loading one prefab at a time, so repeated refreshes
        // reuse existing nodes. If there are fewer configs than nodes, the extra nodes are hidden,
        // not destroyed.
        Data_ChannelPay_Reward[] rewardCfgs = ChannelPayCfgHelper.GetAllChannelPayRewardCfgs();

        //生成奖励列表
        int needCreateNum = rewardCfgs.Length - channelPayProgressAwardList.Count;
        if (needCreateNum > 0)
        {
            for (int i = 0; i < needCreateNum; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIChannelPayProgressAward>(
                    ui.content_ContentSizeFitter.transform,
                    "Assets/ResBundles/Prefabs/UI/Store/ChannelPay/UIChannelPayProgressAward.prefab");
                channelPayProgressAwardList.Add(item);
            }
        }

        for (int i = 0; i < channelPayProgressAwardList.Count; i++)
        {
            UIChannelPayProgressAward item = channelPayProgressAwardList[i];
            // Node i shows config i in config order; its InitView works out the claimed and
            // claimable state from the weekly count.
            if (i < rewardCfgs.Length)
            {
                item.SetActivatedState(true);
                item.InitView(rewardCfgs[i], webPayTimesThisWeek);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    //刷新充值次数显示
    private void UpdateWebPayTimes()
    {
        // Shows the label followed by count/max, e.g. 2/6 when the max is 6, and the bare count in
        // the level label.
        int payTimesThisWeek = GameEntity.DataCtrl.StoreData.ChannelPayData.WebPayTimesThisWeek;
        string text1 = GameEntity.LanguageCtrl.GetById("ChannelPay_11");
        ui.txtPayTimes.SetText($"{text1} {payTimesThisWeek}/{ChannelPayCfgHelper.GetMaxWebPayTimes()}");
        ui.currentLvTxt.SetText(payTimesThisWeek.ToString());
    }

    //每周根据服务器时间刷新
    private void UpdateTime()
    {
        // Remaining seconds until the weekly reset, by server time, formatted into the localized
        // text; it runs once on InitView and then on each timer tick.
        var weekSecond = GameEntity.DateTimeServer.GetServerRemainSecondsInWeek();
        ui.txtRefreshTime.SetTextID("FlipBox_7", TimeFormatUtils.ToString(weekSecond));

    }

    //前往商家
    private void OnClickGotoChannelPay()
    {
        GameEntity.EventTrackCtrl.Event(EventTrackType.webpay_click, "paytag", productID);
        GameEntity.ThirdChannelPay.StartChannelPay(productID);
    }
    private void OnClickGotoOfficialPay()
    {
        GameEntity.EventTrackCtrl.Event(EventTrackType.webpay_official, "paytag", productID);
        // The official route turns the paytag back into the product enum and buys it through the
        // store with StorePriceEnum.None.
        StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(productID);
        GameEntity.Store.Buy(productEnum, StorePriceEnum.None, false);
    }

    //关闭
    private void OnClickClose()
    {
        ToCloseWindow();
        GameEntity.EventTrackCtrl.Event(EventTrackType.webpay_close, "paytag", productID);
    }

    private void OnScrollValueChanged(Vector2 value)
    {
        // The ScrollRect moves the content under Mask1, while the slider sits under Mask2. Copying
        // the content's x onto the slider keeps the bar under the matching reward nodes.
        RectTransform a = ui.content_ContentSizeFitter.transform as RectTransform;

        (ui.slider.transform as RectTransform).SetAnchoredPosX(a.anchoredPosition.x);
    }

    #region EventHandle
    [EventBinding(GameEventDefines.Event_ChannelPay_GetReward)]
    private void OnChannelPayGetReward(BaseEventArgs args)
    {
        // Handles only events that carry one int, the threshold of the claimed reward. That node
        // is re-initialized so it reads its claimed state again; if no node has that threshold,
        // nothing happens.
        if (args is EventArgsOne<int> value)
        {
            int payTimes = value.param1;

            UIChannelPayProgressAward awardItem = GetAwardItemByPayTimes(payTimes);
            if (awardItem != null)
            {
                awardItem.InitView(ChannelPayCfgHelper.GetChannelPayRewardCfg(payTimes), webPayTimesThisWeek);
            }
        }
    }

    [EventBinding(GameEventDefines.Event_ChannelPay_PayTimesThisWeek_Change)]
    private void OnWebPayTimesThisWeekChange(BaseEventArgs args)
    {
        // A changed weekly count refreshes the text, the reward states and the bar.
        UpdateWebPayTimes();

        UpdateReward();

        UpdateSlider();
    }

    UIChannelPayProgressAward GetAwardItemByPayTimes(int payTimes)
    {
        // First node whose config threshold equals payTimes, or null.
        return channelPayProgressAwardList.FirstOrDefault(item => item.PayTimes == payTimes);
    }
    #endregion
}
