/*
 * Drives the main-screen entry for the activity terrain. It decides whether the entry shows, which
 * art it uses, its countdown text, its reward red dot, and its "new" badge and bubble. OnAwake
 * wires every button to onClick, refreshes each part once and subscribes to the server terrain-id
 * update; OnDestroy removes that subscription. After that, bound events re-run the matching
 * refresh: state and reward changes redo visibility and the red dot, countdown ticks redo the time
 * text, and entrance-update or state events redo the badge and bubble. ShowFinger plays a
 * pointing-finger hint, and tapping fingerMask hides it.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine.EventSystems;
using Spine.Unity;
using Dortario.PB;

public class UIMainActivityTerrainItem : UIElement
{
    [UIViewBinding]
    private uiUIMainActivityTerrainItem ui;
    
    protected override async ETTask OnAwake()
    {
        // All three buttons share onClick, so the window that opens depends only on reward and
        // schedule state, not on which button was tapped.
        ui.Btn.AddListener(onClick);
        ui.btnGo.AddListener(onClick);
        ui.btnGetRewardBubble.AddListener(onClick);
        ui.fingerMask.AddListener(HideFinger);

        // updateView starts an async refresh without waiting, so OnAwake carries on before the
        // spine asset has loaded.
        updateView();
        updateReddotAndBubble();
        
        ui.imgNew.SetActive(false);
        ui.bubble.SetActive(false);
        UpdateNewAndBubble();

        // OnDestroy must remove this handler; otherwise the ActivityTerrain entity keeps calling
        // back into a destroyed item.
        GameEntity.ActivityTerrain.OnAfterUpdateServerTerrainId += onAfterUpdateServerTerrainId;
        ui.imgFinger_Image.SetActive(false);
    }

    protected override void OnDestroy()
    {
        GameEntity.ActivityTerrain.OnAfterUpdateServerTerrainId -= onAfterUpdateServerTerrainId;
    }

    private void updateView()
    {
        UpdateViewAsync().Coroutine();
    }

    /// <summary>
    /// Each early check hides the entry. It is considered only when IsT3 is false, the system is
    /// unlocked, ServerTerrainId is zero or more, and the current terrain is an activity terrain.
    /// </summary>
    private async ETTask UpdateViewAsync()
    {
        #region 不可见

        if (GameEntity.T3Region.IsT3)
        {
            SetActivatedState(false);
            return;
        }

        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActivityTerrain))
        {
            SetActivatedState(false);
            return;
        }

        if (GameEntity.ActivityTerrain.ServerTerrainId < 0)
        {
            SetActivatedState(false);
            return;
        }
        int terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        if (!ActivityTerrainCfgHelper.IsActivityTerrain(terrainId))
        {
            SetActivatedState(false);
            return;
        }
       
        bool haveSeasonReward = GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward;
        bool countDonwState = GameEntity.ActivityTerrain.State == ActivityTerrainState.CountDown;
        // A pending season reward always shows the entry; otherwise it shows in every state except
        // CountDown. For example, no reward and CountDown gives false, while no reward and
        // WaitOpen gives true.
        bool show =  haveSeasonReward || !countDonwState;
        // The countdown background is hidden whenever a season reward is pending, even though the
        // entry itself is shown.
        ui.imgCountDownBg.SetActive(!haveSeasonReward);
        if (show)
        {
            bool isWaitOpen = GameEntity.ActivityTerrain.State == ActivityTerrainState.WaitOpen;
            // The static image replaces the spine only while waiting to open with no reward
            // pending; a pending reward keeps the spine even in WaitOpen.
            bool showWaitOpen = !haveSeasonReward && isWaitOpen;
            ui.spine.SetActive(!showWaitOpen);
            ui.imgWaitOpen.SetActive(showWaitOpen);
            var config = ActivityTerrainCfgHelper.GetActivityTerrainCfg(terrainId);
            ui.imgWaitOpen.SetSpritePath(config.EntryIcon);
            // Awaiting the load means SetActivatedState(show) runs only once the spine data is
            // set, so the entry appears with its animation ready.
            await ui.spine.SetDataAssetAsync(config.EntrySpine, "default");
        }
        
        SetActivatedState(show);
        #endregion
    }

    #region 倒计时
    /// <summary>
    /// The countdown targets the season start while WaitOpen and the season end while Open; any
    /// other state writes an empty string, clearing the text.
    /// </summary>
    private void showCountDowm()
    {
        var state = GameEntity.ActivityTerrain.State;
        string strTime = "";
        if (state == ActivityTerrainState.WaitOpen)
        {
            strTime = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonStartTime);
        }
        else if (state == ActivityTerrainState.Open)
        {
            strTime = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonEndTime);
        }
        ui.txtCountDown.SetText(strTime);
    }
    #endregion
    
    #region reddot bubble
    private void updateReddotAndBubble()
    {
        // The red dot and the reward bubble share one flag, so they always appear and disappear
        // together.
        var exist = GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward;
        ui.RedDot.SetActive(exist);
        ui.imgGetRewardBubble.SetActive(exist);
    }
    #endregion
    
    #region New bubble
    /// <summary>
    /// A fixed key lets ExistTimer detect a running auto-hide timer, so repeated refreshes do not
    /// stack timers.
    /// </summary>
    private const string TK_BUBBLE_AUDO_HIDE = "UIMainActivityTerrainItem_BubbleAudioHide";
    private void UpdateNewAndBubble()
    {
        if (GameEntity.ActivityTerrain.State != ActivityTerrainState.Open)
        {
            ui.imgNew.SetActive(false);
            ui.bubble.SetActive(false);
            return;
        }
        // The badge stays until the player has entered the current activity terrain.
        bool showNew = !GameEntity.ActivityTerrain.HasEnterCurActivityTerrain;
        
        //至少阅读一次
        //   a.已阅读过入口弹窗
        //   b.已播放过引导动画
        bool showBubble = !GameEntity.ActivityTerrain.IsShowActTerrainIntroductionGuide && !GameEntity.ActivityTerrain.IsOpenedUIActivityTerrainEntryWindow;
        //1.阅读过引导动画 ，弹入口屏蔽气泡
        //2.弹过一次则不再弹
        
        ui.imgNew.SetActive(showNew);
        ui.bubble.SetActive(showBubble);

        // One single-fire 4-second timer marks the entry window as opened; from then on
        // UpdateNewAndBubble computes showBubble as false and hides the bubble.
        if (showBubble && !GameEntity.TimerCtrl.ExistTimer(TK_BUBBLE_AUDO_HIDE))
        {
            GameEntity.TimerCtrl.AddTimer(TK_BUBBLE_AUDO_HIDE, 4f, 1, () =>
            {
                GameEntity.ActivityTerrain.SetIsOpenedUIActivityTerrainEntryWindow(true);
            });
        }
    }
    #endregion

    private void onClick()
    {
        // The forecast window opens only when no reward is pending and upcoming activity times
        // exist; a pending reward always leads to the entry window.
        if (!GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward && GameEntity.ActivityTerrain.SubsequentActivityTimeInfoList.Count > 0)
        {
            GameEntity.UICtrl.OpenWindow<UIActTerrainForecastWindow>();
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIActivityTerrainEntryWindow>();
        }
    }

    private void onAfterUpdateServerTerrainId()
    {
        updateView();
    }

    private void HideFinger()
    {
        ui.imgFinger_Image.SetActive(false);
        // DOKill(false) stops the finger's tweens without jumping them to their end values.
        ui.imgFinger_Image.rectTransform.DOKill(false);
    }
    
    public void ShowFinger()
    {
        // The hint is skipped while the item is inactive in the hierarchy, so it never plays on a
        // hidden entry.
        if (!this.ui.gameObject.activeInHierarchy)
        {
            return;
        }
        
        ui.imgFinger_Image.SetActive(true);
        GameEntity.Finger.PlayFingerAuto(ui.imgFinger_Image.rectTransform, 2, 60, 100, 1, 0.2f);
    }
    
    #region event
    [SystemStatusEventBinding(SystemIDEnum.ActivityTerrain)]
    [EventBinding("ActivityTerrain_StateChange")]
    [EventBinding("ActivityTerrain_HaveSeasonRewardChange")]
    private void onActivityTerrainStateChange(BaseEventArgs args)
    {
        updateView();
        updateReddotAndBubble();
    }
    [EventBinding("ActivityTerrain_CountDown")]
    private void OnActivityTerrainCountDown(BaseEventArgs args)
    {
        showCountDowm();
    }

    //触发情况：弹窗结束、状态切换
    [EventBinding("ActivityTerrain_EntranceUIShouldUpdate")]
    [EventBinding("ActivityTerrain_StateChange")]
    private void OnEntranceUIShouldUpdate(BaseEventArgs args)
    {
        UpdateNewAndBubble();
    }
        
    #endregion
}
