/*
 * Opens a tactical chest. Init copies the reward items from the chest detail, and
 * CostChestAndGetReward spends PropCount of the chest prop. Each reward item then grants itself.
 * The views and the reward count read the same copied list, and the spine data comes from the rune
 * box config for the chest ID.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public class TacticalChestOpener : IOpenChest
{
    private TacticalChestPropDetail tacticalChestPropDetail;
    private List<BaseRewardItem> rewardItems = new List<BaseRewardItem>();

    public void Init(TacticalChestPropDetail chestPropDetail)
    {
        tacticalChestPropDetail = chestPropDetail;
        rewardItems.Clear();
        var items = tacticalChestPropDetail.GetRewardItem();
        rewardItems.AddRange(items);
    }
    public void CostChestAndGetReward()
    {
        if (GameEntity.BackpackCtrl.CostProps(tacticalChestPropDetail.PropID, tacticalChestPropDetail.PropCount))
        {
            foreach (var rewardItem in rewardItems)
            {
                // Rewards are granted only after a successful cost. Each item grants itself
                // through RewardGet, with false flags, a count of 1 and zero vectors passed as
                // positions.
                rewardItem.RewardGet(false, 1, default(Vector3), default(Vector3), false);
            }
        }
    }

    public (string, string) GetChestSpineData()
    {
        var cfg = GamePropCfgHelper.GetRuneBoxCfg(tacticalChestPropDetail.ChestID);
        return (cfg.SkeletonAssetPath, cfg.SpineSkinName);
    }

    public int GetTotalRewardCount()
    {
        return rewardItems.Count;
    }

    public void SetUIRewardItem(UIElement item, int index)
    {
        (item as UIRewardItem).InitView(rewardItems[index]);
    }
}
