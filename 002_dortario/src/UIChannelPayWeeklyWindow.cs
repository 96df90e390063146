/*
 * Shows the weekly pay-count track animating from one below the given count up to that count. The
 * bar grows, and the reward nodes and count text first show the previous count, then switch to the
 * new one. Unlike the offer window, it takes the count as an argument and keeps it in curPayTimes
 * instead of reading store data. A server-time countdown runs while the window is shown, and the
 * bar scrolls with the reward nodes. A reward-claimed event re-initializes the matching node
 * against the stored count.
 */
using Dortario.Framework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.ChannelPayWeeklyWindow)]
public class UIChannelPayWeeklyWindow : UIWindow
{
    [UIViewBinding]
    private uiUIChannelPayWeeklyWindow ui;

    //进度值
    private int curPayTimes = 0;

    private List<UIChannelPayProgressAward> channelPayProgressAwardList = new List<UIChannelPayProgressAward>();

    protected override async ETTask OnAwake()
    {
        ui.scrollView.onValueChanged.AddListener(OnScrollValueChanged);
        // The close button calls ToCloseWindow directly, with no tracking event.
        ui.close.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        channelPayProgressAwardList.ForEach(item => item.Destroy());
        channelPayProgressAwardList.Clear();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        //倒计时
        GameEntity.TimerCtrl.AddTimer(WindowName, 1, -1, UpdateTime);
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(WindowName);
    }

    public void InitView(int curPayTimes)
    {
        // Stored for UpdateSlider and for the reward-claimed handler.
        this.curPayTimes = curPayTimes;

        UpdateSlider();//进度, 达到次数
        // Text and nodes first show curPayTimes - 1, e.g. 3 for a count of 4, so a node reached by
        // the new count only looks reached once the delayed callback runs. The delay value 2 is
        // the same number as the bar tween's 2-second duration.
        UpdateWebPayTimes(curPayTimes - 1);

        UpdateReward(curPayTimes - 1);

        UpdateTime();

        //默认预显示curPayTimes-1
        GameEntity.TimerCtrl.Delay(2, () =>
        {
            // Switches nodes and text to the new count; this pass reuses the nodes already in the
            // list.
            UpdateReward(curPayTimes);

            UpdateWebPayTimes(curPayTimes);
        });


    }

