/*
 * Shows the saving-pot panel inside the terrain-upgrade window: a progress bar of diamonds
 * collected toward the configured cap, a Spine pig animation, a full bubble and an open button.
 * RefreshUI is the entry point. It hides the whole panel when the saving pot is not open, and
 * otherwise runs the diamond, description, animation, bubble and button refreshes in turn. Event
 * handlers rerun either that full refresh or only the parts that depend on the diamond count or
 * the language. The last requested clip is kept in curAnimState, so asking for the same clip again
 * does not restart it, and a click clip hands back to the looping idle or full clip when it
 * completes.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using Spine;
using UnityEngine.UI;

/// <summary>
///		UITerrainUpgradeSavingPotItem
/// </summary>
public class UITerrainUpgradeSavingPotItem : UIElement
{
    /// <summary>
    /// Holds the panel's child components. This class only reads it, and it must be set before
    /// OnAwake runs, because OnAwake uses it at once.
    /// </summary>
    [UIViewBinding] private uiUITerrainUpgradeSavingPotItem ui = null;

    private const string IdleAnim = "idle";
    private const string ClickAnim = "click";
    private const string FullAnim = "full";

    private enum PigAnimState
    {
        None,
        Idle,
        Click,
        Full,
    }

    /// <summary>
    /// Stays None until the first refresh, so the first clip request always plays.
    /// </summary>
    private PigAnimState curAnimState = PigAnimState.None;

    protected override async ETTask OnAwake()
    {
        // The pig and the open button share one handler. At the cap it opens the saving-pot
        // window; otherwise it plays the click clip.
        ui.AnimBtn.onClick.AddListener(OnAnimBtnClick);
        ui.OpenButton.onClick.AddListener(OnAnimBtnClick);
        ui.Anim.AnimationState.TimeScale = 0.5f; // 动画放慢
        RefreshUI();
    }

    protected override void OnDestroy()
    {
    }

    private void RefreshUI()
    {
        // When the pot is closed, the panel is hidden and none of the later refreshes run, so
        // their widgets keep whatever they last showed.
        bool isOpen = GameEntity.DataCtrl.SavingPot.IsOpen();
        ui.gameObject.SetActive(isOpen);
        if (!isOpen)
        {
            return;
        }
        RefreshDiamond();
        RefreshDescState();
        SetAnim();
        RefreshFullBubble();
        RefreshOpenButton();
    }

    private void RefreshDiamond()
    {
        Data_SavingPot savingPotCfg = SavingPotCfgHelper.GetSavingPotCfg();
        int accumulateDiamondCount = GameEntity.DataCtrl.SavingPot.GetAccumulateDiamondCount();
        ui.BubbleDiamondCount.SetCurrencyCountText(savingPotCfg.PropCount);
        // The float cast keeps the ratio fractional: 30 collected toward a cap of 60 gives 0.5,
        // where integer division would give 0.
        ui.ProgressBar.SetValue((float)accumulateDiamondCount / savingPotCfg.PropCount);
        ui.AccumulateCount.SetText($"{accumulateDiamondCount}/{savingPotCfg.PropCount}");
        ui.DiamondMaxCount.SetCurrencyCountText(savingPotCfg.PropCount);
    }

    private void RefreshDescState()
    {
        bool isOpen = GameEntity.DataCtrl.SavingPot.IsOpen();
        ui.Desc.gameObject.SetActive(!isOpen);
    }

    /// <summary>
    /// Returns null both when the state is unchanged and for None, so callers must null-check
    /// before attaching callbacks. For example, a second click while the click clip is current
    /// returns null.
    /// </summary>
    private TrackEntry PigPlayAnim(PigAnimState state, bool isLoop = false)
    {
        if (curAnimState == state)
        {
            return null;
        }
        curAnimState = state;
        if (state == PigAnimState.None)
        {
            return null;
        }
        // Any unlisted state falls back to the idle clip.
        string animName = state switch
        {
            PigAnimState.Idle => IdleAnim,
            PigAnimState.Click => ClickAnim,
            PigAnimState.Full => FullAnim,
            _ => IdleAnim
        };
        TrackEntry trackEntry = ui.Anim.Play(animName, 0, isLoop);
        return trackEntry;
    }

    private void SetAnim()
    {
        bool isDiamondFull = GameEntity.DataCtrl.SavingPot.IsDiamondFull();
        // Both looping states pass through the same check in PigPlayAnim, so repeated diamond
        // events while already idle or full do not restart the loop.
        PigPlayAnim(isDiamondFull ? PigAnimState.Full : PigAnimState.Idle, isLoop: true);
    }

    private void RefreshFullBubble()
    {
        SavingPotDataService savingPotData = GameEntity.DataCtrl.SavingPot;
        // The bubble shows only when the pot is open and has reached its diamond cap.
        bool isOpen = savingPotData.IsOpen() && savingPotData.IsDiamondFull();
        ui.FullBubble_Image.gameObject.SetActive(isOpen);
        ui.FullBubbleDesc_MyText.SetTextID("Common_62");
        // The text is rebuilt first and then the bubble, so the bubble's layout picks up the
        // text's new size after the localized string is set.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.FullBubbleDesc_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.FullBubble_Image.rectTransform);
    }

    private void RefreshOpenButton()
    {
        SavingPotDataService savingPotData = GameEntity.DataCtrl.SavingPot;
        bool isOpen = savingPotData.IsOpen() && savingPotData.IsDiamondFull();
        ui.OpenButton.gameObject.SetActive(isOpen);
    }

    private void OnAnimBtnClick()
    {
        // At the cap, a click opens the saving-pot window and skips the click clip entirely.
        if (GameEntity.DataCtrl.SavingPot.IsOpen() && GameEntity.DataCtrl.SavingPot.IsDiamondFull())
        {
            GameEntity.UICtrl.OpenWindow<UISavingPotWindow>();
            return;
        }
        TrackEntry trackEntry = PigPlayAnim(PigAnimState.Click, false);
        // The null-conditional matters because PigPlayAnim returns null when the click clip is
        // already current; the tip window still opens in that case.
        trackEntry?.OnComplete(OnClickAnimComplete);
        GameEntity.UICtrl.OpenWindow<UISavingPotTipWindow>();
    }

    private void OnClickAnimComplete(TrackEntry trackEntry)
    {
        // Normally curAnimState is still Click here, so SetAnim restarts the idle or full loop. If
        // an event has already switched the state, this call does nothing.
        SetAnim();
    }

    [SystemStatusEventBinding(SystemIDEnum.SavingPot)]
    private void OnSystemOpen(BaseEventArgs args)
    {
        RefreshUI();
    }

    [EventBinding("Event_SavingPot_AccumulateDiamon_Update")]
    [EventBinding("Event_SavingPot_PurchaseSucc")]
    private void OnDiamondCountUpdate(BaseEventArgs args)
    {
        // Refreshes only the parts that depend on the collected count, and leaves panel visibility
        // and the description as RefreshUI set them.
        RefreshDiamond();
        SetAnim();
        RefreshFullBubble();
        RefreshOpenButton();
    }

    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args)
    {
        // The bubble text is reapplied from its text ID and laid out again in the new language.
        RefreshFullBubble();
        RefreshOpenButton();
    }

    [EventBinding("Event_SavingPot_Close")]
    [EventBinding("Event_SavingPot_Open")]
    private void OnSavingPotStateChange(BaseEventArgs args)
    {
        RefreshUI();
    }

    [EventBinding("Event_SavingPot_FlyDiamond")]
    private void OnFlyDiamond(BaseEventArgs args)
    {
        // Events with any other argument type are ignored. The Vector3 is passed to PlayPropFly
        // together with the pig's RectTransform.
        if (args is EventArgsOne<UnityEngine.Vector3> eventArgs)
        {
            GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, eventArgs.param1, 
                SavingPotCfgHelper.GetAccumulateDiamondCount(), ui.Anim.rectTransform, true);

        }
    }
}
