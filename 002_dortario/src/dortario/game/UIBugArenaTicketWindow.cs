/*
 * Window for buying arena tickets with diamonds, with the ad ticket item embedded. Each purchase
 * of the day has its own price in TicketBuyCostNums, indexed by how many tickets were already
 * bought today, so an order of several tickets sums consecutive entries. InitView runs on every
 * show and after each successful buy. It refreshes the ad item, then either switches to the
 * sold-out layout or resets the selection to one and redraws the price and the remaining count.
 * Minus and Add keep the selection between one and the purchases left. Purchase spends diamonds
 * before it records the buy.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    [UIWindowConfigBinding(181)]
    public class UIBugArenaTicketWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIBugArenaTicketWindow ui;
        /// <summary>
        /// Size of the pending order. InitView resets it to 1 unless the shop is sold out.
        /// </summary>
        private int curSelectBuyCount;
        /// <summary>
        /// Outline on the price text. It may be null, and it is only recolored when present.
        /// </summary>
        private Text2DOutline outline;
        private UIBugArenaTicketItem uiUIBugArenaTicketItem = new UIBugArenaTicketItem();
        
        protected override async ETTask OnAwake()
        {
            outline = ui.PayingCount.GetComponent<Text2DOutline>();
            ui.CloseButton.AddListener(ToCloseWindow);
            ui.MinusButton.AddListener(OnClickMinusButton);
            ui.AddButton.AddListener(OnClickAddButton);
            ui.PurchaseButton.AddListener(OnClickPurchaseButton);
            // Started without awaiting, so OnAwake can return before the item has finished
            // awaking.
            uiUIBugArenaTicketItem.Awake(ui.uiUIBugArenaTicketItem).Coroutine();
        }

        protected override void OnDestroy()
        {
            uiUIBugArenaTicketItem.Destroy();
        }

        protected override async ETTask OnBeforeShow(params object[] args)
        {
            InitView();
        }

        private void InitView()
        {
            uiUIBugArenaTicketItem.InitView();
            // When sold out, InitView returns early, so no price is computed and curSelectBuyCount
            // keeps its previous value.
            if (CheckIsSellout())
            {
                return;
            }
            curSelectBuyCount = 1;
            UpdateCount();
            UpdateAvailableCount();
        }

        private bool CheckIsSellout()
        {
            // Switches the purchase area between its two layouts and returns the state. In the
            // sold-out layout the number shows 0 and the available text shows "0/total".
            bool isSellout = !GameEntity.DataCtrl.Arena.IsCanGetTicketByBuy();
            ui.MinusButton.SetActive(!isSellout);
            ui.AddButton.SetActive(!isSellout);
            string btnImgPath = isSellout ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png";
            ui.PurchaseButton.image.SetSpritePath(btnImgPath);
            ui.PurchaseButton.enabled = !isSellout;
            if (isSellout)
            {
                ui.NumberText.SetText("0");
                int totalCount = ArenaCfgHelper.Const.TicketBuyCostNums.Length;
                ui.AvailableCountText.SetTextID("UIArenaSeasonRewardWindow_9", string.Format("{0}/{1}", 0, totalCount));
            }
            ui.SelloutTxt.SetActive(isSellout);
            ui.PayingCount.SetActive(!isSellout);
            ui.PayingIcon.SetActive(!isSellout);
            return isSellout;
        }

        private void UpdateCount()
        {
            // Recomputes the price for the current selection. The first text and outline colors
            // are used when the diamond balance covers the price, the second pair when it does
            // not.
            int costCount = GetCostCount();
            ui.PayingCount.SetText(UnitUtils.ConvertCurrencyFormat(costCount));
            bool isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, costCount);
            string textColor = isEnough ? "FFFFFF" : "FF5050";
            string outlineColor = isEnough ? "23672A" : "583B1B";
            ui.PayingCount.SetColor(textColor.HexToColor());
            if (outline != null)
            {
                outline.OutlineColor = outlineColor.HexToColor();
            }
            ui.NumberText.SetText($"{curSelectBuyCount}");
        }

        private int GetCostCount()
        {
            int buyCount = GameEntity.DataCtrl.Arena.GetDailyTicketBuyCount();
            int[] costNums = ArenaCfgHelper.Const.TicketBuyCostNums;
            int costCount = 0;
            // Sums curSelectBuyCount prices, starting at today's bought count. For example, with
            // costs [10, 20, 40], 1 ticket bought and 2 selected, i runs over 1 and 2, giving 20 +
            // 40 = 60.
            for (int i = buyCount; i < curSelectBuyCount + buyCount; i++)
            {
                costCount += costNums[i];
            }

            return costCount;
        }

        private void UpdateAvailableCount()
        {
            int alreadyCount = GameEntity.DataCtrl.Arena.GetDailyTicketBuyCount();
            int totalCount = ArenaCfgHelper.Const.TicketBuyCostNums.Length;
            // For example, 5 purchase slots with 2 already bought shows "3/5".
            ui.AvailableCountText.SetTextID("UIArenaSeasonRewardWindow_9", string.Format("{0}/{1}", Mathf.Clamp(totalCount - alreadyCount, 0, totalCount), totalCount));
        }

        private void OnClickMinusButton()
        {
            if (curSelectBuyCount <= 1)
            {
                return;
            }
            curSelectBuyCount--;
            UpdateCount();
        }

        private void OnClickAddButton()
        {
            int alreadyBuyCount = GameEntity.DataCtrl.Arena.GetDailyTicketBuyCount();
            // The upper bound is the number of purchases left today. For example, 5 slots with 2
            // bought allows a selection of at most 3.
            int currRemainCount = (ArenaCfgHelper.Const.TicketBuyCostNums.Length - alreadyBuyCount);
            if (curSelectBuyCount >= currRemainCount)
            {
                return;
            }
            curSelectBuyCount++;
            UpdateCount();
        }

        private void OnClickPurchaseButton()
        {
            int costCount = GetCostCount();
            // Only when CostProps returns true is the buy recorded, the animation played and the
            // view refreshed. Otherwise nothing changes.
            if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, costCount))
            {
                GameEntity.DataCtrl.Arena.AddDailyTicketBuyCount(curSelectBuyCount);
                var topWindow = GameEntity.UICtrl.GetOpenWindow<UITopWindow>();
                var arenaFlyTrans = topWindow?.GetArenaNodeRectTransform();
                var arenaMainWindow = GameEntity.UICtrl.GetOpenWindow<UIArenaMainWindow>();
                if (arenaMainWindow != null && arenaMainWindow.IsOpening)
                {
                    GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.ArenaTicket, ui.PurchaseButton.transform.position, curSelectBuyCount, arenaFlyTrans);
                }
                else
                {
                    GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.ArenaTicket, ui.PurchaseButton.transform.position, curSelectBuyCount);
                }

                // Rerunning InitView updates the sold-out state, resets the selection to 1 and
                // shows the counts after the new buy.
                InitView();
            }
        }
    }
}
