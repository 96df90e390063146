/*
 * Shows the result of a supervisor draw as a grid of result slots, with an optional Spine
 * book-opening animation first. OnAwake builds one slot per child of the grid and subscribes to
 * the book's animation events; OnDestroy tears both down. Each refresh method fills the slots with
 * the drawn ids, deactivates the spare slots and raises a click-blocking overlay. The plain
 * refresh starts the staggered reveal at once; the animated one plays the book clip first. The
 * reveal starts on the clip's "open" event or on its completion, whichever comes first, and
 * _HasShowed makes sure it runs once per clip. It ends by hiding the overlay and running the guide
 * check.
 */
using System.Collections.Generic;
using Dortario.Framework;
using ET;
using UnityEngine;
using Spine;

[UIWindowConfigBinding(269)]
public class UISupervisorLotteryResultsWindow : UIWindow
{
    [UIViewBinding] private uiUISupervisorLotteryResultsWindow ui;

    /// <summary>
    /// Filled in OnAwake in grid-child order, so slot i shows supervisorIds[i].
    /// </summary>
    private List<UISupervisorLotteryResultSlot> supervisorResultSlots = new List<UISupervisorLotteryResultSlot>();

    /// <summary>
    /// Set by the refresh methods; its Count is how many slots PlayShowAnimation reveals, so it
    /// must not exceed the slot count.
    /// </summary>
    private List<int> supervisorIds = new List<int>();
    /// <summary>
    /// Seconds between slot reveals and again after the last one. For example, 10 ids give 11
    /// waits, so the overlay lifts after 2.75 s.
    /// </summary>
    private const float SHOW_ANIMATION_INTERVAL = 0.25f;
    private const string COMMON_BOOK = "blue";
    private const string SUPER_BOOK = "red";
    private const string BOOK_IDLE = "idle2";
    private const string BOOK_OPEN = "start";
    private const string BOOK_OPEN_IDLE = "end";

    private const string BOOK_OPEN_EVENT = "open";
    /// <summary>
    /// Looked up once in OnAwake; AnimationEventTrigger matches incoming events against it by name.
    /// </summary>
    private EventData animationEventData;
    // 是否转化为其他
    private bool isConvertToOthers;

    protected override async ETTask OnAwake()
    {
        supervisorResultSlots ??= new List<UISupervisorLotteryResultSlot>();

        // Slots are awaited one at a time, so the list order matches the child order.
        for (int i = 0; i < ui.Group.transform.childCount; i++)
        {
            UISupervisorLotteryResultSlot slot = new UISupervisorLotteryResultSlot();
            await slot.Awake(ui.Group.transform.GetChild(i).gameObject);
            supervisorResultSlots.Add(slot);
        }

        var skeletonData = ui.Book.Skeleton.Data;
        animationEventData = skeletonData.FindEvent(BOOK_OPEN_EVENT);
        // Removed again in OnDestroy, so the handler does not outlive the window.
        ui.Book.AnimationState.Event += AnimationEventTrigger;
    }

    protected override void OnDestroy()
    {
        foreach (var slot in supervisorResultSlots)
        {
            slot.Destroy();
        }

        supervisorResultSlots.Clear();
        ui.Book.AnimationState.Event -= AnimationEventTrigger;
    }


    protected override async ETTask OnBeforeShow(object[] args)
    {
        if (supervisorResultSlots != null)
        {
            foreach (var slot in supervisorResultSlots)
            {
                // Every slot is hidden before the window appears; the refresh methods set them up
                // again afterwards.
                slot.OnlyHide();
            }
        }
    }
    
    public override void ToCloseWindow()
    {
        base.ToCloseWindow();
        // Puts the book back on its idle clip once the window closes.
        ui.Book.Play(BOOK_IDLE,isLoop:false);
    }
    
    public void RefreshWindowWithoutAnim(int supervisorId, bool isNew, double originCount)
    {
        // Wraps the single result into one-element collections and uses the list overload.
        RefreshWindowWithoutAnim(new List<int> {supervisorId}, new List<bool> {isNew},
            new Dictionary<int, double> {{supervisorId, originCount}});
    }

    /// <summary>
    /// 抽到了单个新员工
    /// </summary>
    public void RefreshWindowWithAnim(int supervisorId, bool isNew, double originCount,string skinName)
    {
        RefreshWindowWithAnim(new List<int> {supervisorId}, new List<bool> {isNew},
            new Dictionary<int, double> {{supervisorId, originCount}},skinName);
    }

