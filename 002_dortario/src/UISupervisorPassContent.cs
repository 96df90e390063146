/*
 * Drives a scrolling reward panel for the current pass. On awake it loads the level table for the
 * current pass id and hands it to a circular scroll view, which reuses row GameObjects and fills
 * each one through a cached reward item. It also wires the buttons, starts a once-per-second
 * countdown and starts a price-tag bobbing tween. Refresh re-reads the table and redraws the list,
 * the level separator line, the price tag, the next-reward preview, the task red dot, the exp bar
 * and the character art. The event handlers call Refresh; OnDestroy removes the scroll and task
 * listeners and the timer.
 */
using System.Collections.Generic;
using UnityEngine;
using ET;
using Dortario.Framework;
using DG.Tweening;

public class UISupervisorPassContent : UIElement
{
    [UIViewBinding] private uiUISupervisorPassContent ui;

    /// <summary>
    /// Preview widget shown in the next-award node; it is created once in OnAwake and reused by
    /// every RefreshNextRewards call.
    /// </summary>
    private UISupervisorPassRewardItem _NextReward;
    /// <summary>
    /// Height of one row in pixels, used to place the separator line: level n sits n*250 below the
    /// content's anchored y.
    /// </summary>
    private const float ELEMENT_HEIGHT = 250f;
    private CircularScrollView.UICircularScrollView _MainSV;
    /// <summary>
    /// Looked up with the row index the scroll view passes to CircularCallBack, and its Count sets
    /// the row count, so the keys must match those indices.
    /// </summary>
    private Dictionary<int, Data_SupervisorPassLevel> _PassDict;
    /// <summary>
    /// Captured before PriceTagDotween starts moving the tag, so the tween bobs relative to the
    /// layout position.
    /// </summary>
    private float _PriceTagOriginY;

    /// <summary>
    /// The same key is used to add the timer here and to remove it in OnDestroy.
    /// </summary>
    private const string TICK_ID = "Supervisor_Pass_key";

    protected override async ETTask OnAwake()
    {
        GameEntity.Supervisor.TrySetFirstEnterPass();
        _NextReward ??= new UISupervisorPassRewardItem();
        await _NextReward.Awake(ui.UISuperPassPassRewardItem.gameObject);

        // Must be read before PriceTagDotween runs, because the tween changes this value.
        _PriceTagOriginY = ui.priceBg2.GetComponent<RectTransform>().anchoredPosition.y;

        _PassRewardItems ??= new Dictionary<GameObject, UISupervisorPassRewardItem>();

        int passId = GameEntity.DataCtrl.Supervisor.GetPassId();
        _PassDict = SupervisorConfigHelper.GetPassLevelsByPassId(passId);
        _MainSV = ui.scrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        // The row callback is registered first, then ShowList sizes the list to one row per pass
        // level.
        _MainSV.Init(CircularCallBack);
        _MainSV.ShowList(_PassDict.Count, true);

        // The separator's y depends on the content's y, so it is repositioned on every scroll
        // change.
        ui.scrollRect.onValueChanged.AddListener(RefreshSeparateLine);

        ui.TaskBtn.AddListener(OnClickTaskBtn);
        ui.addIcon.AddListener(() =>
        {
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>((win) =>
            {
                win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.Supervisor);
            });
        });

        RefreshTime();
        // Runs RefreshTime each second after the immediate first call, until OnDestroy removes it
        // by TICK_ID.
        GameEntity.TimerCtrl.AddTimer(TICK_ID, 1f, -1, RefreshTime);

