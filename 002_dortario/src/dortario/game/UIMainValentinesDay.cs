/*
 * The main-screen entry for the ValentinesDay activity, driven by its state: None, Open, Keep or
 * Close. Visibility, countdown text, red dot and click action each switch on that state. A
 * repeating timer replays the Spine start animation, which then loops idle. Activity rose props
 * fly toward this entry's transform. Event bindings re-run the matching update, and destruction
 * removes the timer by its key.
 */
using System.Collections.Generic;
using Dortario.PB;
using Dortario.Framework;
using Spine;
using Spine.Unity;

namespace Dortario.Game
{
    public class UIMainValentinesDay : UIElement
    {
        [UIViewBinding]
        uiUIMainValentinesDay ui;

        const string TimerKey = "UIMainValentinesDayTimerKey";

        List<int> leftAward; // 未领取的奖励 ItemID
        List<double> leftAwardNum; // 未领取奖励的数量 ItemNum

        protected override async ETTask OnAwake()
        {
            // 获得活动道具 鲜花 飞向该位置
            GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ValentinesDayRose, ui.transform);

            // Registered under TimerKey with a 3-second interval so OnDestroy can remove the same
            // timer by key. Each tick calls PlayStartAnimation.
            GameEntity.TimerCtrl.AddTimer(TimerKey, 3f,
                -1, PlayStartAnimation);

            ui.btn.AddListener(OnClick);

            UpdateSelfShow();

            UpdateCountdown();

            UpdateRedDot();
        }
        
        protected override void OnDestroy()
        {
            // Removes the timer added in OnAwake, found through the shared TimerKey constant.
            GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey, false);
        }

        void UpdateSelfShow()
        {
            // A locked system hides the entry whatever the activity state is.
            if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ValentinesDay))
            {
                ui.SetActive(false);
                return;
            }
            
            switch (GameEntity.ValentinesDay.State)
            {
                case ValentinesDayState.None:
                {
                    ui.SetActive(false);
                    break;
                }
                case ValentinesDayState.Open:
                case ValentinesDayState.Keep:
                {
                    ui.SetActive(true);
                    break;
                }
                // After the activity closes, the entry stays visible only while leftover rewards
                // remain to be claimed.
                case ValentinesDayState.Close:
                {
                    // 关闭后，如果有未领取的奖励，还要额外显示按钮
                    var isShow = GameEntity.ValentinesDay.HasValentinesDayLeftAward();
                    ui.SetActive(isShow);
                    break;
                }
            }
        }

        void UpdateCountdown()
        {
            switch (GameEntity.ValentinesDay.State)
            {
                // None and Close both show the same ended text ID instead of a time.
                case ValentinesDayState.None:
                case ValentinesDayState.Close:
                {
                    // 本期已经结束了
                    ui.txtCountDown.SetTextID("ActRanking_6");
                    break;
                }
                case ValentinesDayState.Open:
                case ValentinesDayState.Keep:
                {
                    // Remaining time until EndTimestamp. It only updates when a countdown or
                    // state-change event calls this method, not every frame.
                    var txtTime = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ValentinesDay.EndTimestamp);
                    ui.txtCountDown.SetText(txtTime);
                    break;
                }
            }
        }
        
        void UpdateRedDot()
        {
            switch (GameEntity.ValentinesDay.State)
            {
                // In None and Close the red dot is not touched, so it keeps whatever it showed
                // last.
                case ValentinesDayState.None:
                case ValentinesDayState.Close:
                {
                    break;
                }
                case ValentinesDayState.Open:
                case ValentinesDayState.Keep:
                {
                    var isShow = GameEntity.ValentinesDay.IsShowRedDot();
                    ui.RedDot.SetActive(isShow);
                    break;
                }
            }
        }

        void OnClick()
        {
            // State None has no case, so a click does nothing then.
            switch (GameEntity.ValentinesDay.State)
            {
                case ValentinesDayState.Open:
                case ValentinesDayState.Keep:
                {
                    GameEntity.UICtrl.OpenWindow<UIValentinesDayWindow>();
                    break;
                }
                // Claims the leftover rewards. The ValentinesDay_LeftAwardGet binding below then
                // re-runs UpdateSelfShow.
                case ValentinesDayState.Close:
                {
                    GameEntity.ValentinesDay.GetValentinesDayLeftAward();
                    break;
                }
            }
        }

        void PlayStartAnimation()
        {
            // Plays start once on track 0, then switches to looping idle when it completes. Every
            // timer tick restarts this sequence.
            var track = ui.spine.Play("start", 0, false);
            track.OnComplete(delegate
            {
                ui.spine.Play("idle", 0, true);
            });
        }

        // 活动开始和结束时，刷新自己的显示状态
        [SystemStatusEventBinding(SystemIDEnum.ValentinesDay)]
        [EventBinding("ValentinesDay_ActivityStateChange")]
        [EventBinding("ValentinesDay_LeftAwardGet")]
        void OnValentinesDayStateChange(BaseEventArgs arg)
        {
            // ValentinesDay_ActivityStateChange is bound here and to the countdown handler, so a
            // state change refreshes both visibility and countdown text.
            UpdateSelfShow();
        }
        
        // 刷新倒计时
        [EventBinding("ValentinesDay_ActivityStateChange")]
        [EventBinding("ValentinesDay_CountdownChange")]
        void OnValentinesDayCountdown(BaseEventArgs arg)
        {
            UpdateCountdown();
        }

        [EventBinding("ValentinesDay_PersonalRoseChanged")]
        [EventBinding("ValentinesDay_GlobalRoseChanged")]
        [EventBinding("ValentinesDay_PersonalRewardGet")]
        [EventBinding("ValentinesDay_GlobalRewardGet")]
        [EventBinding("ValentinesDay_InviteInfoUpdate")]
        void OnUpdateRedDot(BaseEventArgs args)
        {
            // Any rose count, reward claim or invite change recomputes the red dot, which applies
            // only in Open and Keep.
            UpdateRedDot();
        }
    }
}
