/*
 * Drives a lottery turntable panel with a cumulative-draw reward track. OnAwake builds one item
 * view per turntable slot and one reward view per reward config, wires the draw buttons, then
 * RefreshView syncs button colours, draw count, track scroll and progress bar, and the wheel's
 * resting angle. A draw first spends carnations in IsValidDraw, rolls results and adds them to the
 * backpack at once, records the draw times, then a coroutine spins the wheel toward
 * targetTurntableId and after six seconds flies the reward icons out. currTurntableId carries the
 * wheel's resting slot from one spin to the next, and bound events refresh parts of the view.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIMothersDayLottery : UIElement
{
    [UIViewBinding]
    private uiUIMothersDayLottery ui;

    /// <summary>
    /// Slot the wheel rests on; starts at 1 and is replaced by the target inside GetEndRotation.
    /// </summary>
    private int currTurntableId;

    /// <summary>
    /// Slot the next spin must land on, set by the draw handlers before the coroutine starts.
    /// </summary>
    private int targetTurntableId;

    private readonly List<UIMothersDayLotteryItem> itemList = new List<UIMothersDayLotteryItem>();

    private readonly List<UIMothersDayLotteryReward> rewardList = new List<UIMothersDayLotteryReward>();

    /// <summary>
    /// Results of the latest draw, one or ten entries; GetReward flies one icon per entry.
    /// </summary>
    private readonly List<Data_MothersDayLotteryItem> itemConfigList = new List<Data_MothersDayLotteryItem>();

    /// <summary>
    /// World positions of the RewardArea children, filled once on the first GetReward.
    /// </summary>
    private readonly List<Vector3> rewardPositionList = new List<Vector3>();

    /// <summary>
    /// Overwritten with the real slot count in InitLotteryItem; every angle divides 360 by it.
    /// </summary>
    private int rewardMaxCount = 10;

    protected override async ETTask OnAwake()
    {
        currTurntableId = 1;
        // Both inits must finish before RefreshView: the rotation divides by rewardMaxCount and
        // the record area indexes rewardList.
        await InitLotteryItem();
        await InitLotteryReward();

        // 绑定按钮事件
        ui.DrawOnce.AddListener(OnDrawOnce);
        ui.DrawTenTimes.AddListener(OnDrawTenTimes);

        // 绑定按钮文本
        ui.DrawOnceText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "1"));
        ui.DrawTenTimesText.SetText(GameEntity.LanguageCtrl.GetById("Halloween_11", "10"));

        PlayerSpines();
        RefreshView();
    }

    protected override void OnDestroy()
    {
        itemList.ForEach(cell => cell.Destroy());
        rewardList.ForEach(totalCell => totalCell.Destroy());
        itemList.Clear();
        rewardList.Clear();
    }

    private async ETTask InitLotteryItem()
    {
        // Child i of LotteryArea is paired with item config id i + 1, so the slot count must match
        // the configured items.
        rewardMaxCount = ui.LotteryArea.childCount;
        var groupTransformArray = new Transform[rewardMaxCount];
        for (int i = 0; i < rewardMaxCount; i++)
        {
            groupTransformArray[i] = ui.LotteryArea.GetChild(i).Find("Icon").transform;
        }

        for (int i = 0; i < rewardMaxCount; i++)
        {
            var parent = groupTransformArray[i];
            var item = await GameEntity.UICtrl.CreateElement<UIMothersDayLotteryItem>(parent, "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayLotteryItem.prefab");
            item.InitView(MothersDayConfigHelper.GetLotteryItemConfigById(i + 1));
            ui.LotteryArea.GetChild(i).Find("Count").GetComponent<MyText>().SetText(MothersDayConfigHelper.GetLotteryItemConfigById(i + 1).RewardNumber.ToString());
            itemList.Add(item);
        }
    }

    private async ETTask InitLotteryReward()
    {
        foreach (var id in MothersDayConfigHelper.GetAllLotteryRewardConfigId())
        {
            var config = MothersDayConfigHelper.GetLotteryRewardConfigById(id);
            var rewardItem = await GameEntity.UICtrl.CreateElement<UIMothersDayLotteryReward>(ui.Content_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayLotteryReward.prefab");
            rewardItem.InitView(config);
            rewardList.Add(rewardItem);
        }

        // Built once and reused for the track's icon and for the click fallback below.
        var baseReward = BaseRewardItem.CreateByRewardId(MothersDayConfigHelper.LastLotteryTotalItem.RewardId, MothersDayConfigHelper.LastLotteryTotalItem.RewardNumber);
        ui.CommonBackground.AddListener(() =>
        {
            // Claims only when total draws reach the last tier's TotalCount and it is still
            // unclaimed; the claim is recorded before the event fires so handlers reading the
            // claimed flag, such as OnReceiveBigPrize, see it set.
            if (GameEntity.MothersDay.GetTotalDrawTimes() >= MothersDayConfigHelper.LastLotteryTotalItem.TotalCount && !GameEntity.MothersDay.HasClaimedDrawReward(MothersDayConfigHelper.LastLotteryTotalItem.Id))
            {
                GameEntity.MothersDay.AddClaimedDrawRewardId(MothersDayConfigHelper.LastLotteryTotalItem.Id);
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.MothersDay_ReceiveLotteryBigPrize);
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win => win.InitView(GamePropCfgHelper.GetPropParams(MothersDayConfigHelper.LastLotteryTotalItem.RewardId)[0]));
                GameEntity.BackpackCtrl.AddProps(MothersDayConfigHelper.LastLotteryTotalItem.RewardId, MothersDayConfigHelper.LastLotteryTotalItem.RewardNumber);
                GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.mothersdaylottery, BaseRewardItem.CreateByRewardId(MothersDayConfigHelper.LastLotteryTotalItem.RewardId, MothersDayConfigHelper.LastLotteryTotalItem.RewardNumber));
            }
            else
            {
                // Any other click, including after claiming, hands the click to the reward item
                // with the background as anchor.
                baseReward.OnClick(ui.CommonBackground.transform);
            }
        });

        ui.BigPrizePoint_MyText.SetText(MothersDayConfigHelper.LastLotteryTotalItem.TotalCount.ToString());
        ImageExtention.SetSpritePath(ui.BigPrizeIcon, baseReward.IconPath);

        ui.BigPrizeNumber_MyText.SetText($"x{MothersDayConfigHelper.LastLotteryTotalItem.RewardNumber}");

        if (GameEntity.MothersDay.HasClaimedDrawReward(MothersDayConfigHelper.LastLotteryTotalItem.Id))
        {
            ui.CheckedBackground.SetActive(true);
        }

        // Rebuilds now so the content's width is current when GetTargetPositon and
        // GetProgressValue read rect widths during RefreshView.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content_ContentSizeFitter.transform as RectTransform);
    }

    #region 页面与小游戏

    public void RefreshView()
    {
        RefreshButtonArea();
        RefreshRecordArea();
        RefreshTurntableRotation();
    }

    private void PlayerSpines()
    {
        ui.Spine2.Play("idlE", 0);
        ui.Spine3.Play("idlE", 0);
        ui.Spine4.Play("idlE", 0);
        ui.Spine5.Play("idlE", 0);
        ui.Spine6.Play("idlE", 0);
}

private void RefreshTurntableRotation()
    {
        var currTurntableConfigId = MothersDayConfigHelper.GetLotteryItemConfigById(currTurntableId).Id;
        // Example: with 8 slots each step is 45°, so config id 3 gives z = -135°.
        var localRotationXY = 360f / rewardMaxCount;
        var rotation = new Vector3(0, 0, -currTurntableConfigId * localRotationXY);
        ui.InternalBackground.transform.localRotation = Quaternion.Euler(rotation);
    }

    private void RefreshButtonArea()
    {
        var count = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.MothersDayCarnation);
        // 10 or more carnations: both counts white; 1 to 9: only the single draw white; 0: both
        // red.
        if (count >= 10)
        {
            ui.DrawTenTimesCount_MyText.color = UnityEngine.Color.white;
            ui.DrawOnceCount_MyText.color = UnityEngine.Color.white;
        }
        else if (count >= 1)
        {
            ui.DrawOnceCount_MyText.color = UnityEngine.Color.white;
            ui.DrawTenTimesCount_MyText.color = UnityEngine.Color.red;
        }
        else
        {
            ui.DrawOnceCount_MyText.color = UnityEngine.Color.red;
            ui.DrawTenTimesCount_MyText.color = UnityEngine.Color.red;
        }
    }

    private void RefreshRecordArea()
    {
        var lotteryDrawCount = GameEntity.MothersDay.GetTotalDrawTimes();
        ui.DrawCount_MyText.SetText(lotteryDrawCount.ToString());

        var targetPos = GetTargetPositon();
        // Tweens the scroll over 0.5 s from wherever it currently is to the tier position.
        DOTween.To(() => ui.ScrollView.horizontalNormalizedPosition, (float x) => ui.ScrollView.horizontalNormalizedPosition = x, targetPos, 0.5f);
        ui.Progress_Slider.value = GetProgressValue(lotteryDrawCount);

        foreach (var item in rewardList)
        {
            item.RefreshView();
        }

        // The claimed state takes priority; when unclaimed and below the threshold neither branch
        // runs and the three objects keep their previous states.
        if (GameEntity.MothersDay.HasClaimedDrawReward(MothersDayConfigHelper.LastLotteryTotalItem.Id))
        {
            ui.RedDot.SetActive(false);
            ui.BigPrizeSpine.SetActive(false);
            ui.CheckedBackground.SetActive(true);
        }
        else if (lotteryDrawCount >= MothersDayConfigHelper.LastLotteryTotalItem.TotalCount)
        {
            ui.RedDot.SetActive(true);
            ui.BigPrizeSpine.SetActive(true);
            ui.CheckedBackground.SetActive(false);
        }
    }

    private float GetTargetPositon()
    {
        var mask = ui.Viewport_Image.rectTransform.rect.width;
        var content = ui.Content_ContentSizeFitter.GetComponent<RectTransform>().rect.width;
        // Scrollable distance: content width minus the visible viewport width.
        var available = content - mask;
        var itemConfig = GameEntity.MothersDay.GetFirstAvailableLotteryRewardItemConfig();
        if (itemConfig == null)
        {
            // No available tier returned, so the track scrolls to its right end.
            return 1;
        }
        // Tier ids 1 and 2 keep the track at the left edge; from id 3 the x of rewardList[id - 3]
        // is used. Example: x 300 over an available 1200 gives 0.25.
        var currentPos = itemConfig.Id >= 3 ? rewardList[itemConfig.Id - 3].transform.GetComponent<RectTransform>().anchoredPosition.x : 0f;
        var norPos = Mathf.Clamp01(currentPos / available);
       
        return norPos;
     }

    private float GetProgressValue(int currentDrawCount)// 总抽奖进度取值范围0~1
    {
        var totalWidth = ui.Content_ContentSizeFitter.transform.GetComponent<RectTransform>().rect.width;
        var padding = ui.Content_HorizontalLayoutGroup.padding;
        var spacing = ui.Content_HorizontalLayoutGroup.spacing;
        // Counts the content's children minus one as tier cells.
        var gridCount = ui.Content_ContentSizeFitter.transform.childCount - 1;
        var gridWidth = (totalWidth - padding.left - padding.right - (gridCount - 1) * spacing) / gridCount;
        var firstOffset = ui.Content_HorizontalLayoutGroup.padding.left + gridWidth / 2;
        var second3Offset = gridWidth + spacing;
        // The normalising length adds the slider's right offset to the content width; both grid
        // positions below are fractions of it.
        var totalScale = totalWidth + ui.Progress_Slider.transform.GetComponent<RectTransform>().offsetMax.x;
        var firstGridNorPos = firstOffset / totalScale;
        var second3GridNorPos = second3Offset / totalScale;

        if (currentDrawCount <= MothersDayConfigHelper.FirstLotteryTotalItem.TotalCount)
        {
            // Linear up to the first tier. Example: first TotalCount 10 with 5 draws gives half of
            // firstGridNorPos.
            return 1f * currentDrawCount / MothersDayConfigHelper.FirstLotteryTotalItem.TotalCount * firstGridNorPos;
        }

        var lotteryRewardIds = MothersDayConfigHelper.GetAllLotteryRewardConfigId();
        // Picks the first config, in GetAllLotteryRewardConfigId order, whose TotalCount is still
        // above the draw count; none means every tier is passed and the bar is full.
        var targetMinRewardConfigId = lotteryRewardIds
            .Where(configId => MothersDayConfigHelper.GetLotteryRewardConfigById(configId).TotalCount > currentDrawCount).
            Select(MothersDayConfigHelper.GetLotteryRewardConfigById).
            FirstOrDefault();
        if (targetMinRewardConfigId == null)
        {
            return 1;
        }

        // Interpolates from the tier with the previous id. Example: previous tier id 2 at 20, next
        // at 30, 25 draws: scaleRate 0.5, value = firstGridNorPos + 1.5 * second3GridNorPos.
        var lastMinRewardConfigId = MothersDayConfigHelper.GetLotteryRewardConfigById(targetMinRewardConfigId.Id - 1);
        var increment = currentDrawCount - lastMinRewardConfigId.TotalCount;
        var totalIncrement = targetMinRewardConfigId.TotalCount - lastMinRewardConfigId.TotalCount;
        var scaleRate = 1f * increment / totalIncrement;
        var value = firstGridNorPos + (lastMinRewardConfigId.Id - 1 + scaleRate) * second3GridNorPos;
        return value;
    }

    private void OnDrawOnce()
    {
        // Nothing changes when the carnations cannot be spent; on success the drawing mask is
        // already on.
        if (!IsValidDraw(1)) return;
        itemConfigList.Clear();

        var randomItemConfig = GameEntity.MothersDay.GetRandomLotteryItemConfig();
        targetTurntableId = randomItemConfig.Id;
        // Rewards reach the backpack immediately; the spin and fly animations only show them.
        GameEntity.BackpackCtrl.AddProps(randomItemConfig.RewardId, randomItemConfig.RewardNumber);
        itemConfigList.Add(randomItemConfig);

        GameEntity.MothersDay.AddTotalDrawTimes(1);
        GameEntity.EventCtrl.StartCoroutine(StartRaffle());
    }

    private void OnDrawTenTimes()
    {
        if (!IsValidDraw(10)) return;
        itemConfigList.Clear();

        for (int i = 0; i < 10; i++)
        {
            var randomItemConfig = GameEntity.MothersDay.GetRandomLotteryItemConfig();
            GameEntity.BackpackCtrl.AddProps(randomItemConfig.RewardId, randomItemConfig.RewardNumber);
            itemConfigList.Add(randomItemConfig);
        }
        // The wheel lands on the result with the highest BackgroundColor; ties keep list order
        // because OrderByDescending is stable.
        var finalItemConfig = itemConfigList.OrderByDescending(e => e.BackgroundColor).First();
        targetTurntableId = finalItemConfig.Id;

        GameEntity.MothersDay.AddTotalDrawTimes(10);
        GameEntity.EventCtrl.StartCoroutine(StartRaffle());
    }

    private bool IsValidDraw(int drawTimes)
    {
        // Spending triggers the carnation event, which recolours the buttons through
        // OnCarnationCountChanged.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.MothersDayCarnation, drawTimes))
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.MothersDay_CarnationCountChanged);
            GameEntity.UICtrl.GetOpenWindow<UIMothersDayWindow>().SetDrawingMask(true);
            return true;
        }
        // The tip names prop 1029; one of its callbacks switches the open window to its Pack tab.
        GameEntity.TipCtrl.CommonTipBox(
            GameEntity.LanguageCtrl.GetById("Tips_1", GamePropCfgHelper.GetPropName(1029)),
            GameEntity.LanguageCtrl.GetById("Tips_42", GamePropCfgHelper.GetPropName(1029)),
            GameEntity.LanguageCtrl.GetById("Common_44"), GameEntity.LanguageCtrl.GetById("Common_1"), null,
            () => GameEntity.UICtrl.GetOpenWindow<UIMothersDayWindow>().SetTab(UIMothersDayTabEnum.Pack),
            UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green);
        return false;
    }

    private IEnumerator StartRaffle()
    {
        StartSpinTurntable();
        // Six seconds outlasts the 5.6 s spin tween, so rewards fly after the wheel has stopped.
        yield return new WaitForSeconds(6);
        GetReward();
        yield return null;
    }

    private void GetReward()
    {
        // 分别获取奖励的位置
        if (rewardPositionList.Count == 0)
        {
            // Cached once; ten-draw results index these positions by i, one per result.
            foreach (Transform go in ui.RewardArea.transform)
            {
                rewardPositionList.Add(go.position);
            }
        }

        ui.Mask.SetActive(true);
        for (int i = 0; i < itemConfigList.Count; i++)
        {
            // A single result flies from the RewardArea itself; each flight's callback hides Mask
            // again.
            GameEntity.FlyAnim.PlayDelayFly(BasePropDetail.Create(itemConfigList[i].RewardId, itemConfigList[i].RewardNumber), 1, itemConfigList.Count == 1 ? ui.RewardArea.transform.position : rewardPositionList[i], GameEntity.FlyAnim.GetAnimTargetPos(itemConfigList[i].RewardId), 0.7f, () => { ui.Mask.SetActive(false); });
        }

        // The drawing mask is lifted as soon as the flights are started, not when they end.
        GameEntity.UICtrl.GetOpenWindow<UIMothersDayWindow>().SetDrawingMask(false);
    }

    private void StartSpinTurntable()
    {
        var endRotation = GetEndRotation();
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableStart);
        // LocalAxisAdd adds the angle to the current rotation, eased OutCubic over 5.6 s.
        ui.InternalBackground.transform.DOLocalRotate(endRotation, 5.6f, RotateMode.LocalAxisAdd)
            .SetEase(Ease.OutCubic).OnComplete(OnSpinTurntableStop);
    }

    private void OnSpinTurntableStop()
    {
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableReward);
    }

    private Vector3 GetEndRotation()
    {
        var addedRotation = 360;
        var currIndex = MothersDayConfigHelper.GetLotteryItemConfigById(currTurntableId).Id;
        var targetIndex = MothersDayConfigHelper.GetLotteryItemConfigById(targetTurntableId).Id;
        int count;
        // Steps forward to the target, wrapping past the last slot. Example: 8 slots, current 6,
        // target 2 gives count 8 + 2 - 6 = 4.
        if (currTurntableId <= targetIndex)
        {
            count = targetIndex - currIndex;
        }
        else
        {
            count = rewardMaxCount + targetIndex - currIndex;
        }
        
        // Updates the resting slot here, so this must run exactly once per spin.
        currTurntableId = targetTurntableId;
        // Eight full turns plus count slot steps. Example: 8 slots, count 3 gives 2880 + 135 =
        // 3015 degrees subtracted.
        return new Vector3(0, 0, ui.InternalBackground.transform.localRotation.z - (8 * 360 + count * addedRotation * 1f / rewardMaxCount));
    }

    #endregion

    #region 事件

    [EventBinding(GameEventDefines.MothersDay_CarnationCountChanged)]
    private void OnCarnationCountChanged(BaseEventArgs args)
    {
        RefreshButtonArea();
    }

    [EventBinding(GameEventDefines.MothersDay_LotteryRewardChanged)]
    private void OnReceiveTotalReward(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    [EventBinding(GameEventDefines.MothersDay_ReceiveLotteryBigPrize)]
    private void OnReceiveBigPrize(BaseEventArgs args)
    {
        RefreshRecordArea();
    }

    [EventBinding(GameEventDefines.MothersDay_LotteryDrawCountChanged)]
    private void OnLotteryDrawCountChanged(BaseEventArgs args)
    {
        RefreshView();
    }

    [EventBinding(GameEventDefines.MothersDay_FocusLotteryBigPrize)]
    private void OnFocusBigPrize(BaseEventArgs args)
    {
        // Already claimed, so the big prize is not pulsed.
        if (ui.CheckedBackground.gameObject.activeSelf)
        {
            return;
        }
        var scaleTarget = ui.CommonBackground.GetComponent<RectTransform>();
        // Kills any running pulse and resets the scale so repeated events restart from 1, then
        // grows to 2 and yoyos back once.
        scaleTarget.DOKill();
        scaleTarget.localScale = UnityEngine.Vector3.one;
        scaleTarget.DOScale(2, 0.3f).SetLoops(2, LoopType.Yoyo);
    }

    #endregion
}
