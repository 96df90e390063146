/*
 * Displays the purchase offer for a pass tier, showing its banner, title, store price and two
 * grids of reward previews, and closes once a matching purchase succeeds. OnAfterShow reads the
 * tier and target pass type from its arguments, picks the store product and banner, and loads the
 * future and immediate reward lists. It then creates any missing reward elements asynchronously,
 * and only after that refreshes the view. The element lists live on the window and are reused on
 * later shows, with surplus entries hidden rather than destroyed, until OnDestroy destroys them.
 */
using Dortario;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using ET;

using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;


    [UIWindowConfigBinding(64)]
    public class UIBattlePassBuyVIPWindow : UIWindow
    {
        [UIViewBinding] private uiUIBattlePassBuyVIPWindow ui;

        /// <summary>
        /// upRewardList feeds Grid1 through upGridItemList, and downRewardList feeds Grid2 through
        /// downGridItemList; each grid element shows the reward at the same index.
        /// </summary>
        private List<BaseRewardItem> upRewardList;
        private List<BaseRewardItem> downRewardList;
        private List<UIBattlePassItemReward> upGridItemList;
        private List<UIBattlePassItemReward> downGridItemList;
        /// <summary>
        /// Chosen in OnAfterShow and used for the purchase button binding, the price text and the
        /// success-event filter.
        /// </summary>
        private StoreProductEnum buyProductEnum;

        private readonly Color highVIPTextColor = ColorUtils.HexToColor("C64F08");
        private readonly Color lowVIPTextColor = ColorUtils.HexToColor("7A13C3");


        /// <summary>
        /// Thin wrapper over _buyType; the code reads both forms, and they always hold the same
        /// value.
        /// </summary>
        public BattlePassVIPEnum BuyType
        {
            get => _buyType;
            set => _buyType = value;
        }
        private BattlePassVIPEnum _buyType;

        /// <summary>
        /// Decides which controller supplies the reward lists and which product is sold. It reuses
        /// the buy-level window's enum and is set from the second show argument.
        /// </summary>
        private UIBattlePassBuyLevelWindow.BattleTargetWindowType winType;

        private string bannerPath;

        protected override async ETTask OnAwake()
        {
            // The lists must exist before OnAfterShow appends to them and before OnDestroy
            // iterates them.
            TryInitList();

            ui.closeBtn.AddListener(ToCloseWindow);
            await ETTask.CompletedTask;
        }

        protected override void OnDestroy()
        {
            // Null-conditional calls skip entries that are already gone, and clearing afterwards
            // leaves both lists empty.
            foreach (var go in upGridItemList)
            {
                go?.Destroy();
            }
            upGridItemList.Clear();

            foreach (var go in downGridItemList)
            {
                go?.Destroy();
            }
            downGridItemList.Clear();
        }

        /// <summary>
        /// Expects args[0] to be a BattlePassVIPEnum and args[1] a BattleTargetWindowType; fewer
        /// arguments or other types throw on the index or the cast. The steps must run in this
        /// order: the product is chosen before SetProduct and the price lookup, reward lists are
        /// fetched before grid elements are counted against them, and those elements are awaited
        /// before RefreshUI fills them.
        /// </summary>
        protected override async ETTask OnAfterShow(object[] args)
        {
            BuyType = (BattlePassVIPEnum)args[0];
            winType = (UIBattlePassBuyLevelWindow.BattleTargetWindowType)args[1];
            switch (winType)
            {
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Battle:
                    // The regular pass sells separate high and low tier products, and any tier
                    // other than HighVip maps to the low one. Each event pass case sets a single
                    // product whatever the tier.
                    buyProductEnum = _buyType == BattlePassVIPEnum.HighVip
                        ? StoreProductEnum.ws_battlepass_vip_high
                        : StoreProductEnum.ws_battlepass_vip_low;
                    bannerPath = BattlePassCfgHelper.GetBattlePassBuyVIPPicPath(
                        GameEntity.DataCtrl.BattlePassData.curPassID);
                    break;
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Hallowmas:
                    buyProductEnum = StoreProductEnum.ws_hallowmas_pass;
                    bannerPath = "Assets/ResBundles/UITextures/BattlePass/Img_Halloween_Pass_BNR2.png";
                    break;
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Thanksgiving:
                    buyProductEnum = StoreProductEnum.ws_thanksgiving_pass;
                    bannerPath = "Assets/ResBundles/UITextures/BattlePass/Img_Halloween_Pass_BNR2.png";
                    break;
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Christmas:
                    buyProductEnum = StoreProductEnum.ws_christmas_pass;
                    bannerPath = "Assets/ResBundles/UITextures/BattlePass/Img_Halloween_Pass_BNR2.png";
                    break;
            }

            ui.BtnBuy_PurchaseButton.SetProduct(buyProductEnum, StorePriceEnum.None);
            FetchDispItemDatas();
            await TryAddGridItem();

            RefreshUI();
        }

        /// <summary>
        /// ??= keeps lists that already exist, so calling this again never drops created elements.
        /// </summary>
        private void TryInitList()
        {
            upGridItemList ??= new List<UIBattlePassItemReward>();
            downGridItemList ??= new List<UIBattlePassItemReward>();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshUI()
        {
            RefreshBg();
            RefreshTitle();
            RefreshBuyBtn();

            RefreshGridItem();
            AdjustPanelBgHeight();
        }

        private void RefreshBg()
        {
            ui.windowBg.SetSpritePath(bannerPath);
        }

        /// <summary>
        /// 刷新标题及颜色
        /// </summary>
        private void RefreshTitle()
        {
            // HighVip picks the Pic3 sprite and the high text color, and anything else gets Pic2
            // and the low color. The title key is chosen by a LowVip test instead.
            var colorSpt = BuyType == BattlePassVIPEnum.HighVip
                ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_Pic3.png"
                : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_Pic2.png";
            var textColor = BuyType == BattlePassVIPEnum.HighVip ? highVIPTextColor : lowVIPTextColor;
            var titleKey = BuyType == BattlePassVIPEnum.LowVip ? "BattlePass_23" : "BattlePass_24";

            ui.UpgradeText.SetTextID(titleKey);
            ui.ImporveBg.SetSpritePath(colorSpt);
            ui.UpgradeText.color = textColor;
        }

        private void RefreshBuyBtn()
        {
            ui.priceText.SetText(GameEntity.IAPCtrl.GetLocalPrice(buyProductEnum));
            // The discount is looked up by tier and shown with a percent sign, so 50 renders as
            // "50%".
            ui.valueRatio.SetText(NormalCfgHelper.GetBPVipDiscount(BuyType).ToString() + "%");
        }

        /// <summary>
        /// Future rewards go to the upper grid and immediate rewards to the lower one. The regular
        /// pass passes the tier to its controller, while the event controllers take no tier.
        /// </summary>
        private void FetchDispItemDatas()
        {
            switch (winType)
            {
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Battle:
                    upRewardList = GameEntity.BattlePassCtrl.GetFutureRewardAfterBuy(_buyType);
                    downRewardList = GameEntity.BattlePassCtrl.GetImmediateRewardAfterBuy(_buyType);
                    break;
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Hallowmas:
                    upRewardList = GameEntity.Hallowmas.GetFutureRewardAfterBuy();
                    downRewardList = GameEntity.Hallowmas.GetImmediateRewardAfterBuy();
                    break;
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Thanksgiving:
                    upRewardList = GameEntity.Thanksgiving.GetFutureRewardAfterBuy();
                    downRewardList = GameEntity.Thanksgiving.GetImmediateRewardAfterBuy();
                    break;
                case UIBattlePassBuyLevelWindow.BattleTargetWindowType.Christmas:
                    upRewardList = GameEntity.Christmas.GetFutureRewardAfterBuy();
                    downRewardList = GameEntity.Christmas.GetImmediateRewardAfterBuy();
                    break;
            }
        }

        /// <summary>
        /// Creates or hides grid elements so each grid has one element per reward, taking the
        /// grid's current child count as the number already created. For example, 3 children and 5
        /// rewards creates 2 more, while 6 children and 4 rewards hides indices 4 and 5. Each
        /// creation is awaited before the next, so list order follows child order. RefreshGridItem
        /// reactivates hidden elements when a later show needs them.
        /// </summary>
        private async ETTask TryAddGridItem()
        {
            int curGrid1ElemCount = ui.Grid1.transform.childCount;
            if (curGrid1ElemCount < upRewardList.Count)
            {
                for (int i = curGrid1ElemCount; i < upRewardList.Count; i++)
                {
                    var go = await GameEntity.UICtrl.CreateElement<UIBattlePassItemReward>(ui.Grid1.transform,
                        "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassItemReward.prefab");
                    upGridItemList.Add(go);
                }
            }

            int curGrid2ElemCount = ui.Grid2.transform.childCount;
            if (curGrid2ElemCount < downRewardList.Count)
            {
                for (int i = curGrid2ElemCount; i < downRewardList.Count; i++)
                {
                    var go = await GameEntity.UICtrl.CreateElement<UIBattlePassItemReward>(ui.Grid2.transform,
                        "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassItemReward.prefab");
                    downGridItemList.Add(go);
                }
            }

            if (curGrid1ElemCount > upRewardList.Count)
            {
                for (int i = upRewardList.Count; i < curGrid1ElemCount; i++)
                {
                    upGridItemList[i].gameObject.SetActive(false);
                }
            }

            if (curGrid2ElemCount > downRewardList.Count)
            {
                for (int i = downRewardList.Count; i < curGrid2ElemCount; i++)
                {
                    downGridItemList[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Loops up to the shorter of the element list and the reward list, so extra elements stay
        /// hidden. The second SetData argument is true only for the low tier.
        /// </summary>
        private void RefreshGridItem()
        {
            for (int i = 0; i < upGridItemList.Count && i < upRewardList.Count; i++)
            {
                upGridItemList[i].gameObject.SetActive(true);
                upGridItemList[i].SetData(upRewardList[i], BuyType == BattlePassVIPEnum.LowVip);
            }

            for (int i = 0; i < downGridItemList.Count && i < downRewardList.Count; i++)
            {
                downGridItemList[i].gameObject.SetActive(true);
                downGridItemList[i].SetData(downRewardList[i], BuyType == BattlePassVIPEnum.LowVip);
            }
        }

        /// <summary>
        /// Rows assume four elements per row, rounding up: 5 elements gives (5+3)/4 = 2 rows and a
        /// panel height of 147 + 2*180 = 507. Panel2 is moved only after both sizes are set,
        /// because its position depends on Panel1's new height. The forced rebuild then applies the
        /// layout in the same frame instead of waiting for the next layout pass.
        /// </summary>
        private void AdjustPanelBgHeight()
        {
            int grid1Rows = (upGridItemList.Count + 3) / 4;
            int grid2Rows = (downGridItemList.Count + 3) / 4;

            float grid1Height = 147 + grid1Rows * 180;
            float grid2Height = 147 + grid2Rows * 180;


            ui.Panel1.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, grid1Height);
            ui.Panel2.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, grid2Height);

            ReposPanel2Bias();

            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.GetComponent<RectTransform>());
        }

        /// <summary>
        /// Takes Panel1's anchored y minus its height as its lower edge and places Panel2 70 units
        /// below it, keeping Panel2's x. For example, y -20 and height 507 give an edge at -527 and
        /// Panel2 at y -597.
        /// </summary>
        private void ReposPanel2Bias()
        {
            var panel1Rect = ui.Panel1.GetComponent<RectTransform>();
            var panel2Rect = ui.Panel2.GetComponent<RectTransform>();
            var panel1RectBottomY = panel1Rect.anchoredPosition.y - panel1Rect.rect.height;
            panel2Rect.anchoredPosition = new Vector2(panel2Rect.anchoredPosition.x, panel1RectBottomY - 70);
        }

        /// <summary>
        /// Starts a store purchase of the current product with StorePriceEnum.None as the price
        /// option.
        /// </summary>
        private void OnClickBuyBtn()
        {
            GameEntity.Store.Buy(buyProductEnum, StorePriceEnum.None, true);
        }

        /// <summary>
        /// Runs on any successful purchase. The event's first parameter is compared with the paytag
        /// of this window's product, so purchases of other products leave the window open.
        /// </summary>
        [EventBinding("Event_On_PurchaseSuccessGetReward")]
        private void OnPurchaseSuccessGetReward(BaseEventArgs args)
        {
            var id =  StoreCfgHelper.GetProductPaytagByEnum(buyProductEnum);

            if ((args as EventArgsTwo<string, StorePriceEnum>).param1.Equals(id))
            {
                ToCloseWindow();
            }
        }
    }
