/*
 * Shows arena battle records in a circular scroll view and loads further pages as the player
 * scrolls down. OnBeforeShow takes the first page from the opener's args and starts a per-frame
 * poll, which OnAfterHide removes. The poll starts one RequestBattleRecord at a time, and each
 * non-empty page is appended to the shared record list before the view is re-shown.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.ArenaLog)]
public class UIArenaLogWindow: UIWindow
{
    [UIViewBinding]
    private uiUIArenaLogWindow ui;

    /// <summary>
    /// One ArenaLogItem per recycled row object, created on the row's first use and destroyed with
    /// the window.
    /// </summary>
    private Dictionary<GameObject, ArenaLogItem> _cacheLogItemMap = new();

    private UICircularScrollView _circular_log;
    private ScrollRect _scroll_record;
    private RepeatedField<BattleRecordInfo> _recordList;
    /// <summary>
    /// Next page to request; reset to 1 on each show, because the opener has already fetched page
    /// 0.
    /// </summary>
    private int _recordPage = 1;
    private bool _canContinueRequestRecord = true;

    protected override async ETTask OnAwake()
    {
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        _circular_log = ui.circular_log.GetComponent<UICircularScrollView>();
        _circular_log.Init(OnUpdateLogItem);
    }

    protected override void OnDestroy()
    {
        foreach (var logItem in _cacheLogItemMap.Values)
        {
            logItem.Destroy();
        }

        _cacheLogItemMap.Clear();
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
        GameEntity.TimerCtrl.AddUpdate(WindowName, OnScorllUpdate);
        _recordPage = 1;
        _canContinueRequestRecord = true;
        if (args.Length > 0 && args[0] is RepeatedField<BattleRecordInfo>)
        {
            // Without a list in args, the list from the previous show is kept.
            _recordList = (RepeatedField<BattleRecordInfo>)args[0];
        }

        _circular_log.ShowList(_recordList == null ? 0 : _recordList.Count);
        return base.OnBeforeShow(args);
    }

    protected override ETTask OnAfterHide()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(WindowName);
        return base.OnAfterHide();
    }

    private void OnUpdateLogItem(GameObject go, int index)
    {
        async ETTask UpdateLogItem()
        {
            if (!_cacheLogItemMap.TryGetValue(go, out var logItem))
            {
                logItem = new ArenaLogItem();
                await logItem.Awake(go);
                _cacheLogItemMap[go] = logItem;
            }

            // View indices are 1-based here: index 1 shows _recordList[0].
            logItem.UpdateInfo(_recordList[index - 1]);
        }

        UpdateLogItem().Coroutine();
    }

    private async ETTask RequestBattleRecord()
    {
        (var success, _, RepeatedField<BattleRecordInfo> recordList) =
                await GameEntity.Arena.ArenaGetBattleRecord(_recordPage);
        // An empty or failed page ends paging for this show. The in-flight flag is cleared then,
        // and the stop flag blocks further requests.
        if (success && recordList.Count > 0)
        {
            ++_recordPage;
            _recordList.AddRange(recordList);
            _circular_log.ShowList(_recordList.Count);
            // Scrolls to Count minus the new count, e.g. 20 held plus 10 fetched moves to 20.
            _circular_log.MoveToIndex(_recordList.Count - recordList.Count, (int)EDirection.Vertical,
                0, null);
            _requestRecordIng = false;
        }
        else
        {
            _canContinueRequestRecord = false;
            _requestRecordIng = false;
        }
    }

    private bool _requestRecordIng = false;

    private void OnScorllUpdate()
    {
        if (!_canContinueRequestRecord || _requestRecordIng)
        {
            return;
        }

        //判断向上进度==0
        if (ui.circular_log.velocity != Vector2.zero && ui.circular_log.verticalNormalizedPosition < 0.05f)
        {
            // Set before the request starts so that later frames skip the poll until it finishes.
            _requestRecordIng = true;

            RequestBattleRecord().Coroutine();
        }
    }
}
