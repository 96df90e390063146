/*
 * Opens a pet chest: Init stores the chest detail and copies its reward items for display.
 * CostChestAndGetReward spends the chest's PropCount of PropID and then lets the pet controller
 * grant the reward from the detail. SetUIRewardItem fills the view at a given index from the
 * copied items.
 */
using System.Collections.Generic;

public class PetBoxChestOpener : IOpenChest
{
    private PetChestPropDetail petChestDetail;
    private List<BaseRewardItem> rewardItems = new List<BaseRewardItem>();

    public void Init(PetChestPropDetail petChestDetail)
    {
        this.petChestDetail = petChestDetail;
        rewardItems.Clear();
        var items = petChestDetail.GetRewardItem();
        rewardItems.AddRange(items);
    }
    public void CostChestAndGetReward()
    {
        // Rewards are granted only if the cost succeeds. They come from GetPetBoxChestReward, not
        // from rewardItems, which only feeds the reward views.
        if (GameEntity.BackpackCtrl.CostProps(petChestDetail.PropID, petChestDetail.PropCount))
        {
            GameEntity.Pet.GetPetBoxChestReward(petChestDetail);
        }
    }

    public (string, string) GetChestSpineData()
    {
        var cfg = GamePropCfgHelper.GetPetBoxCfg(petChestDetail.ChestID);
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
