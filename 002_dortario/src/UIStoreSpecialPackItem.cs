/*
 * Fills one special-offer card from the first product of a store subpage and routes its buttons.
 * RefreshUI chooses the title, button text and bought state by product key. It also plays a Spine
 * animation for the weekly card and shows a three-tab summary of coach totals for the all-coaches
 * pack. Every click handler reads productCfg, which RefreshUI sets, so RefreshUI must run before
 * the buttons are used. Revenue and coach packs buy through the store when not yet bought, while
 * weekly and monthly card keys open the privilege window.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;
using Spine.Unity;
using DG.Tweening;
public class UIStoreSpecialPackItem : UIElement
{
        [UIViewBinding] private uiUIStoreSpecialPackItem ui;
        private Data_StoreSpecialPack productCfg;
        
        protected override async ETTask OnAwake()
        {
            ui.GetBtn.onClick.AddListener(OnGetBtnClick);
           
            ui.TipBtn.onClick.AddListener(OnTipBtnClick);
            ui.Bought.onClick.AddListener(OnBoughtBtnClick);
        }

        protected override void OnDestroy()
        {
           
        }

        public void RefreshUI(StoreSubPageConfig subPageCfg)
        {
            // The tab row is hidden first, so only the all-coaches case shows it, through
            // InitManager.
            ui.tabNode.SetActive(false);
            
            // Only the first product of the subpage is used. The as cast gives null when that
            // product is not a Data_StoreSpecialPack.
            productCfg = subPageCfg.GetAllProducts()[0] as Data_StoreSpecialPack;
            string productName = "";
            string btnContent = "";
            // A key that matches no case leaves the title and button text empty and shows the card
            // as not bought.
            bool isBought = false;

            switch (productCfg.ProductKey)
            {
                case StoreProductEnum.ws_forever_double_revenue_1:
                    productName = StoreCfgHelper.GetStoreSubPageTitle(StoreSubPageEnum.ForeverDoubleRevenue);
                    btnContent = GameEntity.IAPCtrl.GetLocalPrice(productCfg.ProductKey);
                  
                    isBought = GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_forever_double_revenue_1);
                    break;
                case StoreProductEnum.ws_quadruple_revenue_1:
                    // The subpage title is a format string; its first placeholder receives the
                    // pack duration in days.
                    productName = string.Format(StoreCfgHelper.GetStoreSubPageTitle(StoreSubPageEnum.QuadrupleRevenue),StoreCfgHelper.GetQuadrupleRevenuePackDurationDays());
                    btnContent = GameEntity.IAPCtrl.GetLocalPrice(productCfg.ProductKey);
                  
                    isBought = GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_quadruple_revenue_1);
                    break;
                case StoreProductEnum.ws_weeklycard_2:
                    productName = StoreCfgHelper.GetStoreSubPageTitle(StoreSubPageEnum.WeeklyCard);
                    // The weekly card shows a localized text instead of a price, because its Get
                    // button opens the privilege window rather than buying.
                    btnContent = GameEntity.LanguageCtrl.GetById("Common_4");
                    isBought = GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_weeklycard_2);
            
                    Transform anim = ui.transform.Find("#Bg/Anim");
                    if (anim != null)
                    {
                        SkeletonGraphic weeklyCardAnim = anim.GetComponent<SkeletonGraphic>();
                        if (weeklyCardAnim != null)
                        {
                            // Plays "role" on track 0 and "start" on track 1, so both run
                            // together. A missing Anim node or SkeletonGraphic skips this step.
                            weeklyCardAnim.Play("role",0);
                            weeklyCardAnim.Play("start",1);
    
                     
                        }
                    }
                    break;
                case StoreProductEnum.ws_manager_all:
                    productName = StoreCfgHelper.GetStoreSubPageTitle(StoreSubPageEnum.CoachAll);
                    btnContent = GameEntity.IAPCtrl.GetLocalPrice(productCfg.ProductKey);
                    // Owning every coach also counts as bought, which hides the purchase button
                    // even if the pack itself was never purchased.
                    isBought = GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(productCfg.ProductKey)
                        || GameEntity.Coach.IsGetAllCoach();
                    InitManager();
                    break;
                   
            }
            ui.Title.SetText(productName);
            ui.BtnDesc.SetText(btnContent);
            // The purchase and bought buttons are shown exclusively, and the bought description
            // follows the bought button.
            ui.GetBtn.gameObject.SetActive(!isBought);
            ui.Bought.gameObject.SetActive(isBought);
            ui.BoughtDesc.gameObject.SetActive(isBought);
            ImageExtention.SetSpritePath(ui.banner,productCfg.BannerPath);
        }

        private void OnGetBtnClick()
        {
            switch (productCfg.ProductKey)
            {
                case StoreProductEnum.ws_forever_double_revenue_1:
                    // The bought state is checked again at click time, so a card that has not been
                    // refreshed does not start a second purchase.
                    if (GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_forever_double_revenue_1)  == false)
                    {
                        GameEntity.EventTrackCtrl.EventShare_Checkout(StoreProductEnum.ws_forever_double_revenue_1);
                        GameEntity.Store.Buy(productCfg.ProductKey);
                    }

                    break;
                case StoreProductEnum.ws_quadruple_revenue_1:
                    if (GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_quadruple_revenue_1)  == false)
                    {
                        GameEntity.EventTrackCtrl.EventShare_Checkout(StoreProductEnum.ws_quadruple_revenue_1);
                        GameEntity.Store.Buy(productCfg.ProductKey);
                    }
                    break;
                // Both card keys open the privilege window instead of buying.
                case StoreProductEnum.ws_weeklycard_2:
                case StoreProductEnum.ws_monthlycard_3:
                    GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
                    break;
                   
                case StoreProductEnum.ws_manager_all:
                    // The all-coaches pack checks the purchase record with TimeCycle.None, not
                    // IsPurchaseSpecialPack.
                    if (!GameEntity.DataCtrl.StoreData.HasBuyProduct(productCfg.ProductKey,TimeCycle.None))
                    {
                        GameEntity.EventTrackCtrl.EventShare_Checkout(StoreProductEnum.ws_manager_all);
                        GameEntity.Store.Buy(productCfg.ProductKey);
                    }
                    break;
            }
        }
        private void OnTipBtnClick()
        {
            StoreCfgHelper.ShowStoreProductDetailWindow(productCfg.ProductKey);
        }

        /// <summary>
        /// The bought button responds only for weekly and monthly card keys; any other key does
        /// nothing.
        /// </summary>
        private void OnBoughtBtnClick()
        {
            StoreProductEnum productKey = productCfg.ProductKey;
            switch (productKey)
            {
                case StoreProductEnum.ws_weeklycard_2:
                case StoreProductEnum.ws_monthlycard_3:
                    GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
                    break;
            }
        }

        /// <summary>
        /// Sums offline and battle-income hours over the pack's coaches, skipping ids that have no
        /// config. For example, coaches with 120 and 60 offline minutes show "+3h". The third tab
        /// shows the multiplier from CoachCfgHelper.
        /// </summary>
        private void InitManager()
        {
            
            ui.tabNode.SetActive(true);
            int[] rewardCoach = productCfg.ImmediatelyGetRewardsId;
            int rewardCoachCount = rewardCoach.Length;
            float offline = 0.000f;
            float income = 0.000f;
            for (int i = 0; i < rewardCoachCount; i++)
            {
                Data_Coach coach = CoachCfgHelper.GetCoachCfg(rewardCoach[i]);
                if (coach == null) { continue; }
                offline += coach.offlineMinutes / 60.00f;
                income += coach.battleIncomeMinutes / 60.00f;
            }
            ui.tabTxt1.SetText($"+{offline}h");
            ui.tabTxt2.SetText($"+{income}h"); 
            ui.tabTxt3.SetText($"x{CoachCfgHelper.GetIncomeMultiplierByIncomeCoach()}");
        }
}
