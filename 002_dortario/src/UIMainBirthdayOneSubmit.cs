/*
 * Main-screen entry widget for the BirthdayOne submit activity. It shows or hides itself, its
 * countdown text and its red dot based on GameEntity.BirthdayOne.State, and a click either opens
 * the submit window or claims leftover rewards. OnAwake sets this widget as the fly-animation
 * target, starts a repeating timer, wires the click, and runs the three update methods once. After
 * that, each event-bound handler reruns one update when its events fire. OnDestroy removes the
 * timer by the same key.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;

public class UIMainBirthdayOneSubmit : UIElement
{
    [UIViewBinding]
    uiUIMainBirthdayOneSubmit ui;
    /// <summary>
    /// AddTimer in OnAwake and RemoveTimerByKey in OnDestroy must both use this same key.
    /// </summary>
    const string TimerKey = "UIMainBirthdayOneSubmitTimerKey";
    private List<int> leftAward;
    private List<double> leftAwardNum;
    protected override async ETTask OnAwake()
    {
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.BirthdayOneSubmitToken, ui.transform);
        GameEntity.TimerCtrl.AddTimer(TimerKey, 3f, -1, PlayStartAnimation);
        ui.btn.AddListener(OnClick);
        UpdateSelfShow();
        UpdateCountdown();
        UpdateRedDot();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }
    void UpdateSelfShow()
    {
        // The unlock check runs before the state switch, so a locked system hides the widget in
        // every activity state.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BirthdayOne))
        {
            ui.SetActive(false);
            return;
        }
        var state = GameEntity.BirthdayOne.State;
        switch (state)
        {
            case BirthdayOneState.None:
            default:
                ui.SetActive(false);
                break;
            case BirthdayOneState.Open:
            case BirthdayOneState.Keep:
                ui.SetActive(true);
                break;
            // After the activity closes, the widget stays visible only while leftover rewards
            // remain, because clicking it is how they are claimed.
            case BirthdayOneState.Close:
                var ret = GameEntity.BirthdayOne.HasBirthdayOneSubmitDayLeftAward();
                ui.SetActive(ret);
                break;
        }
    }
    void UpdateCountdown()
    {
        var state = GameEntity.BirthdayOne.State;
        switch (state)
        {
            case BirthdayOneState.None:
            case BirthdayOneState.Close:
            default:
                ui.txtCountDown.SetTextID("ActRanking_6");
                break;
            case BirthdayOneState.Open:
            case BirthdayOneState.Keep:
                var str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.BirthdayOne.EndTimestamp);
                ui.txtCountDown.SetText(str);
                break;
        }
    }
    void UpdateRedDot()
    {
        var state = GameEntity.BirthdayOne.State;
        switch (state)
        {
            case BirthdayOneState.None:
            case BirthdayOneState.Close:
                break;
            case BirthdayOneState.Open:
            case BirthdayOneState.Keep:
                var bShow = GameEntity.BirthdayOne.IsShowRedDot();
                ui.RedDot.SetActive(bShow);
                break;
        }
    }
    void OnClick()
    {
        var state = GameEntity.BirthdayOne.State;
        switch (state)
        {
            case BirthdayOneState.Open:
            case BirthdayOneState.Keep:
                GameEntity.UICtrl.OpenWindow<UIBirthdayOneServerSubmitWindow>();
                break;
            // Close claims leftover rewards directly instead of opening a window; any other state
            // does nothing on click.
            case BirthdayOneState.Close:
                GameEntity.BirthdayOne.GetBirthdayOneSubmitDayLeftAward();
                break;
        }
    }
    void PlayStartAnimation()
    {
    }
    /// <summary>
    /// LeftAwardGet is bound here so that visibility is checked again after leftover rewards are
    /// claimed.
    /// </summary>
    [EventBinding(GameEventDefines.BirthdayOne_StateChanged)]
    [EventBinding(GameEventDefines.BirthdayOne_LeftAwardGet)]
    [SystemStatusEventBinding(SystemIDEnum.BirthdayOne)]
    void OnBirthdayOneStateChange(BaseEventArgs arg)
    {
        UpdateSelfShow();
    }
    /// <summary>
    /// StateChanged is bound here as well, so the text switches between the remaining time and the
    /// fixed text ID when the state changes.
    /// </summary>
    [EventBinding(GameEventDefines.BirthdayOne_StateChanged)]
    [EventBinding(GameEventDefines.BirthdayOne_CountDownChanged)]
    void OnBirthdayOneCountdown(BaseEventArgs arg)
    {
        UpdateCountdown();
    }
    [EventBinding(GameEventDefines.BirthdayOne_PersonalRoseChanged)]
    [EventBinding(GameEventDefines.BirthdayOne_GlobalRoseChanged)]
    [EventBinding(GameEventDefines.BirthdayOne_PersonalRewardGet)]
    [EventBinding(GameEventDefines.BirthdayOne_GlobalRewardGet)]
    void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
