/*
 * Shows one purchasable pack of the birthday event: its name, a row of reward items, and which of
 * the free, ad, cash-price or sold-out controls is visible. InitView stores the config and starts
 * an asynchronous refresh that first builds or reuses reward elements and only then sets the
 * buttons and the name. Reward elements are pooled in m_rewardItemList across refreshes, and
 * surplus ones are hidden rather than destroyed. A pack-purchase event re-runs the same refresh,
 * so the buy count and buttons follow the stored data.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIBirthdayOnePackItem : UIElement
{
    [UIViewBinding] private uiUIBirthdayOnePackItem ui;

    private Data_BirthdayOnePack currentConfig;

    /// <summary>
    /// Pool of reward elements reused across refreshes: index i shows rewards[i], and entries past
    /// the reward count are deactivated but never removed.
    /// </summary>
    private readonly List<UIRewardItem2> m_rewardItemList = new List<UIRewardItem2>();
    /// <summary>
    /// Incremented by every refresh so that a refresh resuming after an await can tell that a newer
    /// one has started.
    /// </summary>
    private int rewardUpdateVersion;

    protected override async ETTask OnAwake()
    {
        ui.btnAD.AddListener(OnClickADBtn);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_BirthdayOnePack packConfig)
    {
        currentConfig = packConfig;
        // Runs fire-and-forget, so InitView returns before the rewards, buttons and name are set.
        updateView().Coroutine();
    }

    private async ETTask updateView()
    {
        // The rewards are awaited first because element creation is asynchronous; the buttons and
        // name are set only after every reward element exists.
        await UpdateRewardPackItemList();

        SetGiftBtnNode();
        ui.txtName.SetTextID(currentConfig.Name, currentConfig.Id);
    }

    private async ETTask UpdateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);
        // Example: if InitView and a buy-success event both start refreshes, the first takes
        // version 1 and the second version 2; when the first resumes after creating an element it
        // sees 2 != 1 and stops.
        var version = ++rewardUpdateVersion;


        for (int i = 0; i < rewards.Length; i++)
        {
            // Elements are created only when the pool is shorter than the reward list; with a pool
            // of 2 and 3 rewards, one element is created, for i = 2.
            if (i >= m_rewardItemList.Count)
            {
                UIRewardItem2 infoItem = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(
                    ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                m_rewardItemList.Add(infoItem);
                // The new element joins the pool before this check so it is kept for reuse; a
                // stale run hides it and ends, leaving the newer run to fill the list.
                if (version != rewardUpdateVersion)
                {
                    infoItem.SetActivatedState(false);
                    return;
                }
            }

            UIRewardItem2 itemUI = m_rewardItemList[i];
            itemUI.SetActivatedState(true);
            itemUI.InitView(rewards[i]);
            itemUI.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            itemUI.SetHasGetMask(false);
            itemUI.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }

        // Example: with 5 pooled elements and 3 rewards, indices 3 and 4 are hidden.
        if (rewards.Length < m_rewardItemList.Count)
        {
            for (int i = rewards.Length; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    /// <summary>
    /// Day, Act and Infinite count as cash-priced, while Free and AD each get their own button.
    /// Every button needs canBuy, sold-out shows only when canBuy is false, and redeem is hidden in
    /// every case.
    /// </summary>
    private void SetGiftBtnNode()
    {
        bool isCashPrice = currentConfig.SprintActLimitType == SprintActLimitType.Day ||
                           currentConfig.SprintActLimitType == SprintActLimitType.Act ||
                           currentConfig.SprintActLimitType == SprintActLimitType.Infinite;
        SetGiftBuyLimit(out bool canBuy);
        bool freeState = currentConfig.SprintActLimitType == SprintActLimitType.Free;
        bool isAD = currentConfig.SprintActLimitType == SprintActLimitType.AD;
        // btnFree
        ui.btnFree_Image.SetActive(freeState && !isAD && canBuy);
        // btnAD
        ui.btnAD.SetActive(!freeState && isAD && canBuy);
        //btnPurchase
        ui.btnPurchase_Image.SetActive(isCashPrice && canBuy);
        //imgSoldOut
        ui.imgSoldOut.SetActive(!canBuy);
        //btnRedeem
        ui.btnRedeem.SetActive(false);

        // When the pack is sold out, no product is bound to any button.
        if (!canBuy)
        {
            return;
        }

        // The product comes from the config's Paytag; the AD type binds nothing here because its
        // button is wired in OnAwake.
        StoreProductEnum id = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        if (isCashPrice)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(id));
            ui.btnPurchase_PurchaseButton.SetProduct(id, StorePriceEnum.Cash);
        }
        else if (freeState)
        {
            ui.btnFree_PurchaseButton.SetProduct(id, StorePriceEnum.Free);
        }
    }
    
    /// <summary>
    /// LimitNum 0 means unlimited: the limit text is hidden and canBuy stays true. Example: with
    /// LimitNum 3 and 5 purchases, num is clamped to 3, the text shows 3/3 and canBuy is false;
    /// with 1 purchase it shows 1/3 and canBuy stays true.
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;
        int num = GameEntity.DataCtrl.BirthdayOne.GetPackBuyCountById(currentConfig.Id);
        int limite = currentConfig.LimitNum;
        ui.txtBuyLimit.SetActive(limite > 0);
        if (limite == 0)
        {
            return;
        }

        // The clamp keeps the shown count from exceeding the limit.
        if (num > limite)
        {
            num = limite;
        }

        if (num >= limite)
        {
            canBuy = false;
        }

        ui.txtBuyLimit.SetTextID("SprintAct_4", num, limite);
    }

    private void OnClickADBtn()
    {
        // Buys a fixed product enum rather than one derived from the config's Paytag.
        GameEntity.BirthdayOne.BuyPack(StoreProductEnum.ws_birthdayone_adpack_1);
    }
    
    #region EventHandler

    /// <summary>
    /// Any successful pack purchase re-runs the full refresh, so the counts and sold-out state
    /// update.
    /// </summary>
    [EventBinding("BirthdayOne_BuyPackSuccess")]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        updateView().Coroutine();
    }

    #endregion
}
