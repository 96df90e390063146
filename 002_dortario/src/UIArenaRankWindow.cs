/*
 * Shows the arena leaderboard in a recycling scroll view, plus a pinned row for the player's own
 * rank. Each recycled row GameObject gets one cached ArenaRankItem wrapper, which is reused
 * whenever the scroll view hands that object back. The rank list is re-read on every show. While
 * the window is visible, a per-frame update decides whether to show the pinned row and shrink the
 * list to fit it, and a one-second timer refreshes the season countdown. Both are registered in
 * OnBeforeShow and removed by key in OnBeforeHide.
 */
using System.Collections.Generic;
using UnityEngine;
using CircularScrollView;
using Dortario.Framework;
using Google.Protobuf.Collections;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.UIArenaRankWindow)]
public class UIArenaRankWindow : UIWindow
{
    [UIViewBinding] private uiUIArenaRankWindow ui = null;

    private UICircularScrollView _circular_rank = null;
    private RepeatedField<Dortario.PB.ActivityRankData> _rankList = null;
    /// <summary>
    /// Keyed by the row object the scroll view passes to UpdateRankItem; entries are only released
    /// in OnDestroy.
    /// </summary>
    private Dictionary<GameObject, ArenaRankItem> _cacheRankItemMap = new Dictionary<GameObject, ArenaRankItem>();
    private ArenaRankItem _self_rankItem = new ArenaRankItem();
    RectTransform _rect_circular = null;
    /// <summary>
    /// Full scroll view size, captured before any shrinking, so the unshrunk size can be restored.
    /// </summary>
    private Vector2 _scrollRect_sizeDelta_contains_self = Vector2.zero;
    private Vector2 _myRankItem_sizeDela = Vector2.zero;
    protected override async ETTask OnAwake()
    {
        _circular_rank = ui.circular_rank.GetComponent<UICircularScrollView>();
        _rect_circular = ui.circular_rank.GetComponent<RectTransform>();
        _circular_rank.Init(UpdateRankItem);
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        _scrollRect_sizeDelta_contains_self = _rect_circular.sizeDelta;
        GameObject myRankItem = transform.Find("#bg/#myRankItem#").gameObject;
        _self_rankItem.Awake(myRankItem).Coroutine();
        _myRankItem_sizeDela = myRankItem.GetComponent<RectTransform>().sizeDelta;
        // This spacing is also subtracted when the list shrinks to make room for the pinned row.
        _circular_rank.m_Spacing = new Vector2(0, 15);
    }

    protected override void OnDestroy()
    {
        foreach (var item in _cacheRankItemMap)
        {
            item.Value.Destroy();
        }
        _self_rankItem.Destroy();
    }

    protected override ETTask OnBeforeShow(params object[] args)
    {
        _rankList = GameEntity.Arena.ArenaRankDataList;
        _circular_rank.ShowList(_rankList.Count,true);
        GameEntity.TimerCtrl.AddUpdate(nameof(UIArenaRankWindow), OnFrameUpdate);
        // The "_1" suffix keeps this one-second repeating timer separate from the per-frame entry,
        // which uses the bare class name as its key.
        GameEntity.TimerCtrl.AddTimer(nameof(UIArenaRankWindow) + "_" + 1, 1f, -1, ShowOverTime);
        // Runs once immediately so the countdown is filled before the first timer tick.
        ShowOverTime();
        return base.OnBeforeShow(args);
    }
    protected override ETTask OnAfterShow(params object[] args)
    {
        UpdateSelfRankInfo();
        return base.OnAfterShow(args);
    }

    protected override ETTask OnBeforeHide()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(nameof(UIArenaRankWindow), false);
        GameEntity.TimerCtrl.RemoveTimerByKey(nameof(UIArenaRankWindow) + "_" + 1, false);
        return base.OnBeforeHide();
    }


    private void ShowOverTime()
    {
        ui.txt_overTime.SetTextID("BattlePass_2", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Arena.ArenaSeasonEndTime));
    }
    private void UpdateRankItem(GameObject obj,int index)
    {
        ArenaRankItem rankItem;
        if (!_cacheRankItemMap.TryGetValue(obj, out rankItem))
        {
            rankItem = new ArenaRankItem();
            rankItem.Awake(obj).Coroutine();
            _cacheRankItemMap[obj] = rankItem;
        }
        // The scroll view index is 1-based, so index 1 maps to _rankList[0].
        rankItem.UpdateInfo(_rankList[index - 1], GameEntity.Account.UserIsSelf(_rankList[index - 1].Code));
    }
    private void UpdateSelfRankInfo()
    {
        _self_rankItem.UpdateInfo(GameEntity.Arena.OwnRankData,true);
    }
    private void ShowOrHideSelfRankItem(bool showSelf)
    {
        _self_rankItem.gameObject.SetActive(showSelf);
        if (showSelf)
        {
            // Example: full height 1000, own row 120 and spacing 15 give a list height of 865.
            _rect_circular.sizeDelta = new Vector2(_rect_circular.sizeDelta.x, 
                _scrollRect_sizeDelta_contains_self.y - _myRankItem_sizeDela.y - _circular_rank.m_Spacing.y);
        }
        else
        {
            _rect_circular.sizeDelta = _scrollRect_sizeDelta_contains_self;
        }
    }
    private void OnFrameUpdate()
    {
        // The pinned row shows when the player is unranked (index 0 or less), ranked beyond the
        // loaded list, or their row is scrolled out of view. It hides only when their own row is
        // visible in the list. Own index is 1-based, hence the -1.
        if (GameEntity.Arena.OwnRankData.Index <= 0)
        {
            ShowOrHideSelfRankItem(true);
            return;
        }
        if (GameEntity.Arena.OwnRankData.Index > _rankList.Count)
        {
            ShowOrHideSelfRankItem(true);
            return;
        }
        if (_circular_rank.ItemIsOutRangeByIndex(GameEntity.Arena.OwnRankData.Index - 1))
        {
            ShowOrHideSelfRankItem(true);
            return;
        }
        ShowOrHideSelfRankItem(false);
    }
}
