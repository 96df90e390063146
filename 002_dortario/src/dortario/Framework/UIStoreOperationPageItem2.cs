/*
 * Drives the operation store page: a free chest block at the top and a pooled list of store sub
 * tag items below it. RefreshUI reloads the current activity product through SetData, rebuilds the
 * sub tag list and redraws the free chest. It then forces a layout pass before scrolling to a
 * requested sub page, because the jump reads item positions that the rebuild sets. The chest is
 * redrawn both by direct calls and by bound store events. A timer keyed "cdTimer" updates the
 * recovery countdown until it reaches zero.
 */
using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public partial class UIStoreOperationPageItem2 : UIElement
    {
        [UIViewBinding]
        uiUIStoreOperationPageItem2 ui;
        /// <summary>
        /// productCfg and productEnum are filled by SetData and read by RefreshFreeChest and
        /// updateCountDown, so SetData must run first. When no activity terrain config exists, they
        /// keep their earlier values.
        /// </summary>
        Data_ActivityStoreChild productCfg;
        StoreProductEnum productEnum;
        List<UIStoreSubTagItem> subPageItems = new List<UIStoreSubTagItem>();

        protected override async ETTask OnAwake()
        {
            ui.gameObject.SetActive(false);
            ui.watchAdBtn.AddListener(FreeTokenADBtnCB);
            ui.FreeBtn.AddListener(OnClickDailyFreeToken);
        }

        protected override void OnDestroy()
        {
            subPageItems.ForEach(d => d.Destroy());
            GameEntity.TimerCtrl.RemoveTimerByKey("cdTimer");
        }

        void SetData()
        {
            var cfg = ActivityTerrainCfgHelper.GetCurActivityTerrainCfg();
            if (cfg == null) { return; }
            // Takes the last pay tag counted from the end, e.g. tags [a, b, c] pick c; an empty
            // array throws here.
            var payTag = cfg.StoreDrawCoinPropPayTag[^1];
            this.productCfg = StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId, payTag);
            this.productEnum = StoreCfgHelper.GetProductEnumByPaytag(payTag);
        }

        public async ETTask RefreshUI(StoreSubPageEnum pageEnum = StoreSubPageEnum.None)
        {
            (ui.Content.transform as RectTransform).SetAnchoredPosY(0);
            SetData();
            await RefreshSubPages();
            RefreshFreeChest();
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content.transform as RectTransform);
            JumpToSubPage(pageEnum);
        }

        void JumpToSubPage(StoreSubPageEnum pageEnum)
        {
            if (pageEnum == StoreSubPageEnum.None) { return; }
            // Shifting the content by the item's own offset brings that item to the top of the
            // viewport, e.g. an item at anchored y -640 gives content y 640. If several items
            // share the id, the last one wins.
            foreach (var item in this.subPageItems)
            {
                if (item.Id == pageEnum)
                {
                    (ui.Content.transform as RectTransform).SetAnchoredPosY(- (item.transform as RectTransform).anchoredPosition.y);
                }
            }
        }

        async ETTask RefreshSubPages()
        {
            var pageCfg = StoreCfgHelper.GetStorePage(StoreCfgHelper.GetPageEnumByTerrainId());
            var subPageCfgs = pageCfg.GetAllCanShowSubPageCfgs();
            // The first showable sub page config is dropped before the rest are laid out as sub
            // tag items.
            subPageCfgs.RemoveAt(0);
            var subPageGroup = ui.ConsumablesSubTagGroupItem.transform;
            // Only the shortfall against the group's current child count is created. With 4
            // configs and 6 children the value is -2, so the loop is skipped.
            var needCreateCount = subPageCfgs.Count - subPageGroup.childCount;
            for (int i = 0; i < needCreateCount; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIStoreSubTagItem>(subPageGroup, "Assets/ResBundles/Prefabs/UI/Store/UIStoreSubTagItem.prefab");
                this.subPageItems.Add(item);
            }
            // Items beyond the config count are hidden rather than destroyed, so a later refresh
            // with more configs reuses them.
            for (int i = 0; i < subPageItems.Count; i++)
            {
                subPageItems[i].SetActivatedState(i < subPageCfgs.Count);
                if (i < subPageCfgs.Count) { await subPageItems[i].RefreshUI(subPageCfgs[i]); }
            }
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.transform as RectTransform);
        }

        void RefreshFreeChest()
        {
            var isCanReceiveFree = GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(this.productEnum);
            ui.FreeBoxCountDown.gameObject.SetActive(!isCanReceiveFree);
            ui.watchAdBtn.gameObject.SetActive(isCanReceiveFree);
            ui.NotCanReceive.gameObject.SetActive(!isCanReceiveFree);
            ui.FreeBoxCountDown.gameObject.SetActive(!isCanReceiveFree);
            ui.FreeBtn.gameObject.SetActive(GameEntity.DataCtrl.StoreData.CanReceiveDailyFreeToken);
            ui.RedDot.gameObject.SetActive(isCanReceiveFree);
            ui.EnergyCount.SetText($"+{this.productCfg.PropCount}");
            var terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
            ui.imgCoinIcon.SetSpritePath(ActivityTerrainCfgHelper.GetTokenIconPath(terrainId));
            ui.imgChestIcon.SetSpritePath(ActivityTerrainCfgHelper.GetBigFreeTokenIconPath(terrainId));

            updateCountDown();
        }

        private void updateCountDown()
        {
            var dataCtrl = GameEntity.DataCtrl;
            var data = dataCtrl.StoreData;
            // A countdown is set up only while the free product is not yet claimable. The label
            // text is first written by the timer callback rather than here.
            if (!data.IsCanReceiveFreeProduct(productEnum))
            {
                var time = data.GetFreeProductRecoverCountDownTime(productEnum);
                ui.FreeBoxCountDown.gameObject.SetActive(time.TotalSeconds > 0);
                if (time.TotalSeconds > 0)
                {
                    GameEntity.TimerCtrl.AddTimer("cdTimer", 1, -1, ()=>
                    {
                        var time = data.GetFreeProductRecoverCountDownTime(productEnum);
                        ui.FreeBoxCountDown.SetText(TimeFormatUtils.ToString(time.TotalSeconds));
                        // The timer removes itself once the remaining time reaches zero, after
                        // writing that last value to the label.
                        if (time.TotalSeconds <= 0) {
                            GameEntity.TimerCtrl.RemoveTimerByKey("cdTimer");
                        }
                    });
                }
            }
        }

        void OnClickDailyFreeToken()
        {
            if (GameEntity.DataCtrl.StoreData.CanReceiveDailyFreeToken)
            {
                GameEntity.Store.ReceiveActivityFreeToken(true);
                RefreshFreeChest();
            }
        }

        /// <summary>
        /// Unlike the free button handler, this does not redraw. The chest is redrawn only when one
        /// of the bound store events arrives.
        /// </summary>
        void FreeTokenADBtnCB()
        {
            GameEntity.Store.ReceiveActivityFreeToken(false);
        }

        [EventBinding("Event_Store_NonePurchaseProduct_Receive_Succ")]
        [EventBinding("Event_Store_ActivityFreeToken_Update")]
        [EventBinding("Event_Store_ActivityFreeChest_Recoverd")]
        [EventBinding("Store_DataResetByTime")]
        public void OnReceiveFreeProduct(BaseEventArgs args)
        {
            RefreshFreeChest();
        }

        [EventBinding("Event_ActivityStore_FreeToken_Received")]
        public void OnReceive(BaseEventArgs args)
        {
            RefreshFreeChest();
            // Re-resolves the product from TerrainData.CurrentActivityScene instead of the cached
            // productCfg. It then flies that product's PropCount of the prop from the ad button's
            // position.
            var payTag = ActivityTerrainCfgHelper.GetCurActivityTerrainCfg().StoreDrawCoinPropPayTag[^1];
            var productCfg = StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, payTag);
            GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)productCfg.PropId, ui.watchAdBtn.transform.position, productCfg.PropCount, null, true);
        }
    }
}
