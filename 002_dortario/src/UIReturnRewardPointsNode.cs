/*
 * Shows the return-reward points bar: the current points text, a slider, and a row of reward items
 * built from the points config. InitView starts an async pass that first makes sure enough reward
 * items exist, then writes the points text, then sets the slider. The slider step reads item
 * positions after the layout rebuild, so it must come last. Items are kept in itemList and reused
 * on each refresh, and both bound reward events rerun the whole pass.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖励界面 “额外奖励”节点
/// </summary>
public class UIReturnRewardPointsNode : UIElement
{
    [UIViewBinding] private uiUIReturnRewardPointsNode ui;
    protected async override ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        // The node owns its reward items, so it destroys them here before dropping the list.
        itemList.ForEach(x => x.Destroy());
        itemList.Clear();
        itemList = null;
    }

    public void InitView()
    {
        InitViewAsync().Coroutine();
    }

    public async ETTask InitViewAsync()
    {
        await CreateReturnRewardPointsItems();
        // The points text and the slider both read the same value, GetPoints, from the data
        // controller.
        UpdatePoints();
        // This must run after CreateReturnRewardPointsItems, because it reads item positions that
        // exist only after that layout rebuild.
        UpdateSlider();
    }
    private void UpdatePoints()
    {
        var points = GameEntity.DataCtrl.ReturnReward.GetPoints();
        ui.curPointsTxt.SetText(UnitUtils.ConvertCurrencyFormat(points, 2, false, false));
    }

    private void UpdateSlider()
    {
        var points = GameEntity.DataCtrl.ReturnReward.GetPoints();
        var cfgList = ReturnRewardCfgHelper.GetPointsCfgs();
        int cfgCount = cfgList.Count;
        // The config list is indexed at Count - 1, so it needs at least one entry. Reaching the
        // last threshold fills the bar at once.
        if (points >= cfgList[cfgCount - 1].NeedPoints)
        {
            ui.slider.value = 1;
            return;
        }

        // index becomes the first threshold not yet passed. With thresholds 100, 200 and 300 and
        // 150 points, i=2 and i=1 fail and i=0 passes, so index = 1. With exactly 100 points, 100
        // > 100 is false, so index stays 0.
        int index = 0;
        for (int i = cfgCount - 1; i >= 0; i--)
        {
            if (points > cfgList[i].NeedPoints)
            {
                index = i + 1;
                break;
            }
        }

        // When no item exists for that threshold, the slider keeps its old value.
        if (index >= itemList.Count)
        {
            return;
        }

        float value = 0f;
        float totalWidth = 0f;
        int lastNeedPoints = 0;

        // Each segment, from the previous threshold to this one, adds its fill fraction times its
        // share of a 760-unit width, and that width comes from the gap between item x positions.
        // With items at x=200 and 400, thresholds 100 and 200, and 150 points: segment 0 gives 1 ×
        // 200/760 ≈ 0.263, segment 1 gives 0.5 × 200/760 ≈ 0.132, total ≈ 0.395.
        for (int i = 0; i < index + 1; i++)
        {
            var item = itemList[i];
            if (item != null)
            {
                var mallItemPos = (item.transform as RectTransform).anchoredPosition;
                var needPoint = cfgList[i].NeedPoints;
                float blockValue = Mathf.Clamp01((float)(points - lastNeedPoints) / (float)(needPoint - lastNeedPoints));
                var width = mallItemPos.x - totalWidth;
                var widthValue = Mathf.Clamp01(width / 760);
                value += (blockValue * widthValue);

                totalWidth += width;
                lastNeedPoints = needPoint;
            }
        }
        ui.slider.SetValue(value);
    }

    private async ETTask CreateReturnRewardPointsItems()
    {
        var rewardIdList = ReturnRewardCfgHelper.GetAllPointsRewardIds();
        int rewardCount = rewardIdList.Count;
        // New items are created only for the shortfall. Existing ones are reused.
        if (rewardCount > itemList.Count)
        {
            var needCount = rewardCount - itemList.Count;
            await CreateRewardItem(needCount);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            // Item i shows reward id i. Extra items are hidden rather than destroyed, so they can
            // be reused later.
            if (i < rewardCount)
            {
                item.InitView(rewardIdList[i]);
                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }

        }
        // This forces the layout now, so the anchoredPosition values UpdateSlider reads are
        // current in this frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.content.transform as RectTransform);
    }

    private async ETTask CreateRewardItem(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            // Each creation is awaited in turn, so items are appended in reward order under
            // content.
            var item = await GameEntity.UICtrl.CreateElement<ReturnRewardPointsItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/ReturnRewardPointsItem.prefab");
            itemList.Add(item);
        }
    }


    #region 事件

    /// <summary>
    /// 领取任务/奖励点数奖励
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_ReturnReward_OnGetTaskReward")]
    [EventBinding("Event_ReturnReward_OnGetPointsReward")]
    private void OnGetPointsReward(BaseEventArgs args)
    {
        // Either claim event reruns the full refresh: items, points text and slider.
        InitView();
    }
    #endregion


    #region Data

    /// <summary>
    /// This is a reused pool. Item i lines up with reward id i and with points config i in
    /// UpdateSlider.
    /// </summary>
    private List<ReturnRewardPointsItem> itemList = new List<ReturnRewardPointsItem>();

    #endregion
}