        PriceTagDotween();
    }

    protected override void OnDestroy()
    {
        ui.scrollRect.onValueChanged.RemoveListener(RefreshSeparateLine);

        ui.TaskBtn.RemoveListener(OnClickTaskBtn);

        GameEntity.TimerCtrl.RemoveTimerByKey(TICK_ID);
    }

    public async ETTask Refresh()
    {
        int passId = GameEntity.DataCtrl.Supervisor.GetPassId();
        _PassDict = SupervisorConfigHelper.GetPassLevelsByPassId(passId);
        _MainSV.UpdateList();
        // The argument is ignored by the handler, so default is passed.
        RefreshSeparateLine(default);
        RefreshPriceTag();
        RefreshNextRewards();
        RefreshTaskBtnReddot();
        RefreshExpNode();
        RefreshCharacter();
    }

    #region CircularScollView按需加载的回调
    Dictionary<GameObject, UISupervisorPassRewardItem> _PassRewardItems = new Dictionary<GameObject, UISupervisorPassRewardItem>();
    /// <summary>
    /// Invoked for a recycled row GameObject. Each GameObject gets one wrapper, awaited through
    /// Awake and cached, and is then refreshed with the level data at that index. RefreshItem runs
    /// fire-and-forget, so the row may fill after this method returns.
    /// </summary>
    private void CircularCallBack(GameObject go, int index)
    {
        RefreshSeparateLine(default);
        RefreshItem().Coroutine();

        async ETTask RefreshItem()
        {
            if (!_PassRewardItems.TryGetValue(go, out var item))
            {
                item = new UISupervisorPassRewardItem();
                await item.Awake(go);
                _PassRewardItems.Add(go, item);
            }

            //刷新
            item.Refresh(_PassDict[index]);
        }
    }
    #endregion

    /// <summary>
    /// Uses the first level, in dictionary enumeration order, whose LowVIPReward is a supervisor
    /// piece. If no level matches, the sprite stays unchanged.
    /// </summary>
    private void RefreshCharacter()
    {
        foreach (var config in _PassDict.Values)
        {
            if (GamePropCfgHelper.GetPropType(config.LowVIPReward) == GamePropsTypeEnum.SupervisorSystemPiece)
            {
                var supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(config.LowVIPReward);
                var appearanceId = SupervisorConfigHelper.GetAppearanceIdById(supervisorId);
                var path = RoleCfgHelper.GetRolePicturePath(appearanceId);
                ui.Character.SetSpritePath(path);
                break;
            }
        }
    }

    private void RefreshTime()
    {
        // The remaining time is formatted as milliseconds into the localized countdown string.
        var time = TimeFormatUtils.ToString(GameEntity.Supervisor.GetPassReminingTime(), TimeUnit.Millisecond);
        ui.countDownText.SetTextID("BattlePass_2", time);
    }

    /// <summary>
    /// The line is shown only while the player's level is below the max. Its y is the content y
    /// minus 250 × level, so it follows the rows as they scroll. For example, level 3 with the
    /// content at y=400 gives 400 - 750 = -350.
    /// </summary>
    private void RefreshSeparateLine(Vector2 v)
    {
        var curPassLevelId = GameEntity.DataCtrl.Supervisor.GetPassLevel();

        if (SupervisorConfigHelper.GetMaxPassLevel() > curPassLevelId)
        {
            ui.seperateLine.SetActive(true);
        }
        else
        {
            ui.seperateLine.SetActive(false);
        }

        // 计算当前UI上应该显示的等级
        var scrollRectContentY = ui.rewardList.GetComponent<RectTransform>().anchoredPosition.y;
        var rt = ui.seperateLine.GetComponent<RectTransform>();
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, scrollRectContentY - ELEMENT_HEIGHT * curPassLevelId);
    }

    private void RefreshNextRewards()
    {
        var passId = GameEntity.DataCtrl.Supervisor.GetPassId();

        // Returns whether a next showcase level exists and writes that level to nextShowLv; the
        // false case switches to the all-gained node.
        var hasNext = SupervisorConfigHelper.GetNextShowRewardLv(passId, out var nextShowLv);
        _NextReward.SetActivatedState(hasNext);

        if (hasNext)
        {
            ui.nextAwardNode.SetActive(true);
            ui.hasgainAllNode.SetActive(false);
            var config = SupervisorConfigHelper.GetPassLevelConfigByPassLevelId(passId, nextShowLv);
            _NextReward.RefreshForNextForward(config);
        }
        else
        {
            ui.nextAwardNode.SetActive(false);
            ui.hasgainAllNode.SetActive(true);
        }
    }

    /// <summary>
    /// The price tag is hidden and purchasing is disabled once IsVipAble is true. The localized
    /// price is written in every case.
    /// </summary>
    private void RefreshPriceTag()
    {
        var isVipAble = GameEntity.DataCtrl.Supervisor.IsVipAble();

        //比普通级级特权
        ui.priceBg2.gameObject.SetActive(!isVipAble);
        ui.vipLowTitle_PurchaseButton.SetEnable(!isVipAble);
        ui.vipLowPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_supervisor_pass));
    }

    private void RefreshTaskBtnReddot()
    {
        ui.taskRedDot.SetActive(GameEntity.Supervisor.IsAnyTaskAvailable());
    }

    private void RefreshExpNode()
    {
        var passId = GameEntity.DataCtrl.Supervisor.GetPassId();
        var curLevel = GameEntity.DataCtrl.Supervisor.GetPassLevel();
        var curExp = SupervisorConfigHelper.GetPassThisLevelShowExp(passId, curLevel);
        var needExp = SupervisorConfigHelper.GetPassThisLevelNeedExp(passId, curLevel);
        // Multiplying by 1f forces float division; for example 30/120 gives a 0.25 fill. The level
        // text re-queries GetPassLevel rather than reusing curLevel.
        SetProgressBar(ui.progressBar.transform, curExp * 1f / needExp);
        ui.progressBarText.SetText($"{curExp}/{needExp}");
        ui.curLvText.SetText($"{GameEntity.DataCtrl.Supervisor.GetPassLevel()}");
    }
    /// <summary>
    /// Width is (parent width - 2 × the bar's left inset) × the fraction clamped to [0,1]. For
    /// example, a 500 parent with x=10 gives 480 inner width, and 0.25 makes the bar 120 wide.
    /// </summary>
    private void SetProgressBar(Transform bar, double precent)
    {
        var parent = bar.parent;

        if (precent > 1) precent = 1;
        if (precent < 0) precent = 0;

        var parentRect = parent.GetComponent<RectTransform>();
        var barRect = bar.GetComponent<RectTransform>();

        double innerWidth = parentRect.rect.width - 2 * barRect.anchoredPosition.x;
        double width = innerWidth * precent;
        barRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float)width);
    }

    #region 按钮
    private void OnClickTaskBtn()
    {
        //打开任务界面
        GameEntity.UICtrl.OpenWindow<UISupervisorPassTaskWindow>();
    }
    #endregion

    #region dotween
    /// <summary>
    /// VIP state is checked only once, at awake, so later changes neither start nor stop this
    /// infinite 10px, 1-second yoyo.
    /// </summary>
    private void PriceTagDotween()
    {
        var rt = ui.priceBg2.GetComponent<RectTransform>();

        if (!GameEntity.DataCtrl.Supervisor.IsVipAble())
        {
            rt.DOAnchorPosY(_PriceTagOriginY + 10f, 1f)
                .SetEase(Ease.InOutQuad)
                .SetLoops(-1, LoopType.Yoyo);
        }
    }
    #endregion

    /// <summary>
    /// A new pass cycle can have a different level count, so ShowList resizes the list before
    /// Refresh, which only calls UpdateList.
    /// </summary>
    [EventBinding("Supervisor_PassCircleChanged")]
    private void OnPassDataChanged(BaseEventArgs args)
    {
        var passId = GameEntity.DataCtrl.Supervisor.GetPassId();
        _PassDict = SupervisorConfigHelper.GetPassLevelsByPassId(passId);
        _MainSV.ShowList(_PassDict.Count);
        Refresh().Coroutine();
        GameEntity.UICtrl.GetOpenWindow<UIBattlePassWindow>().RedDotUpdate();
    }

    /// <summary>
    /// Three events share this handler; the list keeps its size and is only refreshed.
    /// </summary>
    [EventBinding("Supervisor_PassVipStateChanged")]
    [EventBinding("Supervisor_PassDataChanged")]
    [EventBinding("Supervisor_PassTaskDataChanged")]
    private void OnPassVipStateChanged(BaseEventArgs args)
    {
        Refresh().Coroutine();
        GameEntity.UICtrl.GetOpenWindow<UIBattlePassWindow>().RedDotUpdate();
    }
}
