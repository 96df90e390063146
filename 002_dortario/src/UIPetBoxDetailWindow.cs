/*
 * Shows what a pet box can yield: one odds row per quality, sorted from highest quality, and an
 * optional block of extra rewards. When opened from the store it also shows a buy button, an ad
 * button and a countdown. Either InitView stores the box config and settings, then UpdateView
 * fills the static parts and starts a repeating timer if a countdown source was given. It then
 * creates or reuses list items asynchronously and resizes the background to fit them. The three
 * is...Show flags record button visibility so the bottom bar hides when none of its parts is
 * shown, and OnAfterHide stops the timer and drops the caller's callbacks.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

//宠物宝箱详情窗口
[UIWindowConfigBinding((int)UIWindowEnum.UIPetBoxDetailWindow)]
public class UIPetBoxDetailWindow : UIWindow
{
    [UIViewBinding] private uiUIPetBoxDetailWindow ui;

    /// <summary>
    /// Hex colours parsed by ColorUtility for the cost text: white when the balance covers the
    /// price, red when it does not.
    /// </summary>
    private string normalColor = "#FFFFFF";
    private string notEnoughColor = "#D73E3E";

    //计数时间归0事件
    private Action countDownEndAction;
    //获取是否展示 看广告 按钮
    private Func<bool> getShowAdBtnStateAction;
    //获取倒计时
    private Func<double> getCountDownAction;

    //奖池 概率明细 (奖池不同，可以通过滚动列表显示；每个宠物概率不同，排序也不同，所以点击奖励里的宠物时，需要重新定位到对应的物品位置)
    private List<BossBoxProbabilityData> m_probabilityDataList = new List<BossBoxProbabilityData>();
    /// <summary>
    /// Pooled item views: entries beyond the current data count are deactivated rather than
    /// destroyed, and only OnDestroy destroys them.
    /// </summary>
    private List<UIBossBoxProbabilityItem> m_probabilityItemList = new List<UIBossBoxProbabilityItem>();

    //其他奖励 (可以直接展示的奖励：随机碎片、宝石)
    private List<UIBossBoxOtherRewardItem> m_otherRewardItemList = new List<UIBossBoxOtherRewardItem>();

    //计数管理器名字
    private const string BoxDetailUpdateCountDownTimer = "BoxDetailUpdateCountDownTimer";
    /// <summary>
    /// Height the background is reset to before UpdateBgHeight adds the measured content on top.
    /// </summary>
    private const float WINDOW_BASE_HEIGHT = 530;

    bool isCountDownAreaShow;
    bool isBuyBtnShow;
    bool isWatchAdBtnShow;

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.BuyBtn.onClick.AddListener(OnBuyBtnClick);
        // The ad button shares the buy handler, which closes the window and buys m_productEnum.
        ui.WatchAdBtn.OverrideListener(OnBuyBtnClick);
    }

    protected override void OnDestroy()
    {
        //清除概率信息
        ClearProbabilityList();
        //清除其他奖励显示
        ClearOtherRewardList();
    }

    protected override async ETTask OnAfterHide()
    {
        // Removing the timer here stops further UpdateCountDown calls once the window is hidden.
        if (GameEntity.TimerCtrl.ExistTimer(BoxDetailUpdateCountDownTimer))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(BoxDetailUpdateCountDownTimer);
        }

        //清除方法
        getShowAdBtnStateAction = null;
        getCountDownAction = null;
        countDownEndAction = null;
    }

    //初始化视图
    public void InitView(int propId)
    {
        // Info-only mode: no product is given, so both buttons stay hidden and UpdateView skips
        // the cost colouring.
        m_propId = propId;
        m_petBoxCfg = GamePropCfgHelper.GetPetBoxCfgByPropId(propId);

        m_showStoreBtn = false;
        ShowBuyBtn(false);
        ShowWatchAdBtn(false);

        UpdateView();
    }

    /// <summary>
    /// Box config holding the parallel arrays Qualitys, Probability and PetNums, plus the normal
    /// and weekly-rank reward id and amount arrays.
    /// </summary>
    private Data_PetBoxDetail m_petBoxCfg;
    private StoreProductEnum m_productEnum;

    //其他传参
    private int m_propId;
    private bool m_showStoreBtn;

    //初始化视图
    //productEnum 展示获取此卡的 商品枚举 用于进一步通过枚举判断 点击购买时候的 道具余额够不够花费
    public void InitView(int propId, StoreProductEnum productEnum, Func<bool> getShowAdBtnStateAction = null, Func<double> getCountDownAction = null)
    {
        this.getCountDownAction = getCountDownAction;
        this.getShowAdBtnStateAction = getShowAdBtnStateAction;

        m_propId = propId;
        m_petBoxCfg = GamePropCfgHelper.GetPetBoxCfgByPropId(propId);
        m_productEnum = productEnum;

        // The same price is checked against the balance later in UpdateView.
        ui.CostCount.SetText(StoreCfgHelper.GetBuyPrice(productEnum).ToString());

        m_showStoreBtn = true;

        StorePriceEnum priceType = StoreCfgHelper.GetProductBaseCfg(productEnum).PriceType;
        // Only a diamond-priced product gets the buy button. The ad button depends only on the
        // caller's callback here.
        ShowBuyBtn(priceType == StorePriceEnum.Diamond);
        bool showAdBtn = getShowAdBtnStateAction?.Invoke() ?? false;
        ShowWatchAdBtn(showAdBtn);
        if (showAdBtn)
        {
            //设置 看广告获得 对应calssInfo.ETVideoType
            if (Enum.TryParse(m_productEnum.ToString(), out ETVideoType enumValue))
            {
                ui.WatchAdBtn.SetVideoType(enumValue);
            }
        }

        // Runs once when the countdown reaches zero. The ad button is shown again only if the
        // callback now allows it and the product is priced by ad, so a diamond product ends with
        // the ad button hidden even when the callback returns true.
        countDownEndAction = () =>
        {
            bool showAdBtn = getShowAdBtnStateAction?.Invoke() ?? false;
            ShowWatchAdBtn(showAdBtn && priceType == StorePriceEnum.AD);
        };

        UpdateView();
    }

    void ShowBuyBtn(bool isShow)
    {
        ui.BuyBtn.SetActive(isShow);
        this.isBuyBtnShow = isShow;
    }

    void ShowWatchAdBtn(bool isShow)
    {
        ui.WatchAdBtn.SetActive(isShow);
        this.isWatchAdBtnShow = isShow;
    }

    void ShowCountDownArea(bool isShow)
    {
        ui.CountDownArea.SetActive(isShow);
        this.isCountDownAreaShow = isShow;
    }

    //更新视图信息
    void UpdateView()
    {
        //获取概率信息及排序
        m_probabilityDataList.Clear();
        // Qualitys, Probability and PetNums are read at the same index, so the other two arrays
        // need at least as many entries as Qualitys.
        for (int i = 0; i < m_petBoxCfg.Qualitys.Length; i++)
        {
            BossBoxProbabilityData data = new BossBoxProbabilityData
            {
                Quality = m_petBoxCfg.Qualitys[i],
                Probability = m_petBoxCfg.Probability[i],
                BlueprintNum = m_petBoxCfg.PetNums[i],
            };
            m_probabilityDataList.Add(data);
        }

        //从高到底 ---》 橙色、紫色、蓝色、白色
        m_probabilityDataList.Sort((x, y) => y.Quality.CompareTo(x.Quality));

        //更新显示
        ui.imgBoxIcon.SetSpritePath(m_petBoxCfg.BoxIcon);
        var boxName = GamePropCfgHelper.GetPropName(m_propId);
        ui.txtBoxName.SetText(boxName);

        //打开购买窗口
        if (m_showStoreBtn)
        {
            //解锁花费显示颜色
            bool isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(2, StoreCfgHelper.GetBuyPrice(m_productEnum));
            ColorUtility.TryParseHtmlString(isEnough ? normalColor : notEnoughColor, out Color outColor);
            ui.CostCount.color = outColor;

            if (!isEnough)
            {
                UIHelper.SetBtnAndText2DOutlineGray(ui.BuyBtn, ui.CostCount.GetComponent<Text2DOutline>());
            }
            else
            {
                UIHelper.ResetBtnAndText2DOutline(ui.BuyBtn, ui.CostCount.GetComponent<Text2DOutline>());
            }
        }

        //设置倒计时
        UpdateCountDown();
        // UpdateCountDown runs once immediately so the area is right before the first tick. The
        // timer is registered only when a countdown source exists.
        if (getCountDownAction != null) AddCountDownTimer();

        // UpdateBottom reads the flags set by ShowBuyBtn, ShowWatchAdBtn and UpdateCountDown, so
        // it must run after them.
        UpdateBottom();
        SetComponent().Coroutine();
    }

    /// <summary>
    /// Order matters: UpdateBgHeight measures both lists, so it runs only after both have been
    /// filled.
    /// </summary>
    async ETTask SetComponent()
    {
        //创建奖池
        await UpdateProbabilityList();
        //创建其他奖励
        await UpdateOtherReward();
        //更新UI背景高度
        UpdateBgHeight();
    }

    async ETTask UpdateProbabilityList()
    {
        for (int i = 0; i < m_probabilityDataList.Count; i++)
        {
            // A new item is created only when the pool is shorter than the data. Existing items
            // are reactivated and re-initialised.
            if (i >= m_probabilityItemList.Count)
            {
                UIBossBoxProbabilityItem item = await GameEntity.UICtrl.CreateElement<UIBossBoxProbabilityItem>(ui.tranProbabilityList.transform, "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxProbabilityItem.prefab");
                m_probabilityItemList.Add(item);
            }

            // 激活显示
            m_probabilityItemList[i].SetActivatedState(true);
            // 开始更新
            m_probabilityItemList[i].InitView(m_probabilityDataList[i]);
        }

        // 隐藏多余的
        if (m_probabilityDataList.Count < m_probabilityItemList.Count)
        {
            // Example: 3 qualities with 4 pooled items deactivates only the fourth item.
            for (int i = m_probabilityDataList.Count; i < m_probabilityItemList.Count; i++)
            {
                m_probabilityItemList[i].SetActivatedState(false);
            }
        }
    }

    async ETTask UpdateOtherReward()
    {
        // While a weekly rank activity is running, the _WeeklyRank id and amount arrays replace
        // the normal ones, and the activity is checked again for each array read.
        if ((WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress() ? m_petBoxCfg.RewardIds_WeeklyRank.Length : m_petBoxCfg.RewardIds.Length) == 0)
        {
            ui.tranOtherReward_Image.SetActive(false);
        }
        else
        {
            ui.tranOtherReward_Image.SetActive(true);
            int[] propIds = WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress() ? m_petBoxCfg.RewardIds_WeeklyRank : m_petBoxCfg.RewardIds;
            double[] propNums = WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress() ? m_petBoxCfg.RewardNums_WeeklyRank : m_petBoxCfg.RewardNums;
            for (int i = 0; i < propIds.Length; i++)
            {
                // propNums is read at each index of propIds, so it must be at least as long.
                var rewardItem = BaseRewardItem.CreateByRewardId(propIds[i], propNums[i]);
                if (i >= m_otherRewardItemList.Count)
                {
                    UIBossBoxOtherRewardItem item = await GameEntity.UICtrl.CreateElement<UIBossBoxOtherRewardItem>(ui.tranOhterRewardList.transform, "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxOtherRewardItem.prefab");
                    m_otherRewardItemList.Add(item);
                }

                // 激活显示
                m_otherRewardItemList[i].SetActivatedState(true);
                // 开始更新
                m_otherRewardItemList[i].InitView(rewardItem);
            }

            // 隐藏多余的
            if (propIds.Length < m_otherRewardItemList.Count)
            {
                for (int i = propIds.Length; i < m_otherRewardItemList.Count; i++)
                {
                    m_otherRewardItemList[i].SetActivatedState(false);
                }
            }

            // The block is rebuilt now so UpdateBgHeight reads its real height.
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranOtherReward_Image.rectTransform);
        }
    }

    void UpdateBottom()
    {
        ui.Bottom.SetActive(isBuyBtnShow || isWatchAdBtnShow || isCountDownAreaShow);
    }

    void UpdateBgHeight()
    {
        // Resetting to the base height first keeps repeated refreshes from stacking extra height.
        ui.imgBg_Image.rectTransform.sizeDelta = new Vector2(ui.imgBg_Image.rectTransform.sizeDelta.x, WINDOW_BASE_HEIGHT);
        var probabilityListRt = ui.tranProbabilityList.GetComponent<RectTransform>();
        // The layout is rebuilt before the rect is read, so the height reflects the items just
        // created.
        LayoutRebuilder.ForceRebuildLayoutImmediate(probabilityListRt);
        float probabilityListHeight = probabilityListRt.rect.height;
        //如果奖池显示了 其他奖励预制体 就加上它的高度 否则不加
        if (ui.tranOtherReward_Image.gameObject.activeInHierarchy)
        {
            float otherRewardHeight = ui.tranOtherReward_Image.rectTransform.rect.height;

            //奖池顶部 到 其他奖励Title顶部的间距
            float betweenSpace = 20;

            // Example: list 400 and rewards 300 give 400 + 300 + 20 = 720. With store buttons that
            // becomes 920, for a final height of 530 + 920 = 1450.
            probabilityListHeight = probabilityListHeight + otherRewardHeight + betweenSpace;
        }

        //加上底部按钮区域高度
        if (m_showStoreBtn)
        {
            // Room for the bottom buttons. The reward block is also anchored at 222 instead of 22
            // to clear that area.
            probabilityListHeight += 200;
        }

        ((RectTransform)ui.tranOtherReward_Image.transform).SetAnchoredPosY(m_showStoreBtn ? 222 : 22);

        ui.imgBg_Image.rectTransform.sizeDelta += new Vector2(0, probabilityListHeight);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
    }

    //清除概率信息
    void ClearProbabilityList()
    {
        foreach (var item in m_probabilityItemList)
        {
            item?.Destroy();
        }

        m_probabilityItemList.Clear();
    }

    //清除其他奖励显示
    void ClearOtherRewardList()
    {
        foreach (var item in m_otherRewardItemList)
        {
            item?.Destroy();
        }

        m_otherRewardItemList.Clear();
    }

    //注册倒计时事件
    void AddCountDownTimer()
    {
        // Ticks every 0.2 s under a fixed key, the same key OnAfterHide and UpdateCountDown use to
        // remove the timer.
        GameEntity.TimerCtrl.AddTimer(BoxDetailUpdateCountDownTimer, 0.2f, -1, UpdateCountDown);
    }

    void UpdateCountDown()
    {
        // Without a countdown source the area stays hidden.
        if (getCountDownAction == null)
        {
            ShowCountDownArea(false);
            return;
        }

        double countDown = getCountDownAction();

        // The area is hidden as soon as the remaining time is zero or less.
        ShowCountDownArea(countDown > 0);
        ui.CountDown.SetText(TimeFormatUtils.ToString(countDown));

        // On reaching zero the timer is stopped and countDownEndAction decides the ad button. The
        // bottom bar is then refreshed and the layout rebuilt for its new contents.
        if (countDown <= 0)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(BoxDetailUpdateCountDownTimer);
            countDownEndAction?.Invoke();
            UpdateBottom();
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
        }
    }

    //点击购买
    void OnBuyBtnClick()
    {
        // The window closes before the purchase starts.
        ToCloseWindow();
        GameEntity.Store.Buy(m_productEnum);
    }
}
