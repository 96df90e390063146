/*
 * Runs a lottery wheel panel: OnAwake wires the two draw buttons and builds one cell per wheel
 * slot plus the milestone cells, then InitView draws the initial state. A draw goes through
 * IsValidDraw to spend wheat, picks configs, grants them at once and raises TotalDrawTimes, then
 * StartRaffle spins the wheel and later plays the reward fly animations. currTurntableId and
 * targetTurntableId carry the wheel position from one draw to the next, and rewardConfigList
 * carries the draw results to GetReward. Event-bound handlers redraw parts of the panel when
 * counts or claim states change elsewhere.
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

public class UIThanksgivingLottery : UIElement
{
    [UIViewBinding]
    private uiUIThanksgivingLottery ui;

    /// <summary>
    /// One cell per wheel slot, in LotteryArea child order; OnDestroy destroys them.
    /// </summary>
    private readonly List<UIThanksgivingLotteryCell> cellList = new List<UIThanksgivingLotteryCell>();
    private readonly List<UIThanksgivingLotteryTotalCell> totalCellList = new List<UIThanksgivingLotteryTotalCell>();
    /// <summary>
    /// Results of the latest draw; each draw handler clears it, and GetReward reads it after the
    /// spin.
    /// </summary>
    private readonly List<Data_ThanksgivingLotteryItem> rewardConfigList = new List<Data_ThanksgivingLotteryItem>();
    /// <summary>
    /// World positions of RewardArea's children, filled once on the first GetReward; entry i is
    /// where the i-th reward of a ten-draw starts flying.
    /// </summary>
    private readonly List<Vector3> rewardPositionList = new List<Vector3>();
    /// <summary>
    /// Replaced in InitLotteryCell by LotteryArea's child count and used as the slot count, so one
    /// slot spans 360 / RewardMaxCount degrees.
    /// </summary>
    private int RewardMaxCount = 10;
    private Dictionary<int, Data_ThanksgivingLotteryItem> allRewardConfigList = new Dictionary<int, Data_ThanksgivingLotteryItem>();
    /// <summary>
    /// Key of the slot the wheel points at; GetEndRotation moves it to targetTurntableId, which the
    /// draw handlers set.
    /// </summary>
    private int currTurntableId;
    private int targetTurntableId;
    private static ThanksgivingDataService dataService => GameEntity.DataCtrl.Thanksgiving;

    protected override async ETTask OnAwake()
    {
        ui.DrawOnce.AddListener(OnDrawOnce);
        ui.DrawTenTimes.AddListener(OnDrawTenTimes);
        await InitView();
    }

    protected override void OnDestroy()
    {
        // Cells are destroyed before the lists are cleared, so no created element is left without
        // a reference.
        cellList.ForEach(cell =>
        {
            cell.Destroy();
        });
        totalCellList.ForEach(totalCell =>
        {
            totalCell.Destroy();
        });
        cellList.Clear();
        totalCellList.Clear();
    }

    private async ETTask InitView()
    {
        // The milestone cells must exist before RefreshView, because RefreshRecordArea refreshes
        // totalCellList and measures the Content width.
        await InitLotteryCell();
        await InitLotteryTotalCell();

        ui.DrawOnceText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "1"));
        ui.DrawTenTimesText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "10"));
        // currTurntableId and allRewardConfigList must be set before RefreshView, since
        // RefreshTurntableRotation looks up allRewardConfigList[currTurntableId] and a missing key
        // throws.
        currTurntableId = 1;
        allRewardConfigList = ThanksgivingCfgHelper.LotteryItemDict;
        RefreshView();     
        PlayerSpines();
        RefreshPosition();

    }
    
    private async ETTask InitLotteryCell()
    {
        // Each LotteryArea child i needs "Icon" and "Count" children and a config under key i + 1;
        // a missing key throws KeyNotFoundException.
        RewardMaxCount = ui.LotteryArea.childCount;
        var groupTransformArray = new Transform[RewardMaxCount];
        for (var i = 0; i < RewardMaxCount; i++) groupTransformArray[i] = ui.LotteryArea.GetChild(i).Find("Icon").transform;
        for (var i = 0; i < RewardMaxCount; i++)
        {
            var groupTransform = groupTransformArray[i];
            // Each creation is awaited in turn, so cellList keeps the child order.
            var reward = await GameEntity.UICtrl.CreateElement<UIThanksgivingLotteryCell>(groupTransform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/UIThanksgivingLotteryCell.prefab");
            reward.InitView(ThanksgivingCfgHelper.LotteryItemDict[i + 1]);
            ui.LotteryArea.GetChild(i).Find("Count").GetComponent<MyText>().SetText(ThanksgivingCfgHelper.LotteryItemDict[i + 1].RewardNumber.ToString());
            cellList.Add(reward);
        }
    }
    
    private async ETTask InitLotteryTotalCell()
    {
        // GetTargetPositon indexes this list by Id - 3, so it expects the dictionary to enumerate
        // configs in Id order.
        foreach (var config in ThanksgivingCfgHelper.LotteryTotalItemDict.Values)
        {
            var totalReward = await GameEntity.UICtrl.CreateElement<UIThanksgivingLotteryTotalCell>(ui.Content_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/UIThanksgivingLotteryTotalCell.prefab");
            totalReward.InitView(config);
            totalCellList.Add(totalReward);
        }
        // Built once; the click handler uses it for the detail popup, and the icon path comes from
        // it.
        var reward = BaseRewardItem.CreateByRewardId(ThanksgivingCfgHelper.LotteryBigPrize.RewardId, ThanksgivingCfgHelper.LotteryBigPrize.RewardNumber);
        ui.CommonBackground.AddListener(() =>
        {
            // Claim only when the draw count has reached the threshold and the prize is unclaimed.
            // Otherwise the click shows the reward details.
            if (dataService.TotalDrawTimes >= ThanksgivingCfgHelper.LotteryBigPrize.TotalCount && !dataService.GetTotalRewardState(ThanksgivingCfgHelper.LotteryBigPrize.Id))
            {
                // The claim flag is set first, so any later click takes the else branch and the
                // prize cannot be granted twice.
                dataService.SetTotalRewardState(ThanksgivingCfgHelper.LotteryBigPrize.Id, true);
                // This event reaches OnReceiveBigPrize, which redraws the record area into its
                // claimed state.
                GameEntity.EventCtrl.TriggerEvent("Thanksgiving_ReceiveBigPrize");
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                {
                    win.InitView(GamePropCfgHelper.GetPropParams(ThanksgivingCfgHelper.LotteryBigPrize.RewardId)[0]);
                });
                GameEntity.BackpackCtrl.AddProps(ThanksgivingCfgHelper.LotteryBigPrize.RewardId, ThanksgivingCfgHelper.LotteryBigPrize.RewardNumber);
                GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.thanksgivingturntable, BaseRewardItem.CreateByRewardId(ThanksgivingCfgHelper.LotteryBigPrize.RewardId, ThanksgivingCfgHelper.LotteryBigPrize.RewardNumber));
            }
            else
            {
                reward.OnClick(ui.CommonBackground.transform);
            }
        });
        ui.BigPrizePoint_MyText.SetText(ThanksgivingCfgHelper.LotteryBigPrize.TotalCount.ToString());
        ui.BigPrizeIcon.SetSpritePath(reward.IconPath);
        ui.BigPrizeNumber_MyText.SetText($"x{ThanksgivingCfgHelper.LotteryBigPrize.RewardNumber}");
        if (dataService.GetTotalRewardState(ThanksgivingCfgHelper.LotteryBigPrize.Id))
        {
            ui.CheckedBackground.SetActive(true);
        }
        // Forces the layout now, so the rect widths that GetProgressValue and GetTargetPositon
        // read are current when RefreshView runs.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content_ContentSizeFitter.transform as RectTransform);
    }

    public void RefreshView()
    {
        RefreshWheatCount();
        RefreshButtonArea();
        RefreshRecordArea();
        RefreshTurntableRotation();
    }

    private void RefreshPosition()
    {
        // A screen 2220 pixels high gives offset 100, which moves Center and Bottom down 100
        // units. A shorter screen gives a negative offset and moves them up. The shift is relative
        // to the current position, so each call adds another shift.
        var offset = (Screen.height - 1920f) / 3;
        var centerY = ui.Center.anchoredPosition.y;
        var bottomY = ui.Bottom.anchoredPosition.y;
        ui.Center.SetAnchoredPosY(centerY - offset);
        ui.Bottom.SetAnchoredPosY(bottomY - offset);
    }

    private void RefreshWheatCount()
    {
        ui.txtWheatCount.SetText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Wheat).ToString());
    }
    
    private void PlayerSpines()
    {
        ui.Spine1.Play("idle");
        ui.Spine2.Play("idlE");
        ui.Spine3.Play("idlE");
        ui.Spine4.Play("idlE");
        ui.Spine5.Play("idlE");
        ui.Spine6.Play("idlE");
    }

    private void RefreshTurntableRotation()
    {
        var id = allRewardConfigList[currTurntableId].Id;
        // This sets an absolute angle. With 10 slots, Id 3 gives -108°, which snaps the wheel to
        // its current slot.
        ui.ImgInternal.transform.localRotation = Quaternion.Euler(0, 0, -id * (360f / RewardMaxCount));
    }
    
    private void RefreshButtonArea()
    {
        var wheatCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Wheat);
        // The thresholds match the costs of the two buttons, 10 and 1. Only the text colours
        // change; IsValidDraw still does the real check.
        if (wheatCount >= 10) 
        {
            ui.DrawTenTimesCount_MyText.color = Color.white;
            ui.DrawOnceCount_MyText.color = Color.white;
        } 
        else if (wheatCount >= 1) 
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
    
    private void RefreshRecordArea()
    {
        var currentDrawCount = dataService.TotalDrawTimes;
        ui.DrawCount_MyText.SetText(currentDrawCount.ToString());
        // Scrolls the milestone strip over 0.5 s to the first unclaimed milestone.
        DOTween.To(()=> ui.ScrollView.horizontalNormalizedPosition, x=> ui.ScrollView.horizontalNormalizedPosition = x, GetTargetPositon(), 0.5f);
        ui.Progress_Slider.value = GetProgressValue(currentDrawCount);
        foreach (var totalCell in totalCellList)
        {
            totalCell.RefreshView();
        }

        // When the prize is neither claimed nor reached, neither branch runs and these objects
        // keep their current state.
        if (dataService.GetTotalRewardState(ThanksgivingCfgHelper.LotteryBigPrize.Id))
        {
            ui.RedDot.SetActive(false);
            ui.BigPrizeSpine.SetActive(false);
            ui.CheckedBackground.SetActive(true);
        }
        else if(dataService.TotalDrawTimes >= ThanksgivingCfgHelper.LotteryBigPrize.TotalCount)
        {
            ui.RedDot.SetActive(true);
            ui.BigPrizeSpine.SetActive(true);
            ui.CheckedBackground.SetActive(false);
        }
    }

    private float GetTargetPositon()
    {
        // The scrollable distance is the Content width minus the viewport width.
        var totalMax = ui.Content_ContentSizeFitter.GetComponent<RectTransform>().rect.width - ui.Viewport_Image.rectTransform.rect.width;
        var unReceivedTotalReward = ThanksgivingCfgHelper.GetFirstUnreceivedTotalReward();
        if (unReceivedTotalReward == null)
        {
            // A null result means every milestone is claimed, so the strip scrolls to its end.
            return 1;
        }
        // The strip scrolls to the cell two places before the unclaimed one. For example, Id 5
        // reads totalCellList[2]; if that cell's x is 400 and totalMax is 800, the result is 0.5.
        // Ids below 3 keep the strip at the start.
        var currentPos = unReceivedTotalReward.Id < 3 ? 0 : totalCellList[unReceivedTotalReward.Id - 3].transform.GetComponent<RectTransform>().anchoredPosition.x;
        var localAveragePos = Mathf.Clamp01(currentPos / totalMax);
        return localAveragePos;
    }
    
    private float GetProgressValue(int currentDrawCount)
    {
        var width = ui.Content_ContentSizeFitter.transform.GetComponent<RectTransform>().rect.width;
        var padding = ui.Content_HorizontalLayoutGroup.padding;
        var spacing = ui.Content_HorizontalLayoutGroup.spacing;
        // One child of Content is left out of the item count.
        var itemCount = ui.Content_ContentSizeFitter.transform.childCount - 1;
        // Example: width 1000, padding 20/20, spacing 10 and 5 items give (1000 - 40 - 40) / 5 =
        // 184 per item.
        var itemWidth = (width - padding.left - padding.right - ((itemCount - 1) * spacing)) / itemCount;
        
        // firstPadding is the centre of the first item (20 + 92 = 112 in the example).
        // spacePadding is the distance between item centres (184 + 10 = 194).
        var firstPadding = ui.Content_HorizontalLayoutGroup.padding.left + itemWidth / 2;
        var spacePadding = itemWidth + spacing;
        
        // Both distances are divided by the slider's length, the Content width plus the slider's
        // right offset.
        var maxProgressNum = width + (ui.Progress_Slider.transform as RectTransform).offsetMax.x;
        var firstPaddingNum = firstPadding / maxProgressNum;
        var spacePaddingNum = spacePadding / maxProgressNum;
        
        if (currentDrawCount <= ThanksgivingCfgHelper.FirstLotteryTotalItem.TotalCount)
        {
            // Up to the first milestone the bar fills linearly toward the first item's centre.
            // With a threshold of 10 and 5 draws, the result is half of firstPaddingNum.
            return currentDrawCount / (float)ThanksgivingCfgHelper.FirstLotteryTotalItem.TotalCount * firstPaddingNum;
        }
        
        var nextItem = ThanksgivingCfgHelper.LotteryTotalItemDict
            .Where(kv => kv.Value.TotalCount > currentDrawCount)
            .Select(kv => kv.Value)
            .FirstOrDefault();
        // No milestone has a higher threshold, so the bar is full.
        if (nextItem == null)
        {
            return 1;
        }

        // Takes the milestone before nextItem by Id, so Ids must be consecutive. Example:
        // thresholds 10 and 30 with 20 draws give 0.5, so the bar sits halfway between the first
        // and second item centres.
        var currentItem = ThanksgivingCfgHelper.LotteryTotalItemDict[nextItem.Id - 1];

        var progressCount = currentDrawCount - currentItem.TotalCount;
        var totalProgressCount = nextItem.TotalCount - currentItem.TotalCount;
        var differentProgress = progressCount / (float)totalProgressCount;
        return firstPaddingNum + (currentItem.Id - 1 + differentProgress) * spacePaddingNum;
    }

    private void OnDrawOnce()
    {
        if (!IsValidDraw(1)) return;
        rewardConfigList.Clear();
        var reward = ThanksgivingCfgHelper.GetRandomLotteryItemConfig();
        // The drawn config's Id becomes the key GetEndRotation uses to find the landing slot.
        targetTurntableId = reward.Id;
        // The reward and the draw count are applied now; the spin and the fly animation only show
        // a result that is already granted.
        GameEntity.BackpackCtrl.AddProps(reward.RewardId, reward.RewardNumber);
        rewardConfigList.Add(reward);
        dataService.TotalDrawTimes += 1;
        GameEntity.EventCtrl.StartCoroutine(StartRaffle());
    }
    
    private void OnDrawTenTimes()
    {
        if (!IsValidDraw(10)) return;
        rewardConfigList.Clear();
        for (var i = 0; i < 10; i++)
        {
            var reward = ThanksgivingCfgHelper.GetRandomLotteryItemConfig();
            GameEntity.BackpackCtrl.AddProps(reward.RewardId, reward.RewardNumber);
            rewardConfigList.Add(reward);
        }

        // The wheel lands on the result with the highest BackgroundColor. On a tie, the earliest
        // draw wins, because OrderByDescending keeps the original order.
        var maxPriorityItem = rewardConfigList.OrderByDescending(e => e.BackgroundColor).First();
        targetTurntableId = maxPriorityItem.Id;
        dataService.TotalDrawTimes += 10;
        GameEntity.EventCtrl.StartCoroutine(StartRaffle());
    }

    private bool IsValidDraw(int drawTimes)
    {
        // Buttons stay disabled until GetReward enables them again, which blocks a second draw
        // during a spin. The wheat event reaches OnCandiesCountChanged.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Wheat, drawTimes))
        {
            ui.DrawOnce.interactable = false;
            ui.DrawTenTimes.interactable = false;
            GameEntity.EventCtrl.TriggerEvent("Thanksgiving_WheatCountChanged");
            GameEntity.EventCtrl.TriggerEvent("Thanksgiving_StartDrawing");
            return true;
        }

        // When the cost cannot be paid, a tip box appears, and its first button raises a
        // tab-change event with argument 3.
        GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("Tips_1", GameEntity.LanguageCtrl.GetById("Halloween_1", (Language)999)),
            GameEntity.LanguageCtrl.GetById("Tips_42", GameEntity.LanguageCtrl.GetById("Halloween_1", (Language)999)), GameEntity.LanguageCtrl.GetById("Common_44"),
            GameEntity.LanguageCtrl.GetById("Common_1"), callback1: () =>
            {
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Thanksgiving_TabChanged", 3));
            }, btnOneColor:UICommonNotification.BtnColor.Red);
        return false;
    }

    private IEnumerator StartRaffle()
    {
        StartSpinTurntable();
        // The 6-second wait outlasts the 5.6-second spin tween, so the rewards fly only after the
        // wheel has stopped.
        yield return new WaitForSeconds(6);
        GetReward();
        yield return null;
    }

    private void GetReward()
    {
        if (rewardPositionList.Count == 0)
        {
            // A ten-draw reads rewardPositionList[i], so RewardArea needs at least ten children.
            foreach (Transform trans in ui.RewardArea.transform)
            {
                rewardPositionList.Add(trans.position);
            }
        }
        // The mask blocks input during the flights. Every flight's callback hides it, so the first
        // flight to land removes it.
        ui.Mask.SetActive(true);
        for (var i = 0; i < rewardConfigList.Count; i++)
        {
            GameEntity.FlyAnim.PlayDelayFly(BasePropDetail.Create(rewardConfigList[i].RewardId, rewardConfigList[i].RewardNumber), 1f, rewardConfigList.Count == 1
                    ? ui.RewardArea.transform.position
                    : rewardPositionList[i],
                GameEntity.FlyAnim.GetAnimTargetPos(rewardConfigList[i].RewardId), 0.7f, () =>
                {
                    ui.Mask.SetActive(false);
                });
        }
        // Buttons are enabled as soon as the flights are scheduled, not when they land.
        ui.DrawOnce.interactable = true;
        ui.DrawTenTimes.interactable = true;
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_EndDrawing");
    }

    private void StartSpinTurntable()
    {
        var targetRotation = GetEndRotation();
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableStart);
        // LocalAxisAdd adds the returned angle to the current rotation, and OutCubic slows the
        // wheel into its stop. The 5.6-second duration is tied to the wait in StartRaffle.
        ui.ImgInternal.transform.DOLocalRotate(targetRotation, 5.6f, RotateMode.LocalAxisAdd).SetEase(Ease.OutCubic).OnComplete(OnSpinTurntableStop);
    }
    
    private void OnSpinTurntableStop()
    {
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableReward);
    }
    
    /// <summary>
    /// Returns how far to turn the wheel from the current cell to the target cell, plus eight full
    /// turns (2880°). Example with 10 cells: current Id 3 and target Id 7 give 4 steps, so
    /// z = -(2880 + 4 × 36) = -3024°. When the target comes before the current
    /// cell, RewardMaxCount is added so the wheel still turns forward.
    /// </summary>
    private Vector3 GetEndRotation()
    {
        var targetId = 0;
        var currentId = allRewardConfigList[currTurntableId].Id;
        var newTargetCultivationId = allRewardConfigList[targetTurntableId].Id;
        
        if (currTurntableId <= newTargetCultivationId)
        {
            targetId = newTargetCultivationId - currentId;
        }
        else
        {
            targetId = RewardMaxCount + newTargetCultivationId - currentId;
        }

        // Updating the slot here makes the next draw measure from where this spin ends, so this
        // method must run exactly once per draw.
        currTurntableId = targetTurntableId;

        return new Vector3(0, 0, ui.ImgInternal.transform.localRotation.z - (2880f + targetId * 360 * 1f / RewardMaxCount));
    }

    [EventBinding("Thanksgiving_WheatCountChanged")]
    private void OnCandiesCountChanged(BaseEventArgs args)
    {
        RefreshWheatCount();
        RefreshButtonArea();
    }
    
    [EventBinding("Thanksgiving_ReceiveTotalReward")]
    private void OnReceiveTotalReward(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    [EventBinding("Thanksgiving_ReceiveBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    [EventBinding("Thanksgiving_LotteryDrawCountChanged")]
    private void OnLotteryDrawCountChanged(BaseEventArgs args)
    {
        RefreshView();
    }
    
    [EventBinding("Thanksgiving_FocusBigPrize")]
    private void OnFocusBigPrize(BaseEventArgs args)
    {
        // A prize that is already claimed is not highlighted.
        if (ui.CheckedBackground.gameObject.activeSelf) return;
        var rect = ui.CommonBackground.GetComponent<RectTransform>();
        // Stops any running pulse and resets the scale, so repeated events cannot stack the
        // growth. The pulse grows to 2× and back over 0.6 s.
        rect.DOKill();
        rect.localScale = Vector3.one;
        rect.DOScale(2, 0.3f).SetLoops(2, LoopType.Yoyo);
    }
}
