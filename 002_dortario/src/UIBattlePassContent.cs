/*
 * Runs the battle pass panel: OnAwake hooks the circular scroll view, builds the next-reward
 * preview, starts a keyed countdown timer, wires the buttons and starts the price tags bobbing.
 * Refresh plays the tab music and redraws everything through RefreshUI, while the event bindings
 * redraw only what a reward, VIP, exp, level or task change affects. Each pooled row GameObject
 * gets one reward item, awakened once and filled from levelsData at the callback index minus one.
 * The dictionaries and set below are the per-row state shared between the callback and its pending
 * awakes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using static Dortario.Framework.UIBase;

public class UIBattlePassContent : UIElement
{
    [UIViewBindingAttribute] private uiUIBattlePassContent ui;

    /// <summary>
    /// Looks the child up again on every access, so a missing child fails here with a null
    /// reference rather than at awake.
    /// </summary>
    private GameObject nextReward => ui.nextAwardNode.Find("#UIBattlePassRewardItem#").gameObject;

    private UIBattlePassRewardItem nextRewardScript;
    /// <summary>
    /// Timers are registered by this key, so the existence checks in OnAwake and OnDestroy stop the
    /// callback from being added twice or left running.
    /// </summary>
    private string                 TK_BattlePassCountDown = "TK_BattlePassCountDown";
    
    
    
    
    /// <summary>
    /// These properties read the data and config on every access, so row refreshes always see the
    /// current level, exp and level table.
    /// </summary>
    private int curPassID => GameEntity.DataCtrl.BattlePassData.curPassID;
    
    private int                                 curMaxLv    => BattlePassCfgHelper.GetBattlePassMaxLv(curPassID);
    private int                                 curPassLv   => GameEntity.DataCtrl.BattlePassData.curPassLv;
    private int                                 ThisLvExp   => GameEntity.BattlePassCtrl.ThisLvExp;
    private int                                 CurExp      => GameEntity.BattlePassCtrl.CurExp;
    private List<Data_PassLevel>                levelsData  => BattlePassCfgHelper.GetBatllePassLevelByPassId(curPassID);
    /// <summary>
    /// Height of one reward row, used by both the separator placement and the scroll-to-level math.
    /// </summary>
    private float                               ELEM_HEIGHT = 235;
    /// <summary>
    /// Row object to its reward item; a pooled object keeps its item across reuse.
    /// </summary>
    private Dictionary<GameObject, UIBattlePassRewardItem> passItems = new Dictionary<GameObject, UIBattlePassRewardItem>();
    /// <summary>
    /// Latest scroll index assigned to each row object, read after any pending awake so the row
    /// shows the newest index.
    /// </summary>
    private Dictionary<GameObject, int> passItemIndex = new Dictionary<GameObject, int>();
    /// <summary>
    /// Row objects whose Awake has not finished yet; repeat callbacks for them return early.
    /// </summary>
    private HashSet<GameObject> awakingPassItems = new HashSet<GameObject>();

    private CircularScrollView.UICircularScrollView mainSV;
    /// <summary>
    /// Resting y of priceBg2, captured before any tween moves it, and used as the base for both
    /// price tags.
    /// </summary>
    private       float priceTagOriginY;

    protected override async ETTask OnAwake()
    {
        mainSV = ui.scrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        // Init must run before RefreshUI calls ShowList, because ShowList drives CircularCallBack
        // for each visible row.
        mainSV.Init(CircularCallBack);

        TryInitNextReward();
        ui.vipLowTitle_PurchaseButton.hasScale = false; 
        ui.vipHighTitle_PurchaseButton.hasScale = false;
        // Called once directly so the countdown text is filled before the first timer tick.
        OnUpdateTimeText();
        if (!GameEntity.TimerCtrl.ExistTimer(TK_BattlePassCountDown))
        {
            GameEntity.TimerCtrl.AddTimer(TK_BattlePassCountDown, 1, -1, OnUpdateTimeText); //加个定时器
        }

        ui.TaskBtn.AddListener(OnClickTaskBtn);
        ui.addIcon.AddListener(() =>
        {
            //打开弹窗
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>(win =>
            {
                win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.Battle);
            });
        });

        // The separator sits beside rewardList under the viewport, not inside the scrolled
        // content, so it must be repositioned on every scroll move.
        ui.scrollRect.onValueChanged.AddListener((Vector2 v) => { RefreshSeperateLine(); });

        priceTagOriginY = ui.priceBg2.GetComponent<RectTransform>().anchoredPosition.y;

        PriceTagDotween();
    }

    protected override void OnDestroy()
    {
        // Removing the timer stops the per-second callback from writing to this panel's text after
        // it is gone.
        if (GameEntity.TimerCtrl.ExistTimer(TK_BattlePassCountDown))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_BattlePassCountDown);
        }
    }

    public async ETTask Refresh()
    {
        // Refresh and OnBeforeHide pair up: the battle pass music starts on each refresh and stops
        // before the panel hides.
        GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.BattlePassBGM, MainTabEnum.Terrain);
        RefreshUI();
    }

    public async ETTask OnBeforeHide()
    {
        GameEntity.AudioCtrl.StopBGMByTab(AutoPlayTag.BattlePassBGM, MainTabEnum.Terrain);
    }


    /// <summary>
    /// Started without waiting. A row object can be handed a new index while its first Awake is
    /// pending, for example index 3, then index 7. The second call stores 7 and returns, and the
    /// first call resumes and renders levelsData[6].
    /// </summary>
    private void CircularCallBack(GameObject go, int index)
    {
        LoadPassItem().Coroutine();

        async ETTask LoadPassItem()
        {
            UIBattlePassRewardItem passReward;
            passItemIndex[go] = index;
            if (!passItems.ContainsKey(go))
            {
                passReward = new UIBattlePassRewardItem();
                passItems.Add(go, passReward);
                awakingPassItems.Add(go);
                await passReward.Awake(go);
                awakingPassItems.Remove(go);
            }
            else
            {
                if (awakingPassItems.Contains(go))
                    return;
                passReward = passItems[go];
            }

            RefreshPassItem(passReward, passItemIndex[go] - 1);
        }
    }

    /// <summary>
    /// index is the zero-based position in levelsData, so the displayed level is index + 1. The bar
    /// piece is 1 for the first level, 3 for the last level and 2 for all others. If there is only
    /// one level, the first check wins and it gets 1. Levels above curPassLv show the tip and the
    /// cannot-get mask.
    /// </summary>
    private void RefreshPassItem(UIBattlePassRewardItem item, int index)
    {
        item.SetRewardItem(BattlePassVIPEnum.Normal, (PropsIdEnum) levelsData[index].NormalReward,
            (int) levelsData[index].NormalRewardNums, true);
        item.SetRewardItem(BattlePassVIPEnum.LowVip, (PropsIdEnum) levelsData[index].LowVIPReward,
            (int) levelsData[index].LowVIPRewardNums, true);
        item.SetRewardItem(BattlePassVIPEnum.HighVip, (PropsIdEnum) levelsData[index].HighVIPReward,
            (int) levelsData[index].HighVIPRewardNums, true);
        item.SetLvNode(index + 1, index + 1 <= GameEntity.DataCtrl.BattlePassData.curPassLv);
        int a    = 2;
        if (index + 1 == 1)
            a = 1;
        else if (index + 1 == curMaxLv)
            a = 3;
        item.SetProgressBarState(a, index + 1 <= curPassLv);
        item.SetNormalTip(index + 1 > curPassLv);
        item.SetCannotGetMask(index + 1 > curPassLv);
        item.RefreshAlreadyGetmask();
    }

    #region Reward


    /// <summary>
    /// Creates the preview item only once. Its Awake is started without waiting, so later refreshes
    /// may reach it before that Awake completes.
    /// </summary>
    private void TryInitNextReward()
    {
        if (nextRewardScript != null)
            return;

        nextRewardScript = new UIBattlePassRewardItem();
        nextRewardScript.Awake(nextReward).Coroutine();
    }

    #endregion

    #region RefreshView

    /// <summary>
    /// ShowList must come before RefreshSV2CurLv, because the scroll position is set on the rebuilt
    /// list and then UpdateList re-lays out the rows.
    /// </summary>
    private void RefreshUI()
    {
        RefreshBg();
        ui.expIcon.SetSpritePath(BattlePassCfgHelper.GetBattlePassExpIconPath(curPassID));
        RefreshVIPPriceNode();
        RefreshTitleText();
        mainSV.ShowList(levelsData.Count, true);
        RefreshSV2CurLv();
        RefreshSeperateLine();
        RefreshNextRewards();
        RefreshTaskBtnReddot();
        RefreshExpNode();
    }

    private void RefreshBg()
    {
        ui.bannerRegion.SetSpritePath(BattlePassCfgHelper.GetBattlePassBannerPicPath(curPassID));
    }

    private void RefreshTitleText()
    {
        ui.BPTitleUp.SetText(BattlePassCfgHelper.GetBattlePassTitleTxt(curPassID));
        ui.BPTitle.SetText(BattlePassCfgHelper.GetBattlePassTitleTxt(curPassID));
    }

    /// <summary>
    /// showLv is a one-based level, hence levelsData[showLv - 1]. The preview is made display-only:
    /// the claim click is disabled, an info button is set, and the VIP state is ignored. When there
    /// is no next level, the all-gained node shows instead.
    /// </summary>
    private void RefreshNextRewards()
    {
        var hasNext = BattlePassCfgHelper.GetNextShowRewardLv(curPassID, curPassLv, out int showLv);
        nextReward.SetActive(hasNext);
        if (hasNext)
        {
            ui.nextAwardNode.SetActive(true);
            ui.hasgainAllNode.SetActive(false);
            
            nextRewardScript.SetRewardItem(BattlePassVIPEnum.Normal, (PropsIdEnum) levelsData[showLv - 1].NormalReward,
                (int) levelsData[showLv - 1].NormalRewardNums, false);
            nextRewardScript.SetRewardItem(BattlePassVIPEnum.LowVip, (PropsIdEnum) levelsData[showLv - 1].LowVIPReward,
                (int) levelsData[showLv - 1].LowVIPRewardNums, false);
            nextRewardScript.SetRewardItem(BattlePassVIPEnum.HighVip, (PropsIdEnum) levelsData[showLv - 1].HighVIPReward,
                (int) levelsData[showLv - 1].HighVIPRewardNums, false);
            
            nextRewardScript.SetLvNode(showLv, true);
            
            nextRewardScript.DisableRewardBtnClick(); 
            nextRewardScript.SetItemInfoBtn();
            nextRewardScript.ignoreVIPState = true;
        }
        else
        {
            ui.nextAwardNode.SetActive(false);
            ui.hasgainAllNode.SetActive(true);
        }
    }

    private void RefreshTaskBtnReddot()
    {
        ui.taskRedDot.SetActive(BattlePassCfgHelper.IsAnyTaskAchievable());
    }

    /// <summary>
    /// Fill ratio is exp into this level over the exp the level needs, for example 30 of 120 gives
    /// 0.25.
    /// </summary>
    private void RefreshExpNode()
    {
        SetProgressBar(ui.progressBar.transform, (float) CurExp / (float) ThisLvExp);
        ui.progressBarText.SetText($"{CurExp}/{ThisLvExp}");
        ui.curLvText.SetText($"{GameEntity.BattlePassCtrl.CurLv}");
    }

    /// <summary>
    /// Width is the parent width minus the bar's left inset on both sides, times the ratio clamped
    /// to 0..1. With a parent of 500, an inset of 10 and a ratio of 0.25, the width is 480 × 0.25 =
    /// 120.
    /// </summary>
    private void SetProgressBar(Transform bar, double precent)
    {
        Transform          parent = bar.parent;
        if (precent > 1)
            precent = 1;
        if (precent < 0)
            precent = 0;

        RectTransform parentTs = parent.GetComponent<RectTransform>();
        RectTransform ts       = bar.GetComponent<RectTransform>();

        double width = (parentTs.rect.width - 2 * ts.anchoredPosition.x) * precent;
        ts.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float) width);
    }

    /// <summary>
    /// A price tag shows only for a tier the player does not own, with the store's localized price.
    /// </summary>
    private void RefreshVIPPriceNode()
    {
        SetPriceActive(BattlePassVIPEnum.HighVip, !GameEntity.DataCtrl.BattlePassData.BattlePassInfo.IsHighVIP);
        SetPriceActive(BattlePassVIPEnum.LowVip, !GameEntity.DataCtrl.BattlePassData.BattlePassInfo.IsLowVIP);
        ui.vipLowPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_battlepass_vip_low));
        ui.vipHighPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_battlepass_vip_high));
    }

    /// <summary>
    /// Only LowVip and HighVip map to a tag; any other value does nothing.
    /// </summary>
    private void SetPriceActive(BattlePassVIPEnum e, bool isShow)
    {
        if (e == BattlePassVIPEnum.LowVip)
            ui.priceBg2.SetActive(isShow);
        else if (e == BattlePassVIPEnum.HighVip)
            ui.priceBg3.SetActive(isShow);
    }

    #endregion

    #region btnEvent

    private void OnClickTaskBtn()
    {
        GameEntity.UICtrl.OpenWindow<UIBattlePassTaskWindow>();
    }

    #endregion

    #region BtnEvent

    private void OnUpdateTimeText()
    {
        var leftTick = GameEntity.DataCtrl.BattlePassData.BattlePassRemainingTime;
        ui.countDownText.SetTextID("BattlePass_2", TimeFormatUtils.ToString(leftTick));
    }

    /// <summary>
    /// Opens the buy window for a tier only when that tier is not owned, passing the tier and the
    /// Battle window type.
    /// </summary>
    private void OpenBuyVIPWindow(BattlePassVIPEnum e)
    {
        if (e == BattlePassVIPEnum.LowVip && !GameEntity.DataCtrl.BattlePassData.IsLowVip)
        {
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyVIPWindow>(new object[]
            {
                BattlePassVIPEnum.LowVip, UIBattlePassBuyLevelWindow.BattleTargetWindowType.Battle
            });
        }

        if (e == BattlePassVIPEnum.HighVip && !GameEntity.DataCtrl.BattlePassData.IsHighVip)
        {
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyVIPWindow>(new object[]
            {
                BattlePassVIPEnum.HighVip, UIBattlePassBuyLevelWindow.BattleTargetWindowType.Battle
            });
        }
    }

    /// <summary>
    /// Hidden once the max level is reached. Otherwise the line is placed curPassLv rows below
    /// rewardList's y, which is just under the last reached row. For example, with y = 100 and
    /// level 3, the line goes at 100 − 705 = −605.
    /// </summary>
    private void RefreshSeperateLine()
    {
        ui.seperateLine.SetActive(curPassLv < curMaxLv);
        if (curPassLv >= curMaxLv)
            return;

        float         y        = ui.rewardList.GetComponent<RectTransform>().anchoredPosition.y;
        RectTransform ts       = ui.seperateLine.GetComponent<RectTransform>();
        ts.anchoredPosition = new Vector2(ts.anchoredPosition.x, y - ELEM_HEIGHT * curPassLv);
    }

    #endregion

    #region 

    /// <summary>
    /// ScrollRect's normalized y is 1 at the top, so the target is 1 minus the reached rows' height
    /// over the scrollable height. For example, 50 levels give 11750, and a viewport of 1000 leaves
    /// 10750. Level 10 is at 2350, so the target is 1 − 0.219 ≈ 0.78. Levels up to 2 keep the
    /// current position.
    /// </summary>
    private void RefreshSV2CurLv()
    {
        if (curPassLv <= 2)
            return;
        float viewPortHeight = ui.scrollRect.transform.Find("#Viewport").GetComponent<RectTransform>().sizeDelta.y;
        float max            = curMaxLv * ELEM_HEIGHT - viewPortHeight;
        float cur            = curPassLv * ELEM_HEIGHT;
        float index          = Mathf.Clamp01(1 - cur / max);
        var   temp           = ui.scrollRect.normalizedPosition;
        temp.y                       = index;
        ui.scrollRect.normalizedPosition = temp;
        mainSV.UpdateList();
    }

    #endregion

    #region 价签

    /// <summary>
    /// Each untaken tier's tag moves yoyo between its current y and priceTagOriginY + 10 over one
    /// second, looping without end (DOTween loops −1). Both tags use priceBg2's resting y as the
    /// base.
    /// </summary>
    private void PriceTagDotween()
    {
        RectTransform low =ui.priceBg2.GetComponent<RectTransform>();
        RectTransform high = ui.priceBg3.GetComponent<RectTransform>();
        if (!GameEntity.BattlePassCtrl.BattlePassInfo.IsLowVIP)
        {
            low.DOAnchorPosY(priceTagOriginY + 10, 1)
                .SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        }
        if (!GameEntity.BattlePassCtrl.BattlePassInfo.IsHighVIP)
        {
            high.DOAnchorPosY(priceTagOriginY + 10, 1)
                .SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        }
    }

    #endregion

    #region EventBinding

    /// <summary>
    /// After a claim, the visible rows are redrawn and the parent battle pass window updates its
    /// red dots.
    /// </summary>
    [EventBinding("BattlePass_AfterGetBattlePassReward")]
    private void OnAfterGetReward(BaseEventArgs args)
    {
        mainSV.UpdateList();
        GameEntity.UICtrl.GetOpenWindow<UIBattlePassWindow>().RedDotUpdate();
    }

    /// <summary>
    /// A VIP purchase changes row masks and which price tags show, so both are refreshed and the
    /// tag tweens are started again.
    /// </summary>
    [EventBinding("BattlePass_BattlePassVipStatusChange")]
    private void OnBattlePassVipStatusChange(BaseEventArgs args)
    {
        mainSV.UpdateList();
        RefreshVIPPriceNode();
        PriceTagDotween();
        GameEntity.UICtrl.GetOpenWindow<UIBattlePassWindow>().RedDotUpdate();
    }

    /// <summary>
    /// Exp and level changes share one handler because both move the bar, the separator and the
    /// next-reward preview.
    /// </summary>
    [EventBinding("BattlePass_BattlePassExpChange")]
    [EventBinding("BattlePass_BattlePassLvChange")]
    private void OnLvChange(BaseEventArgs args)
    {
        mainSV.UpdateList();
        RefreshSeperateLine();
        RefreshNextRewards();
        RefreshExpNode();
        GameEntity.UICtrl.GetOpenWindow<UIBattlePassWindow>().RedDotUpdate();
    }


    /// <summary>
    /// Repeats the check in RefreshTaskBtnReddot whenever task progress changes.
    /// </summary>
    [EventBinding("BattlePass_TaskProgressUpdate")]
    private void OnTaskProgressUpdate(BaseEventArgs args)
    {
        ui.taskRedDot.SetActive(BattlePassCfgHelper.IsAnyTaskAchievable());
        GameEntity.UICtrl.GetOpenWindow<UIBattlePassWindow>().RedDotUpdate();
    }

    #endregion
}
