/*
 * Drives the repeat sale store page: a fixed free role ticket entry at the top and a pooled list
 * of repeat sale sub tag items below it. RefreshUI resets the scroll, marks the page as
 * initialised, redraws the free ticket and then rebuilds the sub tag list. After that, store,
 * countdown and language events redraw the affected parts. The handlers that rebuild the list are
 * gated on isInit, so no sub tag items are created before the first RefreshUI.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public partial class UIStoreRepetitionOnSalePageItem : UIElement
    {
        [UIViewBinding]
        uiUIStoreRepetitionOnSalePageItem ui;

        List<UIRepetitionOnSaleSubTagItem> subPageItems = new List<UIRepetitionOnSaleSubTagItem>();
        /// <summary>
        /// Set on the first RefreshUI and never cleared; the purchase and language handlers do
        /// nothing until then.
        /// </summary>
        bool isInit;
        protected override async ETTask OnAwake()
        {
            ui.gameObject.SetActive(false);
            ui.ReceiveFreeRoleTicketBtn.onClick.AddListener(OnReceiveFreeRoleTicketBtnClick);
        }

        protected override void OnDestroy()
        {
            subPageItems.ForEach(d => d.Destroy());
            subPageItems.Clear();
        }

        public async ETTask RefreshUI(StoreSubPageEnum subPage)
        {
            (ui.Content.transform as RectTransform).SetAnchoredPosY(0);

            isInit = true;
            RefreshFreeTicket();
            await RefreshSubPages();

            if (subPage != StoreSubPageEnum.None)
            {
                JumpToSubPage(subPage);
            }
        }

        void RefreshFreeTicket()
        {
            var isShow = StoreCfgHelper.IsStoreSubPageShow(StoreSubPageEnum.FreeRoleTicket);
            ui.FreeRoleTicketItem.gameObject.SetActive(isShow);
            if (!isShow) { return; }

            var pack = StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(StoreProductEnum.ws_roleticket_free);
            var isCanReceiveFree = GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_roleticket_free);
            ui.FreeRoleTicketTitle.SetTextID(StoreCfgHelper.GetStoreSubPageTitle(StoreSubPageEnum.FreeRoleTicket));
            ui.RoleTicketCount.SetCurrencyCountText(pack.PropCount, "");
            ui.ReceiveFreeRoleTicketBtn.gameObject.SetActive(isCanReceiveFree);
            ui.ReceivedRoleTicket.gameObject.SetActive(!isCanReceiveFree);
            ui.RedDot.gameObject.SetActive(isCanReceiveFree);
            // The countdown text is refreshed in either state, though it is only visible inside
            // the claimed overlay.
            UpdateFreeRoleTicketRecoverTime();
        }

        void UpdateFreeRoleTicketRecoverTime()
        {
            var time = GameEntity.DataCtrl.StoreData.GetFreeProductRecoverCountDownTime(StoreProductEnum.ws_roleticket_free);
            ui.CountDown.SetText(TimeFormatUtils.ToString(time.TotalSeconds));
        }

        async ETTask RefreshSubPages()
        {
            var pageCfg = StoreCfgHelper.GetStorePage(StorePageEnum.RepetitionOnSale);
            // The free role ticket sub page is left out here because RefreshFreeTicket already
            // shows it in the fixed entry above.
            var subPageCfgs = pageCfg.GetAllCanShowSubPageCfgs().Where(d => d.subPage.Id != StoreSubPageEnum.FreeRoleTicket).ToList();
            var subPageGroup = ui.RepetitionOnSaleSubTagGroupItem.transform;
            // Only the shortfall against the group's child count is created, and surplus items are
            // hidden, e.g. 2 configs with 3 items hide the third.
            var needCreateCount = subPageCfgs.Count - subPageGroup.childCount;
            for (int i = 0; i < needCreateCount; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIRepetitionOnSaleSubTagItem>(subPageGroup, "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleSubTagItem.prefab");
                this.subPageItems.Add(item);
            }
            for (int i = 0; i < subPageItems.Count; i++)
            {
                subPageItems[i].SetActivatedState(i < subPageCfgs.Count);
                if (i < subPageCfgs.Count) { await subPageItems[i].RefreshUI(subPageCfgs[i]); }
            }
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content.transform as RectTransform);
        }

        void OnReceiveFreeRoleTicketBtnClick()
        {
            // Claimability is checked again at click time, so a tap while the shown state is stale
            // does nothing.
            var isCanReceiveFree = GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_roleticket_free);
            if (isCanReceiveFree) { 
                GameEntity.Store.Buy(StoreProductEnum.ws_roleticket_free);
            }
        }

        void JumpToSubPage(StoreSubPageEnum subPage)
        {
        }

        [EventBinding("Event_Store_FreeRoleTicketCountDown_Update")]
        void OnFreeDiamondRecoverTimeUpdate(BaseEventArgs args)
        {
            UpdateFreeRoleTicketRecoverTime();
        }

        [EventBinding("Event_Store_FreeRoleTicket_Recoverd")]
        [EventBinding("Event_Store_NonePurchaseProduct_Receive_Succ")]
        void OnFreeRoleTicketStateChange(BaseEventArgs args)
        {
            RefreshFreeTicket();
        }

        [EventBinding("Event_Store_Buy_Success")]
        void OnPurchaseRepetitionOnSalePackSucc(BaseEventArgs args){
            // After any successful purchase the sub tag list is rebuilt without awaiting, once the
            // page has been initialised.
            if (isInit) { RefreshSubPages().Coroutine(); };
        }

        [EventBinding("Event_Change_Language")]
        void OnLanguageChange(BaseEventArgs args) { 
            if (isInit) { 
                RefreshFreeTicket();
                RefreshSubPages().Coroutine();
            }
        }
        
    }
}
