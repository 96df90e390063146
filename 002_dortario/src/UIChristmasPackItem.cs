/*
 * Shows one Christmas gift pack row. InitView stores the pack config and starts updateView, which
 * lays out the reward icons, picks the buy button and limit text, and sets the title. Reward rows
 * are reused across refreshes. The same refresh reruns on each Christmas_BuyPackSuccess event, so
 * the sold-out state follows the stored buy count.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;

public class UIChristmasPackItem : UIElement
{
    [UIViewBinding] private uiUIChristmasPackItem ui;
    
    /// <summary>
    /// Only grows; rows past the current reward count are hidden, not destroyed.
    /// </summary>
    private List<UIRewardItem2> m_rewardItemList = new List<UIRewardItem2>();
    /// <summary>
    /// Bumped by each reward refresh so a call resuming after an await can tell a newer one
    /// started.
    /// </summary>
    private int rewardUpdateVersion;
    
    private Data_ChristmasPack m_packCfg;
    
    protected override async ETTask OnAwake()
    {
        ui.btnAD.AddListener(OnClickADBtn);
    }
    
    protected override void OnDestroy()
    {
    }

    public void InitView(Data_ChristmasPack packCfg)
    {
        m_packCfg = packCfg;
        updateView().Coroutine();
    }

    private async ETTask updateView()
    {
        await updateRewardPackItemList();
        SetGiftBtnNode();
        ui.txtName.SetTextID(m_packCfg.Name, m_packCfg.Id);
    }
    
    /// <summary>
    /// 道具奖励模块
    /// </summary>
    private async ETTask updateRewardPackItemList()
    {
        BaseRewardItem[] rewards = BaseRewardItem.CreateByRewardIds(m_packCfg.RewardIds, m_packCfg.RewardNums);
        var version = ++rewardUpdateVersion;
        for (int i = 0; i < rewards.Length; i++)
        {
            UIRewardItem2 item;
            if (i >= m_rewardItemList.Count)
            {
                item = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                m_rewardItemList.Add(item);
                // If another refresh began while this row was being created, the row is hidden and
                // this call stops; the newer call finds the row in the list and shows it.
                if (version != rewardUpdateVersion)
                {
                    item.SetActivatedState(false);
                    return;
                }
            }

            item = m_rewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(rewards[i]);
            item.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            item.SetHasGetMask(false);
            item.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }

        // e.g. 2 rewards with 4 rows hides rows 2 and 3.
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
        bool isPay = m_packCfg.SprintActLimitType == SprintActLimitType.Day ||
                     m_packCfg.SprintActLimitType == SprintActLimitType.Act ||
                     m_packCfg.SprintActLimitType == SprintActLimitType.Infinite;
        bool canBuy;
        SetGiftBuyLimit(out canBuy);
        bool isFree = m_packCfg.SprintActLimitType == SprintActLimitType.Free;
        bool isAD =  m_packCfg.SprintActLimitType == SprintActLimitType.AD;
        // The limit type holds one value, so at most one of the free, AD and purchase buttons
        // shows, and none once the limit is reached.
        ui.btnFree_Image.SetActive(isFree && !isAD && canBuy);
        ui.btnAD.SetActive(!isFree && isAD && canBuy);
        ui.btnPurchase_Image.SetActive(isPay && canBuy);

        ui.imgSoldOut.SetActive(!canBuy);
        ui.btnRedeem.SetActive(false);
        // Product and price are set only for a buyable pack.
        if (!canBuy)
        {
            return;
        }

        var productEnum = StoreCfgHelper.GetProductEnumByPaytag(m_packCfg.Paytag);
        if (isPay)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
            ui.btnPurchase_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Cash);
        }
        else if (isFree)
        {
            ui.btnFree_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Free);
        }
    }
    
    /// <summary>
    /// A limit of 0 means no cap: the label is hidden and canBuy stays true. Otherwise the shown
    /// count is clamped, so 5 bought of 3 shows 3 of 3, and canBuy is false once the count reaches
    /// the limit.
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;
        int buyCount = GameEntity.DataCtrl.Christmas.GetPackBuyCount(m_packCfg.Id);
        int limitNum = ChristmasCfgHelper.GetPackLimitNum(m_packCfg.Id);
        ui.txtBuyLimit.SetActive(limitNum > 0);
        if (limitNum == 0)
        {
            return;
        }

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

    private void OnClickADBtn()
    {
        GameEntity.Christmas.BuyChristmasPack(StoreProductEnum.ws_christmas_adpack_1);
    }

    [EventBinding("Christmas_BuyPackSuccess")]
    private void onPackBuySuccess(BaseEventArgs args)
    {
        // Fires for any pack purchase and rebuilds the whole row, rewards included.
        updateView().Coroutine();
    }
}
