/*
 * Shows one token pack with its reward items, the button that matches how the pack is obtained, a
 * buy-limit label and its name. InitView stores the config and starts updateView without awaiting
 * it. updateView rebuilds the reward slots first and only then sets the buttons and the name. A
 * successful pack purchase event reruns the same update, so the counts and sold-out state follow
 * purchases. Reward slots are reused across updates, and surplus slots are hidden.
 */
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIBirthdayOneTokenShopItem : UIElement
{
    [UIViewBinding] private uiUIBirthdayOneTokenShopItem ui;
    
    private readonly System.Collections.Generic.List<UIRewardItem2> rewardItemList = new System.Collections.Generic.List<UIRewardItem2>();
    /// <summary>
    /// This counter is incremented at the start of each reward rebuild. After every awaited slot
    /// creation, a rebuild compares its own number with the field; if a newer rebuild has started,
    /// it hides the slot it just created and stops. For example, rebuild 1 awaits its first slot,
    /// rebuild 2 starts and sets 2, and rebuild 1 then resumes, sees 1 instead of 2, and returns.
    /// </summary>
    private int rewardUpdateVersion;
    private Data_BirthdayOneTokenPack currentConfig;
    
    protected override async ETTask OnAwake()
    {
        ui.btnAD.AddListener(OnClickADBtn);
    }

    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e => e.Destroy());
    }

    public void InitView(Data_BirthdayOneTokenPack config)
    {
        currentConfig = config;
        updateView().Coroutine();
    }

    private async ETTask updateView()
    {
        await this.UpdateRewardPackItemList();
        this.SetGiftBtnNode();
        ui.txtName.SetTextID(currentConfig.Name, currentConfig.Id);
    }

    private async ETTask UpdateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);
        var version = ++rewardUpdateVersion;
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i >= rewardItemList.Count)
            {
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform,
                    "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                rewardItemList.Add(rewardItem);
                if (version != rewardUpdateVersion)
                {
                    rewardItem.SetActivatedState(false);
                    return;
                }
            }
            var item = rewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(rewards[i]);
            // Every shown slot gets the same fixed background sprite, no has-got mask and a fixed
            // tint.
            item.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            item.SetHasGetMask(false);
            item.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }
        
        // Slots beyond the reward count stay in the list, hidden, so a later pack with more
        // rewards can reuse them.
        if (rewards.Length < rewardItemList.Count)
        {
            for (int i = rewards.Length; i < rewardItemList.Count; i++)
            {
                rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private void SetGiftBtnNode()
    {
        var sprintLimitType = currentConfig.SprintActLimitType;
        // The Day, Week, Act and Infinite limit types are the paid packs, and isYDPackType carries
        // the same value. Free and AD packs have their own buttons.
        bool isSpecialBuyType = sprintLimitType == SprintActLimitType.Day ||
                                sprintLimitType == SprintActLimitType.Week ||
                                sprintLimitType == SprintActLimitType.Act ||
                                sprintLimitType == SprintActLimitType.Infinite;
        bool isYDPackType = isSpecialBuyType;

        // 限购
        this.SetGiftBuyLimit(out bool canBuy);
        bool isFree = currentConfig.SprintActLimitType == SprintActLimitType.Free; 
        bool isAD = currentConfig.SprintActLimitType == SprintActLimitType.AD;
        var goodsEnum = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        bool isPurchaseByDiamond = (StoreCfgHelper.GetProductBaseCfg(goodsEnum).PriceType == StorePriceEnum.Diamond);
        // At most one of the free, ad, cash and diamond buttons is shown. None is shown when
        // canBuy is false, and the sold-out image appears instead. btnRedeem is hidden in every
        // case.
        ui.btnFree_Image.SetActive(isFree && !isAD && canBuy);
        ui.btnAD.SetActive(!isFree && isAD && canBuy);
        ui.btnPurchase_Image.SetActive(isYDPackType && canBuy && !isPurchaseByDiamond);
        ui.btnPurchaseDiamond_Image.SetActive(isYDPackType && canBuy && isPurchaseByDiamond);
        ui.imgSoldOut.SetActive(!canBuy);
        ui.btnRedeem.SetActive(false);
        // A sold-out pack gets no price or product set up.
        if (!canBuy)
            return;

        // 设置Purchase按钮
        var p = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        if (isYDPackType && !isPurchaseByDiamond)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(p));
            ui.btnPurchase_PurchaseButton.SetProduct(p, StorePriceEnum.Cash);
        }

        if (isYDPackType && isPurchaseByDiamond)
        {
            var price = StoreCfgHelper.GetBuyPrice(goodsEnum);
            var pCount = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, price);
            // The diamond price text uses one colour when the backpack holds enough diamonds for
            // the price and another when it does not.
            ui.txtPriceDiamond.color = pCount ? ColorUtils.HexToColor("FFFFFF") : ColorUtils.HexToColor("D73E3E");
            ui.txtPriceDiamond.SetText(price.ToString());
            ui.btnPurchaseDiamond_PurchaseButton.SetProduct(p, StorePriceEnum.Diamond);
        }
        else if (isFree)
        {
            ui.btnFree_PurchaseButton.SetProduct(p, StorePriceEnum.Free);
        }
    }
    
    /// <summary>
    /// A LimitNum of 0 means no limit: the label is hidden and canBuy stays true. Otherwise the
    /// shown count is capped at the limit. For example, a limit of 3 with 5 recorded buys shows 3/3
    /// and blocks buying, while 1 buy shows 1/3 and still allows it.
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;
        int buyCount = GameEntity.DataCtrl.BirthdayOne.GetTokenPackBuyCountById(currentConfig.Id);
        int totalCount = currentConfig.LimitNum;
        ui.txtBuyLimit.SetActive(totalCount > 0);
        if (totalCount == 0)
            return;

        if (buyCount > totalCount)
            buyCount = totalCount;
        if (buyCount >=  totalCount)
            canBuy = false;

        ui.txtBuyLimit.SetTextID("SprintAct_4", buyCount, totalCount);
    }

    private void OnClickADBtn()
    {
        // Every ad pack card requests the same fixed ad product, whatever currentConfig holds.
        GameEntity.BirthdayOne.BuyTokenPack(StoreProductEnum.ws_birthdayone_token_adpack_1);
    }

    [EventBinding("BirthdayOne_BuyTokenPackSuccess")]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        updateView().Coroutine();
    }
}
