/*
 * Builds a box detail popup from the rune box config of a prop. Qualities, probabilities and rune
 * counts become rows sorted from highest quality, and extra rewards come from the weekly-rank or
 * normal arrays. The background height is measured after both lists are filled. The second
 * InitView adds a price, a diamond buy button, an optional ad button and a callback-driven
 * countdown. Row items are pooled until OnDestroy, while the timer and callbacks are dropped on
 * hide.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宝箱详情窗口
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIRuneBoxDetailWindow)]
public class UIRuneBoxDetailWindow : UIWindow
{
    [UIViewBinding]
    private uiUIRuneBoxDetailWindow ui;

    /// <summary>
    /// UpdateView reads the Qualitys, Probability and RuneNums arrays by the same index, so the
    /// last two must be at least as long as Qualitys.
    /// </summary>
    private Data_RuneBoxDetail m_runeBoxCfg;
    private StoreProductEnum m_productEnum;
    private int m_propId;

    private string normalColor = "#FFFFFF";
    private string notEnoughColor = "#D73E3E";

    /// <summary>
    /// UpdateBgHeight resets to this height before adding measured content, so repeated updates
    /// don't accumulate.
    /// </summary>
    private const float WINDOW_BASE_HEIGHT = 530;
    /// <summary>
    /// Set only by the store overload. It adds 200 to the background height, moves the other-reward
    /// block from y 22 to 222, and enables the diamond check on the price.
    /// </summary>
    private bool m_showStoreBtn = false;

    /// <summary>
    /// These callbacks are supplied by the store overload and read by the countdown timer and
    /// countdown-end logic. All are cleared on hide.
    /// </summary>
    private Func<bool> getShowAdBtnStateAction;
    private Func<double> getCountDownAction;
    private Action countDownEndAction;
    private const string BoxDetailUpdateCountDownTimer = "BoxDetailUpdateCountDownTimer";

    private List<BossBoxProbabilityData> m_probabilityDataList = new List<BossBoxProbabilityData>();
    /// <summary>
    /// Item pools grow to the largest count shown so far; surplus items are deactivated, not
    /// destroyed.
    /// </summary>
    private List<UIBossBoxProbabilityItem> m_probabilityItemList = new List<UIBossBoxProbabilityItem>();
    private List<UIBossBoxOtherRewardItem> m_otherRewardItemList = new List<UIBossBoxOtherRewardItem>();

    private bool isCountDownAreaShow;
    private bool isBuyBtnShow;
    private bool isWatchAdBtnShow;

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.BuyBtn.onClick.AddListener(OnBuyBtnClick);
        ui.WatchAdBtn.OverrideListener(OnBuyBtnClick);
    }

    protected override void OnDestroy()
    {
        ClearProbabilityList();
        ClearOtherRewardList();
    }

    protected override async ETTask OnAfterHide()
    {
        // The timer is stopped so it doesn't keep running on a hidden window. The callbacks are
        // nulled because the odds-only InitView doesn't reset them and would otherwise restart the
        // countdown.
        if (GameEntity.TimerCtrl.ExistTimer(BoxDetailUpdateCountDownTimer))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(BoxDetailUpdateCountDownTimer);
        }
        getShowAdBtnStateAction = null;
        getCountDownAction = null;
        countDownEndAction = null;
    }

    /// <summary>
    /// 用于展示抽奖道具概率
    /// </summary>
    public void InitView(int propId)
    {
        m_propId = propId;
        m_runeBoxCfg = GamePropCfgHelper.GetRuneBoxCfgByPropId(propId);
        m_showStoreBtn = false;
        ShowBuyBtn(false);
        ShowWatchAdBtn(false);

        UpdateView();
    }

    /// <summary>
    /// 用于展示直购宝箱的详情
    /// </summary>
    public void InitView(int propId, StoreProductEnum productEnum, Func<bool> getShowAdBtnStateAction = null, Func<double> getCountDownAction = null)
    {
        this.getCountDownAction = getCountDownAction;
        this.getShowAdBtnStateAction = getShowAdBtnStateAction;
        m_propId = propId;
        m_runeBoxCfg = GamePropCfgHelper.GetRuneBoxCfgByPropId(propId);
        m_productEnum = productEnum;
        ui.CostCount.SetText(StoreCfgHelper.GetBuyPrice(productEnum).ToString());
        m_showStoreBtn = true;
        var priceType = StoreCfgHelper.GetProductBaseCfg(productEnum).PriceType;
        ShowBuyBtn(priceType == StorePriceEnum.Diamond);
        // With no ad callback, the ad button stays hidden. When it shows, the product enum name is
        // parsed as a same-named ETVideoType; if no name matches, the video type is left unset.
        var showAdBtnState = getShowAdBtnStateAction?.Invoke() ?? false;
        ShowWatchAdBtn(showAdBtnState);
        if (showAdBtnState && Enum.TryParse(m_productEnum.ToString(), out ETVideoType eTVideoType))
        {
            ui.WatchAdBtn.SetVideoType(eTVideoType);
        }
        // Runs when the countdown reaches zero. The ad button stays only if the callback still
        // allows it and the product is ad-priced, so a diamond-priced product loses it then.
        countDownEndAction = () =>
        {
            var isStillShow = getShowAdBtnStateAction?.Invoke() ?? false;
            ShowWatchAdBtn(isStillShow && priceType == StorePriceEnum.AD);
        };
        UpdateView();
    }

    private void ShowBuyBtn(bool isShow)
    {
        ui.BuyBtn.SetActive(isShow);
        isBuyBtnShow = isShow;
    }

    private void ShowWatchAdBtn(bool isShow)
    {
        ui.WatchAdBtn.SetActive(isShow);
        isWatchAdBtnShow = isShow;
    }
    private void ShowCountDownArea(bool isShow)
    {
        ui.CountDownArea.SetActive(isShow);
        isCountDownAreaShow = isShow;
    }

    private void UpdateView()
    {
        // Rows are rebuilt on every update and sorted by descending Quality, regardless of config
        // order.
        m_probabilityDataList.Clear();
        for (int i = 0; i < m_runeBoxCfg.Qualitys.Length; i++)
        {
            BossBoxProbabilityData data = new BossBoxProbabilityData()
            {
                Quality = m_runeBoxCfg.Qualitys[i],
                Probability = m_runeBoxCfg.Probability[i],
                BlueprintNum = m_runeBoxCfg.RuneNums[i],
            };
            m_probabilityDataList.Add(data);
        }
        m_probabilityDataList.Sort((x, y) => y.Quality.CompareTo(x.Quality));

        ImageExtention.SetSpritePath(ui.imgBoxIcon, m_runeBoxCfg.BoxIcon);
        var title = GamePropCfgHelper.GetPropName(m_propId);
        ui.txtBoxName.SetText(title);

        // Store mode only. For example, a price of 300 with 250 diamonds paints the count red and
        // greys the button. Otherwise both are reset, which matters for a reused window.
        if (m_showStoreBtn)
        {
            var costAmount = StoreCfgHelper.GetBuyPrice(m_productEnum);
            var isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough((int)PropsIdEnum.Diamond, costAmount);
            ColorUtility.TryParseHtmlString(isEnough ? normalColor : notEnoughColor, out var countColor);
            ui.CostCount.color = countColor;
            if (!isEnough)
            {
                UIHelper.SetBtnAndText2DOutlineGray(ui.BuyBtn, ui.CostCount.GetComponent<Text2DOutline>());
            }
            else
            {
                UIHelper.ResetBtnAndText2DOutline(ui.BuyBtn, ui.CostCount.GetComponent<Text2DOutline>());
            }
        }

        // This must run before UpdateBottom, because countdown visibility is one of the flags that
        // decide whether the bottom bar shows.
        UpdateCountDown();

        if (getCountDownAction != null)
        {
            AddCountDownTimer();
        }

        UpdateBottom();

        // Fire-and-forget: items are created asynchronously, so the height is measured only after
        // both lists have been filled, in order.
        UpdateListsAndBgHeight().Coroutine();
    }

    private async ETTask UpdateProbabilityList()
    {
        for (int i = 0; i < m_probabilityDataList.Count; i++)
        {
            // New items are created only past the pool size, so 5 rows over a pool of 3 create 2
            // items.
            if (i >= m_probabilityItemList.Count)
            {
                UIBossBoxProbabilityItem item = await GameEntity.UICtrl.CreateElement<UIBossBoxProbabilityItem>(ui.tranProbabilityList.transform, "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxProbabilityItem.prefab");
                m_probabilityItemList.Add(item);
            }
            m_probabilityItemList[i].SetActivatedState(true);
            m_probabilityItemList[i].InitView(m_probabilityDataList[i], 2, false);
        }
        // Pooled items past the row count are hidden, so 3 rows after an earlier 5 hide items 3
        // and 4.
        if (m_probabilityDataList.Count < m_probabilityItemList.Count)
        {
            for (int i = m_probabilityDataList.Count; i < m_probabilityItemList.Count; i++)
            {
                m_probabilityItemList[i].SetActivatedState(false);
            }
        }
    }

    private async ETTask UpdateOtherReward()
    {
        // Weekly-rank arrays replace the normal ones while that activity runs. An empty array
        // hides the block, and UpdateBgHeight then leaves it out of the height.
        if ((WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress() ? m_runeBoxCfg.RewardIds_WeeklyRank.Length : m_runeBoxCfg.RewardIds.Length) == 0)
        {
            ui.tranOtherReward_Image.gameObject.SetActive(false);
        }
        else
        {
            ui.tranOtherReward_Image.gameObject.SetActive(true);
            int[] propIds = WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress() ? m_runeBoxCfg.RewardIds_WeeklyRank : m_runeBoxCfg.RewardIds;
            double[] propNums = WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress() ? m_runeBoxCfg.RewardNums_WeeklyRank : m_runeBoxCfg.RewardNums;
            for (int i = 0; i < propIds.Length; i++)
            {
                BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(propIds[i], propNums[i]);
                if (i >= m_otherRewardItemList.Count)
                {
                    UIBossBoxOtherRewardItem item = await GameEntity.UICtrl.CreateElement<UIBossBoxOtherRewardItem>(ui.tranOhterRewardList.transform, "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxOtherRewardItem.prefab");
                    m_otherRewardItemList.Add(item);
                }
                m_otherRewardItemList[i].SetActivatedState(true);
                m_otherRewardItemList[i].InitView(rewardItem);
            }
            if (propIds.Length < m_otherRewardItemList.Count)
            {
                for (int i = propIds.Length; i < m_otherRewardItemList.Count; i++)
                {
                    m_otherRewardItemList[i].SetActivatedState(false);
                }
            }
            // Rebuilt now so its height is current when UpdateBgHeight reads it next.
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranOtherReward_Image.rectTransform);
        }
    }

    private void UpdateBottom()
    {
        ui.Bottom.SetActive(isBuyBtnShow || isWatchAdBtnShow || isCountDownAreaShow );
    }

    private void UpdateBgHeight()
    {
        ui.imgBg_Image.rectTransform.sizeDelta = new Vector2(ui.imgBg_Image.rectTransform.sizeDelta.x, WINDOW_BASE_HEIGHT);
        RectTransform probabilityListRectTransform = ui.tranProbabilityList.GetComponent<RectTransform>();
        LayoutRebuilder.ForceRebuildLayoutImmediate(probabilityListRectTransform);
        float height = probabilityListRectTransform.rect.height;
        // Example: a 400-high list, a 180-high reward block and store mode add 400+180+20+200 =
        // 800, giving a background of 530+800 = 1330.
        if (ui.tranOtherReward_Image.gameObject.activeInHierarchy)
        {
            float otherRewardHeight = ui.tranOtherReward_Image.rectTransform.rect.height;
            float spaceHeight = 20;
            height += otherRewardHeight + spaceHeight;
        }
        if (m_showStoreBtn)
        {
            height += 200;
        }

        (ui.tranOtherReward_Image.transform as RectTransform).SetAnchoredPosY(m_showStoreBtn ? 222 : 22);

        ui.imgBg_Image.rectTransform.sizeDelta += new Vector2(0, height);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
    }

    private void ClearProbabilityList()
    {
        foreach (var item in m_probabilityItemList)
        {
            item?.Destroy();
        }
        m_probabilityItemList.Clear();
    }

    private void ClearOtherRewardList()
    {
        foreach (var item in m_otherRewardItemList)
        {
            item?.Destroy();
        }
        m_otherRewardItemList.Clear();
    }

    private void AddCountDownTimer()
    {
        // Ticks every 0.2 seconds with a first interval of 0, and runs until UpdateCountDown or
        // OnAfterHide removes it by key.
        GameEntity.TimerCtrl.AddTimer(BoxDetailUpdateCountDownTimer, 0.2f, -1, UpdateCountDown, firstInterval: 0);
    }

    private void UpdateCountDown()
    {
        if (getCountDownAction == null)
        {
            ShowCountDownArea(false);
            return;
        }
        var remain = getCountDownAction();
        ShowCountDownArea(remain > 0);
        ui.CountDown.SetText(TimeFormatUtils.ToString(remain));

        // At zero the timer stops and the end callback re-decides the ad button. The bottom bar
        // and background layout are then refreshed, since widgets may have vanished.
        if (remain <= 0)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(BoxDetailUpdateCountDownTimer);
            countDownEndAction?.Invoke();
            UpdateBottom();
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
        }
    }

    /// <summary>
    /// 点击购买按钮
    /// </summary>
    private void OnBuyBtnClick()
    {
        // The window closes first. Both the buy button and the ad button use this handler, passing
        // StorePriceEnum.None.
        ToCloseWindow();
        GameEntity.Store.Buy(m_productEnum, StorePriceEnum.None, true);
    }

    private async ETTask UpdateListsAndBgHeight()
    {
        await UpdateProbabilityList();
        await UpdateOtherReward();
        UpdateBgHeight();
    }
}
