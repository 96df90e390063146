/*
 * Shows a seven-day sign-in board whose children map in order to days, marking claimed days, the
 * next claimable day and a countdown to local midnight. RefreshUI runs on each show: it picks
 * which day shows the countdown, fills each day's label and reward icons, binds the claim buttons,
 * and sets the done and claimable markers. Sign-in status events rerun only the countdown and
 * marker steps. A countdown tick updates just the remembered label, and a language change redraws
 * the accumulated-days text. Day state comes from SignInDays modulo 7 together with TodayIsSignIn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UISignInWindow)]
public class UISignInWindow : UIWindow
{
    [UIViewBinding] private uiUISignInWindow ui;

    /// <summary>
    /// Holds the countdown label of the day now showing it, so each tick can update the text
    /// without searching the children again.
    /// </summary>
    private Text currShowCountDownDayTxt;

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(() => { ToCloseWindow(); });
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        RefreshUI();
    }

    private void RefreshCountDownInfo()
    {
        var signInCtrlData = GameEntity.DataCtrl.SignIn;
        for (int i = 0; i < ui.Content.childCount; i++)
        {
            var child = ui.Content.GetChild(i);
            var coundDownArea = child.Find("CountDownArea");
            var countDownLabel = child.Find("CountDownArea/CountDown").GetComponent<Text>();
            // SignInDays modulo 7 picks tomorrow's slot: after 3 days the value is 3, the fourth
            // child. The countdown appears there only once today is signed; at a multiple of 7 the
            // value is 0 and no slot gets it.
            var currReceiveDay = signInCtrlData.SignInDays % 7;
            if (i == currReceiveDay && currReceiveDay != 0 && signInCtrlData.TodayIsSignIn)
            {
                coundDownArea.gameObject.SetActive(true);
                currShowCountDownDayTxt = countDownLabel;
            }
            else
            {
                coundDownArea.gameObject.SetActive(false);
            }
        }

        UpdateCountDown();
    }

    private void RefreshUI()  
    {
        RefreshCountDownInfo();
        RefreshDayItemBaseInfo();
        RefreshDayItemReceiveState();
    }
    private void RefreshDayItemBaseInfo()
    {
        var signInRewardIds = SignInRewardCfgHelper.GetAllSignInRewardIds();
        var realDays = SignInRewardCfgHelper.GetRealDayArray();
        var signInService = GameEntity.DataCtrl.SignIn;

        //展示新内容
        for (int i = 0; i < ui.Content.childCount; i++)
        {
            var child = ui.Content.GetChild(i);

            // Children and config ids are paired by index, so there must be at least as many
            // reward ids as children.
            var signInItemCfg = SignInRewardCfgHelper.GetSignInRewardCfgByID(signInRewardIds[i]);
            if (signInItemCfg != null)
            {
                //显示天数
                var dayTxt = child.Find("Day").GetComponent<Text>();
                var rewardsArea = child.Find("RewardGroup");
                var btn = child.GetComponent<Button>();
                var day = realDays[i];
                // The label shows the 1-based position, while the day taken from realDays drives
                // the claim check.
                dayTxt.SetTextID("UISignInWindow_2",i + 1);

                //展示奖励内容
                for (int j = 0; j < rewardsArea.childCount; j++)
                {
                    var itemArea = rewardsArea.GetChild(j);
                    //显示/隐藏奖励物品
                    itemArea.gameObject.SetActive(j < signInItemCfg.RewardsId.Length);
                    if (j < signInItemCfg.RewardsId.Length)
                    {
                        var icon = itemArea.Find("Icon").GetComponent<Image>();
                        var countTxt = itemArea.Find("Count").GetComponent<Text>();
                        icon.SetPropSprite((PropsIdEnum)signInItemCfg.RewardsId[j]);
                        countTxt.SetCurrencyCountText(GamePropCfgHelper.GetAwardPropCount(signInItemCfg.RewardsId[j], signInItemCfg.RewardsCount[j]));
                    }
                }
                //领取奖励
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => 
                {
                    // Claims only when this item's real day is exactly the next unclaimed one (day
                    // 4 after 3 sign-ins) and today is not yet signed; any other click does
                    // nothing. The state is read at click time, not at bind time.
                    if (day - 1 == signInService.SignInDays && !signInService.TodayIsSignIn)
                        GameEntity.SignInCtrl.GetSignInReward(signInItemCfg.Id, btn.transform.position);
                }); 
            }
        }
    }

    private void RefreshDayItemReceiveState()
    {
        // After a completed week with today signed, SpecialWeekEndDay has already drawn the board,
        // so the normal pass is skipped.
        if (SpecialWeekEndDay())
            return;

        var signInService = GameEntity.DataCtrl.SignIn;
        
        //累计天数信息转换
        var str = GameEntity.LanguageCtrl.GetById("UISignInWindow_3", Language.Default) + signInService.SignInDays.ToString();
        ui.AccumulateDays.SetText(str);
        var realDays = SignInRewardCfgHelper.GetRealDayArray();
        //刷新一周中的显示
        for (int i = 0; i < ui.Content.childCount; i++)
        {
            var child = ui.Content.GetChild(i);
            var doneIcon = child.Find("Done");
            var eligibleIcon = child.Find("CanReceive");
            //显示是否领取
            doneIcon.gameObject.SetActive(realDays[i] <= signInService.SignInDays);
            //显示可领取
            eligibleIcon.gameObject.SetActive(realDays[i] == signInService.SignInDays + 1 && !signInService.TodayIsSignIn);
        }
    }

    //更新倒计时
    private void UpdateCountDown()
    {
        var now = GameEntity.DateTime.Now;
        // Counts the time until the next midnight of GameEntity.DateTime.Now; at 21:30 the span is
        // 2.5 hours, formatted from its total seconds.
        var tomorrow = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0).AddDays(1);
        var timeSpan = tomorrow - now;
        currShowCountDownDayTxt?.SetText(TimeFormatUtils.ToString(timeSpan.TotalSeconds, TimeUnit.Second));
    }

    //处理满7天情况
    private bool SpecialWeekEndDay()
    {
        // The week counts as finished only when the total is a multiple of 7 and today is signed;
        // then every day shows done and none shows claimable.
        if (GameEntity.DataCtrl.SignIn.SignInDays % 7 != 0 || !GameEntity.DataCtrl.SignIn.TodayIsSignIn)
        {
            return false;
        }
        var ctrl = GameEntity.DataCtrl.SignIn;
        //累计天数信息转换
        var str = GameEntity.LanguageCtrl.GetById("UISignInWindow_3", Language.Default) + ctrl.SignInDays.ToString();
        ui.AccumulateDays.SetText(str);
        //刷新一周中的显示
        for (int i = 0; i < ui.Content.childCount; i++)
        {
            var child = ui.Content.GetChild(i);
            var doneIcon = child.Find("Done");
            var eligibleIcon = child.Find("CanReceive");
            //显示已领取
            doneIcon.gameObject.SetActive(true);
            //不显示可领取
            eligibleIcon.gameObject.SetActive(false);
        }
        return true;
    }

    [EventBinding(GameEventDefines.Event_SignInNextDayCountDown_Update)]
    private void OnCountDownUpdate(BaseEventArgs args)
    {
        UpdateCountDown();
    }

    [EventBinding(GameEventDefines.Event_SignInStatusChanged)]
    [EventBinding(GameEventDefines.Event_SignInNextDayCountDonw_End)]
    private void OnSignInStatusChange(BaseEventArgs args)
    {
        RefreshCountDownInfo();
        RefreshDayItemReceiveState();
    }
    
    [EventBinding(GameEventDefines.Event_Change_Language)]
    private void OnLanguageChange(BaseEventArgs args)
    {
        // Redraws the accumulated-days text, whose prefix is looked up by language.
        RefreshDayItemReceiveState();
    }
}
