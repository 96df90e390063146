/*
 * Drives a lottery panel. On awake it loads one prefab cell per lottery config into four groups,
 * and one cell per cumulative-reward config into a horizontal scroll content, then colours the
 * buttons and fills the record area. A draw spends candies through IsValidDraw, grants the random
 * rewards to the backpack at once and raises TotalDrawTimes. It then starts StartRaffle, which
 * steps a highlight around cellList and hands off to GetReward to fly the rewards and unlock the
 * buttons. rewardConfigList is written by the draw handlers and read by GetReward, and the buttons
 * stay locked in between. Event bindings redraw parts of the view when candies, draw counts or
 * claims change elsewhere.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Package.UI;
using UnityEngine;
using UnityEngine.UI;

public class UIHallowmasLottery : UIElement
{
    #region 变量声明

    /// <summary>抽奖格子列表</summary>
    private readonly List<UIHallowmasLotteryCell> cellList = new List<UIHallowmasLotteryCell>();

    /// <summary>全部抽奖奖励节点列表</summary>
    private readonly List<UIHallowmasLotteryTotalCell> totalCellList = new List<UIHallowmasLotteryTotalCell>();

    /// <summary>奖励配置列表</summary>
    private readonly List<Data_HallowLotteryItem> rewardConfigList = new List<Data_HallowLotteryItem>();

    /// <summary>奖励位置列表</summary>
    private readonly List<Vector3> rewardPositionList = new List<Vector3>();

    /// <summary>单位延时</summary>
    private readonly WaitForSeconds waitForSeconds = new WaitForSeconds(0.05f);

    /// <summary>UI界面类</summary>
    [UIViewBinding]
    private uiUIHallowmasLottery ui;

    #endregion

    #region 属性和事件

    /// <summary>数据服务</summary>
    private static HallowmasDataService dataService => GameEntity.DataCtrl.Hallowmas;

    #endregion

    #region 初始化视图

    /// <summary>
    /// Both draw buttons get their handlers before InitView is awaited, so the handlers are
    /// attached while the cell prefabs are still loading.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.DrawOnce.AddListener(OnDrawOnce);
        ui.DrawTenTimes.AddListener(OnDrawTenTimes);
        await InitView();
    }

    protected override void OnDestroy()
    {
        // Child cells are separate created elements, so each is destroyed before the lists are
        // emptied.
        cellList.ForEach(cell => cell.Destroy());
        totalCellList.ForEach(totalCell => totalCell.Destroy());
        cellList.Clear();
        totalCellList.Clear();
    }

    //初始化视图
    private async ETTask InitView()
    {
        // Order matters: the cumulative cells must exist and the layout must be rebuilt before
        // RefreshView measures the content width and child count.
        await InitLotteryCell();
        await InitLotteryTotalCell();
        ui.DrawOnceText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "1"));
        ui.DrawTenTimesText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "10"));
        RefreshView();
    }

    //初始化抽奖格子
    private async ETTask InitLotteryCell()
    {
        var groupTransformArray = new Transform[]
            { ui.Group1.transform, ui.Group2.transform, ui.Group3.transform, ui.Group4.transform };
        // Each group takes three consecutive cells (indices 0-2 go to Group1, 3-5 to Group2, and
        // so on). Configs are looked up by key i + 1, so the keys run from 1 without gaps.
        for (var i = 0; i < HallowmasCfgHelper.LotteryItemDict.Count; i++)
        {
            var groupTransform = groupTransformArray[i / 3];
            var cell = await GameEntity.UICtrl.CreateElement<UIHallowmasLotteryCell>(groupTransform,
                "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasLotteryCell.prefab");
            cell.InitView(HallowmasCfgHelper.LotteryItemDict[i + 1]);
            cellList.Add(cell);
        }
    }

    //初始化全部抽奖奖励节点
    private async ETTask InitLotteryTotalCell()
    {
        //初始化全部抽奖子节点
        foreach (var config in HallowmasCfgHelper.LotteryTotalItemDict.Values)
        {
            // Cells share this parent with the Progress slider, which GetProgressValue subtracts
            // from the child count.
            var totalCell = await GameEntity.UICtrl.CreateElement<UIHallowmasLotteryTotalCell>(
                ui.Content_ContentSizeFitter.transform,
                "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasLotteryTotalCell.prefab");
            totalCell.InitView(config);
            totalCellList.Add(totalCell);
        }

        //领取大奖
        var bigPrizeReward =
            BaseRewardItem.CreateByRewardId(HallowmasCfgHelper.LotteryBigPrize.RewardId,
                HallowmasCfgHelper.LotteryBigPrize.RewardNumber);
        // A click claims the big prize when the total draw count has reached its threshold and it
        // is still unclaimed; otherwise it opens an info window.
        ui.CommonBackground.AddListener(() =>
        {
            if (dataService.TotalDrawTimes >= HallowmasCfgHelper.LotteryBigPrize.TotalCount &&
                !dataService.GetTotalRewardState(HallowmasCfgHelper.LotteryBigPrize.Id))
            {
                // The claimed state is set before the props are granted, so any later click falls
                // to the info branch.
                dataService.SetTotalRewardState(HallowmasCfgHelper.LotteryBigPrize.Id, true);
                GameEntity.BackpackCtrl.AddProps(HallowmasCfgHelper.LotteryBigPrize.RewardId,
                    HallowmasCfgHelper.LotteryBigPrize.RewardNumber);
                // Handled by OnReceiveBigPrize, which redraws the record area in its claimed
                // state.
                GameEntity.EventCtrl.TriggerEvent("Hallowmas_ReceiveBigPrize");
                GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>(win =>
                {
                    win.InitView("Assets/GameMain/ArmyRes/UISpritesInAtlas/Hallowmas/Icon_Halloween_Pumpkin.png",
                        GameEntity.LanguageCtrl.GetById("Halloween_3", Language.Default),
                        GameEntity.LanguageCtrl.GetById("Halloween_4", Language.Default));
                });
            }
            else
            {
                GameEntity.UICtrl.OpenWindow<UIStatueInfoWindow>(win => win.InitView());
            }
        });

        //全部抽奖达标数额
        ui.BigPrizePoint_MyText.SetText(HallowmasCfgHelper.LotteryBigPrize.TotalCount.ToString());
        ui.BigPrizeIcon.SetSpritePath(bigPrizeReward.IconPath);
        ui.BigPrizeNumber_MyText.SetText($"x{HallowmasCfgHelper.LotteryBigPrize.RewardNumber}");

        //激活状态区域
        if (dataService.GetTotalRewardState(HallowmasCfgHelper.LotteryBigPrize.Id))
        {
            ui.CheckedBackground.SetActive(true);
        }

        //更新布局
        LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)ui.Content_ContentSizeFitter.transform);
    }

    #endregion

    #region 刷新视图

    //刷新界面
    public void RefreshView()
    {
        RefreshButtonArea();
        RefreshRecordArea();
    }

    /// <summary>刷新抽奖按键区域</summary>
    private void RefreshButtonArea()
    {
        // Only recolours the price labels: white when the candies cover that draw, red otherwise.
        // For example, 4 candies gives white for one draw and red for ten. The buttons stay
        // clickable, and IsValidDraw does the real check.
        var candiesCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Candies, true);
        if (candiesCount >= 10)
        {
            ui.DrawTenTimesCount_MyText.color = Color.white;
            ui.DrawOnceCount_MyText.color = Color.white;
        }
        else if (candiesCount >= 1)
        {
            ui.DrawOnceCount_MyText.color = Color.white;
            ui.DrawTenTimesCount_MyText.color = Color.red;
        }
        else
        {
            ui.DrawOnceCount_MyText.color = Color.red;
            ui.DrawTenTimesCount_MyText.color = Color.red;
        }
    }

    /// <summary>刷新记录区域</summary>
    private void RefreshRecordArea()
    {
        var currentDrawCount = dataService.TotalDrawTimes;
        ui.DrawCount_MyText.SetText(currentDrawCount.ToString());
        // Eases the record scroll over 0.5 s from its current position to the one GetTargetPositon
        // returns.
        DOTween.To(() => ui.ScrollView.horizontalNormalizedPosition, x => ui.ScrollView.horizontalNormalizedPosition = x,
            GetTargetPositon(), 0.5f);
        ui.Progress_Slider.value = GetProgressValue(currentDrawCount);

        foreach (var totalCell in totalCellList)
        {
            totalCell.RefreshView();
        }

        //领取大奖状态
        if (dataService.GetTotalRewardState(HallowmasCfgHelper.LotteryBigPrize.Id))
        {
            // Claimed: hide the attention cues and show the checked overlay.
            ui.RedDot.SetActive(false);
            ui.BigPrizeSpine.SetActive(false);
            ui.CheckedBackground.SetActive(true);
        }
        else if (dataService.TotalDrawTimes >= HallowmasCfgHelper.LotteryBigPrize.TotalCount)
        {
            // Reached but unclaimed: show the red dot and spine. Below the threshold neither
            // branch runs, and these objects keep their current state.
            ui.RedDot.SetActive(true);
            ui.BigPrizeSpine.SetActive(true);
            ui.CheckedBackground.SetActive(false);
        }
    }

    //获取目标坐标
    private float GetTargetPositon()
    {
        var scrollViewWidth = ui.Content_ContentSizeFitter.GetComponent<RectTransform>().rect.width;
        var viewportWidth = ui.Viewport_Image.rectTransform.rect.width;
        // Scroll range in pixels: content width minus viewport width.
        var maxMoveDistance = scrollViewWidth - viewportWidth;
        var lastUnReceivedReward = HallowmasCfgHelper.GetFirstUnreceivedTotalReward();
        if (lastUnReceivedReward == null)
        {
            // No unreceived reward is left, so scroll fully to the end.
            return 1;
        }

        //上一个已领取节点
        var lastReceivedPositionX = lastUnReceivedReward.Id >= 3
            ? totalCellList[lastUnReceivedReward.Id - 3].transform.GetComponent<RectTransform>().anchoredPosition.x
            : 0;
        // Uses the x of the cell at index Id - 3; Ids 1 and 2 use 0. For example, Id 5 reads
        // totalCellList[2], and an x of 400 over a range of 1000 gives 0.4.
        return Mathf.Clamp01(lastReceivedPositionX / maxMoveDistance);
    }

    // 计算进度条的值
    private float GetProgressValue(int currentDrawCount)
    {
        var parentWidth = ui.Content_ContentSizeFitter.transform.GetComponent<RectTransform>().rect.width;
        var padding = ui.Content_HorizontalLayoutGroup.padding; //左右padding
        var spacing = ui.Content_HorizontalLayoutGroup.spacing; //间距
        // Minus one for the Progress slider, which is itself a child of Content.
        var totalCellCount = ui.Content_ContentSizeFitter.transform.childCount - 1;//减去进度条自身
        // Cells are assumed equally wide. Example: width 1000, padding 20/20, spacing 10 and 5
        // cells give (1000 - 40 - 40) / 5 = 184, a first centre of 112 and a step of 194. With
        // offsetMax.x 0 these become fractions 0.112 and 0.194.
        var cellWidth = (parentWidth - padding.left - padding.right - (totalCellCount - 1) * spacing) / totalCellCount;

        // 计算第一个滑块中心位置（X）
        var firstSliderCenterX = ui.Content_HorizontalLayoutGroup.padding.left + cellWidth / 2;
        // 计算滑块之间的间距（X）
        var sliderSpacing = cellWidth + spacing;

        //计算第一个滑块和滑块之间的比例值（进度）
        var progressAllWidth = parentWidth + ((RectTransform)ui.Progress_Slider.transform).offsetMax.x;
        var progressFirstCenterX = firstSliderCenterX / progressAllWidth;
        var progressSliderSpacing = sliderSpacing / progressAllWidth;

        //第一个
        if (currentDrawCount <= HallowmasCfgHelper.FirstLotteryTotalItem.TotalCount)
        {
            // Up to the first threshold the bar fills linearly to the first cell's centre: with
            // threshold 10 and 5 draws the value is 0.5 * 0.112 = 0.056.
            return (float)currentDrawCount / HallowmasCfgHelper.FirstLotteryTotalItem.TotalCount *
                   progressFirstCenterX;
        }

        // 找到第一个TotalCount大于当前抽奖次数的配置
        var currentTotalConfig = HallowmasCfgHelper.LotteryTotalItemDict.Where(kv => kv.Value.TotalCount > currentDrawCount)
            .Select(kv => kv.Value).FirstOrDefault();
        // The search takes the first match in dictionary enumeration order, so entries are
        // expected in ascending TotalCount. Null means every threshold is met and the bar is full.
        if (currentTotalConfig == null)
        {
            //已经全部领取
            return 1;
        }

        //上一个配置
        var totalPreviousConfig = HallowmasCfgHelper.LotteryTotalItemDict[currentTotalConfig.Id - 1];
        // Interpolates between neighbouring cell centres. Previous Id 2 at 20 draws, next Id 3 at
        // 30, and 25 draws give 0.5, so the value is 0.112 + 1.5 * 0.194 = 0.403. The previous
        // config is looked up by Id - 1, so the Ids are consecutive.
        var rewardGap = currentDrawCount - totalPreviousConfig.TotalCount;
        var totalGap = currentTotalConfig.TotalCount - totalPreviousConfig.TotalCount;
        var rewardGapPercent = (float)rewardGap / totalGap;
        return
            progressFirstCenterX + (totalPreviousConfig.Id - 1 + rewardGapPercent) * progressSliderSpacing;
    }

    #endregion

    #region 事件监听

    //抽奖一次
    private void OnDrawOnce()
    {
        // A true result means the candy is already spent and both buttons are locked.
        if (!IsValidDraw(1)) return;

        rewardConfigList.Clear();
        var rewardConfig = HallowmasCfgHelper.GetRandomLotteryItemConfig();
        // The reward reaches the backpack before any animation plays.
        GameEntity.BackpackCtrl.AddProps(rewardConfig.RewardId, rewardConfig.RewardNumber);
        rewardConfigList.Add(rewardConfig);
        dataService.TotalDrawTimes += 1;
        GameEntity.EventCtrl.StartCoroutine(StartRaffle(rewardConfig.Id));
    }

    //抽奖十次
    private void OnDrawTenTimes()
    {
        if (!IsValidDraw(10)) return;

        rewardConfigList.Clear();
        for (var i = 0; i < 10; i++)
        {
            var rewardConfig = HallowmasCfgHelper.GetRandomLotteryItemConfig();
            GameEntity.BackpackCtrl.AddProps(rewardConfig.RewardId, rewardConfig.RewardNumber);
            rewardConfigList.Add(rewardConfig);
        }

        //取背景颜色最高的
        var highestRewardConfig = rewardConfigList.OrderByDescending(e => e.BackgroundColor).First();
        dataService.TotalDrawTimes += 10;
        // The spin lands on the draw with the highest BackgroundColor; ties go to the earliest
        // draw, because OrderByDescending is stable.
        GameEntity.EventCtrl.StartCoroutine(StartRaffle(highestRewardConfig.Id));
    }

    //检查是否可以抽奖
    private bool IsValidDraw(int drawTimes)
    {
        // CostProps both checks and deducts. On success the buttons stay locked until GetReward
        // unlocks them.
        var isEnough = GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Candies, drawTimes);
        if (isEnough)
        {
            ui.DrawOnce.interactable = false;
            ui.DrawTenTimes.interactable = false;
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_CandiesCountChanged");
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_StartDrawing");
            return true;
        }

        //糖果数量不足
        GameEntity.TipCtrl.CommonTipBox(
            GameEntity.LanguageCtrl.GetById("Tips_1", GameEntity.LanguageCtrl.GetById("Halloween_1", Language.Default)),
            GameEntity.LanguageCtrl.GetById("Tips_42", GameEntity.LanguageCtrl.GetById("Halloween_1", Language.Default)),
            GameEntity.LanguageCtrl.GetById("Common_44", Language.Default), GameEntity.LanguageCtrl.GetById("Common_1", Language.Default), null,
            () => { GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Hallowmas_TabChanged", 3)); },
            UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green);

        return false;
    }

    #endregion

    #region 转动服务

    //开始抽奖
    private IEnumerator StartRaffle(int rewardId)
    {
        ui.Spine.raycastTarget = true;
        ui.Spine.Play("start", 0);
        // Example with 12 cells and reward 5: the total is 41. Phase one steps counts 1-23, three
        // frames each; phase two steps 24-34 at 0.05 s; phase three steps 35-40 while slowing
        // down.
        var playAnimationCount = cellList.Count * 3 + rewardId;
        var currentCount = 1;
        var currentTotalCount = cellList.Count * 2;
        while (currentCount < currentTotalCount)
        {
            // (currentCount - 1) modulo the cell count walks the cells in list order and wraps
            // around.
            cellList[(currentCount - 1) % cellList.Count].PlayStartAnimation();
            currentCount++;
            yield return null;
            yield return null;
            yield return null;
        }

        // The last six steps are kept for the slowdown.
        currentTotalCount = playAnimationCount - 6;
        while (currentCount < currentTotalCount)
        {
            cellList[(currentCount - 1) % cellList.Count].PlayStartAnimation();
            currentCount++;
            yield return waitForSeconds;
        }

        currentTotalCount = playAnimationCount;
        while (currentCount < currentTotalCount)
        {
            cellList[(currentCount - 1) % cellList.Count].PlayStartAnimation();
            currentCount++;
            // currentCount is already incremented here, so the waits grow 0.1 s, 0.15 s up to 0.35
            // s.
            yield return new WaitForSeconds(0.05f + 0.05f * (6 - currentTotalCount + currentCount));
        }

        // The last step lit the cell just before the reward cell (cyclically). The reward cell
        // then plays its get animation, with GetReward as the callback.
        cellList[rewardId - 1].PlayGetAnimation(GetReward);
    }

    //开始发奖
    private void GetReward()
    {
        if (rewardPositionList.Count == 0)
        {
            foreach (Transform child in ui.RewardArea.transform)
            {
                rewardPositionList.Add(child.position);
            }
        }

        // Mask is shown for the flights; each flight's callback hides it, so the first one to
        // finish clears it.
        ui.Mask.SetActive(true);
        ui.Spine.Play("idle", 0);
        for (var i = 0; i < rewardConfigList.Count; i++)
        {
            // A single reward flies from RewardArea's centre. Multi-draws use one child position
            // per reward, taking positions by index up to the ten rewards.
            GameEntity.FlyAnim.PlayDelayFly(BasePropDetail.Create(rewardConfigList[i].RewardId,
                    rewardConfigList[i].RewardNumber), 1,
                rewardConfigList.Count == 1 ? ui.RewardArea.transform.position : rewardPositionList[i],
                GameEntity.FlyAnim.GetAnimTargetPos(rewardConfigList[i].RewardId), 0.7f,
                () => { ui.Mask.SetActive(false); });
        }

        // The buttons unlock as soon as the flights are launched, not when they land.
        ui.DrawOnce.interactable = true;
        ui.DrawTenTimes.interactable = true;
        ui.Spine.raycastTarget = false;
        GameEntity.EventCtrl.TriggerEvent("Hallowmas_EndDrawing");
    }

    #endregion

    #region EventBinding

    // 糖果数量发生变化
    [EventBinding("Hallowmas_CandiesCountChanged")]
    private void OnCandiesCountChanged(BaseEventArgs args)
    {
        RefreshButtonArea();
    }

    // 全部抽奖奖励领取
    [EventBinding("Hallowmas_ReceiveTotalReward")]
    private void OnReceiveTotalReward(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    // 领取大奖
    [EventBinding("Hallowmas_ReceiveBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    // 时装抽奖次数发生变化
    [EventBinding("Hallowmas_LotteryDrawCountChanged")]
    private void OnLotteryDrawCountChanged(BaseEventArgs args)
    {
        // Redraws the button colours and the record area when the draw count is changed elsewhere.
        RefreshView();
    }

    // 聚焦大奖
    [EventBinding("Hallowmas_FocusBigPrize")]
    private void OnFocusBigPrize(BaseEventArgs args)
    {
        // Does nothing once the big prize is claimed.
        if (ui.CheckedBackground.gameObject.activeSelf) return;
        var bigPrizeAreaRectTransform = ui.CommonBackground.GetComponent<RectTransform>();
        // Killing any running tween and resetting the scale keeps repeated focus events from
        // stacking; the area grows to 2 over 0.3 s and returns.
        bigPrizeAreaRectTransform.DOKill();
        bigPrizeAreaRectTransform.localScale = Vector3.one;
        bigPrizeAreaRectTransform.DOScale(2f, 0.3f).SetLoops(2, LoopType.Yoyo);
    }

    #endregion
}
