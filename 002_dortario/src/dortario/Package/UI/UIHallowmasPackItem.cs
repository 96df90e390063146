/*
 * Shows one Hallowmas gift pack: its name, a row of reward items, a buy-limit label and the buy
 * button that suits the pack's limit type. InitView stores the config and starts updateView, which
 * awaits the reward row and then sets the buttons and the name. A Hallowmas_BuyPackSuccess event
 * reruns the same path, so counts and sold-out state refresh after a purchase. Reward item
 * elements are created on demand, kept in m_rewardItemList, and reused or hidden on later updates.
 * A version counter lets an update that is still running give way to a newer one.
 */
namespace Dortario.Package.UI
{
	using CircularScrollView;
	using ET;
	using Dortario.Framework;
	using Dortario.PB;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIHallowmasPackItem : UIElement
	{
		[UIViewBinding]
		private uiUIHallowmasPackItem ui;
		private Data_HallowmasPack m_packCfg;
		// 奖励组件
		private List<UIRewardItem2> m_rewardItemList = new List<UIRewardItem2>();
		/// <summary>
		/// Bumped on each reward update. An update whose number no longer matches the latest has
		/// been overtaken and stops.
		/// </summary>
		private int rewardUpdateVersion;
		
		protected override async ETTask OnAwake()
		{
			#region 初始化UI

            ui.btnAD.AddListener(OnClickAdBtn);

            #endregion
        }
		
		
		protected override void OnDestroy()
		{
			
		}
		
		public void InitView(Data_HallowmasPack packCfg)
		{
			m_packCfg = packCfg;
			// Coroutine starts the async update without waiting, so InitView returns before the
			// rewards are built.
			updateView().Coroutine();
		}
		
		private async ETTask updateView()
		{
            await updateRewardPackItemList();
            SetGiftBtnNode();
            ui.txtName.SetTextID(m_packCfg.Name, m_packCfg.Id);
        }

        /// <summary>
        /// 更新奖励项依赖数据
        /// </summary>
        private async ETTask updateRewardPackItemList()
        {
            // RewardIds and RewardNums are paired by index to build the rewards in pack order.
            BaseRewardItem[] rewards = BaseRewardItem.CreateByRewardIds(m_packCfg.RewardIds, m_packCfg.RewardNums);
            var version = ++rewardUpdateVersion;
            for (int i = 0; i < rewards.Length; i++)
            {
                // A new item is created and awaited only when there are more rewards than items
                // made by earlier updates.
                if (i >= m_rewardItemList.Count)
                {
                    var item = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                    m_rewardItemList.Add(item);
                    // If another update started during the await, the fresh item is hidden and
                    // this run returns, leaving the newer run to fill the row. For example, this
                    // run holds version 1 and a new InitView has bumped the counter to 2.
                    if (version != rewardUpdateVersion)
                    {
                        item.SetActivatedState(false);
                        return;
                    }
                }

                UIRewardItem2 rewardItem = m_rewardItemList[i];
				rewardItem.SetActivatedState(true);
                rewardItem.InitView(rewards[i]);
                rewardItem.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
                rewardItem.SetHasGetMask(false);
                rewardItem.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
            }

			// Leftover items from a pack with more rewards are hidden, not destroyed, so they can
			// be reused. With 5 items and 3 rewards, items 3 and 4 are deactivated.
			if (rewards.Length < m_rewardItemList.Count)
			{
				for(int i = rewards.Length; i < m_rewardItemList.Count; i++)
				{
					m_rewardItemList[i].SetActivatedState(false);
				}
			}
        }

        /// <summary>
        /// 设置礼包购买按钮
        /// </summary>
        private void SetGiftBtnNode()
        {
            // isFree is true for the Day, Act and Infinite limit types and selects the cash
            // purchase button. Free selects btnFree, and AD selects btnAD.
            bool isFree = m_packCfg.SprintActLimitType == SprintActLimitType.Day || m_packCfg.SprintActLimitType == SprintActLimitType.Act || m_packCfg.SprintActLimitType == SprintActLimitType.Infinite;
            SetGiftBuyLimit(out bool canBuy);
            bool isAdPack = m_packCfg.SprintActLimitType == SprintActLimitType.Free;
            bool isAd = m_packCfg.SprintActLimitType == SprintActLimitType.AD;

            // Each limit type matches at most one button, and every button also needs canBuy. Once
            // the limit is reached, only the sold-out image shows.
            ui.btnFree_Image.SetActive(isAdPack && !isAd && canBuy);
            ui.btnAD.SetActive(!isAdPack && isAd && canBuy);

            ui.btnPurchase_Image.SetActive(isFree && canBuy);
            ui.imgSoldOut.SetActive(!canBuy);

            ui.btnRedeem.SetActive(false);

            if (!canBuy)
            {
                return;
            }
            
            // The product lookup runs only while the pack can still be bought. An AD pack gets no
            // product set here; its button buys a fixed product in OnClickAdBtn.
            StoreProductEnum storeProduct = StoreCfgHelper.GetProductEnumByPaytag(m_packCfg.Paytag);

			if (isFree)
            {
                ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(storeProduct));
                ui.btnPurchase_PurchaseButton.SetProduct(storeProduct, StorePriceEnum.Cash);
            }
            else if(isAdPack)
            {
                ui.btnFree_PurchaseButton.SetProduct(storeProduct, StorePriceEnum.Free);
			}
        }
		
