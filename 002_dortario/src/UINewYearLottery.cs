/*
 * Runs the New Year lottery panel: a wheel of reward slots plus a scrollable strip of
 * cumulative-draw rewards ending in a big prize. OnAwake builds one wheel cell per child of
 * LotteryArea and one strip cell per cumulative config, wires the draw and big-prize buttons, then
 * calls RefreshView. A draw spends ingots, rolls results, grants the props at once and adds to the
 * draw count, then a coroutine spins the wheel and later flies the reward icons and unlocks the
 * buttons. currTurntableId carries the wheel's resting slot from one spin to the next, and
 * rewardConfigList carries the latest results from the draw handler to GetReward. Events raised
 * elsewhere trigger partial refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UINewYearLottery : UIElement
{
    #region UI控件

    [UIViewBinding] private uiUINewYearLottery ui;

    private readonly List<UINewYearLotteryCell> cellList = new();
    private readonly List<UINewYearLotteryTotalCell> totalCellList = new();
    /// <summary>
    /// Results of the latest draw. Each draw clears it, and GetReward reads it to fly one icon per
    /// entry.
    /// </summary>
    private readonly List<Data_NewYearLotteryItem> rewardConfigList = new();
    /// <summary>
    /// Cached world positions of RewardArea's children, filled on the first GetReward. Entry i is
    /// the start point for result i, so a ten-draw needs at least ten children.
    /// </summary>
    private readonly List<Vector3> rewardPositionList = new List<Vector3>();

    #endregion

    /// <summary>
    /// Slot the wheel currently rests on. OnAwake sets it to 1, and GetEndRotation moves it to the
    /// target after computing each spin.
    /// </summary>
    private int currTurntableId;
    /// <summary>
    /// Slot chosen by the latest draw, used as the spin's destination.
    /// </summary>
    private int targetTurntableId;
    /// <summary>
    /// Slot count and the divisor for the angle of one slot. InitLotteryCell replaces the initial
    /// 10 with LotteryArea's child count.
    /// </summary>
    private int rewardMaxCount = 10;

    #region 事件

    [EventBinding("NewYear_IngotCountChanged")]
    private void OnCandiesCountChanged(BaseEventArgs args) => RefreshButtonArea();

    [EventBinding("NewYear_ReceiveTotalReward")]
    private void OnReceiveTotalReward(BaseEventArgs args) => RefreshRecordArea();
    
    [EventBinding("NewYear_ReceiveLotteryBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args) => RefreshRecordArea();
    
    [EventBinding("NewYear_LotteryDrawCountChanged")]
    private void OnLotteryDrawCountChanged(BaseEventArgs args) => RefreshView();

    [EventBinding("NewYear_FocusLotteryBigPrize")]
    private void OnFocusBigPrize(BaseEventArgs args)
    {
        // Once the big prize is claimed (CheckedBackground shown), the button is not pulsed.
        if(ui.CheckedBackground.gameObject.activeSelf)
            return;
        var rect = ui.CommonBackground.GetComponent<RectTransform>();
        // Kills any running pulse and resets the scale, so repeated triggers start from 1 rather
        // than stacking on a mid-tween scale. With 2 yoyo loops the button grows to 2x and returns
        // to 1x over 0.6s.
        rect.DOKill();
        rect.localScale = Vector3.one;
        rect.DOScale(2f, 0.3f).SetLoops(2, LoopType.Yoyo);
    }
    
    #endregion

    protected override async ETTask OnAwake()
    {
        currTurntableId = 1;

        // Both init steps must finish before RefreshView: rewardMaxCount is set here, and the
        // record refresh reads totalCellList and the laid-out strip widths.
        await InitLotteryCell();
        await InitLotteryTotalCell();

        ui.DrawOnce.AddListener(OnDrawOnce);
        ui.DrawTenTimes.AddListener(OnDrawTenTimes);

        ui.DrawOnceText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "1"));
        ui.DrawTenTimesText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "10"));

        PlayerSpines();

        RefreshView();
    }

    protected override void OnDestroy()
    {
        cellList.ForEach(cell => cell.Destroy());
        totalCellList.ForEach(totalCell => totalCell.Destroy());
        cellList.Clear();
        totalCellList.Clear();
    }

    /// <summary>
    /// 初始化节日抽奖转盘项
    /// </summary>
    private async ETTask InitLotteryCell()
    {
        // Child i of LotteryArea shows lottery config id i+1. Each child needs "Icon" and "Count"
        // children.
        rewardMaxCount = ui.LotteryArea.childCount;
        var groupTransformArray = new Transform[rewardMaxCount];
        for (var i = 0; i < rewardMaxCount; i++)
        {
            groupTransformArray[i] = ui.LotteryArea.GetChild(i).Find("Icon");
        }

        for (var i = 0; i < rewardMaxCount; i++)
        {
            var groupTransform = groupTransformArray[i];

            var cell = await GameEntity.UICtrl.CreateElement<UINewYearLotteryCell>(groupTransform,
                "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearLotteryCell.prefab");

            cell.InitView(NewYearConfigHelper.GetLotteryConfigById(i + 1));
            ui.LotteryArea.GetChild(i).Find("Count").GetComponent<MyText>()
                .SetText(NewYearConfigHelper.GetLotteryConfigById(i + 1).RewardNumber.ToString());
            cellList.Add(cell);
        }
    }
    
    /// <summary>
    /// 初始化节日抽奖累计项
    /// </summary>
    private async ETTask InitLotteryTotalCell()
    {
        var allIds = NewYearConfigHelper.GetAllLotteryTotalConfigId();
        foreach (var id in allIds)
        {
            var config = NewYearConfigHelper.GetLotteryTotalConfigById(id);
            var cell = await GameEntity.UICtrl.CreateElement<UINewYearLotteryTotalCell>(ui.Content_ContentSizeFitter.transform,
                "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearLotteryTotalCell.prefab");
            cell.InitView(config);
            totalCellList.Add(cell);
        }
        
        // Built once and reused for the big-prize icon and for the fallback click on the big-prize
        // button.
        var reward = BaseRewardItem.CreateByRewardId(NewYearConfigHelper.LastLotteryTotalItem.RewardId, NewYearConfigHelper.LastLotteryTotalItem.RewardNumber);
        ui.CommonBackground.AddListener(() =>
        {
            // The big prize can be claimed once the total draws reach its threshold and its id is
            // not yet recorded as received.
            if (GameEntity.NewYear.GetTotalDrawTimes() >= NewYearConfigHelper.LastLotteryTotalItem.TotalCount
                && !GameEntity.NewYear.HasReceivedTotalReward(NewYearConfigHelper.LastLotteryTotalItem.Id))
            {
                // Recorded as received before the event fires, so the RefreshRecordArea it
                // triggers shows the claimed state.
                GameEntity.NewYear.AddReceivedTotalRewardId(NewYearConfigHelper.LastLotteryTotalItem.Id);
                GameEntity.EventCtrl.TriggerEvent("NewYear_ReceiveLotteryBigPrize");
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                {
                    win.InitView(GamePropCfgHelper.GetPropParams(NewYearConfigHelper.LastLotteryTotalItem.RewardId)[0]);
                });
                GameEntity.BackpackCtrl.AddProps(NewYearConfigHelper.LastLotteryTotalItem.RewardId, NewYearConfigHelper.LastLotteryTotalItem.RewardNumber);
                GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearlottery, BaseRewardItem.CreateByRewardId(NewYearConfigHelper.LastLotteryTotalItem.RewardId, NewYearConfigHelper.LastLotteryTotalItem.RewardNumber));
            }
            else
            {
                // When the prize is not claimable, the click falls through to the reward item's
                // own click handling.
                reward.OnClick(ui.CommonBackground.transform);
            }
        });
        ui.BigPrizePoint_MyText.SetText(NewYearConfigHelper.LastLotteryTotalItem.TotalCount.ToString());
        ui.BigPrizeIcon.SetSpritePath(reward.IconPath);
        ui.BigPrizeNumber_MyText.SetText($"x{NewYearConfigHelper.LastLotteryTotalItem.RewardNumber}");
        if (GameEntity.NewYear.HasReceivedTotalReward(NewYearConfigHelper.LastLotteryTotalItem.Id))
        {
            ui.CheckedBackground.SetActive(true);
        }
        // Forces layout now so the content width and the cell anchored positions are valid when
        // RefreshView reads them in the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content_ContentSizeFitter.transform as RectTransform);
    }

    /// <summary>
    /// 刷新节日抽奖界面
    /// </summary>
    public void RefreshView()
    {
        RefreshButtonArea();
        RefreshRecordArea();
        RefreshTurntableRotation();
    }

    /// <summary>
    /// 播放所有骷髅动画
    /// </summary>
    private void PlayerSpines()
    {
        ui.Spine2.Play("idlE");
        ui.Spine3.Play("idlE");
        ui.Spine4.Play("idlE");
        ui.Spine5.Play("idlE");
        ui.Spine6.Play("idlE");
    }

    /// <summary>
    /// 旋转转盘
    /// </summary>
    private void RefreshTurntableRotation()
    {
        var index = NewYearConfigHelper.GetLotteryConfigById(currTurntableId).Id;
        // Points the wheel straight at the slot without animating. With 10 slots, id 3 gives -3 *
        // 36 = -108 degrees, the same negative direction the spin uses.
        ui.ImgInternal.transform.localRotation = Quaternion.Euler(0, 0, -index * (360f / rewardMaxCount));
    }

    /// <summary>
    /// 刷新抽奖按钮区域
    /// </summary>
    private void RefreshButtonArea()
    {
        // Only recolours the cost labels: 10 or more ingots makes both white, 1 to 9 makes only
        // the single-draw cost white, and 0 makes both red. Buttons stay clickable, and
        // IsValidDraw does the actual cost check.
        var candiesCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.NewYearIngot, true);
        switch (candiesCount)
        {
            case >= 10:
                ui.DrawTenTimesCount_MyText.color = ui.DrawOnceCount_MyText.color = Color.white;
                break;
            case >= 1:
                ui.DrawOnceCount_MyText.color = Color.white;
                ui.DrawTenTimesCount_MyText.color = Color.red;
                break;
            default:
                ui.DrawOnceCount_MyText.color = ui.DrawTenTimesCount_MyText.color = Color.red;
                break;
        }
    }

    /// <summary>
    /// 刷新节日抽奖记录
    /// </summary>
    private void RefreshRecordArea()
    {
        var totalTimes = GameEntity.NewYear.GetTotalDrawTimes();
        ui.DrawCount_MyText.SetText(totalTimes.ToString());

        // Scrolls the strip over 0.5s to the position from GetTargetPositon.
        DOTween.To(() => ui.ScrollView.horizontalNormalizedPosition,
            x => ui.ScrollView.horizontalNormalizedPosition = x, GetTargetPositon(), 0.5f);

        ui.Progress_Slider.value = GetProgressValue(totalTimes);
        totalCellList.ForEach(totalCell => totalCell.RefreshView());

        // Claimed hides the red dot and spine and shows the checked state. Reaching the threshold
        // unclaimed shows them. Below the threshold nothing here changes.
        if (GameEntity.NewYear.HasReceivedTotalReward(NewYearConfigHelper.LastLotteryTotalItem.Id)) {
            ui.RedDot.SetActive(false);
            ui.BigPrizeSpine.SetActive(false);
            ui.CheckedBackground.SetActive(true);
        }
        else if (totalTimes >= NewYearConfigHelper.LastLotteryTotalItem.TotalCount) {
            ui.RedDot.SetActive(true);
            ui.BigPrizeSpine.SetActive(true);
            ui.CheckedBackground.SetActive(false);
        }
    }

    /// <summary>
    /// 获取进度条滚动相对位置
    /// </summary>
    /// <returns></returns>
    private float GetTargetPositon()
    {
        var contentWidth = ui.Content_ContentSizeFitter.GetComponent<RectTransform>().rect.width;
        var viewportWidth = ui.Viewport_Image.rectTransform.rect.width;
        // Scrollable range: how far the content extends past the viewport.
        var maxWidth = contentWidth - viewportWidth;
        
        var itemConfig = GameEntity.NewYear.GetFirstUnreceivedLotteryTotalItemConfig();
        // With no unreceived tier left, the strip scrolls to its end.
        if (itemConfig == null) return 1f;
        var currConfigId = itemConfig.Id;

        // Aligns to totalCellList[id - 3] (two entries before the first unreceived tier, if list
        // order follows ids from 1). Ids 1 and 2 keep position 0. For example, id 5 uses element
        // 2's x.
        var currValue = currConfigId >= 3 ? totalCellList[currConfigId - 3].transform.GetComponent<RectTransform>().anchoredPosition.x :0f;
        return Mathf.Clamp01(currValue / maxWidth);
    }
    
    /// <summary>
    /// 获取进度条滑动值
    /// </summary>
    /// <param name="currentDrawCount">当前抽奖数</param>
    /// <returns></returns>
    private float GetProgressValue(int currentDrawCount)
    {
        var contentWidth = ui.Content_ContentSizeFitter.transform.GetComponent<RectTransform>().rect.width;
        var sliderPadding = ui.Content_HorizontalLayoutGroup.padding;
        var spacing = ui.Content_HorizontalLayoutGroup.spacing;
        // One child of Content is not counted as a cell.
        var cellCount = ui.Content_ContentSizeFitter.transform.childCount - 1;
        // Derives the cell width from the content width minus padding and gaps, which assumes
        // equal-width cells. Example: width 1000, padding 20/20, spacing 10, 5 cells gives (1000 -
        // 40 - 40) / 5 = 184.
        var cellWidth = (contentWidth - sliderPadding.left - sliderPadding.right - (cellCount - 1) * spacing) / cellCount;
        
        var firstSliderValue = ui.Content_HorizontalLayoutGroup.padding.left + cellWidth / 2;
        var everySliderValue = cellWidth + spacing;
        // offsetMax.x of the slider adjusts the width the percentages are measured against.
        // Continuing the example with offset 0: first = 20 + 92 = 112, giving 0.112, and each step
        // is 184 + 10 = 194, giving 0.194.
        var actuallyWidth = contentWidth + (ui.Progress_Slider.transform as RectTransform).offsetMax.x;
        var firstSliderPercent = firstSliderValue / actuallyWidth;
        var everySliderPercent = everySliderValue / actuallyWidth;

        // 在第一个阶级
        if (currentDrawCount <= NewYearConfigHelper.FirstLotteryTotalItem.TotalCount)
            return currentDrawCount * 1.0f / NewYearConfigHelper.FirstLotteryTotalItem.TotalCount * firstSliderPercent;
        
        // Next tier still ahead: the first config, in GetAllLotteryTotalConfigId order, whose
        // threshold exceeds the count.
        var config = NewYearConfigHelper.GetAllLotteryTotalConfigId()
            .Where(configId => NewYearConfigHelper.GetLotteryTotalConfigById(configId).TotalCount > currentDrawCount)
            .Select(NewYearConfigHelper.GetLotteryTotalConfigById).FirstOrDefault();
        
        // 完成所有
        if (config == null) return 1 ;
    
        // Needs tier ids to be consecutive, so that the id before the next tier exists.
        var lastConfig = NewYearConfigHelper.GetLotteryTotalConfigById(config.Id - 1);
        var curSpacing = currentDrawCount - lastConfig.TotalCount;
        var distance = config.TotalCount - lastConfig.TotalCount;
        var percent = curSpacing * 1.0f / distance;
        
        // Interpolates between cell centres. With tiers of 10 and 20 and count 15: percent 0.5,
        // giving 0.112 + (1 - 1 + 0.5) * 0.194 = 0.209.
        return firstSliderPercent + (lastConfig.Id - 1 + percent) * everySliderPercent;
    }
    
    /// <summary>
    /// 单抽
    /// </summary>
    private void OnDrawOnce()
    {
        // IsValidDraw has already spent the ingot and locked both buttons when it returns true.
        if(!IsValidDraw(1))
            return;
        rewardConfigList.Clear();
        var config = GameEntity.NewYear.GetRandomLotteryItemConfig();
        targetTurntableId = config.Id;
        // Rewards are granted before the spin starts. The wheel animation only shows the result.
        GameEntity.BackpackCtrl.AddProps(config.RewardId, config.RewardNumber);
        rewardConfigList.Add(config);
        GameEntity.NewYear.AddTotalDrawTimes(1);
        GameEntity.EventCtrl.StartCoroutine(StartRaffle());
    }

    /// <summary>
    /// 十连抽
    /// </summary>
    private void OnDrawTenTimes()
    {
        if(!IsValidDraw(10))
            return;
        rewardConfigList.Clear();
        for (int i = 0; i < 10; i++)
        {
            var config = GameEntity.NewYear.GetRandomLotteryItemConfig();
            GameEntity.BackpackCtrl.AddProps(config.RewardId, config.RewardNumber);
            rewardConfigList.Add(config);
        }
        // The wheel lands on the result with the highest BackgroundColor. OrderByDescending is
        // stable, so on a tie the earliest rolled result wins.
        var theHighestLevelConfig = rewardConfigList.OrderByDescending(e => e.BackgroundColor).First();
        targetTurntableId = theHighestLevelConfig.Id;
        GameEntity.NewYear.AddTotalDrawTimes(10);
        GameEntity.EventCtrl.StartCoroutine(StartRaffle());
    }

    private bool IsValidDraw(int drawTimes)
    {
        // Cost and lock happen together. The buttons stay non-interactable until GetReward
        // re-enables them.
        if(GameEntity.BackpackCtrl.CostProps(PropsIdEnum.NewYearIngot, drawTimes))
        {
            ui.DrawOnce.interactable = ui.DrawTenTimes.interactable = false;
            GameEntity.EventCtrl.TriggerEvent("NewYear_IngotCountChanged");
            GameEntity.EventCtrl.TriggerEvent("NewYear_StartDrawing");
            return true;
        }
        
        // Not enough ingots: nothing is spent, and a tip box opens whose second action raises
        // NewYear_TabChanged with 3.
        GameEntity.TipCtrl.CommonTipBox(
            GameEntity.LanguageCtrl.GetById("Tips_1", GamePropCfgHelper.GetPropName((int)PropsIdEnum.NewYearIngot)),
            GameEntity.LanguageCtrl.GetById("Tips_42", GamePropCfgHelper.GetPropName((int)PropsIdEnum.NewYearIngot)),
            GameEntity.LanguageCtrl.GetById("Common_44"), GameEntity.LanguageCtrl.GetById("Common_1"),
            null, () => GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("NewYear_TabChanged", 3)), UICommonNotification.BtnColor.Red,
            UICommonNotification.BtnColor.Green);
        return false;
    }

    private IEnumerator StartRaffle()
    {
        StartSpinTurntable();
        // The 6-second wait outlasts the 5.6-second spin, so the icons fly after the wheel stops.
        yield return new WaitForSeconds(6);
        GetReward();
        yield return null;
    }

    private void GetReward()
    {
        // Positions are captured once and reused for every later draw.
        if (rewardPositionList.Count == 0)
        {
            foreach (Transform child in ui.RewardArea.transform)
            {
                rewardPositionList.Add(child.position);      
            }
        }

        // The mask covers the panel during the fly. Every flight's callback hides it, and all
        // flights share the same delay and duration.
        ui.Mask.SetActive(true);
        for (var i = 0; i < rewardConfigList.Count; i++)
        {
            // A single result flies from RewardArea's own position. Multiple results fly from the
            // cached child positions by index.
            GameEntity.FlyAnim.PlayDelayFly(BasePropDetail.Create(rewardConfigList[i].RewardId,rewardConfigList[i].RewardNumber), 1f, 
            rewardConfigList.Count == 1 ? ui.RewardArea.transform.position : rewardPositionList[i],
            GameEntity.FlyAnim.GetAnimTargetPos(rewardConfigList[i].RewardId), 0.7f, () =>
            {
                ui.Mask.SetActive(false);
            });
        }

        // Buttons unlock at once, without waiting for the flights to land.
        ui.DrawOnce.interactable = ui.DrawTenTimes.interactable =  true;
        GameEntity.EventCtrl.TriggerEvent("NewYear_EndDrawing");
    }

    /// <summary>
    /// 开始转动转盘
    /// </summary>
    private void StartSpinTurntable()
    {
        var endRotation = GetEndRotation();
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableStart);
        // LocalAxisAdd adds the angle to the current rotation, so the negative value from
        // GetEndRotation spins the wheel through many whole turns and slows it with OutCubic.
        ui.ImgInternal.transform.DOLocalRotate(endRotation, 5.6f, RotateMode.LocalAxisAdd)
            .SetEase(Ease.OutCubic)
            .OnComplete(OnSpinTurntableStop);
    }

    /// <summary>
    /// 转盘停止
    /// </summary>
    private void OnSpinTurntableStop()
    {
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableReward);
    }

    /// <summary>
    /// 获取转盘结束位置
    /// </summary>
    /// <returns></returns>
    private Vector3 GetEndRotation()
    {
        var baseIndex = NewYearConfigHelper.GetLotteryConfigById(currTurntableId).Id;
        var targetIndex = NewYearConfigHelper.GetLotteryConfigById(targetTurntableId).Id;

        int spacing;
        // spacing counts forward slot steps from the current slot to the target, wrapping through
        // rewardMaxCount.
        if (currTurntableId <= targetIndex)
        {
            spacing = targetIndex - baseIndex;
        }
        else
        {
            // Example with 10 slots: from 8 to 2 gives 10 + 2 - 8 = 4 steps, the same as from 3 to
            // 7.
            spacing = rewardMaxCount + targetIndex - baseIndex;
        }

        // Updated before the tween runs, so the next spin is measured from this target.
        currTurntableId = targetTurntableId;

        // The 2880 adds eight full turns before the slot offset. For 4 steps of 36 degrees, the
        // added angle is about -(2880 + 144).
        return new Vector3(0, 0,
            ui.ImgInternal.transform.localRotation.z - (2880 + spacing * 360 * 1f / rewardMaxCount));
    }
}
