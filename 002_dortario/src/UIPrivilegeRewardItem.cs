/*
 * Fills the slots for the rewards granted at once when the weekly-card pack is bought, from the
 * pack's store config, once on awake. The slots are the reward group's existing children. Those
 * beyond the configured reward count are hidden, and the rest get an icon, an amount and a tap
 * handler that opens the item info bubble for that slot.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIPrivilegeRewardItem : UIElement
{
    // ====================== UI组件引用，统一用[UIViewBinding]标记 ======================
    [UIViewBinding] private uiUIPrivilegeRewardItem ui;

    #region 生命周期

    protected override async ETTask OnAwake()
    {
        this.RefreshReward();
    }

    protected override void OnDestroy()
    {
    }

    #endregion

    #region View

    private void RefreshReward()
    {
        Data_StoreSpecialPack productData = StoreCfgHelper.GetProductCfg<Data_StoreSpecialPack>(StoreProductEnum.ws_weeklycard_2);

        // RewardGroup is a layout group component, so its children are reached through its
        // transform. For example, 3 children and 2 ids show children 0 and 1 and hide child 2.
        for (int i = 0; i < this.ui.RewardGroup.transform.childCount; i++)
        {
            var rewardItem = this.ui.RewardGroup.transform.GetChild(i);
            rewardItem.gameObject.SetActive(i < productData.ImmediatelyGetRewardsId.Length);
            if (i < productData.ImmediatelyGetRewardsId.Length)
            {
                var rewardIcon = rewardItem.Find("Icon").GetComponent<Image>();
                var rewardCount = rewardItem.Find("Count").GetComponent<Text>();
                var rewardButton = rewardItem.GetComponent<Button>();

                // It is local to the iteration, so each lambda keeps its own id and slot.
                int rewardId = productData.ImmediatelyGetRewardsId[i];
                rewardIcon.SetPropSprite((PropsIdEnum)rewardId);
                rewardCount.SetCurrencyCountText(GamePropCfgHelper.GetAwardPropCount(rewardId, productData.ImmediatelyGetRewardsCount[i]));
                // Clearing before adding means a refresh never leaves two info handlers on one
                // slot.
                rewardButton.onClick.RemoveAllListeners();
                rewardButton.onClick.AddListener(() =>
                    {
                        GameEntity.UICtrl.OpenWindow<UICommonPropInfoBubbleWindow>((UICommonPropInfoBubbleWindow win) =>
                            {
                                win.InitView(rewardId, rewardItem);
                            }
                        );
                    }
                );
            }
        }
    }

    #endregion
}
