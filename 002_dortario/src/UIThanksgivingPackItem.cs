/*
 * Shows one Thanksgiving gift pack row. InitView stores the pack config and starts updateView,
 * which fills the reward list, then chooses the buy button or sold-out mark, then sets the title.
 * Reward item views are created on demand and kept in m_rewardItemList for reuse.
 * rewardUpdateVersion lets a refresh that has been overtaken stop early. A pack-purchase event
 * reruns the same refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

public class UIThanksgivingPackItem : UIElement
{
#region UI Components
	[UIViewBinding]
	private uiUIThanksgivingPackItem ui;
#endregion

	protected override async ETTask OnAwake()
	{
		ui.btnAD.AddListener( OnClickADBtn );
	}

	protected override void OnDestroy()
	{ }

    //-------------------------------------------------------------------------------

    public void InitView( Data_ThanksgivingPack packCfg )
    {
        m_packCfg = packCfg;
        // Not awaited, so InitView returns before the reward items exist, and calling it again
        // starts a newer refresh.
        updateView().Coroutine();
    }
    //-------------------------------------------------------------------------------

    private async ETTask updateView()
    {
        await updateRewardPackItemList();
        SetGiftBtnNode();
        ui.txtName.SetTextID( m_packCfg.Name, m_packCfg.Id );
    }
    //-------------------------------------------------------------------------------

    /// <summary>
    /// 更新礼包奖励列表
    /// </summary>
    private async ETTask updateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds( m_packCfg.RewardIds, m_packCfg.RewardNums );
        // After the await below, a changed version means a newer refresh has begun, so this run
        // hides the item it just created and stops; the item stays in the list for reuse.
        var version = ++rewardUpdateVersion;
        for ( int i = 0; i < rewards.Length; i++ )
        {
            if ( i >= m_rewardItemList.Count )
            {
                var item = await GameEntity.UICtrl.CreateElement<UIRewardItem2>( this.ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab" );
                m_rewardItemList.Add( item );
                if (version != rewardUpdateVersion)
                {
                    item.SetActivatedState(false);
                    return;
                }
            }
            var rewardItem = m_rewardItemList[i];
            rewardItem.SetActivatedState( true );
            rewardItem.InitView( rewards[i] );
            rewardItem.SetBgSprite( "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png" );
            rewardItem.SetHasGetMask( false );
            rewardItem.SetRewardBgColor( ColorUtils.HexToColor( "D1C2A5", 1f ) );
        }
        // Items are reused by index and are only created when the list is too short. Surplus items
        // are hidden, not destroyed: with 5 items and 3 rewards, items 3 and 4 are deactivated.
        if ( rewards.Length < m_rewardItemList.Count )
        {
            for ( int i = rewards.Length; i < m_rewardItemList.Count; i++ )
            {
                m_rewardItemList[i].SetActivatedState( false );
            }
        }
    }


    /// <summary>
    /// 设置礼包按钮
    /// </summary>
    private void SetGiftBtnNode()
    {
        // Day, Act and Infinite are paid types, and Free and AD get their own buttons; any other
        // type shows no buy button.
        bool isNeedBuy = m_packCfg.SprintActLimitType == SprintActLimitType.Day ||
            m_packCfg.SprintActLimitType == SprintActLimitType.Act ||
            m_packCfg.SprintActLimitType == SprintActLimitType.Infinite;

        SetGiftBuyLimit( out bool canBuy );

        bool isFreePurchase = m_packCfg.SprintActLimitType == SprintActLimitType.Free;
        bool isADBtnShow = m_packCfg.SprintActLimitType == SprintActLimitType.AD;

        ui.btnFree_Image.SetActive( isFreePurchase && !isADBtnShow && canBuy );
        ui.btnAD.SetActive( !isFreePurchase && isADBtnShow && canBuy );
        ui.btnPurchase_Image.SetActive( isNeedBuy && canBuy );
        // Sold-out packs show this image instead of a button, and redeem is hidden in every case.
        ui.imgSoldOut.SetActive( canBuy == false );
        ui.btnRedeem.SetActive( false );
        if ( !canBuy ) return;

        var productEnum = StoreCfgHelper.GetProductEnumByPaytag( m_packCfg.Paytag );
        if ( isNeedBuy )
        {
            this.ui.txtPrice.SetText( GameEntity.IAPCtrl.GetLocalPrice( productEnum ) );
            this.ui.btnPurchase_PurchaseButton.SetProduct( productEnum, StorePriceEnum.Cash );
        }
        else if ( isFreePurchase )
        {
            //不需要购买
            ui.btnFree_PurchaseButton.SetProduct( productEnum, StorePriceEnum.Free );
        }
    }

    /// <summary>
    /// 设置礼包购买限制
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;
        int buyCount = GameEntity.DataCtrl.Thanksgiving.GetPackBuyCount( m_packCfg.Id );
        int pakcLimitNum = ThanksgivingCfgHelper.GetPackLimitNum( m_packCfg.Id );
        ui.txtBuyLimit.SetActive( pakcLimitNum > 0 );

        // A limit of 0 means no limit: the limit text is hidden and canBuy stays true. Otherwise a
        // count above the limit is clamped, so limit 3 with 5 purchases passes 3 and 3 to the text
        // and blocks buying.
        if ( pakcLimitNum == 0 ) return;
        if ( buyCount > pakcLimitNum )
        {
            buyCount = pakcLimitNum;
        }

        if ( buyCount >= pakcLimitNum )
        {
            canBuy = false;
        }
        ui.txtBuyLimit.SetTextID( "SprintAct_4", buyCount, pakcLimitNum );
    }

    //-------------------------------------------------------------------------------

    private void OnClickADBtn()
    {
        // Requests the same fixed ad pack product whatever pack this row shows.
        GameEntity.Thanksgiving.BuyThanksgivingPack( StoreProductEnum.ws_thanksgiving_adpack_1 );
    }

    //-------------------------------------------------------------------------------

    [EventBinding( "Thanksgiving_BuyPackSuccess" )]
    private void onPackBuySuccess( BaseEventArgs args )
    {
        // Reruns on any pack purchase, not only this row's, without checking args.
        updateView().Coroutine();
    }
    //-------------------------------------------------------------------------------

    private Data_ThanksgivingPack m_packCfg = null;
    private List<UIRewardItem2> m_rewardItemList = new List<UIRewardItem2>();
    private int rewardUpdateVersion;
}
