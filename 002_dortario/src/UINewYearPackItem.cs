/*
 * Shows one New Year pack entry: its name, a row of reward cells, the buy control that suits its
 * limit type and a bought-count label. InitView stores the config and starts updateView, which
 * awaits the reward row before it sets the buttons and the name. A NewYear_BuyPackSuccess event
 * runs updateView again, so the counts and the sold-out state refresh. Reward cells are created on
 * demand and kept for reuse. rewardUpdateVersion lets a newer refresh cancel an older one that is
 * still waiting for a cell to be created.
 */
using System.Collections.Generic;
using Dortario.Framework;
using ET;

public class UINewYearPackItem : UIElement
{
    [UIViewBinding] private uiUINewYearPackItem ui;
    private Data_NewYearPack currentConfig;
    /// <summary>
    /// Pooled reward cells: cell i shows reward i. Cells beyond the current reward count are
    /// hidden, not destroyed, so a later refresh can reuse them.
    /// </summary>
    private readonly List<UIRewardItem2> m_rewardItemList = new List<UIRewardItem2>();
    /// <summary>
    /// Incremented at the start of each reward refresh, so an older refresh that is still awaiting
    /// can tell it has been overtaken.
    /// </summary>
    private int rewardUpdateVersion;

    protected override async ETTask OnAwake()
    {
        ui.btnAD.AddListener(OnClickADBtn);
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(Data_NewYearPack packConfig)
    {
        currentConfig = packConfig;
        // Fire-and-forget: InitView returns before the reward cells exist or the buttons are set.
        updateView().Coroutine();
    }

    private async ETTask updateView()
    {
        await UpdateRewardPackItemList();
        SetGiftBtnNode();
        ui.txtName.SetTextID(currentConfig.Name, currentConfig.Id);
    }
    
    private async ETTask UpdateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);
        var version = ++rewardUpdateVersion;
        
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i >= m_rewardItemList.Count)
            {
                var eff = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform
                    , "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                m_rewardItemList.Add(eff);
                // Another refresh started while this cell was loading. The cell stays in the pool
                // but hidden, and this run stops, so only the newest refresh fills the row.
                if (version != rewardUpdateVersion)
                {
                    eff.SetActivatedState(false);
                    return;
                }
            }
            var item = m_rewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(rewards[i]);
            item.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            item.SetHasGetMask(false);
            item.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5", 1f));
        }

        // Example: with 5 cells pooled and 3 rewards now, cells 3 and 4 are hidden.
        if (rewards.Length < m_rewardItemList.Count)
        {
            for (int i = rewards.Length; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private void SetGiftBtnNode()
    {
        // Day, Act and Infinite packs are sold for cash. The Free and AD types each get their own
        // button instead.
        bool isShowBuyBtn = currentConfig.SprintActLimitType == SprintActLimitType.Day ||
                            currentConfig.SprintActLimitType == SprintActLimitType.Act ||
                            currentConfig.SprintActLimitType == SprintActLimitType.Infinite;

        SetGiftBuyLimit(out var canBuy);

        var isFree = currentConfig.SprintActLimitType == SprintActLimitType.Free;
        var hasAd = currentConfig.SprintActLimitType == SprintActLimitType.AD;
        
        ui.btnFree_Image.SetActive(isFree && !hasAd && canBuy);
        ui.btnAD.SetActive(!isFree && hasAd && canBuy);
        ui.btnPurchase_Image.SetActive(isShowBuyBtn && canBuy);
        // Every buy control above is gated on canBuy, so once the limit is reached only the
        // sold-out image shows and the method returns before setting up any product.
        ui.imgSoldOut.SetActive(!canBuy);
        ui.btnRedeem.SetActive(false);

        if (!canBuy)
        {
            return;
        }

        StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        if (isShowBuyBtn)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
            ui.btnPurchase_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Cash);
        }
        else if(isFree)
        {
            ui.btnFree_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Free);
        }
    }


    /// <summary>
    /// Compares the bought count with LimitNum. A LimitNum of 0 means no limit: the label is hidden
    /// and canBuy stays true. Example: with LimitNum 3, a bought count of 5 is clamped to 3, so
    /// canBuy turns false and the label shows 3 of 3.
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;

        int buyCount = GameEntity.DataCtrl.NewYear.GetPackBuyCount(currentConfig.Id);
        int maxBuyCount = currentConfig.LimitNum;

        ui.txtBuyLimit.SetActive(maxBuyCount > 0);
        if (maxBuyCount == 0)
        {
            return;
        }
        if(buyCount > maxBuyCount)
        {
            buyCount = maxBuyCount;
        }
        if (buyCount >= maxBuyCount)
        {
            canBuy = false;
        }

        ui.txtBuyLimit.SetTextID("SprintAct_4", buyCount, maxBuyCount);
    }

    private void OnClickADBtn()
    {
        // Buys one fixed ad-pack product rather than one looked up from currentConfig.Paytag.
        GameEntity.NewYear.BuyPack(StoreProductEnum.ws_newyear_adpack_1);
    }

    [EventBinding("NewYear_BuyPackSuccess")]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        updateView().Coroutine();
    }
}