		/// <summary>
		/// 获取购买限制的次数（是否可购买，已购买次数，最大次数）
		/// </summary>
		private void SetGiftBuyLimit(out bool canBuy)
		{
			// A limit of 0 means no cap: the label is hidden and canBuy stays true.
			canBuy = true;
			var buyCount = GameEntity.DataCtrl.Hallowmas.GetPackBuyCount(m_packCfg.Id);
			var limiteCount = HallowmasCfgHelper.GetPackLimitNum(m_packCfg.Id);

			ui.txtBuyLimit.SetActive(limiteCount > 0);
			if (limiteCount == 0)
			{
				return;
			}

			
			// The shown count is clamped to the limit, so 5 buys against a limit of 3 reads as 3
			// of 3 and marks the pack sold out.
			if (buyCount > limiteCount)
			{
				buyCount = limiteCount;
			}

			if (buyCount >= limiteCount)
			{
				canBuy = false;
			}

			ui.txtBuyLimit.SetTextID("SprintAct_4", buyCount, limiteCount);
		}

		/// <summary>
		/// 点击AD
		/// </summary>
		private void OnClickAdBtn()
		{
			// Buys a fixed product whatever m_packCfg holds, so every AD pack item requests the
			// same product.
			GameEntity.Hallowmas.BuyHallowmasPack(StoreProductEnum.ws_hallowmas_adpack_1);
		}

		[EventBinding("Hallowmas_BuyPackSuccess")]
		private void onPackBuySuccess(BaseEventArgs args)
		{
			// Reruns the whole view, including the buy count from the data service.
			updateView().Coroutine();
		}
	}
	
	
	public class uiUIHallowmasPackItem : MonoBehaviour
	{
		public MyText txtName;
		public Image imgSoldOut;
		public MyText txtSoldOut;
		public ButtonPress btnRedeem;
		public Image imgProp;
		public MyText propNum;
		public Image redeemRed;
		public Image btnFree_Image;
		public PurchaseButton btnFree_PurchaseButton;
		public VideoButton btnAD;
		public RectTransform WatchAdArea;
		public RectTransform UseTicketArea;
		public Image btnPurchase_Image;
		public PurchaseButton btnPurchase_PurchaseButton;
		public MyText txtPrice;
		public MyText txtBuyLimit;
		// 奖励内容
		public ScrollRect sclvRewardItemList;
		public HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
		public ContentSizeFitter tranRewardItemList_ContentSizeFitter;
		/// <summary>
		/// Each field is found by a fixed child path, so these prefab node names must stay as they
		/// are.
		/// </summary>
		private void Awake()
		{
			this.txtName = this.transform.Find("#titleNode/txtName").GetComponent<MyText>();
			this.imgSoldOut = this.transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
			this.txtSoldOut = this.transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
			this.btnRedeem = this.transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
			this.imgProp = this.transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
			this.propNum = this.transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
			this.redeemRed = this.transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
			this.btnFree_Image = this.transform.Find("#rightNode/btnFree").GetComponent<Image>();
			this.btnFree_PurchaseButton = this.transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
			this.btnAD = this.transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
			this.WatchAdArea = this.transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
			this.UseTicketArea = this.transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
			this.btnPurchase_Image = this.transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
			this.btnPurchase_PurchaseButton = this.transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
			this.txtPrice = this.transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
			this.txtBuyLimit = this.transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
			this.sclvRewardItemList = this.transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
			this.tranRewardItemList_HorizontalLayoutGroup = this.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
			this.tranRewardItemList_ContentSizeFitter = this.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
		}
	}
}
