/*
 * Opens a blueprint chest that yields both blueprint rewards and plain reward items. Init takes
 * the blueprint entries and the reward items from the chest detail, and the reward views index
 * across both lists. Spending the chest's PropCount of PropID hands the detail to the blueprint
 * controller, which grants the rewards.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrintChestOpener : IOpenChest
{
    private BlueprintChestPropDetail chestPropDetail;
    private List<BaseRewardItem> propDetails = new List<BaseRewardItem>();
    private List<PrintInfoWithCount> printInfoWithCounts = new List<PrintInfoWithCount>();

    public void Init(BlueprintChestPropDetail chestPropDetail)
    {
        this.chestPropDetail = chestPropDetail;
        propDetails.Clear();

        var printInfos = chestPropDetail.GetBlueprintReward();
        // The blueprint list is replaced by the returned list instead of being cleared like
        // propDetails.
        printInfoWithCounts = printInfos.GetPrintInfoWithCountList();

        var items = chestPropDetail.GetRewardItems();
        propDetails.AddRange(items);
    }

    public void CostChestAndGetReward()
    {
        if (GameEntity.BackpackCtrl.CostProps(chestPropDetail.PropID, chestPropDetail.PropCount))
        {
            GameEntity.Blueprint.GetPrintChestReward(chestPropDetail);
        }
    }

    public (string, string) GetChestSpineData()
    {
        var cfg = GamePropCfgHelper.GetBlueprintChestCfg(chestPropDetail.ChestID);
        return (cfg.SkeletonAssetPath, cfg.SpineSkinName);
    }

    public int GetTotalRewardCount()
    {
        // Blueprints fill the first indexes and plain items follow. For example, 2 blueprints and
        // 3 items give 5 entries, and index 3 maps to propDetails[1].
        return printInfoWithCounts.Count + propDetails.Count;
    }

    public void SetUIRewardItem(UIElement item, int index)
    {
        var itemView = item as UIRewardItem;
        if (index < printInfoWithCounts.Count)
        {
            itemView.InitView(printInfoWithCounts[index]);
        }
        else
        {
            itemView.InitView(propDetails[index - printInfoWithCounts.Count]);
        }
    }
}
