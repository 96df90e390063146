/*
 * Drives the sign-in sub-panel: a row of day items under ui.Content, each filled by position from
 * the sign-in reward config. RefreshUI runs three passes in order. The first places the next-day
 * countdown, the second fills each item's label, rewards and click handler, and the third marks
 * Done and CanReceive and sets the accumulated-day text. Child i pairs with the entries at index i
 * of the reward-id and day arrays. Events re-run the countdown and state passes when the sign-in
 * status changes or the countdown ticks.
 */
using Dortario.Framework;
using System;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 生日服  签到界面
/// </summary>
public class UIBirthdayOneSignIn : UIElement
{

    [UIViewBinding] private uiUIBirthdayOneSignIn ui;

    /// <summary>
    /// Assigned in RefreshCountDownInfo. UpdateCountDown writes into it and does nothing while it
    /// is null.
    /// </summary>
    private Text currShowCountDownDayTxt;

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {
    }

    public void InitView()
    {
        RefreshUI();
    }

    private void RefreshUI()
    {
        RefreshCountDownInfo();
        RefreshDayItemBaseInfo();
        RefreshDayItemReceiveState();
    }

    //刷新倒计时
    private void RefreshCountDownInfo()
    {
        var dataInfo = GameEntity.DataCtrl.BirthdayOne;
        for (int i = 0; i < ui.Content.childCount; i++)
        {
            Transform item = ui.Content.GetChild(i);
            Transform countDown = item.Find("CountDownArea");
            Text text = item.Find("CountDownArea/CountDown").GetComponent<Text>();
            //实际索引
            int index = dataInfo.SignInDays % 7;
            if (i == index && index != 0 && dataInfo.TodayIsSignIn)
            {
                countDown.gameObject.SetActive(true);
                currShowCountDownDayTxt = text;
            }
            else
            {
                countDown.gameObject.SetActive(false);
            }
        }
        UpdateCountDown();
    }

    //刷新天数item基础信息
    private void RefreshDayItemBaseInfo()
    {
        int[] itemIdArr = BirthdayOneConfigHelper.GetAllSignInRewardIds();
        int[] dayArr = BirthdayOneConfigHelper.GetRealDayArray();
        var dataService = GameEntity.DataCtrl.BirthdayOne;
        for (int i = 0; i < ui.Content.childCount; i++)
        {
            Transform item = ui.Content.GetChild(i);
            // The config id is picked by child position, and items with no config are left
            // untouched.
            Data_BirthdayOneSignIn signInCfg = BirthdayOneConfigHelper.GetSignInRewardCfgByID(itemIdArr[i]);
            if (signInCfg != null)
            {
                Text day = item.Find("Day").GetComponent<Text>();
                Transform rewardGroup = item.Find("RewardGroup");
                var btn = item.GetComponent<Button>();
                // Copied into a local so each click handler keeps its own item's day.
                int dayCnt = dayArr[i];
                //文本上显示---第几天签到
                day.SetTextID("UISignInWindow_2", i + 1);
                //物品
                for (int j = 0; j < rewardGroup.childCount; j++)
                {
                    Transform rewardTransform = rewardGroup.GetChild(j);
                    //默认隐藏
                    rewardTransform.gameObject.SetActive((j < signInCfg.RewardsId.Length));
                    if (j < signInCfg.RewardsId.Length) //赋值
                    {
                        Image icon = rewardTransform.Find("Icon").GetComponent<Image>();
                        Text count = rewardTransform.Find("Count").GetComponent<Text>();

                        icon.SetPropSprite((PropsIdEnum)signInCfg.RewardsId[j]);
                        count.SetCurrencyCountText(GamePropCfgHelper.GetAwardPropCount(signInCfg.RewardsId[j],
                            signInCfg.RewardsCount[j]));
                    }
                }
                //按钮监听
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    // A claim is sent only for the item whose day is one past SignInDays, and only
                    // if today is not yet signed. With SignInDays 3, only the item with day 4
                    // responds. Both values are read at click time.
                    if (dayCnt - 1 == dataService.SignInDays && !dataService.TodayIsSignIn)
                    {
                        GameEntity.BirthdayOne.GetSignInReward(signInCfg.Id, btn.transform.position);
                    }
                });
            }
        }

    }

    //刷新天数item领取状态
    private void RefreshDayItemReceiveState()
    {
        // When the full-week case has already set every item, the per-day pass is skipped.
        if(SpecialWeekEndDay()) return;
        var dataInfo = GameEntity.DataCtrl.BirthdayOne;
        string accuDayStr = GameEntity.LanguageCtrl.GetById("UISignInWindow_3") + dataInfo.SignInDays.ToString();
        ui.AccumulateDays.SetText(accuDayStr);
        //天数
        int[] dayArr = BirthdayOneConfigHelper.GetRealDayArray();
        for (int i = 0; i < ui.Content.childCount; i++)
        {
            Transform item = ui.Content.GetChild(i);
            //最低天数是默认已经领取的
            item.Find("Done").gameObject.SetActive((dayArr[i] <= dataInfo.SignInDays));
            item.Find("CanReceive").gameObject.SetActive((dayArr[i] == (dataInfo.SignInDays + 1)) && !dataInfo.TodayIsSignIn);
        }
    }


    /// <summary>
    /// 更新倒计时
    /// </summary>
    private void UpdateCountDown()
    {
        // Counts down to the next midnight of GameEntity.DateTime.Now. At 21:30:00, that is 9000
        // seconds, formatted as hours, minutes and seconds.
        var now = GameEntity.DateTime.Now;
        var nowZeroTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
        var nextZeroTime = nowZeroTime.AddDays(1);
        var t = nextZeroTime - now;
        currShowCountDownDayTxt?.SetText(TimeFormatUtils.ToString(t.TotalSeconds, TimeUnit.H_M_S));
    }

    //特殊周末处理
    private bool SpecialWeekEndDay()
    {
        // Applies when SignInDays is a multiple of 7, including 0, and today is signed. Every item
        // is then shown as Done and none as CanReceive.
        if (GameEntity.DataCtrl.BirthdayOne.SignInDays % 7 == 0 && GameEntity.DataCtrl.BirthdayOne.TodayIsSignIn)
        {
            var dataInfo = GameEntity.DataCtrl.BirthdayOne;
            string accuDayStr = GameEntity.LanguageCtrl.GetById("UISignInWindow_3") + dataInfo.SignInDays.ToString();
            ui.AccumulateDays.SetText(accuDayStr);
            for (int i = 0; i < ui.Content.childCount; i++)
            {
                Transform item = ui.Content.GetChild(i);
                //最低天数是默认已经领取的
                item.Find("Done").gameObject.SetActive(true);
                item.Find("CanReceive").gameObject.SetActive(false);
            }

            return true;
        }

        return false;
    }

    [EventBinding("BirthdayOne_SignInNextDayCountDown_Update")]
    private void OnCountDownUpdate(BaseEventArgs args)
    {
        UpdateCountDown();
    }

    /// <summary>
    /// 签到状态改变
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("BirthdayOne_SignInStatusChanged")]
    [EventBinding("BirthdayOne_SignInNextDayCountDonw_End")]
    private void OnSignInStatusChange(BaseEventArgs args)
    {
       // Only the countdown and state passes are re-run. Labels, rewards and click handlers stay
       // as they were.
       RefreshCountDownInfo();
       RefreshDayItemReceiveState();
    }


    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args)
    {
        // This pass rebuilds the accumulated-day text from its language key.
        RefreshDayItemReceiveState();
    }

}