    /// <summary>
    /// 刷新进度条
    /// </summary>
    private void UpdateSlider()
    {
        Data_ChannelPay_Reward[] rewardCfgs = ChannelPayCfgHelper.GetAllChannelPayRewardCfgs();
        // Same 160 units per reward config as in the offer window.
        float sliderWidth = 160 * rewardCfgs.Length;
        (ui.slider.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, sliderWidth);

        // Fill widths for the previous and the new count; the animation runs from the first to the
        // second.
        float oldFillWidth = GetFillWidthByPayTimes(curPayTimes - 1);
        float fillWidth = GetFillWidthByPayTimes(curPayTimes);

        RectTransform fillRect = ui.sliderFill.transform as RectTransform;

        //进度条增长动画
        fillRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, oldFillWidth);
        // Snaps the fill to the old width, then DOTween grows it linearly over 2 seconds to the
        // new width, starting from the current rect width.
        DOTween.To(() => fillRect.rect.width, x => fillRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, x), fillWidth, 2)
            .SetEase(Ease.Linear);

        // Scrolls so the horizontal position matches how far the fill reaches, e.g. 373 of 480
        // gives about 0.78.
        ui.scrollView.normalizedPosition = new Vector2(fillWidth / sliderWidth, 0);
    }

    private float GetFillWidthByPayTimes(int payTimes)
    {
        // Whole 160-unit segments for each threshold reached, then a proportional part of the
        // first unreached segment. With thresholds 1, 3, 6: a count of 4 gives 160 + 160 + 160/3 ≈
        // 373, and any count of 0 or less gives 0.
        Data_ChannelPay_Reward[] rewardCfgs = ChannelPayCfgHelper.GetAllChannelPayRewardCfgs();
        float fillWidth = 0;
        if (payTimes > 0)
        {
            for (int i = 0; i < rewardCfgs.Length; i++)
            {
                Data_ChannelPay_Reward cfg = rewardCfgs[i];
                if (payTimes >= cfg.WebPayTimes)
                {
                    fillWidth += 160;
                }
                else
                {
                    int cfgSub = cfg.WebPayTimes - (i > 0 ? rewardCfgs[i - 1].WebPayTimes : 0);
                    int webPaySub = payTimes - (i > 0 ? rewardCfgs[i - 1].WebPayTimes : 0);

                    // The product is an integer and is divided as a float, e.g. (1*160)/3 ≈ 53.3.
                    fillWidth += (float)(webPaySub * 160) / cfgSub;

                    break;
                }
            }
        }

        return fillWidth;
    }

    /// <summary>
    /// 刷新奖励列表, 领取状态
    /// </summary>
    private void UpdateReward(int curPayTimes)
    {
        // Fire-and-forget; the nodes update once the awaited creation inside has finished.
        UpdateRewardAsync(curPayTimes).Coroutine();
    }

    private async ETTask UpdateRewardAsync(int curPayTimes)
    {
        Data_ChannelPay_Reward[] rewardCfgs = ChannelPayCfgHelper.GetAllChannelPayRewardCfgs();

        //生成奖励列表
        int needCreateNum = rewardCfgs.Length - channelPayProgressAwardList.Count;
        // Creates only the missing nodes, one awaited prefab load at a time; extra nodes beyond
        // the config count are hidden, not destroyed.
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
            if (i < rewardCfgs.Length)
            {
                item.SetActivatedState(true);
                // Nodes judge reachability against the count passed in, not the curPayTimes field.
                item.InitView(rewardCfgs[i], curPayTimes);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }


    }

    UIChannelPayProgressAward GetAwardItemByPayTimes(int payTimes)
    {
        // First node whose threshold equals payTimes, or null.
        return channelPayProgressAwardList.FirstOrDefault(item => item.PayTimes == payTimes);
    }

    //充值次数
    private void UpdateWebPayTimes(int payTimes)
    {
        // Shows the count passed in, which InitView first sets one below the real count.
        int payTimesThisWeek = payTimes;
        string text1 = GameEntity.LanguageCtrl.GetById("ChannelPay_11");
        ui.txtPayTimes.SetText($"{text1} {payTimesThisWeek}/{ChannelPayCfgHelper.GetMaxWebPayTimes()}");
        ui.currentLvTxt.SetText(payTimesThisWeek.ToString());
    }

    //每周根据服务器时间刷新
    private void UpdateTime()
    {
        // Remaining seconds to the weekly reset by server time; refreshed on InitView and on each
        // timer tick.
        var weekSecond = GameEntity.DateTimeServer.GetServerRemainSecondsInWeek();
        ui.txtRefreshTime.SetTextID("FlipBox_7", TimeFormatUtils.ToString(weekSecond));
    }

    private void OnScrollValueChanged(Vector2 value)
    {
        // Copies the content's x onto the slider so the bar stays under its reward nodes.
        RectTransform a = ui.content_ContentSizeFitter.transform as RectTransform;
        (ui.slider.transform as RectTransform).SetAnchoredPosX(a.anchoredPosition.x);
    }

    #region EventHandle
    [EventBinding(GameEventDefines.Event_ChannelPay_GetReward)]
    private void OnChannelPayGetReward(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> value)
        {
            int payTimes = value.param1;

            UIChannelPayProgressAward awardItem = GetAwardItemByPayTimes(payTimes);
            if (awardItem != null)
            {
                // Uses curPayTimes, the new count, even if the delayed switch has not run yet.
                awardItem.InitView(ChannelPayCfgHelper.GetChannelPayRewardCfg(payTimes), curPayTimes);
            }
        }
    }

    #endregion
}
