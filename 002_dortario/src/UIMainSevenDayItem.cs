/*
 * Drives the seven-day event entry on the main screen. Its visibility follows the system unlock
 * and the event's phase. The label shows either a countdown or a claim prompt, and the red dot and
 * badge reflect claimable rewards. CheckShowSelf does the full pass on awake and on unlock,
 * reward-claimed and event-end events. Lighter events only redo the red dot or the countdown text.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainSevenDayItem : UIElement
{
    [UIViewBinding]
    private uiUIMainSevenDayItem ui = null;

    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(OnClickBtn);
        CheckShowSelf();
    }

    protected override void OnDestroy()
    { }

    private void CheckShowSelf()
    {
        bool  isActOn = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SevenDay);
        var   ctrl    = GameEntity.SevenDay;
        ui.SetActive(isActOn);
        if (isActOn)
        {
            // The countdown is written first so the claim-prompt branch below can overwrite the
            // label; in the other order the prompt would be replaced by the time.
            UpdateCountDown(true);
        }

        if (ctrl.IsWaitGetReward())
        {
            ui.txtCountDown.SetTextID("ActRanking_6"); //需领取
            ui.RedDot.SetActive(true);
            ui.rewardCount.SetActive(false);
            return;
        }

        // Reached only when no reward is waiting, so an ended event with an unclaimed reward stays
        // visible.
        if (ctrl.IsOver())
        {
            ui.SetActive(false);
            return;
        }

        UpdateRedDot();
    }

    private void UpdateRedDot()
    {
        var ctrl            = GameEntity.SevenDay;
        // The result is used as a count: 3 claimable point rewards give a red dot plus a badge
        // reading "3", while 0 with a claimable task gives the dot alone.
        var pointRewardCount = ctrl.IsCanGetPointsReward();
        bool showRedDot = pointRewardCount > 0 || ctrl.IsCanGetTaskReward();
        ui.RedDot.SetActive(showRedDot);
        if (showRedDot == false)
        {
            return;
        }

        ui.rewardCount.SetActive(pointRewardCount > 0);
        if (pointRewardCount > 0)
        {
            ui.rewardCount.SetText(pointRewardCount.ToString());
        }
    }
    
    private void OnClickBtn()
    {
        var ctrl = GameEntity.SevenDay;
        // While the event runs the tap opens the window; after it ends the tap claims directly,
        // and closes the event even if nothing is left to claim.
        if (ctrl.IsOpen())
        {
            GameEntity.UICtrl.OpenWindow<UISevenDayWindow>();
            return;
        }
        if (ctrl.IsWaitGetReward())
        {
            GameEntity.SevenDay.OnActEndGetReward();
        }
    }

    private void UpdateCountDown(bool isCalc, double seconds = 0)
    {
        if (isCalc)
        {
            var actEndTime = GameEntity.DataCtrl.SevenDay.GetEndTime().ToLocalDateTime();
            var now        = GameEntity.DateTime.Now;
            // Example: an end of 20:00 local and a now of 19:58:30 give 90 seconds; past the end
            // the value goes negative and is handed to the formatter as is.
            seconds = (actEndTime - now).TotalSeconds;
        }
        ui.txtCountDown.SetText(TimeFormatUtils.ToString(seconds));
    }

    [EventBinding(GameEventDefines.Evene_SevenDay_OnEndGetReward)]
    [EventBinding(GameEventDefines.Event_SevenDay_OnEnd)]
    [SystemStatusEventBinding(SystemIDEnum.SevenDay)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        CheckShowSelf();
    }
    
    [EventBinding(GameEventDefines.Event_SevenDay_OnGetPointsReward)]
    [EventBinding(GameEventDefines.Event_SevenDay_OnGetPoints)]
    [EventBinding(GameEventDefines.Event_SevenDayTask_StateChange)]
    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
    
    [EventBinding(GameEventDefines.Event_SevenDay_CountDown)]
    private void OnCountDown(BaseEventArgs args)
    {
        // Countdown events carrying any other argument type are ignored.
        if (args is EventArgsOne<double> countDownArgs)
        {
            UpdateCountDown(false, countDownArgs.param1);
        }
    }
    
}
