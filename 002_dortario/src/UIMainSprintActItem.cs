/*
 * Main-screen entry for the sprint activities. It is visible only when the system is unlocked and
 * at least one sub-activity has a server id. It shows a red dot, a countdown to the
 * earliest-ending activity, the player's rank and a pulsing claim bubble, and both buttons open
 * the same entrance window. Events route to the narrowest refresh: status changes redo everything,
 * state changes redo the dot and bubble, and rank events redo only the rank.
 */
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIMainSprintActItem : UIElement
{
    [UIViewBinding]
    private uiUIMainSprintActItem ui = null;

    /// <summary>
    /// Built on the first PlayAnim and then reused; it is paused rather than rebuilt when the
    /// bubble hides.
    /// </summary>
    private DG.Tweening.Sequence animSequence;

    private const string UIMainSprintActItemCountDownTimer = "UIMainSprintActItemCountDownTimer";
    
    private bool IsSysUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SprintAct);

    protected override async ETTask OnAwake()
    {
        ui.BtnEnter.AddListener(OnClickBtn);
        ui.btnGetRewardBubble.AddListener(OnClickBtn);
        RefreshUI();
        RegisterFlyPos();
        CheShowBubble();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(UIMainSprintActItemCountDownTimer);

    }

    private void RefreshUI()
    {
        ui.SetActive(IsSysUnlock && IsAnySprintActIdValid());
        RefreshReddot();
        RefreshCountDown();
        RefreshRank();
    }
    
    //刷新红点
    private void RefreshReddot()
    {
        ui.Reddot.SetActive(SprintActCfgHelper.IsAnySprintActHasRed());
    }
    
    private void RefreshCountDown()
    {
        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SprintAct) == false)
            return;
        
        // Removing by key before adding means repeated RefreshUI calls replace the countdown timer
        // instead of stacking callbacks; OnDestroy removes it by the same key.
        GameEntity.TimerCtrl.RemoveTimerByKey(UIMainSprintActItemCountDownTimer);
        GameEntity.TimerCtrl.AddTimer(UIMainSprintActItemCountDownTimer, 1, -1, CountDown);
    }

    private void CountDown()
    {
        // Ticks while the entry is hidden do nothing, so the label catches up on the first tick
        // after it shows again.
        if (ui.gameObject.activeInHierarchy == false)
            return;
        
        bool state = GameEntity.SprintActCtrl.TryGetMinEndTimeBySprintAct(out var activity);
        
        // The background is toggled only on a mismatch, avoiding a SetActive call every tick.
        if (ui.imgCountDownBg.gameObject.activeInHierarchy != state)
            ui.imgCountDownBg.SetActive(state);
        
        if (state == false)
            return;
        
        var to = activity.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
        // Overdue times clamp to zero. Example: an end of 1000 and a now of 1060 give -60, then 0,
        // and the text keeps its last value instead of being updated.
        to = to > 0 ? to : 0;
        
        if (to > 0)
            ui.txtCountDown.SetText(GameEntity.DateTimeServer.GetRemainingTimeString(activity.SeasonEndTime));
    }
    
    private void RefreshRank()
    {
        if (GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out var activity) == false 
            || activity.State != SprintActState.Open)
        {
            ui.rankNode.SetActive(false);
            return;
        }
        
        // A rank cache of 0 or less hides the node; a value of 5 shows "#5".
        ui.rankNode.SetActive(activity.myRankCache > 0);
        if (activity.myRankCache <= 0)
            return;
        
        ui.txtRank.SetText($"#{activity.myRankCache}");
    }

    private void OnClickBtn()
    {
        GameEntity.UICtrl.OpenWindow<UISprintActEntranceWindow>();
    }
    
    private void RegisterFlyPos()
    {
        // Registers the enter button as fly-animation target 901; it is re-run on several system
        // status events so the registration is redone after those changes.
        GameEntity.FlyAnim.SetAnimTarget(901, ui.BtnEnter.transform);
    }

    //判断是否有任一的分活动ID有效
    private bool IsAnySprintActIdValid()
    {
        // Works on a copied list; the TryGetSprintAct result is ignored and the null check on act
        // decides instead.
        foreach (var type in SprintActCfgHelper.SprintActEnums.ToList())
        {
            GameEntity.SprintActCtrl.TryGetSprintAct(type, out var act);
            if (act != null && act.ServerSprintActId > 0)
                return true;
        }
        return false;
    }

    private void CheShowBubble()
    {
        GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out var activity);
        if (activity == null)
        {
            ui.imgGetRewardBubble.SetActive(false);
            return;
        }
        
        // Only the rank activity's WaitGetReward state shows the bubble; every other state, or no
        // rank activity, hides it.
        if (activity.State == SprintActState.WaitGetReward)
        {
            ui.imgGetRewardBubble.SetActive(true);
            PlayAnim();
            return;
        }
        
        ui.imgGetRewardBubble.SetActive(false);
        StopAnim();
    }

    private void PlayAnim()
    {
        if (animSequence == null)
        {
            animSequence = DOTween.Sequence();
            // Each 1.6 s loop grows the bubble to 1.15 over 0.8 s and shrinks it back to 1.0 over
            // 0.8 s, restarting indefinitely.
            animSequence.Append(ui.imgGetRewardBubble.rectTransform.DOScale(1.15f, 0.8f));
            animSequence.Append(ui.imgGetRewardBubble.rectTransform.DOScale(1.0f, 0.8f));
            animSequence.SetLoops(-1, LoopType.Restart);
        }

        // This also resumes a sequence left paused by StopAnim.
        if (animSequence.IsPlaying() == false)
            animSequence.Play();
    }

    private void StopAnim()
    {
        if (animSequence == null)
            return;
        animSequence.Pause();
        // The scale is reset because pausing can leave the bubble mid-pulse.
        ui.imgGetRewardBubble.rectTransform.localScale = Vector3.one;
    }
    
    [SystemStatusEventBinding(SystemIDEnum.SprintAct)]
    private void OnNeedRefreshUI(BaseEventArgs args)
    {
        RegisterFlyPos();
        RefreshUI();
    }

    [SystemStatusEventBinding(SystemIDEnum.SavingPot)]
    [SystemStatusEventBinding(SystemIDEnum.ActivityTerrain)]
    private void OnNeedRegisterFlyPos(BaseEventArgs args)
    {
        RegisterFlyPos();
    }
    
    [EventBinding(GameEventDefines.SprintAct_Convert_Success)]
    [EventBinding(GameEventDefines.SprintAct_Prop_Change)]
    [EventBinding(GameEventDefines.SprintAct_State_Change)]
    [EventBinding(GameEventDefines.SprintAct_GiftBuy_Success)]
    [EventBinding(GameEventDefines.SprintAct_Circle_GetReward)]
    [EventBinding(GameEventDefines.SprintAct_Task_GetReward)]
    private void OnNeedRefreshReddot(BaseEventArgs args)
    {
        RefreshReddot();
    }
    
    /// <summary>
    /// This shares the state-change event with OnNeedRefreshReddot, so one state change updates
    /// both the dot and the bubble.
    /// </summary>
    [EventBinding(GameEventDefines.SprintAct_State_Change)]
    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    private void OnStateChange(BaseEventArgs args)
    {
        CheShowBubble();
    }
    
    [EventBinding(GameEventDefines.SprintAct_RankScore_Change)]
    [EventBinding(GameEventDefines.SprintAct_RankScore_Distribute)]
    private void OnRankChange(BaseEventArgs args)
    {
        RefreshRank();
    }
}
