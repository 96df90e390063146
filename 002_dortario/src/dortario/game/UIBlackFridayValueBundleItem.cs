/*
 * Shows one bundle card in a store page. OnAwake wires the buy and sold-out buttons and creates
 * three prop slots under the award list; InitItem then fills the card from the Black Friday config
 * for a product. InitItem sets the avatar, discount badge, title, local price and a per-product
 * slot colour, then calls RefleshItem. RefleshItem compares the purchase count with the config
 * limit and swaps the buy button for the sold-out button. InitItem only fills slots that OnAwake
 * has already created, and cfg is the state the two public methods share.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class UIBlackFridayValueBundleItem : UIElement
    {
        [UIViewBinding] private uiUIBlackFridayValueBundleItem ui;

        /// <summary>
        /// Slots created in OnAwake; InitItem fills the first entries from the config and hides any
        /// it has no reward for.
        /// </summary>
        readonly List<UIStorePropItem> propItems = new List<UIStorePropItem>();
        /// <summary>
        /// Number of slots created in OnAwake, fixed regardless of how many rewards a config lists.
        /// </summary>
        int PropCount = 3;

        #region 业务参数

        public StoreProductEnum Product;
        /// <summary>
        /// Set by InitItem; null before then or when the lookup fails, and in both cases
        /// RefleshItem returns without touching the card.
        /// </summary>
        Data_StoreBlackFriday cfg;
        #endregion

        #region 生命周期回调

        protected override async ETTask OnAwake()
        {
            ui.buyBtn.AddListener(OnBuyBtnClick);
            ui.SoldOut.AddListener(OnSoldOutBtnClick);
            // Each slot is awaited before the next is created, so propItems holds them in creation
            // order.
            for (int i = 0; i < PropCount; i++)
            {
                var child =
                    await GameEntity.UICtrl.CreateElement<UIStorePropItem>(ui.awardList,
                        "Assets/ResBundles/Prefabs/UI/Store/UIStorePropItem.prefab");
                propItems.Add(child);
            }
        }

        protected override void OnDestroy()
        {
        }

        #endregion

        #region 公开方法

        public void InitItem(StoreProductEnum product, Transform discountParent)
        {
            this.Product = product;

            cfg = StoreCfgHelper.GetBlackFridayCfg(product);
            // Product is already stored at this point, but with no config nothing on the card is
            // changed and cfg stays null.
            if (cfg == null) return;

            // The avatar is only replaced when the config names a skin; a missing #avatar child is
            // logged rather than thrown.
            if (cfg.SkinID > 0)
            {
                var skinImage = ui.transform.Find("#avatar")?.GetComponent<Image>();
                if (skinImage == null)
                {
                    Debug.LogError("皮肤组件为空："+product.ToString() );
                }
                else
                {
                    skinImage.SetSpritePath(PlayerCfgHelper.GetRolePicturePath(cfg.SkinID), true);
                }
            }

            if (cfg.Discount > 0)
            {
                ui.discount.SetActive(true);
                ui.ValueRatio.SetText($"{cfg.Discount}%");
                // worldPositionStays true keeps the badge at its current screen position while
                // moving it under discountParent; ui.discount still points at it after the move.
                ui.discount.transform.SetParent(discountParent, true);
            }
            else
            {
                ui.discount.SetActive(false);
            }

            ui.titleText.SetTextID(StoreCfgHelper.GetProductBaseCfg(product).title);
            ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(product));

            // Bundle 1 gets one colour, bundles 2 and 3 share another, and every other product
            // uses the default.
            string bgColor;
            switch (product)
            {
                case StoreProductEnum.ws_blackfriday_bundle_1:
                    bgColor = "#d29382";
                    break;
                case StoreProductEnum.ws_blackfriday_bundle_2:
                case StoreProductEnum.ws_blackfriday_bundle_3:
                    bgColor = "#cbb4d5";
                    break;
                default:
                    bgColor = "#a3bbc9";
                    break;
            }

            for (int i = 0; i < propItems.Count; i++)
            {
                // Slot i shows reward i. With three slots and two rewards, slots 0 and 1 are
                // refreshed and slot 2 is hidden. RewardsCount is read at the same index, so it
                // must be at least as long as RewardsId.
                if (i < cfg.RewardsId.Length)
                {
                    propItems[i].RefreshUI(cfg.RewardsId[i], cfg.RewardsCount[i],  bgColor,  116f);
                }
                else
                {
                    propItems[i].gameObject.SetActive(false);
                }
            }

            RefleshItem();
        }

        /// <summary>
        /// Recomputes the remaining-purchase text and which button is visible; it can be called
        /// again whenever the stored purchase count changes.
        /// </summary>
        public void RefleshItem()
        {
            if (cfg == null) return;
            var realTem = GameEntity.DataCtrl.StoreData.GetBlackFridayLimitCount(Product);
            var maxCount = cfg.LimitCount;

            // The remaining count is clamped at zero: a limit of 3 with 5 recorded purchases shows
            // 0 of 3, not -2.
            ui.limit.SetTextID("SprintAct_4",Mathf.Max(0,maxCount-realTem) ,maxCount);
            // The two buttons are toggled in opposite directions, so exactly one of them is
            // visible after each refresh.
            if (realTem >= maxCount)
            {
                ui.SoldOut.gameObject.SetActive(true);
                ui.buyBtn.gameObject.SetActive(false);
            }
            else
            {
                ui.SoldOut.gameObject.SetActive(false);
                ui.buyBtn.gameObject.SetActive(true);
            }
        }

        #endregion

        #region 私有方法

        #endregion

        #region 点击事件

        void OnBuyBtnClick()
        {
            GameEntity.Store.Buy(Product);
        }

        void OnSoldOutBtnClick()
        {
            GameEntity.TipCtrl.Tip("Common_74");
        }

        #endregion
    }
}
