/*
 * Shows the weekly ranking: the first three entries fill fixed slots under top3Node, and the rest
 * fill list rows that are created on demand under ui.content. InitView checks the network, maps
 * GameEntity.WeeklyRank.SortedIds to infos (id 0 is the player), and splits them into top3Infos
 * and otherInfos. It then starts UpdateView without awaiting it. UpdateView lays out the window
 * for the current state, draws both lists, refreshes the countdown and, last, may animate the
 * player's climb. The animation compares PlayerRank with PlayerRankWhenLastOpenUI. That baseline
 * is written when the window hides and on every state change.
 */
using DG.Tweening;
using ET;
using Google.Protobuf;
using Dortario.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.ContentSizeFitter;

/// <summary>
/// top3Infos and top3Items, and otherInfos and otherItems, pair up by index: info i is drawn by
/// item i.
/// </summary>
[UIWindowConfigBinding(203)]
public class UIWeeklyRankWindow : UIWindow
{
    [UIViewBinding]
    private uiUIWeeklyRankWindow ui;

    /// <summary>
    /// Rebuilt by GetSelfInfo each time InitView maps the player's id, so it holds the entry from
    /// the latest draw.
    /// </summary>
    private WeeklyRankRobotInfo selfInfo;

    /// <summary>
    /// Index i holds rank i+1. Its count must equal top3Items.Count or UpdateTop3Items closes the
    /// window.
    /// </summary>
    private List<WeeklyRankRobotInfo> top3Infos = new List<WeeklyRankRobotInfo>();
    private List<UIWeeklyRankTop3Item> top3Items = new List<UIWeeklyRankTop3Item>();
    /// <summary>
    /// Index i holds rank i+4. InitView replaces the whole list on each draw.
    /// </summary>
    private List<WeeklyRankRobotInfo> otherInfos = new List<WeeklyRankRobotInfo>();
    /// <summary>
    /// Only grows, so it can be longer than otherInfos.
    /// </summary>
    private List<UIWeeklyRankItem> otherItems = new List<UIWeeklyRankItem>();

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(OnClickClose);
        ui.tipBtn.AddListener(() => GameEntity.UICtrl.OpenWindow<UIWeeklyRankInstructionWindow>());
        ui.nextBtn.AddListener(OnClickNext);
        // The top-three slots are bound once here from existing children. List rows are created
        // later, when data arrives.
        InitTop3Items();
        return;
    }

    protected override void OnDestroy()
    {
        top3Items.ForEach(x => x.Destroy());
        otherItems.ForEach(x => x.Destroy());
    }


    protected override async ETTask OnBeforeShow(object[] args)
    {
        // InitView starts UpdateView without waiting for it, so showing can finish before the list
        // rows exist.
        InitView();
        await ETTask.CompletedTask;
    }

    protected override async ETTask OnBeforeHide()
    {
        // The rank at hide time becomes the baseline that the next open compares against to decide
        // whether to animate.
        GameEntity.DataCtrl.WeeklyRank.PlayerRankWhenLastOpenUI = GameEntity.DataCtrl.WeeklyRank.PlayerRank;
    }

    private void InitTop3Items()
    {
        // One slot per child of top3Node, in sibling order, so the prefab must have exactly as
        // many children as top3Infos gets (three).
        int childCount = ui.top3Node.childCount;
        for (int i = 0; i < childCount; i++)
        {
            UIWeeklyRankTop3Item item = new UIWeeklyRankTop3Item();
            var child = ui.top3Node.GetChild(i);
            item.Awake(child.gameObject);
            top3Items.Add(item);
        }
    }

    private void InitView()
    {
        // When offline, the indicator is shown and the lists are left as they were.
        if (!CheckNetworkAvaiable()) return;

        var data = GameEntity.DataCtrl.WeeklyRank;
        var ids = GameEntity.WeeklyRank.SortedIds;
        if (ids == null)
        {
            ToCloseWindow();
            return;
        }

        // Id 0 maps to the player's own entry and any other id maps to a robot. Position in ids is
        // the rank, so index 0 is rank 1.
        var sortedInfos = ids.Select(x => x == 0 ? GetSelfInfo(GameEntity.DataCtrl.WeeklyRank.PlayerScore) : GameEntity.DataCtrl.WeeklyRank.GetRobotInfo(x)).ToList();
        int playerRank = data.PlayerRank;

        top3Infos.Clear();
        // Needs at least three ids; with fewer, sortedInfos[i] throws.
        for (int i = 0; i < 3; i++)
        {
            top3Infos.Add(sortedInfos[i]);
        }
        sortedInfos.RemoveRange(0, 3);
        otherInfos = sortedInfos;

        UpdateView().Coroutine();
    }

    private void TryPlayRankUpAnim()
    {
        ////第三名之前，上升至前三名
        var data = GameEntity.DataCtrl.WeeklyRank;
        // The player entered the top three from below, e.g. rank 5 last time and rank 2 now. If
        // both ranks are 3 or better, nothing animates.
        if (data.PlayerRank <= 3 && data.PlayerRankWhenLastOpenUI > 3)
        {
            PlayRankToTop3Anim();
            return;
        }
        // Both ranks are below the top three. Only an improvement, meaning a smaller number,
        // animates. The coroutine runs on EventCtrl rather than on this window.
        if (data.PlayerRank > 3 && data.PlayerRankWhenLastOpenUI > 3)
        {
            if (data.PlayerRank >= data.PlayerRankWhenLastOpenUI) return;
            GameEntity.EventCtrl.StartCoroutine(PlayRankUpAnim());
        }
    }

    private void PlayRankToTop3Anim()
    {
        var data = GameEntity.DataCtrl.WeeklyRank;
        // These are zero-based. Example: last rank 5 and now 2 gives startIndex 4 and endIndex 1,
        // so otherInfos index 1 holds the old row.
        int startIndex = data.PlayerRankWhenLastOpenUI - 1;
        int endIndex = data.PlayerRank - 1;
        // This swaps the top-three entry at endIndex with the list entry at startIndex-3 and
        // redraws. The swap is its own inverse. The first call puts the player back in the old
        // row, and the second call, after the row shrinks, restores the current order.
        void ChangeRankData()
        {
            var info = top3Infos[endIndex];
            top3Infos.Remove(info);
            var otherInfo = otherInfos[startIndex - 3];
            otherInfos.Remove(otherInfo);
            top3Infos.Insert(endIndex, otherInfo);
            otherInfos.Insert(startIndex - 3, info);
            UpdateTop3Items();
            UpdateOtherItems().Coroutine();
        }
        ChangeRankData();

        // The old row shrinks over 0.5 s, the data swaps back, and the row grows again over 0.5 s.
        var rankItenRtran = otherItems[startIndex - 3].transform.GetComponent<RectTransform>();
        rankItenRtran.DOScale(0, 0.5f).OnComplete(() =>
        {
            ChangeRankData();
            rankItenRtran.DOScale(1, 0.5f);
        });
    }

    IEnumerator PlayRankUpAnim()
    {
        var weeklyRank = GameEntity.DataCtrl.WeeklyRank;
        // These index the list rows, whose first row is rank 4. Example: last rank 8 and now 5
        // give startIndex 4 and endIndex 1.
        int startIndex = weeklyRank.PlayerRankWhenLastOpenUI - 3 - 1;
        int endIndex = weeklyRank.PlayerRank - 3 - 1;

        var rankItenList = GetRankItems();
        //改子物体排序
        var playerItem = rankItenList[endIndex];
        rankItenList.Remove(playerItem);
        rankItenList.Insert(startIndex, playerItem);
        playerItem.transform.SetSiblingIndex(startIndex);
        // Waits one frame so the layout places the reordered rows. Layout is then switched off so
        // the tweens can move rows freely.
        yield return null;
        SetLayoutComponentsEnabled(false);

        // Example: 8 to 5 gives 3 steps of 1/3 s each, so the climb takes about 1 s whatever its
        // length.
        int moveCount = weeklyRank.PlayerRankWhenLastOpenUI - weeklyRank.PlayerRank;
        // One row pitch: the row height plus the layout spacing.
        float moveDistance = playerItem.rect.height + ui.content.spacing;
        float itemMoveDuration = 1f/moveCount;
        Ease moveEase = Ease.OutCirc;

        // 逐步移动排名
        for (int i = 0; i < moveCount; i++)
        {
            var seq = DOTween.Sequence();
            seq.Join(playerItem.DOAnchorPosY(playerItem.anchoredPosition.y + moveDistance, itemMoveDuration).SetEase(moveEase));
            // Each step, the player moves up one pitch and the row just above it moves down one
            // pitch. With startIndex 4, step 0 passes index 3, then index 2, then index 1.
            var otherItemRtran = rankItenList[startIndex - 1 - i];
            seq.Join(otherItemRtran.DOAnchorPosY(otherItemRtran.anchoredPosition.y - moveDistance, itemMoveDuration).SetEase(moveEase));
            yield return seq.WaitForCompletion();

        }

        // Puts the sibling order back to match the data. Re-enabling layout then snaps every row
        // to its layout position.
        playerItem.transform.SetSiblingIndex(endIndex);
        SetLayoutComponentsEnabled(true);
    }

    private void SetLayoutComponentsEnabled(bool enabled)
    {
        if (ui.content != null)
        {
            ui.content.enabled = enabled;
        }
        // Also toggles the content's ContentSizeFitter, if one is present, so it does not resize
        // while rows are tweened.
        var filter = ui.content.GetComponent<ContentSizeFitter>();
        if (filter != null)
        {
            filter.enabled = enabled;
        }
    }

    private List<RectTransform> GetRankItems()
    {
        List<RectTransform> list = new List<RectTransform>();
        for (int i = 0; i < otherItems.Count; i++)
        {
            // This covers every created row, including surplus rows beyond otherInfos.Count.
            list.Add(otherItems[i].transform.GetComponent<RectTransform>());
        }
        return list;
    }

    private bool CheckNetworkAvaiable()
    {
        bool avaiable = GameEntity.WebRequest.IsNetworkAvailable();
        // The offline indicator and the countdown are shown opposite to each other.
        ui.isNetworkAvailable.SetActive(!avaiable);
        ui.countDownTxt.SetActive(avaiable);
        return avaiable;
    }

    private WeeklyRankRobotInfo GetSelfInfo(double score)
    {
        // The score is truncated to int, so 1234.9 becomes 1234. The robot-only fields get fixed
        // defaults.
        selfInfo = new WeeklyRankRobotInfo
        {
            ID = 9999,
            Name = GameEntity.DataCtrl.PlayerData.GetName(),
            BaseScore = (int)(score),
            ChaseScore = 0,
            Terrain = 0,
            ScoreNextRefreshTime = new(),
            TypeBaseScore = RobotBaseScoreType.Type1,
            TypeChaseScore = RobotChaseScoreType.A
        };
        return selfInfo;
    }

    private void UpdateTop3Items()
    {
        var count = top3Infos.Count;
        // On a mismatch, this logs an error and closes without drawing anything.
        if (count != top3Items.Count)
        {
            Debug.LogError("每周排行榜前三名数据不一致！");
            ToCloseWindow();
            return;
        }
        for (int i = 0; i < count; i++)
        {
            top3Items[i].InitView(top3Infos[i], i+1);
            // The flag picks an animated draw or a plain refresh. UpdateView clears it only after
            // both lists are drawn.
            if (GameEntity.WeeklyRank.IsPlayAnimation)
                top3Items[i].PlayAnimation();
            else
                top3Items[i].RefreshView();
        }
    }
    private async ETTask UpdateOtherItems()
    {
        // Rows must exist before otherItems[i] is indexed below.
        await CreateRankItems();
        for (int i = 0; i < otherInfos.Count; i++)
        {
            // The rank is i + 4 because otherInfos starts at rank 4.
            otherItems[i].InitView(otherInfos[i], i + 4);
            if (GameEntity.WeeklyRank.IsPlayAnimation)
                otherItems[i].PlayAnimation();
            else
                otherItems[i].RefreshView();
        }
    }

    /// <summary>
    /// Only adds items, never removes them: when the list shrinks, the surplus items stay and
    /// UpdateOtherItems draws only as many as otherInfos holds.
    /// </summary>
    private async ETTask CreateRankItems()
    {
        // Example: 20 infos and 17 rows means 3 new rows, created one after another.
        int needCreate = otherInfos.Count - otherItems.Count;
        if (needCreate > 0)
        {
            for (int i = 0; i < needCreate; i++)
            {
                var go = await GameEntity.UICtrl.CreateElement<UIWeeklyRankItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/WeeklyRank/UIWeeklyRankWindow/UIWeeklyRankItem.prefab");
                otherItems.Add(go);
            }
        }
    }

    /// <summary>根据状态显示不同的UI</summary>
    private void CheckShowByState()
    {
        // In the End state the next button replaces the close button.
        var isEnd = GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.End;
        ui.nextBtn.SetActive(isEnd);
        ui.btnClose.SetActive(!isEnd);
        //调整scrollview高度
        RectTransform rect = ui.scrollView.GetComponent<RectTransform>();
        if (GameEntity.WeeklyRank.IsPlayAnimation)
        {
            // The tween's completion is not awaited; the 0.5 s move runs on while the lists are
            // drawn.
            DOTween.To(() => rect.offsetMin, v => rect.offsetMin = v, new Vector2(rect.offsetMin.x, isEnd ? 290 : 40), 0.5f).WaitForCompletion();
        }
        else
            rect.offsetMin = new Vector2(rect.offsetMin.x, isEnd ? 290 : 40);
    }

    #region Event

    [EventBinding("WeeklyRank_TimerTick")]
    void OnTimerTick(BaseEventArgs args)
    {
        // Only the countdown text changes; the ranking is not redrawn.
        UpdateTime();
    }

    [EventBinding("WeeklyRank_State_Change")]
    void OnStateChange(BaseEventArgs args)
    {
        // The current rank becomes the baseline before redrawing, so TryPlayRankUpAnim measures
        // movement from this point.
        GameEntity.DataCtrl.WeeklyRank.PlayerRankWhenLastOpenUI = GameEntity.DataCtrl.WeeklyRank.PlayerRank;
        InitView();
    }
    #endregion

    private async ETTask UpdateView()
    {
        // The rank-up animation runs last because it needs the list rows to exist and be drawn in
        // the new order.
        CheckShowByState();
        UpdateTop3Items();
        await UpdateOtherItems();
        // Cleared once, so later refreshes and ticks do not replay the item animations.
        GameEntity.WeeklyRank.IsPlayAnimation = false;

        UpdateTime();

        TryPlayRankUpAnim();
    }

    private void UpdateTime()
    {
        // 剩余时间
        var time = WeeklyRankCfgHelper.GetActivityLeftSeconds();
        ui.countDownTxt.SetText(TimeFormatUtils.ToString(time));
    }

    private void OnClickClose()
    {
        ToCloseWindow();
    }

    private void OnClickNext()
    {
        // IsPlayAnimation stays true until UpdateView has drawn both lists, so the next redraw
        // animates.
        GameEntity.WeeklyRank.IsPlayAnimation = true;
        GameEntity.WeeklyRank.TryStartActivity();
    }


}
