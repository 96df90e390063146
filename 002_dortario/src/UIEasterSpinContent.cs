/*
 * Drives the Easter egg-smashing panel: it builds a preview reward strip, one egg slot and one
 * hammer per child of the eggs area, a row of cumulative draw-count rewards and a grand-prize
 * element, then keeps them in step with backpack mallets and the total draw count. A smash button
 * spends mallets through IsSpinAble, raises the draw count, locks the panel and starts egg
 * animations. The egg's completion callback fetches random rewards, adds them to the backpack and
 * flies them out, and the flight callback unlocks the panel. Event bindings re-run the refresh
 * methods when mallets, draws or claimed rewards change, and a repeating timer shakes a random
 * idle egg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class UIEasterSpinContent : UIElement
{
    [UIViewBinding] private uiUIEasterSpinContent ui;

    /// <summary>
    /// Egg slot views keyed by position 0..n-1, matching their EggsArea child index; hammers uses
    /// the same keys, so slot i and hammer i belong together.
    /// </summary>
    private Dictionary<int, UIEasterSpinEggSlot> eggSlots;
    private Dictionary<int, UIEasterSpinHammer> hammers;
    private List<UIEasterSpinPreviewReward> previewRewards;
    /// <summary>
    /// Maps each created cumulative-reward view to its config; its key list is also indexed by
    /// GetTargetPositon.
    /// </summary>
    private Dictionary<UIEasterSpinReward, Data_EasterSpinCumReward> cumulativeRewardDict;
    private UIEasterSpinGrandPrize grandPrize;
    
    /// <summary>
    /// Set by OnOneKillBtn and read back in ShowEggRewards, so a single reward flies out from the
    /// egg that was smashed.
    /// </summary>
    private int oneKillPosIndex; // 锤击位置
    /// <summary>
    /// While true, ShakeEgg skips its idle shake; set by StartPlayingHammerLock and cleared by
    /// OverPlayingHammerLock.
    /// </summary>
    private bool isPlayingHammer; // 是否正在播放锤击动画
    
    private readonly string btnTextId = "Halloween_11"; // 砸蛋 x{0}
    /// <summary>
    /// Key under which the shake timer is added in InitEggPool and removed in OnDestroy.
    /// </summary>
    private const string timerId = "Easter_EggShake";
    private readonly float eggShakeInterval = 3f;
    /// <summary>
    /// The grand prize is awaited before InitCumulativeRewards because that method registers its
    /// click listener and fills its view; RefreshCumulativeArea runs last so the reward views it
    /// refreshes, and the layout it measures, already exist.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        eggSlots ??= new();
        hammers ??= new();
        previewRewards ??= new();
        cumulativeRewardDict ??= new();
        grandPrize ??= new();
        await grandPrize.Awake(ui.UIEasterSpineGrandPrize.gameObject);

        ui.BtnOneKill.AddListener(OnOneKillBtn);
        ui.BtnTenKill.AddListener(OnTenKillBtn);
        await InitPreviewRewards();
        await InitEggPool();
        await InitCumulativeRewards();
        RefreshCumulativeArea();
    }


    /// <summary>
    /// Destroys every child element this panel created and removes the shake timer, so ShakeEgg
    /// cannot fire against the emptied slot dictionary.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var value in eggSlots.Values)
        {
            value.Destroy();
        }
        eggSlots.Clear();
        foreach (var value in hammers.Values)
        {
            value.Destroy();
        }
        hammers.Clear();

        foreach (var item in previewRewards)
        {
            item.Destroy();
        }
        previewRewards.Clear();
        foreach (var item in cumulativeRewardDict.Keys)
        {
            item.Destroy();
        }
        cumulativeRewardDict.Clear();
        grandPrize.Destroy();

        GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
    }

    /// <summary>
    /// Unity's SetParent keeps world position by default, so each hammer stays over the egg it was
    /// placed on in InitEggPool.
    /// </summary>
    public void SetHammerParent(Transform parent)
    {
        foreach (var value in hammers.Values)
        {
            value.transform.SetParent(parent);
        }
    }
    
    #region 底图任务
    

    /// <summary>
    /// Creates one preview element per config from the helper, in list order, under the desktop
    /// scroll content.
    /// </summary>
    private async ETTask InitPreviewRewards()
    {
        List<Data_EasterSpin> previewRewardIds = EasterConfigHelper.GetAllSpinPreviewRewardIds();
        for (int i = 0; i < previewRewardIds.Count; i++)
        {
            UIEasterSpinPreviewReward UI = await GameEntity.UICtrl.CreateElement<UIEasterSpinPreviewReward>(ui.DesktopScroll.content, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinPreviewReward.prefab");
            previewRewards.Add(UI);
            UI.InitView(previewRewardIds[i]);
        }
    }
    #endregion

    #region 砸蛋次数
    /// <summary>
    /// Builds one egg slot and one hammer per child of EggsArea, then starts the idle-shake timer.
    /// </summary>
    private async ETTask InitEggPool()
    {
        isPlayingHammer = false;
        // The count is read once before the loop because each hammer is also created under
        // EggsArea, which would otherwise grow childCount while the loop runs.
        int eggSlotCount = ui.EggsArea.childCount;
        for (int i = 0; i < eggSlotCount; i++)
        {
            // 创建蛋蛋
            UIEasterSpinEggSlot eggSlot = await GameEntity.UICtrl.CreateElement<UIEasterSpinEggSlot>(ui.EggsArea.GetChild(i), "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinEggSlot.prefab");
            // 创建锤子
            UIEasterSpinHammer hammer = await GameEntity.UICtrl.CreateElement<UIEasterSpinHammer>(ui.EggsArea, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinHammer.prefab");
            // The hammer is a sibling of the slot positions, so it is moved to the world position
            // of child i rather than parented to it.
            hammer.transform.position = ui.EggsArea.GetChild(i).position;
            eggSlots.Add(i, eggSlot);
            hammers.Add(i, hammer);
            // Each slot's skin comes from the helper by the same index i.
            await eggSlot.InitReview(EasterConfigHelper.GetSpinSkinNameByIndex(i));
        }
        // ShakeEgg runs every eggShakeInterval (3) seconds under timerId.
        GameEntity.TimerCtrl.AddTimer(timerId, eggShakeInterval, -1, ShakeEgg); // 主动震动蛋
    }
    #endregion
    
    #region 累计任务
    /// <summary>
    /// 初始化累计进度条奖励
    /// </summary>
    private async ETTask InitCumulativeRewards()
    {
        foreach (var config in EasterConfigHelper.EasterSpinCumRewards)
        {
            UIEasterSpinReward cumulativeReward = await GameEntity.UICtrl.CreateElement<UIEasterSpinReward>(ui.CumRewardScrollView.content, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinReward.prefab");
            cumulativeRewardDict.Add(cumulativeReward, config);
            cumulativeReward.InitView(config);
        }
        // The grand prize shows the last cumulative tier's reward; the click closure captures this
        // reward item for OnGrandPrizeClick.
        BaseRewardItem baseReward = BaseRewardItem.CreateByRewardId(EasterConfigHelper.LastLotteryTotalItem.RewardId, EasterConfigHelper.LastLotteryTotalItem.RewardNumber);
        grandPrize.RegisterClickListener(() => OnGrandPrizeClick(baseReward));
        grandPrize.InitView(baseReward.IconPath, EasterConfigHelper.LastLotteryTotalItem.TotalCount.ToString(), 
            EasterConfigHelper.LastLotteryTotalItem.RewardNumber);
        // An already claimed grand prize starts with red dot off, spine on and checked background
        // on.
        if(GameEntity.Easter.HasClaimedDrawReward(EasterConfigHelper.LastLotteryTotalItem.Id))
        {
            grandPrize.ApplyChange(false, true, true);
        }
        // Forces the content layout now so the widths read by GetTargetPositon and
        // GetProgressValue are current on the first refresh.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ComulativeRewardContent_ContentSizeFitter.transform as RectTransform);
    }
    #endregion

    #region 刷新
    /// <summary>
    /// 刷新页面
    /// </summary>
    public async ETTask Refresh()
    {
        // An empty dictionary means the cumulative row was never built, so it is built instead of
        // refreshed.
        if (cumulativeRewardDict.Count == 0)
        {
            InitCumulativeRewards();
        }
        else
        {
            RefreshCumulativeArea();
        }

        RefreshPreviewRewards();
        RefreshButtonArea();
    }
    /// <summary>
    /// 刷新底图任务
    /// </summary>
    private void RefreshPreviewRewards()
    {
        // Tweens the preview strip back to its left end (normalized 0) over 0.5 seconds.
        DOTween.To(
            () => ui.DesktopScroll.horizontalNormalizedPosition, 
            x => ui.DesktopScroll.horizontalNormalizedPosition = x, 
            0f, 0.5f);
    }
    /// <summary>
    /// 刷新累计次数奖励
    /// </summary>
    private void RefreshCumulativeArea()
    {
        // The total draw count drives the counter text, the slider fill and the grand-prize state
        // below.
        int currentDrawCount = GameEntity.Easter.GetTotalDrawTimes();
        ui.DrawCount_MyText.SetText(currentDrawCount.ToString());
        
        // Scrolls the cumulative row over 0.5 s to the value GetTargetPositon derives from the
        // tier the Easter module reports as first available.
        DOTween.To(() => ui.CumRewardScrollView.horizontalNormalizedPosition, x => ui.CumRewardScrollView.horizontalNormalizedPosition = x, 
            GetTargetPositon(), 0.5f);
        
        ui.Progress_Slider.value = GetProgressValue(currentDrawCount);
        foreach (var item in cumulativeRewardDict.Keys)
        {
            item.RefreshView();
        }
        // 大奖标签刷新
        if (GameEntity.Easter.HasClaimedDrawReward(EasterConfigHelper.LastLotteryTotalItem.Id))
        {
            // Claimed: no red dot, no spine, checked background shown.
            grandPrize.ApplyChange(false, false, true);
        }
        else if (currentDrawCount < EasterConfigHelper.LastLotteryTotalItem.TotalCount)
        {

        }// 未领取
        else
        {
            if (GameEntity.Easter.HasClaimedDrawReward(EasterConfigHelper.LastLotteryTotalItem.Id))
            {
                grandPrize.ApplyChange(false, true, true);
            }// 已领取
            else
            {
                // Draw count has reached the grand prize total and it is unclaimed: red dot and
                // spine on, checked background off; below the total none of the three flags
                // change.
                grandPrize.ApplyChange(true, true, false);
            }// 未领取且拉满
        }
        
    }
    /// <summary>
    /// 刷新砸蛋按钮
    /// </summary>
    private void RefreshButtonArea()
    {
        double num = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.EasterMallet); // 当前道具数量
        // Both buttons share one text id, filled with their smash count.
        ui.OneKillTips.SetTextID(btnTextId, "1");
        ui.TenKillTips.SetTextID(btnTextId, "10");
        // 10 or more mallets colour both prices white, 1 to 9 only the single-smash price (e.g. 3
        // mallets: one white, ten red), and 0 colours both red.
        if (num>=10)
        {
            ui.TenKillPrice.color = Color.white;
            ui.OneKillPrice.color = Color.white;
        }
        else if (num >= 1)
        {
            ui.OneKillPrice.color = Color.white;
            ui.TenKillPrice.color = Color.red;
        }
        else
        {
            ui.OneKillPrice.color = Color.red;
            ui.TenKillPrice.color = Color.red;
        }
    }
    #endregion

    #region 点击事件
    /// <summary>
    /// 大奖按钮事件
    /// </summary>
    /// <param name="baseRewardItem"></param>
    private void OnGrandPrizeClick(BaseRewardItem baseRewardItem)
    {
        // 大奖可领
        if(GameEntity.Easter.GetTotalDrawTimes() >= EasterConfigHelper.LastLotteryTotalItem.TotalCount && 
           !GameEntity.Easter.HasClaimedDrawReward(EasterConfigHelper.LastLotteryTotalItem.Id))
        {
            // The prize is marked claimed first, so a later click falls through to the plain
            // reward click below; the event re-runs RefreshCumulativeArea through
            // OnReceiveBigPrize.
            GameEntity.Easter.AddClaimedDrawRewardId(EasterConfigHelper.LastLotteryTotalItem.Id);
            
            GameEntity.EventCtrl.TriggerEvent("Easter_ReceiveLotteryBigPrize");
            GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
            {
                // The award window gets the first prop parameter of the reward id.
                win.InitView(GamePropCfgHelper.GetPropParams(EasterConfigHelper.LastLotteryTotalItem.RewardId)[0]);
            });
            
            // The prize goes into the backpack, and a skin-get tracking event is sent with a fresh
            // reward item for the same id and count.
            GameEntity.BackpackCtrl.AddProps(EasterConfigHelper.LastLotteryTotalItem.RewardId, EasterConfigHelper.LastLotteryTotalItem.RewardNumber);
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearlottery, BaseRewardItem.CreateByRewardId(EasterConfigHelper.LastLotteryTotalItem.RewardId, EasterConfigHelper.LastLotteryTotalItem.RewardNumber));
            return;
        }
        
        // Before the draw total is reached, or once claimed, a click goes to the reward item's own
        // click handling, anchored at the grand prize.
        baseRewardItem.OnClick(grandPrize.transform);
    }
    /// <summary>
    /// 砸蛋--1 次按钮
    /// </summary>
    private void OnOneKillBtn()
    {
        // IsSpinAble spends one mallet; a failed spend returns with no lock and no draw-count
        // change.
        if (!IsSpinAble(1))
        {
            return;
        }
        
        StartPlayingHammerLock();
        GameEntity.Easter.AddTotalDrawTimes(1);
        // Integer Random.Range excludes the upper bound, so the index is 0 to 9, one of the ten
        // EggSlotPos slots; GetReward runs when that egg's hit animation completes.
        oneKillPosIndex = UnityEngine.Random.Range(0, 10);
        UIEasterSpinEggSlot selectEgg = eggSlots[oneKillPosIndex];
        UIEasterSpinHammer selectHammer = hammers[oneKillPosIndex];
         
        selectEgg.PlayEggAnim(selectHammer, GetReward); // 1 次抽奖
    }
    
    /// <summary>
    /// 砸蛋--10 次按钮
    /// </summary>
    private void OnTenKillBtn()
    {
        if (!IsSpinAble(10))
        {
            return;
        }
        StartPlayingHammerLock();
        GameEntity.Easter.AddTotalDrawTimes(10);

        // Every slot plays at once, but only slot 0 gets GetTenRewards, so the ten rewards are
        // fetched and shown once; the other slots pass null and only animate.
        for (int i = 0; i < eggSlots.Count; i++)
        {
            UIEasterSpinEggSlot eggSlot = eggSlots[i];
            UIEasterSpinHammer hammer = hammers[i];
            
            if (i==0)
            {
                eggSlot.PlayEggAnim(hammer, GetTenRewards);    
            }
            else
            {
                eggSlot.PlayEggAnim(hammer, null);   
            }
        }
    }
    #endregion

    
    #region 播放动画

    /// <summary>
    /// 砸蛋物品是否足够
    /// </summary>
    /// <param name="times"></param>
    /// <returns></returns>
    private bool IsSpinAble(int times)
    {
        // CostProps is called with the mallet id and count; on true the mallet-changed event also
        // redraws the buttons through OnCandiesCountChanged.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.EasterMallet, times))
        {
            GameEntity.EventCtrl.TriggerEvent("Easter_MalletCountChanged");
            return true;
        }
        else
        {
            // On failure a two-button tip names prop 1028; one button's callback switches the open
            // pass window to its Pack tab.
            GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("Tips_1", GamePropCfgHelper.GetPropName(1028)),
                GameEntity.LanguageCtrl.GetById("Tips_42", GamePropCfgHelper.GetPropName(1028)),
                GameEntity.LanguageCtrl.GetById("Common_44", Language.Default), GameEntity.LanguageCtrl.GetById("Common_1", Language.Default), null, () =>
                {
                    GameEntity.UICtrl.GetOpenWindow<UIEasterPassWindow>().SetTab(UIEasterPassWindow.TabType.Pack);
                }, UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green);
            return false;
        }
    }
    
    /// <summary>
    /// World-space lift above an egg slot where reward flights start.
    /// </summary>
    private float startOffset = 0.9f;
    /// <summary>
    /// 获取单次奖励
    /// </summary>
    private void GetReward()
    {
        // A single reward is wrapped in a one-item list so both smash paths share ShowEggRewards.
        Data_EasterSpin rewardConfig = GameEntity.Easter.GetRandomEggReward();
        ShowEggRewards(new List<Data_EasterSpin>(){rewardConfig});
    }
    /// <summary>
    /// 获取 10 次奖励
    /// </summary>
    private void GetTenRewards()
    {
        List<Data_EasterSpin> rewardConfigs = GameEntity.Easter.GetTenRandomEggRewards();
        ShowEggRewards(rewardConfigs);
    }
    
    private void ShowEggRewards(List<Data_EasterSpin> rewardConfigs)
    {
        // An empty list returns before the mask is shown or anything is added to the backpack.
        if (rewardConfigs.Count == 0)
        {
            return;
        }
        SetMask(true);
        // One reward flies from the egg picked in OnOneKillBtn; several rewards fly one per slot,
        // reward i from egg i, so the list can hold no more entries than there are slots.
        if (rewardConfigs.Count == 1)
        {
            int rewardId = rewardConfigs[0].RewardId;
            int rewardNum = rewardConfigs[0].RewardNumber;
            Vector3 startPos = this.eggSlots[oneKillPosIndex].transform.position + Vector3.up * startOffset;

            // The prop is added to the backpack before the flight starts; the flight is handed
            // OverPlayingHammerLock to release the lock and masks.
            GameEntity.BackpackCtrl.AddProps(rewardId, rewardNum);

            GameEntity.FlyAnim.PlayDelayFly(BasePropDetail.Create(rewardId, rewardNum), 1, startPos,
                GameEntity.FlyAnim.GetAnimTargetPos(rewardId), 0.7f, OverPlayingHammerLock);
        }
        else
        {
            for (int i = 0; i < rewardConfigs.Count; i++)
            {
                int rewardId = rewardConfigs[i].RewardId;
                int rewardNum = rewardConfigs[i].RewardNumber;
            
                Vector3 startPos = this.eggSlots[i].transform.position + Vector3.up * startOffset;
                GameEntity.BackpackCtrl.AddProps(rewardId, rewardNum);
                // Every flight is handed OverPlayingHammerLock, so it may run once per reward; it
                // only resets the flag and hides the masks.
                GameEntity.FlyAnim.PlayDelayFly(BasePropDetail.Create(rewardId, rewardNum), 1, startPos,
                    GameEntity.FlyAnim.GetAnimTargetPos(rewardId), 0.7f, OverPlayingHammerLock);
            }    
        }
    }
    
    /// <summary>
    /// 主动震动蛋
    /// </summary>
    private void ShakeEgg()
    {
        // No idle shake during a smash, since Shake would replace the smash animation on track 0.
        if (isPlayingHammer)
        {
            return;
        }
        // Picks any slot key 0..Count-1, since integer Random.Range excludes the upper bound.
        int randomPosIndex = UnityEngine.Random.Range(0, eggSlots.Count);
        eggSlots[randomPosIndex].Shake();
    }

    /// <summary>
    /// Paired with OverPlayingHammerLock; the panel's own Mask is switched on separately in
    /// ShowEggRewards.
    /// </summary>
    private void StartPlayingHammerLock()
    {
        isPlayingHammer = true;  
        SetWindowMask(true); // 界面，禁止滑动
    }
    private void OverPlayingHammerLock()
    {
        isPlayingHammer = false;
        SetMask(false);
        SetWindowMask(false);
    }
    #endregion
    
    #region 工具方法
    /// <summary>
    /// 计算界面滚动目标位置
    /// </summary>
    /// <returns></returns>
    private float GetTargetPositon()
    {
        // Converts a tier's position into a normalized scroll value: with content 1500 and
        // viewport 600 wide, overX is 900; a tier with Id 5 reads the view at key index 2, and an
        // anchored x of 450 gives 0.5.
        float contentWidth = ui.ComulativeRewardContent_ContentSizeFitter.GetComponent<RectTransform>().rect.width;
        float viewportWidth = ui.CumRewardsViewport_Image.rectTransform.rect.width;
        float overX = contentWidth - viewportWidth;
        Data_EasterSpinCumReward firstAvailableCumRewardItemConfig = GameEntity.Easter.GetFirstAvailableCumRewardItemConfig();
        if (firstAvailableCumRewardItemConfig == null)
        {
            // When no tier is returned, the row scrolls to its right end.
            return 1;
        }
        // Ids below 3 keep the row at its left end; from 3 up the view at key index Id - 3 sets
        // the offset, and Clamp01 keeps the result within 0..1.
        float currentX = firstAvailableCumRewardItemConfig.Id >= 3
            ? cumulativeRewardDict.Keys.ToList()[firstAvailableCumRewardItemConfig.Id - 3].transform.GetComponent<RectTransform>().anchoredPosition
                .x
            : 0;
        float currentP = Mathf.Clamp01(currentX / overX);
        return currentP;
    }
    /// <summary>
    /// 计算进度条长度
    /// </summary>
    /// <param name="currentDrawCount"></param>
    /// <returns></returns>
    private float GetProgressValue(int currentDrawCount)
    {
        
        // Derives the slider value so the fill ends under the matching reward cell; childCount - 1
        // leaves out the Progress slider, which sits under the same content node.
        float cellWidth = ui.ComulativeRewardContent_ContentSizeFitter.transform.GetComponent<RectTransform>().rect.width;
        RectOffset rectOffset = ui.ComulativeRewardContent_HorizontalLayoutGroup.padding;
        float spacing = ui.ComulativeRewardContent_HorizontalLayoutGroup.spacing; 
        int cellCount = ui.ComulativeRewardContent_ContentSizeFitter.transform.childCount - 1;
        // E.g. content 1000 wide, padding 20/20, spacing 10 and 5 cells: cell width (1000 - 40 -
        // 40) / 5 = 184, startX 112, step 194; with offsetMax.x 0 the first cell sits at 0.112 and
        // each step adds 0.194.
        float oneCellWidth = (cellWidth - rectOffset.left - rectOffset.right - (cellCount-1) * spacing) / cellCount; 
        float startX = ui.ComulativeRewardContent_HorizontalLayoutGroup.padding.left + oneCellWidth / 2;
        float oneCellLenth = oneCellWidth + spacing;
        // 减掉尾部 offsetMax
        float totalLength = cellWidth + ui.Progress_Slider.transform.GetComponent<RectTransform>().offsetMax.x;
        float firstCellProgress = startX / totalLength; // 第一项目位置

        float cellProgress = oneCellLenth / totalLength; 
        // Up to the first tier the fill grows linearly to the first cell: 5 of 10 draws gives 0.5
        // × 0.112 = 0.056.
        if (currentDrawCount <= EasterConfigHelper.FirstLotteryTotalItem.TotalCount)
        {
            return (float)currentDrawCount / (float)EasterConfigHelper.FirstLotteryTotalItem.TotalCount * firstCellProgress;
        }
        else
        {
            // Otherwise it takes the first tier whose total exceeds the count and interpolates
            // from the tier with Id one less; with tiers 1, 2, 3 at 10, 20, 30 and 25 draws, 5/10
            // = 0.5, so 0.112 + (2 - 1 + 0.5) × 0.194 = 0.403.
            Data_EasterSpinCumReward currentItem = EasterConfigHelper.AllEasterSpinCumRewardIds
                .Where(configId => EasterConfigHelper.GetSpinCumRewardById(configId).TotalCount > currentDrawCount)
                .Select(EasterConfigHelper.GetSpinCumRewardById)
                .FirstOrDefault();
            // Past the last tier the bar is full.
            if (currentItem == null)
            { return 1; }
            Data_EasterSpinCumReward lastItem = EasterConfigHelper.GetSpinCumRewardById(currentItem.Id - 1);
            int max = currentDrawCount - lastItem.TotalCount;
            int min = currentItem.TotalCount - lastItem.TotalCount;
            float itemProgress = (float)max / (float)min;
            return firstCellProgress + (lastItem.Id - 1 + itemProgress) * cellProgress;
        }
    }
    
    /// <summary>
    /// 设置遮罩
    /// </summary>
    /// <param name="able"></param>
    private void SetMask(bool able)
    {
        ui.Mask.SetActive(able);
    }
    
    /// <summary>
    /// 设置界面遮罩，防止滑动
    /// </summary>
    /// <param name="able"></param>
    private void SetWindowMask(bool able)
    {
        // Fetches the open pass window on each call, so that window must be open while a smash
        // runs.
        GameEntity.UICtrl.GetOpenWindow<UIEasterPassWindow>().SetDrawingMask(able);
    }
    #endregion
    
    #region EventBinding
    /// <summary>
    /// Bindings re-run the matching refresh: mallet changes redraw the buttons, while claimed
    /// rewards and the grand prize redraw the cumulative row.
    /// </summary>
    [EventBinding("Easter_MalletCountChanged")]
    private void OnCandiesCountChanged(BaseEventArgs args)
    {
        RefreshButtonArea();
    }
    
    [EventBinding("Easter_LotteryRewardChanged")]
    private void OnReceiveTotalReward(BaseEventArgs args)
    {
        RefreshCumulativeArea();
    }
    
    [EventBinding("Easter_ReceiveLotteryBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        RefreshCumulativeArea();
    }

    /// <summary>
    /// A draw-count change runs the full Refresh, which also scrolls the preview strip back to its
    /// start.
    /// </summary>
    [EventBinding("Easter_LotteryDrawCountChanged")]
    private void OnLotteryDrawCountChanged(BaseEventArgs args) => Refresh();

    /// <summary>
    /// Pulses the grand prize unless it already shows as claimed.
    /// </summary>
    [EventBinding("Easter_FocusSpinBigPrize")]
    private void OnFocusBigPrize(BaseEventArgs args) => grandPrize.Focus();
    #endregion
}
