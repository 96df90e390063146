/*
 * Fills the daily reward slots of the weekly-card pack from its store config, once on awake. The
 * slots are the reward group's existing children. Slots past the number of configured rewards are
 * hidden, and each shown slot gets an icon, an amount and a tap handler that opens the item info
 * bubble anchored to that slot.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIPrivilegeEverydayRewardItem : UIElement
{
    // ====================== UI组件引用，统一用[UIViewBinding]标记 ======================
    [UIViewBinding] private uiUIPrivilegeEverydayRewardItem ui;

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

        // The prefab sets the slot count, not the config: with 4 children and 3 reward ids,
        // children 0 to 2 are filled and child 3 is hidden. The id and count arrays share the
        // index i.
        for (int i = 0; i < this.ui.RewardGroup.childCount; i++)
        {
            var rewardItem = this.ui.RewardGroup.GetChild(i);
            rewardItem.gameObject.SetActive(i < productData.EverydayRewardsId.Length);
            if (i < productData.EverydayRewardsId.Length)
            {
                var rewardIcon = rewardItem.Find("Icon").GetComponent<Image>();
                var rewardCount = rewardItem.Find("Count").GetComponent<Text>();
                var rewardButton = rewardItem.GetComponent<Button>();

                // It is declared inside the loop, so each click closure captures its own id and
                // slot.
                int rewardId = productData.EverydayRewardsId[i];
                rewardIcon.SetPropSprite((PropsIdEnum)rewardId);
                rewardCount.SetCurrencyCountText(GamePropCfgHelper.GetAwardPropCount(rewardId, productData.EverydayRewardsCount[i]));
                // Clearing first keeps a second refresh from stacking duplicate handlers on the
                // same button.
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
