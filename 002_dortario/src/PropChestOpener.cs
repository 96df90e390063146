/*
 * Opens a prop chest. Init copies the chest's reward props, and CostChestAndGetReward spends
 * PropCount of the chest prop before adding each reward prop to the backpack. The reward views
 * read the same copied list by index.
 */
using System.Collections.Generic;

public class PropChestOpener : IOpenChest
{
    private PropChestPropDetail chestPropDetail;
    private List<BasePropDetail> propDetails = new List<BasePropDetail>();

    public void Init(PropChestPropDetail chestDetail)
    {
        chestPropDetail = chestDetail;
        propDetails.Clear();
        propDetails.AddRange(chestPropDetail.GetRewardProps());
    }

    public void CostChestAndGetReward()
    {
        // The reward props are added only when the chest cost succeeds; a failed cost grants
        // nothing.
        if (GameEntity.BackpackCtrl.CostProps(chestPropDetail.PropID, chestPropDetail.PropCount))
        {
            foreach (var propDetail in propDetails)
            {
                GameEntity.BackpackCtrl.AddProps(propDetail, 1);
            }
        }
    }

    public (string, string) GetChestSpineData()
    {
        var cfg = GamePropCfgHelper.GetPropChestCfg(chestPropDetail.ChestID);
        return (cfg.SkeletonAssetPath, cfg.SpineSkinName);
    }

    public int GetTotalRewardCount()
    {
        return propDetails.Count;
    }

    public void SetUIRewardItem(UIElement item, int index)
    {
        (item as UIRewardItem).InitView(propDetails[index]);
    }
}
