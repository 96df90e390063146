/*
 * Window that previews a chest offer. InitView loads the box config for a box id and, if it
 * exists, fills the top strip (box icon, upgrade prop count, optional coin reward), three tier
 * rows of possible drops and the purchase area. It then forces the background layout to rebuild.
 * Each tier's icons are created asynchronously and kept in their own list, so later calls can
 * reuse them and OnDestroy can release them. For advert-priced products, a repeating timer under a
 * fixed key drives the free-chest countdown; both ToCloseWindow and the tick itself remove it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Google.Protobuf;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    [Dortario.Framework.UIWindowConfigBinding(119)]
    public class UIStoreActivityChestShowWindow : Dortario.Framework.UIWindow
    {
        [Dortario.Framework.UIViewBinding] private uiUIStoreActivityChestShowWindow ui;

        #region 业务参数

        private int boxId;
        private Data_OperationBox operationBoxCfg;
        private StoreProductEnum productEnum;
        /// <summary>
        /// The same key is used by AddTimer and by both RemoveTimerByKey calls, so the countdown
        /// can be cancelled on close or from within the tick.
        /// </summary>
        private const string UIStoreActivityChestShowWindowTimerKey = "UIStoreActivityChestShowWindowTimerKey";

        /// <summary>
        /// These lists persist across InitView calls: InitItem appends newly created icons and
        /// reuses the earlier ones.
        /// </summary>
        private List<ActivityChestItemChild>
            deviceItems = new List<ActivityChestItemChild>(); //面板上的奖励 物品图标

        private List<ActivityChestItemChild> rareMgrItems = new List<ActivityChestItemChild>(); //面板上的奖励 稀有经理图标
        private List<ActivityChestItemChild> epicMgrItems = new List<ActivityChestItemChild>(); //面板上的奖励 史诗经理图标
        /// <summary>
        /// Base spacing for each tier's horizontal layout; a negative value makes neighbouring
        /// icons overlap.
        /// </summary>
        private float defaultSpacing = -108f;

        #endregion


        #region 生命周期回调

        protected override async ETTask OnAwake()
        {
            ui.btnClose.AddListener(OnClickClose);
            ui.BuyBtn.onClick.AddListener(OnClickBuy);
            ui.WatchAdBtn.OverrideListener(OnClickAd);
        }

        /// <summary>
        /// Destroys every icon created by InitItem, then empties the lists so none are referenced
        /// afterwards.
        /// </summary>
        protected override void OnDestroy()
        {
            this.deviceItems.ForEach(item => item.Destroy());
            this.rareMgrItems.ForEach(item => item.Destroy());
            this.epicMgrItems.ForEach(item => item.Destroy());

            this.deviceItems.Clear();
            this.rareMgrItems.Clear();
            this.epicMgrItems.Clear();
        }

        public override void ToCloseWindow()
        {
            base.ToCloseWindow();
            // Stops the countdown so OnCountDown no longer writes to this window after it closes.
            GameEntity.TimerCtrl.RemoveTimerByKey(UIStoreActivityChestShowWindowTimerKey);
        }

        #endregion

        #region 公开方法

        public void InitView(int boxId, StoreProductEnum productEnum)
        {
            this.productEnum = productEnum;
            this.boxId = boxId;
            // The fields are stored before the lookup, so with a missing config boxId and
            // productEnum change but nothing on screen is refreshed.
            operationBoxCfg = GamePropCfgHelper.GetOperationBoxCfg(boxId);
            if (operationBoxCfg == null)
            {
                return;
            }

            InitTopNode();
            InitMidNode();
            InitBtnNode();
            // Runs synchronously once the tier rows have been shown or hidden, resizing the
            // background to fit them.
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.transform as RectTransform); //底板高度
        }

        #endregion


        #region 私有方法

        private void InitTopNode()
        {
            ui.imgBoxIcon.SetSpritePath(operationBoxCfg.BoxIcon);
            ui.leftIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(operationBoxCfg.UpgradePropId));
            // UpgradeItemRange needs at least two entries; element 1 is shown, cast to double for
            // currency formatting.
            ui.leftCount.SetText(((double)operationBoxCfg.UpgradeItemRange[1]).ConvertCurrencyFormat());
            // With no coin reward configured, the coin group is hidden before CoinPropIds[0] would
            // be read.
            if (operationBoxCfg.CoinPropIds.Length == 0)
            {
                ui.rightCoin.SetActive(false);
                return;
            }
            // A non-positive first coin id counts as zero and hides the group. Otherwise the
            // amount is the AwardPropCount that BasePropDetail computes from the id and
            // CoinNums[0].
            double rightCoinCount = operationBoxCfg.CoinPropIds[0] > 0
                ? BasePropDetail.Create(operationBoxCfg.CoinPropIds[0], operationBoxCfg.CoinNums[0]).AwardPropCount
                : 0;
            ui.rightCoin.SetActive(rightCoinCount > 0);
            if (rightCoinCount <= 0)
            {
                return;
            }

            ui.rightCount.SetText(rightCoinCount.ConvertCurrencyFormat());
        }

        private void InitMidNode()
        {
            ui.allCount.SetText(GamePropCfgHelper.GetOperationBoxAllCount(boxId).ToString());
            InitDeviceItem();
            InitRareMgr();
            InitEpicMgr();
        }

        private void InitDeviceItem()
        {
            var bgColor = ColorUtils.HexToColor("8495AC");
            var maskColor = ColorUtils.HexToColor("96A5BA");
            // DeviceNum holds two values: [0] is appended to the localized label, and [1] is a
            // fraction shown as a percentage, e.g. 0.25 becomes 25%.
            var itemOdds = operationBoxCfg.DeviceNum;
            var ids = operationBoxCfg.PropDeviceIds;
            // A tier with no ids hides its whole row and returns before its count array is read.
            ui.deviceChestItem.SetActive(ids.Length != 0);
            if (ids.Length == 0)
            {
                return;
            }

            ui.deviceItemNum.SetText($"{GameEntity.LanguageCtrl.GetById("StoreDetile_4")}{itemOdds[0]}");
            ui.deviceItemOdds.SetText($"{itemOdds[1] * 100}%");
            // Started without awaiting. Device icons pass isManager false; both manager tiers use
            // the default true.
            InitItem(ids, ui.deviceContent_HorizontalLayoutGroup, bgColor, maskColor, deviceItems, false).Coroutine();
        }

        private void InitRareMgr()
        {
            var bgColor = ColorUtils.HexToColor("3588CE");
            var maskColor = ColorUtils.HexToColor("90BDDF");
            var itemOdds = operationBoxCfg.RareManagerNum;
            var ids = operationBoxCfg.ManagerIds;
            ui.rareMgrChestItem.SetActive(ids.Length != 0);
            if (ids.Length == 0)
            {
                return;
            }

            ui.mgrItemNum.SetText($"{GameEntity.LanguageCtrl.GetById("StoreDetile_4")}{itemOdds[0]}");
            ui.mgrItemOdds.SetText($"{itemOdds[1] * 100}%");
            InitItem(ids, ui.rareMgrContent_HorizontalLayoutGroup, bgColor, maskColor, rareMgrItems).Coroutine();
        }

        private void InitEpicMgr()
        {
            var bgColor = ColorUtils.HexToColor("AD55E6");
            var maskColor = ColorUtils.HexToColor("CA90DF");
            var itemOdds = operationBoxCfg.EpicRareManagerNum;
            var ids = operationBoxCfg.EpicManagerIds;
            ui.epicMgrChestItem.SetActive(ids.Length != 0);
            if (ids.Length == 0)
            {
                return;
            }

            ui.epicMgrItemNum.SetText($"{GameEntity.LanguageCtrl.GetById("StoreDetile_4")}{itemOdds[0]}");
            ui.epicMgrItemOdds.SetText($"{itemOdds[1] * 100}%");
            InitItem(ids, ui.epicMgrContent_HorizontalLayoutGroup, bgColor, maskColor, epicMgrItems).Coroutine();
        }

        private async ETTask InitItem(int[] ids, HorizontalLayoutGroup layout, Color bgColor, Color maskColor,
            List<ActivityChestItemChild> items, bool isManager = true)
        {
            var idsLength = ids.Length;
            // Spacing tightens by 3 for each icon past five: 8 ids give -108 + (-3 × 3) = -117,
            // while 5 or fewer keep -108.
            layout.spacing = idsLength > 5 ? defaultSpacing + (-3 * (idsLength - 5)) : defaultSpacing;
            // Only the shortfall against the layout's existing children is created, so reopening
            // with the same number of ids or fewer creates no new icons.
            int childCount = layout.transform.childCount;
            int needCount = idsLength - childCount;
            if (needCount > 0)
            {
                for (int i = 0; i < needCount; i++)
                {
                    // Each creation is awaited before the next, so items are appended in creation
                    // order.
                    var child = await GameEntity.UICtrl.CreateElement<ActivityChestItemChild>(layout.transform,
                        "Assets/ResBundles/Prefabs/UI/Store/ActivityChestItemChild.prefab");
                    items.Add(child);
                }
            }

            // Every known icon is revisited. The first idsLength are activated and filled; surplus
            // icons left from a longer earlier list are deactivated.
            for (int i = 0; i < items.Count; i++)
            {
                var child = items[i];
                child.SetActivatedState(i < idsLength);
                if (i < idsLength)
                {
                    child.InitView(bgColor, maskColor, GetIconPath(ids[i]), isManager);
                    // Only the last visible icon has its mask hidden; with 4 ids, that is index 3.
                    if (i == idsLength - 1)
                    {
                        child.HideMask();
                    }
                }
            }
        }

        private void InitBtnNode()
        {
            // AD-priced products take the advert-or-countdown path; every other price type shows
            // the buy button with its cost.
            var priceType = StoreCfgHelper.GetProductBaseCfg(productEnum).PriceType;
            ui.BuyBtn.SetActive(priceType != StorePriceEnum.AD);
            if (priceType == StorePriceEnum.AD)
            {
                // Both availability and the recovery countdown are read from the ws_freechest_1
                // product's stored state.
                bool reSult = GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest_1);
                ui.WatchAdBtn.SetActive(reSult);
                ui.CountDownArea.SetActive(!reSult);
                if (!reSult)
                {
                    var restTimeSpan =
                        GameEntity.DataCtrl.StoreData.GetFreeProductRecoverCountDownTime(StoreProductEnum
                            .ws_freechest_1);
                    // OnCountDown draws once immediately, so the text is filled from the start,
                    // and is then registered under the shared key. It removes itself once the time
                    // has run out.
                    if (restTimeSpan.TotalSeconds > 0)
                    {
                        OnCountDown();
                        GameEntity.TimerCtrl.AddTimer(UIStoreActivityChestShowWindowTimerKey, 1, -1,
                            OnCountDown);
                    }
                }

                return;
            }

            ui.WatchAdBtn.SetActive(false);
            ui.CountDownArea.SetActive(false);
            // The buy price is cast to double for currency formatting.
            ui.CostCount.SetText(((double)(StoreCfgHelper.GetBuyPrice(productEnum))).ConvertCurrencyFormat());
        }

        /// <summary>
        /// Re-reads the remaining time on every tick instead of counting down locally, so it
        /// follows the stored recovery time. The value is written first; when it is negative, the
        /// timer is then removed.
        /// </summary>
        private void OnCountDown()
        {
            var podRestSecond = GameEntity.DataCtrl.StoreData
                .GetFreeProductRecoverCountDownTime(StoreProductEnum.ws_freechest_1)
                .TotalSeconds;
            ui.CountDown.SetText(
                TimeFormatUtils.ToString(podRestSecond, TimeUnit.Second));
            if (podRestSecond < 0)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(UIStoreActivityChestShowWindowTimerKey);
            }
        }

        /// <summary>
        /// Device pieces use the icon of the product config found from the prop's first parameter.
        /// Manager pieces use the manager icon. Any other type returns an empty path.
        /// </summary>
        private string GetIconPath(int propId)
        {
            string iconPath = "";
            GamePropsTypeEnum type = GamePropCfgHelper.GetPropType(propId);
            if (type == GamePropsTypeEnum.DevicePiece)
            {
                iconPath =
                    DeviceCfgExtend.IconPath(
                        DeviceCfgHelper.GetProductCfgByDeviceId(GamePropCfgHelper.GetPropParams(propId)[0]));
            }
            else if (type == GamePropsTypeEnum.ManagerPiece)
            {
                iconPath = ManagerCfgHelper.GetManagerIconPath(propId);
            }

            return iconPath;
        }

        #endregion


        #region 点击事件

        private void OnClickClose()
        {
            ToCloseWindow();
        }

        private void OnClickBuy()
        {
            //购买成功弹窗
            GameEntity.Store.Buy(productEnum);
            // The window closes as soon as Buy returns.
            ToCloseWindow();
        }

        private void OnClickAd()
        {
            // The advert button calls the same Buy as the paid button, then closes.
            GameEntity.Store.Buy(productEnum);
            ToCloseWindow();
        }


        #endregion
    }
}
