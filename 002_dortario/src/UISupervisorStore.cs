/*
 * Drives the supervisor draw store panel. OnAwake wires the draw, info, reward and video buttons,
 * and OnDestroy undoes that wiring. Between the two, the panel keeps prop counts, draw progress,
 * cost colours and the rate-up list in step with game state. Each draw handler checks the cost
 * with ValidateDrawCost, spends props, then calls CommonDraw or SuperDraw, which roll cards, add
 * pieces, open the results window and end with a full Refresh. A one-second timer re-checks the
 * rate-up pool and the free-draw or video state, and the rate-up list in rateUpIds is shown
 * through a circular scroll view whose rows are bound to cached slot objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorStore: UIElement
{
    #region UI
    /// <summary>
    /// Filled through the UIViewBinding attribute; OnAwake reads its widgets straight away, so it
    /// must be set before OnAwake runs.
    /// </summary>
    [UIViewBinding]
    private uiUISupervisorStore ui;
    /// <summary>
    /// Scroll view taken from ui.RateUpSlotGroup that shows one row per entry in rateUpIds; it is
    /// assigned in OnAwake before any ShowList or UpdateList call.
    /// </summary>
    private UICircularScrollView circular;
    
    
    /// <summary>
    /// Pool last shown; RefreshSuperRateUp compares it by reference with the helper's current pool
    /// to decide whether the rate-up list must be rebuilt.
    /// </summary>
    private Data_SupervisorRateUpPool nowPrizePool;
    
    /// <summary>
    /// Key used both to add and to remove the refresh timer, so the two calls stay paired through
    /// this one value.
    /// </summary>
    private const string timerId = "Supervisor_RateUp_Timer";

    /// <summary>
    /// Hex colour strings for the cost texts, passed to ColorUtils.HexToColor; the ENOUGH pair is
    /// used when the held prop count reaches the cost, the NOT_ENOUGH pair otherwise.
    /// </summary>
    private const string ENOUGH_COLOR = "FFFFFF";
    
    private const string NOT_ENOUGH_COLOR = "D73E3E";
    
    private const string ENOUGH_OUTLINE_COLOR = "583B1B";
    
    private const string NOT_ENOUGH_OUTLINE_COLOR = "661D1B";
    
    /// <summary>
    /// Text id for the pity line; RefreshSuperDrawCount fills it with the value of
    /// GetRemainingNoDrawLegendaryCount.
    /// </summary>
    private const string PITY_COUNT = "Supervisor_SuperTips2";
    /// <summary>
    /// Delayed call that hides the finger hint after FINGER_DURATION seconds; null until ShowFinger
    /// first runs.
    /// </summary>
    private Tween fingerTween;
    private const float FINGER_DURATION = 5f;

    private const string _SUPERVISOR_TOMORROW_COME = "Supervisor_Tomorrow";

    /// <summary>
    /// Maps each scroll-view row GameObject to the slot bound to it, so a row that comes back keeps
    /// its slot; every cached slot is destroyed in OnDestroy.
    /// </summary>
    private Dictionary<GameObject,UISupervisorRateUpSlot> rateUpSlotDict = new Dictionary<GameObject, UISupervisorRateUpSlot>();
    
    /// <summary>
    /// Rate-up supervisor ids in display order; RefreshRateUpIds assigns a new list here rather
    /// than editing the old one.
    /// </summary>
    private List<int> rateUpIds = new List<int>();
    
    

    /// <summary>
    /// Reads the current pool before building the list, so the first timer tick finds nowPrizePool
    /// equal to the current pool and does not rebuild the scroll view again.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.OneDrawCommon.AddListener(OnOneDrawCommonClick);
        ui.TenDrawCommon.AddListener(OnTenDrawCommonClick);
        ui.OneDrawSuper.AddListener(OnOneDrawSuperClick);
        ui.TenDrawSuper.AddListener(OnTenDrawSuperClick);
        ui.CommonInfoBtn.AddListener(OnCommonInfoClick);
        ui.SuperInfoBtn.AddListener(OnSuperInfoClick);
        ui.CumulativeRewardCard.AddListener(OnCumulativeRewardCardClick);
        ui.VideoButton.AddListener(OnWatchVideoOver);
        ui.FreeDraw.AddListener(OnFreeDrawClick);
        ui.RateUpBtn.AddListener(OnRateUpBtnClick);
        
        // These guards keep both collections usable if they were set to null; the field
        // initializers normally create them.
        if (rateUpSlotDict == null)
        {
            rateUpSlotDict = new Dictionary<GameObject, UISupervisorRateUpSlot>();
        }
        if (rateUpIds == null)
        {
            rateUpIds = new List<int>();
        }
        nowPrizePool = SupervisorConfigHelper.GetNowRateUpPool();
        
        // Registers RefreshTickTick under timerId with a 1 second interval; it uses circular,
        // which is assigned just below, before the first tick can fire.
        GameEntity.TimerCtrl.AddTimer(timerId, 1f,-1,RefreshTickTick);
        
        circular = ui.RateUpSlotGroup.GetComponent<UICircularScrollView>();
        // Init comes before ShowList so that the rows created by the first ShowList are passed to
        // CircularCallBack.
        circular.Init(CircularCallBack);
        
        InitCircularScrollView();
        Refresh();
    }
    
    
    /// <summary>
    /// Unhooks the button listeners, destroys the cached slots, clears the lists, then stops the
    /// timer and the finger tween so they no longer call back into this panel.
    /// </summary>
    protected override void OnDestroy()
    {
        ui.OneDrawCommon.RemoveListener(OnOneDrawCommonClick);
        ui.TenDrawCommon.RemoveListener(OnTenDrawCommonClick);
        ui.OneDrawSuper.RemoveListener(OnOneDrawSuperClick);
        ui.TenDrawSuper.RemoveListener(OnTenDrawSuperClick);
        ui.CommonInfoBtn.RemoveListener(OnCommonInfoClick);
        ui.SuperInfoBtn.RemoveListener(OnSuperInfoClick);
        ui.CumulativeRewardCard.RemoveListener(OnCumulativeRewardCardClick);
        ui.FreeDraw.RemoveListener(OnFreeDrawClick);
        ui.RateUpBtn.RemoveListener(OnRateUpBtnClick);
        // The dictionary is the only place this class holds the slots, so they are destroyed
        // before it is cleared.
        rateUpSlotDict.ForEach(e =>
        {
            e.Value.Destroy();
        });
        rateUpSlotDict.Clear();
        rateUpIds.Clear();
        
        nowPrizePool = null;
        
        GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
        
        // Also kills any pending finger tween without running its callback.
        HideFinger();
    }

    /// <summary>
    /// Builds rateUpIds first, because ShowList sizes the scroll view from its count.
    /// </summary>
    private void InitCircularScrollView()
    {
        RefreshRateUpIds();
        circular.ShowList(rateUpIds.Count);
    }
    
    /// <summary>
    /// Row callback from the scroll view; the async refresh is started with Coroutine and not
    /// awaited, so the callback returns at once.
    /// </summary>
    private void CircularCallBack(GameObject go, int number)
    {
        RefreshSlot(go, number).Coroutine();
    }

    /// <summary>
    /// The row number is treated as 1-based: row 1 shows rateUpIds[0], and row 3 shows
    /// rateUpIds[2].
    /// </summary>
    private async ETTask RefreshSlot(GameObject go, int number)
    {
        if (!rateUpSlotDict.TryGetValue(go, out var slot))
        {
            slot = new UISupervisorRateUpSlot();
            // Refresh is awaited after Awake finishes. The slot is cached before Awake, so a row
            // that arrives again while the slot is still awaiting reuses it instead of creating a
            // second slot for the same GameObject.
            rateUpSlotDict.Add(go, slot);
            await slot.Awake(go);
        }
        slot.Refresh(rateUpIds[number - 1]);
    }
    
    
    /// <summary>
    /// Points the finger at a draw button for the given quality. Rare and Epic send it to the
    /// common draw, and every other quality sends it to the super draw. If the held props cover the
    /// ten-draw cost, the finger goes to the ten-draw button; otherwise it goes to the one-draw
    /// button. For example, holding 7 props against a ten-draw cost of 10 points at the one-draw
    /// button.
    /// </summary>
    public void ShowFinger(SupervisorQuality quality)
    {
        Vector3 targetPos= Vector3.zero;
        if (quality is SupervisorQuality.Rare or SupervisorQuality.Epic)
        {
            int costPropId = SupervisorConfigHelper.GetCommonDrawCostPropId();
            // oneDrawCost holds the ten-draw cost here, so the check below asks whether a ten draw
            // is affordable.
            double oneDrawCost = SupervisorConfigHelper.GetCommonTenDrawCostNum();
            if (!ValidateDrawCost(costPropId, oneDrawCost))
            {
                targetPos = ui.OneDrawCommon.transform.position;
            }
            else
            {
                targetPos = ui.TenDrawCommon.transform.position;
            }
            
        }
        else
        {
            int costPropId = SupervisorConfigHelper.GetSuperDrawCostPropId();
            double oneDrawCost = SupervisorConfigHelper.GetSuperTenDrawCostNum();
            if (!ValidateDrawCost(costPropId, oneDrawCost))
            {
                targetPos = ui.OneDrawSuper.transform.position;
            }
            else
            {
                targetPos = ui.TenDrawSuper.transform.position;
            }
        }
        // Converts the button's world position into the panel's local space so the finger lands on
        // the button wherever it sits.
        ui.SpineFinger.rectTransform.localPosition = ui.transform.InverseTransformPoint(targetPos);
        // Killing with complete=true finishes the previous delayed call right away, which runs
        // HideFinger before the new call is set. The finger is activated after this line, so the
        // new tween is assigned after that.
        fingerTween?.Kill(true);
        ui.SpineFinger.gameObject.SetActive(true);
        fingerTween = DOVirtual.DelayedCall(FINGER_DURATION, HideFinger);
    }

    /// <summary>
    /// Kills the tween without completing it, so the delayed call cannot run HideFinger again;
    /// every click handler calls this, so any click removes the hint.
    /// </summary>
    private void HideFinger()
    {
        fingerTween?.Kill(false);
        ui.SpineFinger.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void Refresh()
    {
        // Common side first (props, level, buttons, free or video state), then the super side
        // (progress, buttons, rate-up); each part reads live state, so this can run after any
        // change.
        RefreshDrawPropCount();
        RefreshCommonDrawLevel();
        RefreshCommonBtn();
        RefreshVideoButtonState();
        
        RefreshSuperDrawCount();
        RefreshSuperBtn();
        RefreshSuperRateUp();
    }

    /// <summary>
    /// 刷新当前持有道具数量
    /// </summary>
    private void RefreshDrawPropCount()
    {
        int commonPropId = SupervisorConfigHelper.GetCommonDrawCostPropId();
        int superPropId = SupervisorConfigHelper.GetSuperDrawCostPropId();
        
        ui.PropNum1.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(commonPropId));
        ui.PropNum2.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(superPropId));
    }

    /// <summary>
    /// 刷新普通抽卡进度
    /// </summary>
    private void RefreshCommonDrawLevel()
    {
        var nowCount = GameEntity.Supervisor.GetCommonDrawCount();
        var needCount = GameEntity.Supervisor.GetNextCommonDrawCount();

        // At max level the bar is drawn full and the text reads Max instead of a count.
        if (GameEntity.Supervisor.IsReachMaxCommonDrawLevel())
        {
            ui.CommonExpText.SetText("Max");
            ui.CommonBar.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        else
        {
            //抽卡进度
            string commonDrawStateStr = $"{nowCount}/{needCount}";
            ui.CommonExpText.SetText(commonDrawStateStr);
            
            // Example: 3 of 10 draws gives a bar scale of 0.3; a count above the need is clamped
            // to a full bar.
            float barScale = (float)nowCount / needCount;
            barScale = Mathf.Clamp01(barScale);
            ui.CommonBar.GetComponent<RectTransform>().localScale = new Vector3(barScale, 1, 1);
        }

        int nowLevel = GameEntity.Supervisor.GetCommonDrawLevel();
        ui.LevelText.SetText($"Lv.{nowLevel}");
    }

    /// <summary>
    /// 刷新普通抽卡路按键
    /// </summary>
    private void RefreshCommonBtn()
    {
        // Each cost text switches to the NOT_ENOUGH colours when the held common prop is below its
        // cost. The two buttons are checked separately, so the one-draw can read enough while the
        // ten-draw reads not enough.
        int costOne = SupervisorConfigHelper.GetCommonOneDrawCostNum();
        int costTen = SupervisorConfigHelper.GetCommonTenDrawCostNum();
        
        ui.OneDrawCommonText.SetTextID("Supervisor_DrawOne",1);

        int CostId = SupervisorConfigHelper.GetCommonDrawCostPropId();
        double costOneNum = SupervisorConfigHelper.GetCommonOneDrawCostNum();
        
        if (!ValidateDrawCost(CostId,costOneNum))
        {
            ui.OneDrawCommonCost_MyText.SetColor(ColorUtils.HexToColor(NOT_ENOUGH_COLOR));
            ui.OneDrawCommonCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(NOT_ENOUGH_OUTLINE_COLOR);
            
        }
        else
        {
            ui.OneDrawCommonCost_MyText.SetColor(ColorUtils.HexToColor(ENOUGH_COLOR));
            ui.OneDrawCommonCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(ENOUGH_OUTLINE_COLOR);

        }
        ui.OneDrawCommonCost_MyText.SetCurrencyCountText(costOne);
        
        
        ui.TenDrawCommonText.SetTextID("Supervisor_DrawTen",10);
        
        // costOneNum is reused for the ten-draw cost; CostId stays the same because both common
        // draws spend the same prop.
        costOneNum = SupervisorConfigHelper.GetCommonTenDrawCostNum();

        if (!ValidateDrawCost(CostId,costOneNum))
        {
            ui.TenDrawCommonCost_MyText.SetColor(ColorUtils.HexToColor(NOT_ENOUGH_COLOR));
            ui.TenDrawCommonCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(NOT_ENOUGH_OUTLINE_COLOR);
        }
        else
        {
            ui.TenDrawCommonCost_MyText.SetColor(ColorUtils.HexToColor(ENOUGH_COLOR));
            ui.TenDrawCommonCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(ENOUGH_OUTLINE_COLOR);

        }
        ui.TenDrawCommonCost_MyText.SetCurrencyCountText(costTen);
        
    }

    /// <summary>
    /// 刷新按钮的状态
    /// </summary>
    private void RefreshVideoButtonState()
    {
        // Three exclusive states in priority order. If a free draw is left, only FreeDraw shows.
        // Otherwise, if a video can be watched, VideoButton shows. Otherwise the wait image shows
        // with the time to the next day.
        if (GameEntity.Supervisor.HasFreeClaimTimes())
        {
            ui.VideoButton.gameObject.SetActive(false);
            ui.WaitBtnImg.gameObject.SetActive(false);
            ui.CoolTime.SetText("");
            ui.FreeDraw.gameObject.SetActive(true);
            return;
        }
        
        ui.FreeDraw.gameObject.SetActive(false);
        
        if (GameEntity.Supervisor.CanWatchVideo())
        {
            ui.CoolTime.SetText("");
            ui.WaitBtnImg.gameObject.SetActive(false);
            ui.VideoButton.gameObject.SetActive(true);
            return;
        }


        //计算当前距离
        ui.CoolTime.SetText(GameEntity.DataCtrl.Supervisor.GetWaitToNextDayTimeText());
        // This branch is reached on every timer tick while no draw or video is available, so the
        // wait text is rewritten once a second.
        ui.CoolTimeTips.SetTextID(_SUPERVISOR_TOMORROW_COME);
        ui.WaitBtnImg.gameObject.SetActive(true);
        ui.VideoButton.gameObject.SetActive(false);  
    }

    /// <summary>
    /// 刷新高级抽卡次数
    /// </summary>
    private void RefreshSuperDrawCount()
    {
        var nowCount = GameEntity.Supervisor.GetSuperDrawCount();
        var needCount = SupervisorConfigHelper.GetSuperCumulativeNeedCount();

        // The super bar uses fillAmount rather than scale; for example, 12 of 30 draws gives 0.4,
        // and counts past the need clamp to 1.
        float barScale = (float)nowCount / needCount;
        barScale = Mathf.Clamp01(barScale);
        ui.SuperBar.fillAmount = barScale;
        
        string superDrawStateStr = $"{nowCount}/{needCount}";
        ui.SuperExpText.SetText(superDrawStateStr);
        
        
        int left = GameEntity.Supervisor.GetRemainingNoDrawLegendaryCount();
        ui.Draw30Text.SetTextID(PITY_COUNT, left);
        // The red dot shows only while the cumulative reward can be claimed.
        if (GameEntity.Supervisor.CanClaimSuperDrawReward())
        {
            ui.CumulaticeRedot.gameObject.SetActive(true);
            return;
        }
        ui.CumulaticeRedot.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新高级抽卡路按键
    /// </summary>
    private void RefreshSuperBtn()
    {
        // Same colour rule as RefreshCommonBtn, checked against the super draw prop, which both
        // super buttons share.
        int costOne = SupervisorConfigHelper.GetSuperOneDrawCostNum();
        int costTen = SupervisorConfigHelper.GetSuperTenDrawCostNum();
        ui.OneDrawSuperText.SetTextID("Supervisor_DrawOne",1);
        
        int CostId = SupervisorConfigHelper.GetSuperDrawCostPropId();
        double costOneNum = SupervisorConfigHelper.GetSuperOneDrawCostNum();
        if (!ValidateDrawCost(CostId,costOneNum))
        {
            ui.OneDrawSuperCost_MyText.SetColor(ColorUtils.HexToColor(NOT_ENOUGH_COLOR));
            ui.OneDrawSuperCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(NOT_ENOUGH_OUTLINE_COLOR);

        }
        else
        {
            ui.OneDrawSuperCost_MyText.SetColor(ColorUtils.HexToColor(ENOUGH_COLOR));
            ui.OneDrawSuperCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(ENOUGH_OUTLINE_COLOR);
        }
        ui.OneDrawSuperCost_MyText.SetCurrencyCountText(costOne);

        ui.TenDrawSuperText.SetTextID("Supervisor_DrawTen",10);
        
        costOneNum = SupervisorConfigHelper.GetSuperTenDrawCostNum();
        if (!ValidateDrawCost(CostId,costOneNum))
        {
            ui.TenDrawSuperCost_MyText.SetColor(ColorUtils.HexToColor(NOT_ENOUGH_COLOR));
            ui.TenDrawSuperCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(NOT_ENOUGH_OUTLINE_COLOR);

        }
        else
        {
            ui.TenDrawSuperCost_MyText.SetColor(ColorUtils.HexToColor(ENOUGH_COLOR));
            ui.TenDrawSuperCost_MyText.GetComponent<Text2DOutline>().OutlineColor= ColorUtils.HexToColor(ENOUGH_OUTLINE_COLOR);
        }
        ui.TenDrawSuperCost_MyText.SetCurrencyCountText(costTen);
    }
    
    /// <summary>
    /// 定时检查内容
    /// </summary>
    private void RefreshTickTick()
    {
        // Runs once a second and redraws only the two parts that change with time: the rate-up
        // pool countdown and the daily free or video state.
        RefreshSuperRateUp();
        RefreshVideoButtonState();
    }


    /// <summary>
    /// 刷新up信息
    /// </summary>
    private void RefreshSuperRateUp()
    {
        //奖池变化时刷新
        Data_SupervisorRateUpPool nowCheckRateUpPool = SupervisorConfigHelper.GetNowRateUpPool();
        // Reference comparison: the list and the scroll view are rebuilt only when the helper
        // returns a different pool object, not on every tick.
        if (nowPrizePool != nowCheckRateUpPool)
        {
            nowPrizePool = nowCheckRateUpPool;
            RefreshRateUpIds();
            circular.ShowList(rateUpIds.Count);
        }
        
        string countDownText = SupervisorConfigHelper.GetPrizePoolRemainingTime();
        
        ui.TimeLeft.SetText("("+countDownText+")");
        // Asks the scroll view to update its shown rows on every tick, after any rebuild above.
        circular.UpdateList();

        // The button that opens the full list appears only with more than three ids; with three or
        // fewer, every id fits in the panel's own list.
        if (rateUpIds.Count <= 3)
        {
            ui.RateUpBtn.gameObject.SetActive(false);
        }
        else
        {
            ui.RateUpBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新up物品的信息
    /// </summary>
    private void RefreshRateUpIds()
    {
        // Builds the list in the order Mythical, Legendary, Epic, then Rare; the variable names
        // differ from the qualities they hold.
        int nowTerrain = GameEntity.Terrain.CurrentTerrainId;
        var mythicalSupervisorIds = SupervisorConfigHelper.GetSuperDrawRateUpCardsWithoutTerrainLevel(SupervisorQuality.Rare);
        var epicSupervisorIds = SupervisorConfigHelper.GetSuperDrawRateUpCardsWithoutTerrainLevel(SupervisorQuality.Epic);
        var leagendarySupervisorIds = SupervisorConfigHelper.GetSuperDrawRateUpCardsWithoutTerrainLevel(SupervisorQuality.Legendary);
        var mysterySupervisorIds = SupervisorConfigHelper.GetSuperDrawRateUpCardsWithoutTerrainLevel(SupervisorQuality.Mythical);
        rateUpIds = mysterySupervisorIds.Concat(leagendarySupervisorIds).Concat(epicSupervisorIds).Concat(mythicalSupervisorIds).ToList();
    }

    /// <summary>
    /// 点击up按键
    /// </summary>
    private void OnRateUpBtnClick()
    {
        // The open callback hands the window the current rateUpIds list.
        GameEntity.UICtrl.OpenWindow<UISupervisorRateUpWindow>((win) =>
        {
            win.InitRateUpIds(rateUpIds);
        });
        HideFinger();
    }
    
    /// <summary>
    /// 普通抽卡抽一个
    /// </summary>
    private void OnOneDrawCommonClick()
    {
        // Before the player has drawn at all, the draw runs with no cost check and one unit of the
        // common prop is spent afterwards. Later draws check the one-draw cost first and open the
        // prop pack window instead of drawing when the balance is short.
        if (!GameEntity.DataCtrl.Supervisor.HasParticipatedDraw())
        {
            CommonDraw(1);
            
            //消耗道具
            int costPropId = SupervisorConfigHelper.GetCommonDrawCostPropId();
            GameEntity.BackpackCtrl.CostProps(costPropId, 1);
            
            GameEntity.EventTrackCtrl.EventSupervisorBoxOpen(ETGetSupervisorMethod.n1);
        }
        else
        {
            int costPropId = SupervisorConfigHelper.GetCommonDrawCostPropId();
            double onDrawCost = SupervisorConfigHelper.GetCommonOneDrawCostNum();
            //验证是否足够抽卡
            if (!ValidateDrawCost(costPropId, onDrawCost))
            {
                // Short on props: opens the prop pack window and returns without spending or
                // drawing.
                GameEntity.UICtrl.OpenWindow<UISupervisorPropPackWindow>((win) =>
                {
                    win.Refresh().Coroutine();
                });
                return;
            }
        
            //消耗道具
            GameEntity.BackpackCtrl.CostProps(costPropId, onDrawCost);
        
            // Props are spent before CommonDraw, so the Refresh at its end already shows the
            // reduced count.
            CommonDraw(1);

            GameEntity.EventTrackCtrl.EventSupervisorBoxOpen(ETGetSupervisorMethod.n1);
        }
        HideFinger();
    }
    
    
    /// <summary>
    /// 普通抽卡抽十个
    /// </summary>
    private void OnTenDrawCommonClick()
    {
        // Same flow as the one-draw: check the ten-draw cost, open the prop pack window when
        // short, otherwise spend, draw ten and track the n10 event.
        int costPropId = SupervisorConfigHelper.GetCommonDrawCostPropId();
        double onDrawCost = SupervisorConfigHelper.GetCommonTenDrawCostNum();
        //验证是否足够抽卡
        if (!ValidateDrawCost(costPropId, onDrawCost))
        {
            GameEntity.UICtrl.OpenWindow<UISupervisorPropPackWindow>((win) =>
            {
                win.Refresh().Coroutine();
            });
            return;
        }
        
        //消耗道具
        GameEntity.BackpackCtrl.CostProps(costPropId, onDrawCost);
        
        CommonDraw(10);
        
        GameEntity.EventTrackCtrl.EventSupervisorBoxOpen(ETGetSupervisorMethod.n10);

        HideFinger();
    }
    
    /// <summary>
    /// 高级抽卡抽一个
    /// </summary>
    private void OnOneDrawSuperClick()
    {
        // The super one-draw spends the super prop; SuperDraw then applies the legendary pity
        // rule.
        int costPropId = SupervisorConfigHelper.GetSuperDrawCostPropId();
        double onDrawCost = SupervisorConfigHelper.GetSuperOneDrawCostNum();
        //验证是否足够抽卡
        if (!ValidateDrawCost(costPropId, onDrawCost))
        {
            GameEntity.UICtrl.OpenWindow<UISupervisorPropPackWindow>((win) =>
            {
                win.Refresh().Coroutine();
            });
            return;
        }
        
        //消耗道具
        GameEntity.BackpackCtrl.CostProps(costPropId, onDrawCost);
        
        SuperDraw(1);

        GameEntity.EventTrackCtrl.EventSupervisorBoxOpen(ETGetSupervisorMethod.s1);
        
        HideFinger();
    }
    
    /// <summary>
    /// 高级抽卡抽十个
    /// </summary>
    private void OnTenDrawSuperClick()
    {
        // On a short balance nothing is spent and SuperDraw is not reached.
        int costPropId = SupervisorConfigHelper.GetSuperDrawCostPropId();
        double onDrawCost = SupervisorConfigHelper.GetSuperTenDrawCostNum();
        //验证是否足够抽卡
        if (!ValidateDrawCost(costPropId, onDrawCost))
        {
            GameEntity.UICtrl.OpenWindow<UISupervisorPropPackWindow>((win) =>
            {
                win.Refresh().Coroutine();
            });
            return;
        }
        
        //消耗道具
        GameEntity.BackpackCtrl.CostProps(costPropId, onDrawCost);
        
        SuperDraw(10);
        
        GameEntity.EventTrackCtrl.EventSupervisorBoxOpen(ETGetSupervisorMethod.s10);
        HideFinger();
    }

    
    /// <summary>
    /// True when the held count is at least the cost: holding 10 against a cost of 10 passes,
    /// holding 9 does not.
    /// </summary>
    private bool ValidateDrawCost(int costId, double costNum)
    {
        if (GameEntity.BackpackCtrl.GetPropsCount(costId) < costNum)
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// 点击普通抽取的INFO
    /// </summary>
    private void OnCommonInfoClick()
    {
        // The window receives the common draw level current at the moment it opens.
        GameEntity.UICtrl.OpenWindow<UISupervisorCommonDrawInfoWindow>((win) =>
        {
            win.InitView(GameEntity.Supervisor.GetCommonDrawLevel());
        });
        HideFinger();
    }
    
    /// <summary>
    /// 点击高级抽卡的INFO
    /// </summary>
    private void OnSuperInfoClick()
    {
        GameEntity.UICtrl.OpenWindow<UISupervisorSuperDrawInfoWindow>((win) =>
        {
            win.InitView();
        });
        HideFinger();
    }
    
    /// <summary>
    /// 点击累计奖励宝箱
    /// </summary>
    private void OnCumulativeRewardCardClick()
    {
        // InitClaimOver receives RefreshSuperDrawCount, so the progress bar and red dot are
        // redrawn after a claim; the claim flag is read when the window opens.
        GameEntity.UICtrl.OpenWindow<UISupervisorDrawSelectWindow>((win) =>
        {
            win.InitClaimOver(RefreshSuperDrawCount);
            bool canClaim = GameEntity.Supervisor.CanClaimSuperDrawReward();
            win.SetCanClaimAble(canClaim);
        });
        HideFinger();
    }

    /// <summary>
    /// Grants one common draw for a watched video with no prop cost. WatchVideo runs first so that
    /// CommonDraw's Refresh sees the new video state, then the store window's tab red dot is
    /// refreshed if that window is open.
    /// </summary>
    private void OnWatchVideoOver()
    {
        GameEntity.Supervisor.WatchVideo();
        CommonDraw(1);
        
        var win = GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>();
        win?.RefreshTagRedDot();
        
        GameEntity.EventTrackCtrl.EventSupervisorBoxOpen(ETGetSupervisorMethod.n0);
    }
    
    private void OnFreeDrawClick()
    {
        // The daily free count is used first and the free draw is granted after it. CommonDraw's
        // Refresh therefore runs with the free state already consumed.
        GameEntity.Supervisor.CostTodayFreeDrawTimes();
        CommonDraw(1);
        HideFinger();
    }

    /// <summary>
    /// 普通抽卡调用
    /// </summary>
    /// <param name="count">抽卡次数</param>
    private void CommonDraw(int count)
    {
        //增加抽卡次数
        GameEntity.Supervisor.AddCommonDraw(count);
        
        //获得卡牌列表
        List<int> supervisorIds = GameEntity.Supervisor.GetCommonDrawCards(count);
        // Newness is computed before any piece is added, so it reflects ownership before this
        // draw; two copies of one unowned card in a ten draw are both marked new.
        List<bool> isNewList = new List<bool>();
        for (int i = 0; i < supervisorIds.Count; i++)
        {
            isNewList.Add(!GameEntity.DataCtrl.Supervisor.HasSupervisor(supervisorIds[i]));
        }
        
        //处理卡牌
        bool hasRemain = false;
        // Holds each card's piece count from before this draw; only the first sighting is stored,
        // so a card drawn three times still maps to its pre-draw count.
        Dictionary<int, double> originCounts = new Dictionary<int, double>();

        foreach (var cardId in supervisorIds)
        {
            var supervisorConfig = SupervisorConfigHelper.GetSupervisorConfigById(cardId);
            if (supervisorConfig != null)
            {
                int propId = supervisorConfig.PiecePropId;

                if (!originCounts.ContainsKey(cardId))
                {
                    originCounts[cardId] = GameEntity.BackpackCtrl.GetPropsCount(propId, true);
                }
            
                // 尝试添加碎片
                GameEntity.Supervisor.TryAddPiece(cardId, 1, out var remain);
                GameEntity.EventTrackCtrl.EventSupervisorGet(cardId, "普通抽奖");
                // 标记是否有溢出
                if (remain)
                {
                    // One overflowing card is enough to pass true to SetConvertToOthers.
                    hasRemain = true;
                }
            }
        }
        
        // Broadcasts the draw count to listeners before the results window opens.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Supervisor_CommonDraw", count));
        
        //进行视觉演示的界面
        GameEntity.UICtrl.OpenWindow<UISupervisorLotteryResultsWindow>((win) =>
        {
            // The results window gets the ids in draw order, with isNewList aligned to them by
            // index.
            win.RefreshWindowWithAnim(supervisorIds, isNewList, originCounts, "blue");
            win.SetConvertToOthers(hasRemain);  
        });
        
        // Runs at once, without waiting for the results window to finish.
        Refresh();
    }

    /// <summary>
    /// 高级抽卡调用
    /// </summary>
    /// <param name="count">抽卡次数</param>
    private void SuperDraw(int count)
    {
        //增加抽卡次数
        GameEntity.Supervisor.AddSuperDraw(count);
        //获得卡牌列表
        List<int> supervisorIds = GameEntity.Supervisor.GetSuperDrawCards(count);
        
        // Scans the rolled cards for a legendary; cards with no config are skipped.
        bool hasLegendary = false;
        foreach (var cardId in supervisorIds)
        {
            var supervisorConfig = SupervisorConfigHelper.GetSupervisorConfigById(cardId);
            if (supervisorConfig != null && supervisorConfig.Quality == SupervisorQuality.Legendary)
            {
                hasLegendary = true;
            }
        }

        // Pity rule: a draw with no legendary adds its count to the no-legendary counter. Once the
        // pity count is reached, one random slot is replaced by a legendary from the current
        // terrain's pool and the counter is reset. A draw that already holds a legendary resets
        // the counter.
        if (!hasLegendary)
        {
            //如果没有抽卡没有抽到传说的话，记录一下
            GameEntity.DataCtrl.Supervisor.AddNoDrawLegendaryCount(count);
            if (GameEntity.Supervisor.IsReachLegendaryPityCount())
            {
                int currentTerrainId = GameEntity.Terrain.CurrentTerrainId;
                int legendaryRandomCard = GameEntity.Supervisor.GetRandomOneQualityCardWithRateUpInSuperLevelPool(currentTerrainId, SupervisorQuality.Legendary);
                // Random.Range with int bounds excludes the upper bound, so a ten draw picks one
                // of slots 0 to 9.
                int randomIndex = UnityEngine.Random.Range(0, supervisorIds.Count);
                supervisorIds[randomIndex] = legendaryRandomCard;
                GameEntity.Supervisor.ResetNoLegendaryCount();
            }
        }
        else
        {
            GameEntity.Supervisor.ResetNoLegendaryCount();
        }
        
        // Computed after the pity swap, so a forced legendary is also checked for newness.
        List<bool> isNewList = new List<bool>();
        for (int i = 0; i < supervisorIds.Count; i++)
        {
            isNewList.Add(!GameEntity.DataCtrl.Supervisor.HasSupervisor(supervisorIds[i]));
        }
        
        //处理卡牌
        bool hasRemain = false;
        // Same pre-draw snapshot as in CommonDraw, taken after any pity swap.
        Dictionary<int, double> originCounts = new Dictionary<int, double>();

        foreach (var cardId in supervisorIds)
        {
            var supervisorConfig = SupervisorConfigHelper.GetSupervisorConfigById(cardId);
            if (supervisorConfig != null)
            {
                int propId = supervisorConfig.PiecePropId;

                if (!originCounts.ContainsKey(cardId))
                {
                    originCounts[cardId] = GameEntity.BackpackCtrl.GetPropsCount(propId, true);
                }
            
                // 尝试添加碎片
                GameEntity.Supervisor.TryAddPiece(cardId, 1, out var remain);
                GameEntity.EventTrackCtrl.EventSupervisorGet(cardId, "高级抽奖");
                
                // 标记是否有溢出
                if (remain)
                {
                    hasRemain = true;
                }
            }
        }
        
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Supervisor_SuperDraw", count));
        //进行视觉演示的界面
        GameEntity.UICtrl.OpenWindow<UISupervisorLotteryResultsWindow>((win) =>
        {
            // Uses the red style where CommonDraw uses blue.
            win.RefreshWindowWithAnim(supervisorIds, isNewList, originCounts, "red");
            win.SetConvertToOthers(hasRemain);  
        });

        Refresh();
    }

    /// <summary>
    /// Only events whose first parameter is one of the two draw cost prop ids refresh the counts
    /// and button colours; other props and other argument types are ignored.
    /// </summary>
    [EventBinding("Supervisor_PropDataChanged")]
    private void OnPropDataChanged(BaseEventArgs args)
    {
        int commonCostPropId = SupervisorConfigHelper.GetCommonDrawCostPropId();
        int superCostPropId = SupervisorConfigHelper.GetSuperDrawCostPropId();
        if (args is EventArgsThree<int, bool, double> eventArgs)
        {
            if (eventArgs.param1 == commonCostPropId || eventArgs.param1 == superCostPropId)
            {
                RefreshDrawPropCount();
                RefreshCommonBtn();
                RefreshSuperBtn();
            }    
        }
    }
    
    /// <summary>
    /// Both events redraw the whole panel, since the daily state and the text-id strings set in
    /// Refresh depend on them.
    /// </summary>
    [EventBinding("Event_Time_Day_Change")]
    [EventBinding("Event_Change_Language")]
    private void OneDayPass(BaseEventArgs args)
    {
        Refresh();
    }
    #endregion
    
    


}
