/*
 * Shows one world-boss pack-shop entry: its reward icons, the right purchase control (free, ad or
 * cash) or a sold-out marker, the purchase-limit text and its name. InitView stores the config and
 * starts RefreshView without awaiting it, and a purchase-success event runs RefreshView again.
 * Reward icons are pooled and reused, and any surplus is hidden rather than destroyed. A version
 * counter lets an older refresh stop when a newer one has started while it awaits element
 * creation.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;

public class UIBirthdayOneBossTicketShopItem : UIElement
{
    [UIViewBinding] private uiUIBirthdayOneBossTicketShopItem ui; //指向Bind组件

    private Data_WorldBoss_PackShop currentConfig;
    private readonly List<UIRewardItem2> rewardItemList = new();
    /// <summary>
    /// Incremented by every reward-list update; a mismatch after an await means a newer update owns
    /// the list.
    /// </summary>
    private int rewardUpdateVersion;


    protected override async ETTask OnAwake()
    {

    }


    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e => e.Destroy());
    }

    public void InitView(Data_WorldBoss_PackShop config)
    {
        currentConfig = config;
        RefreshView().Coroutine();
    }

    private async ETTask RefreshView()
    {
        await UpdateRewardPackItemList();
        SetGiftBtnNode();
        ui.txtName.SetTextID(currentConfig.Name, currentConfig.Id);
    }

    private async ETTask UpdateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);
        var version = ++rewardUpdateVersion;

        for (var i = 0; i < rewards.Length; i++)
        {
            if (i >= rewardItemList.Count)
            {
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                rewardItemList.Add(rewardItem);
                // The new element is already in the pool, so on a stale update it is kept but
                // hidden for later reuse, and this update stops.
                if (version != rewardUpdateVersion)
                {
                    rewardItem.SetActivatedState(false);
                    return;
                }
            }

            // Index i is valid here because the element either existed already or was just
            // appended.
            var item = rewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(rewards[i]);

            item.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            item.SetHasGetMask(false);
            item.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }

        // For example, with 5 pooled icons and 3 rewards, icons 3 and 4 are hidden.
        if (rewards.Length < rewardItemList.Count)
        {
            for (var i = rewards.Length; i < rewardItemList.Count; i++)
            {
                rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    /// <summary>
    /// The limit-type switch and its negation leave useMoney true only for Day, Week, Act and
    /// Infinite; Free, AD and any other type are not cash purchases.
    /// </summary>
    private void SetGiftBtnNode()
    {
        //设置按钮显示节点
        var useMoney = currentConfig.SprintActLimitType switch
        {
            SprintActLimitType.Day => false,
            SprintActLimitType.Week => false,
            SprintActLimitType.Act => false,
            SprintActLimitType.Infinite => false,
            _ => true,
        };

        //使用金钱购买
        useMoney = !useMoney;

        //判断是否可以购买 或者是否卖完
        SetGiftBuyLimit(out var canBuy);

        //使用方式是免费购买
        var isFree = currentConfig.SprintActLimitType == SprintActLimitType.Free;

        //广告购买方式（限制类型是广告购买方式）
        var isAdByAdvertisement = currentConfig.SprintActLimitType == SprintActLimitType.AD;
        // At most one of the free and ad buttons can show, because the limit type is either Free
        // or AD. When canBuy is false, every buy control is hidden and the sold-out marker shows.
        ui.btnFree_Image.SetActive(isFree && !isAdByAdvertisement && canBuy);
        ui.btnAD.SetActive(!isFree && isAdByAdvertisement && canBuy);
        ui.btnPurchase_Image.SetActive(useMoney && canBuy);
        ui.imgSoldOut.SetActive(!canBuy);
        ui.btnRedeem.SetActive(false);

        // A sold-out pack keeps whatever price and product were set earlier, because they are not
        // updated here.
        if (!canBuy)
        {
            return;
        }

        var storeProduct = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        // The AD type matches neither branch, so no product is set on any purchase button for it.
        if (useMoney)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(storeProduct));
            ui.btnPurchase_PurchaseButton.SetProduct(storeProduct, StorePriceEnum.Cash);
        }

        else if (isFree)
        {
            ui.btnFree_PurchaseButton.SetProduct(storeProduct, StorePriceEnum.Free);
        }
    }

    private void SetGiftBuyLimit(out bool canBuy)
    {
        // canBuy defaults to true. A LimitNum of exactly 0 means no limit: the text is hidden and
        // the method returns early.
        canBuy = true;
        var buyCount = GameEntity.DataCtrl.WorldBoss.GetPackBuyCount(currentConfig.Id);
        var limitNum = currentConfig.LimitNum;

        ui.txtBuyLimit.SetActive(limitNum > 0);
        if (limitNum == 0)
            return;

        // The count shown is capped at the limit; for example, 6 bought with a limit of 5 shows 5
        // and 5 and marks the pack as sold out.
        if (buyCount > limitNum)
        {
            buyCount = limitNum;
        }

        if (buyCount >= limitNum)
        {
            canBuy = false;
        }

        ui.txtBuyLimit.SetTextID("SprintAct_4", buyCount, limitNum);
    }


    #region 监听

    [EventBinding(GameEventDefines.WorldBoss_PackShop_PurchaseSuccess)]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        // A refresh re-reads the purchase count, so the limit text and sold-out state follow the
        // new purchase.
        RefreshView().Coroutine();
    }
    #endregion
}
