/*
 * Builds one row of the boss pack shop: a pooled list of reward icons, a name label, and buy
 * controls chosen by the pack's limit type and remaining buy count. InitView stores the config and
 * starts updateView, which fills the rewards, then sets the buttons, then the name. A
 * purchase-success event re-runs the same path so buy counts are read again. rewardUpdateVersion
 * lets an older reward fill that is still awaiting give way to a newer one.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;

public class UINewYearBossTicketShopItem : UIElement
{
    [UIViewBinding]
    private uiUINewYearBossTicketShopItem ui;
    
    private readonly List<UIRewardItem2> rewardItemList = new List<UIRewardItem2>();
    private Data_WorldBoss_PackShop currentConfig;
    private int rewardUpdateVersion;
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        this.rewardItemList.ForEach(e=>e.Destroy());
    }

    public void InitView(Data_WorldBoss_PackShop config)
    {
        this.currentConfig = config;
        this.updateView().Coroutine();
    }

    private async ETTask updateView()
    {
        await this.UpdateRewardPackItemList();
        this.SetGiftBtnNode();
        this.ui.txtName.SetTextID(this.currentConfig.Name, this.currentConfig.Id);
    }

    #region 奖励包相关功能
    
    /// <summary>
    /// 设置礼包内容
    /// </summary>
    /// <returns></returns>
    private async ETTask UpdateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(this.currentConfig.RewardIds, this.currentConfig.RewardNums);
        // Each call takes a new version number; after an await, a mismatch means a newer call has
        // started.
        var version = ++this.rewardUpdateVersion;
        
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i >= this.rewardItemList.Count)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(this.ui.tranRewardItemList_ContentSizeFitter.transform,
                    "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab",
                    null);
                this.rewardItemList.Add(item);
                // A newer refresh took over during the await. The item just created is kept in the
                // pool but hidden, and this call stops, leaving the item contents to the newer
                // run.
                if (version != this.rewardUpdateVersion)
                {
                    item.SetActivatedState(false);
                    return;
                }
            }

            // Existing pool items are reinitialised in place with this reward, a fixed background
            // sprite and colour, and no collected mask.
            var listItem = this.rewardItemList[i];
            listItem.SetActivatedState(true);
            listItem.InitView(rewards[i]);
            listItem.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            listItem.SetHasGetMask(false);
            listItem.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }

        // Hides pool items past the reward count; for example, 4 pooled items and 2 rewards hide
        // items 2 and 3.
        if (rewards.Length < this.rewardItemList.Count)
        {
            for (int i = rewards.Length; i < this.rewardItemList.Count; i++)
            {
                this.rewardItemList[i].SetActivatedState(false);
            }
        }
    }
    
    /// <summary>
    /// 点击购买礼包奖励内容
    /// </summary>
    private void SetGiftBtnNode()
    {
        // buyType is true for any limit type other than Day, Week, Act and Infinite, such as Free
        // or AD. isUserCash is its inverse, so only those four types show the cash purchase
        // button.
        var buyType = this.currentConfig.SprintActLimitType != SprintActLimitType.Day &&
                      this.currentConfig.SprintActLimitType != SprintActLimitType.Week &&
                      this.currentConfig.SprintActLimitType != SprintActLimitType.Act &&
                      this.currentConfig.SprintActLimitType != SprintActLimitType.Infinite
            ? true
            : false;
        
        var isUserCash = !buyType;
        this.SetGiftBuyLimit(out var canBuy); //购买限制
        var isUserGiftFree = this.currentConfig.SprintActLimitType == SprintActLimitType.Free;
        var isUserGiftAd = this.currentConfig.SprintActLimitType == SprintActLimitType.AD;
        //免费按钮、广告领取按钮、金钱购买按钮分别设置为可点击装样
        this.ui.btnFree_Image.SetActive(isUserGiftFree && !isUserGiftAd && canBuy);
        this.ui.btnAD.SetActive(!isUserGiftFree && isUserGiftAd && canBuy);
        this.ui.btnPurchase_Image.SetActive(isUserCash && canBuy);
        
        //售罄
        this.ui.imgSoldOut.SetActive(!canBuy);
        //是否显隐兑换按钮
        this.ui.btnRedeem.SetActive(false);
        
        // When sold out, the sold-out image shows and no product or price is set.
        if (!canBuy)
        {
            return;
        }
        
        // AD packs get no product binding in this method; only the cash and free paths call
        // SetProduct.
        var productKey = StoreCfgHelper.GetProductEnumByPaytag(this.currentConfig.Paytag);
        if (isUserCash)
        {
            this.ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productKey));
            this.ui.btnPurchase_PurchaseButton.SetProduct(productKey, StorePriceEnum.Cash);
        }
        else if (isUserGiftFree)
        {
            this.ui.btnFree_PurchaseButton.SetProduct(productKey, StorePriceEnum.Free);
        }
    }

    private void SetGiftBuyLimit(out bool canBuy)
    {
        // canBuy stays true unless a positive limit has been reached.
        canBuy = true;

        var finishCount = GameEntity.DataCtrl.WorldBoss.GetPackBuyCount(this.currentConfig.Id);
        var count = this.currentConfig.LimitNum;
        this.ui.txtBuyLimit.SetActive(count > 0);
        // A LimitNum of 0 means no limit: the limit text is hidden and buying stays allowed.
        if (count == 0)
        {
            return;
        }

        // The shown count is capped at the limit; for example, limit 3 with 5 recorded buys shows
        // 3 of 3 and marks the pack sold out.
        if (finishCount > count)
        {
            finishCount = count;
        }

        if (finishCount >= count)
        {
            canBuy = false;
        }

        this.ui.txtBuyLimit.SetTextID("SprintAct_4", finishCount, count);
    }
    
    #endregion

    [EventBinding("WorldBoss_PackShop_PurchaseSuccess")]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        // Any pack purchase success refreshes this row, whichever pack was bought.
        this.updateView().Coroutine();
    }
}