    /// <summary>
    /// Preconditions: isNewList must be index-aligned with supervisorIds, and originCounts must
    /// hold a key for every id.
    /// </summary>
    public void RefreshWindowWithoutAnim(List<int> supervisorIds, List<bool> isNewList,
        Dictionary<int, double> originCounts)
    {
        // 【招募結果 單純滑動進入】隱藏封面
        isConvertToOthers = false;
        // No cover here, so the reveal starts straight away instead of waiting for a book event.
        ui.Book.gameObject.SetActive(false);
        this.supervisorIds = supervisorIds;
        
        for (int i = 0; i < supervisorResultSlots.Count; i++)
        {
            if (i < supervisorIds.Count)
            {
                supervisorResultSlots[i].InitSupervisor(
                    supervisorIds[i], isNewList[i], originCounts[supervisorIds[i]]);
            }
            else
            {
                // Slots past the drawn count are deactivated so they do not show stale results.
                supervisorResultSlots[i].Inactive();
            }
        }
        
        // Blocks input until PlayShowAnimation finishes and hides the overlay again.
        ui.LockClick.gameObject.SetActive(true);
        PlayShowAnimation().Coroutine();
    }

    public void RefreshWindowWithAnim(List<int> supervisorIds, List<bool> isNewList,
        Dictionary<int, double> originCounts,string skinName)
    {
        // 【單抽結果】【十抽結果】有封面動畫
        isConvertToOthers = false;
        ui.LockClick.gameObject.SetActive(true);
        ui.Book.gameObject.SetActive(true);
        // The caller picks the book skin before the open clip plays.
        ui.Book.SetSkin(skinName);
        this.supervisorIds = supervisorIds;
        for (int i = 0; i < supervisorResultSlots.Count; i++)
        {
            if (i < supervisorIds.Count)
            {
                supervisorResultSlots[i].InitSupervisor(
                    supervisorIds[i], isNewList[i], originCounts[supervisorIds[i]]);
            }
            else
            {
                supervisorResultSlots[i].Inactive();
            }
        }
        // The reveal starts later, from AnimationEventTrigger or from the clip's completion
        // callback.
        OnClickBookBtn();
    }

    public void SetConvertToOthers(bool isConvert)
    {
        // Both refresh methods reset this flag to false, so a value set before them is lost.
        // PlayShowAnimation reads it once, at its start.
        isConvertToOthers = isConvert;
    }

    private async ETTask PlayShowAnimation()
    {
        if (isConvertToOthers)
        {
            // 转化为其他的提示
            GameEntity.TipCtrl.Tip(
                GameEntity.LanguageCtrl.GetById("Supervisor_MaxStarConvertToOthers", Language.Default),
                600, 700, 1);
        }

        // Slot i begins its reveal i × 0.25 s after the loop starts.
        for (int i = 0; i < supervisorIds.Count; i++)
        {
            supervisorResultSlots[i].PlayShowAnimation();
            await new WaitForSeconds(SHOW_ANIMATION_INTERVAL);
        }

        // An extra pause after the last slot, before input is released.
        await new WaitForSeconds(SHOW_ANIMATION_INTERVAL);
        
        // 动画播放结束解除引导锁点击
        ui.LockClick.gameObject.SetActive(false);
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.OnSupervisorDrawAnimationFinished);
    }

    /// <summary>
    /// Shared by the completion callback and the event handler so the reveal starts once per book
    /// play; OnClickBookBtn resets it.
    /// </summary>
    private bool _HasShowed = false;
    /// <summary>
    /// 播放打开书的动画
    /// </summary>
    private void OnClickBookBtn()
    {
        _HasShowed = false;
        // 书播放打开动画，结束后循环播放打开后的待机动画
        ui.Book.Play(BOOK_OPEN, isLoop: false).OnComplete(entry =>
        {
            // If the "open" event has already started the reveal, completion only switches the
            // book to its looping clip.
            if (!_HasShowed)
            {
                _HasShowed = true;
                PlayShowAnimation().Coroutine();
            }

            // This runs on every completion, whether or not the reveal was started here.
            ui.Book.Play(BOOK_OPEN_IDLE, isLoop: true);
        });
    }
    
    private void AnimationEventTrigger (Spine.TrackEntry trackEntry, Spine.Event e)
    {
        // Events that arrive after the reveal has started are ignored.
        if (_HasShowed)
        {
            return;
        }
        if (e.Data.Name == animationEventData.Name)
        {
            _HasShowed = true;
            PlayShowAnimation().Coroutine();
        }
    }
}
