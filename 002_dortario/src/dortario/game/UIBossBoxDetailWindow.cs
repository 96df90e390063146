/*
 * Displays a blueprint box's contents and, when opened through the store overload, its purchase
 * controls. InitView reads the box config for a prop id, and UpdateView then builds the
 * probability data, sets the icon, name, price color and an optional countdown timer. UpdateView
 * also starts an async pass that fills the probability and extra-reward items and then resizes the
 * background. Item views are pooled in lists: they are reused and hidden across calls and
 * destroyed only in OnDestroy. The three visibility flags kept by the Show methods decide whether
 * the bottom area is active.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.UI;
using UnityEngine;
using ET;
using System;
using System.Collections.Generic;

namespace dortario.game
{
    [UIWindowConfigBinding((int)UIWindowEnum.UIBossBoxDetailWindow)]
    public class UIBossBoxDetailWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIBossBoxDetailWindow ui;

        Data_BlueprintBoxDetail m_blueprintBoxCfg;
        StoreProductEnum m_productEnum;
        int m_propId;
        /// <summary>
        /// Rebuilt from scratch on each UpdateView: one entry per box quality, then one per gear
        /// piece, sorted by descending quality.
        /// </summary>
        List<BossBoxProbabilityData> m_probabilityDataList = new();
        List<UIBossBoxProbabilityItem> m_probabilityItemList = new();
        List<UIBossBoxOtherRewardItem> m_otherRewardItemList = new();

        /// <summary>
        /// Background height before content is added; m_updateBgHeight resets to it on every pass
        /// so heights do not pile up across refreshes.
        /// </summary>
        const float WINDOW_BASE_HEIGHT = 530f;

        /// <summary>
        /// True only after the store overload of InitView; it turns on price coloring and adds 200
        /// to the background height.
        /// </summary>
        bool m_showStoreBtn = false;

        /// <summary>
        /// Supplied by the store caller and cleared in OnAfterHide, so a later show through the
        /// plain overload does not reuse old callbacks.
        /// </summary>
        Func<bool> getShowAdBtnStateAction;
        Func<double> getCountDownAction;
        Action countDownEndAction;

        string normalColor = "#FFFFFF";
        string notEnoughColor = "#D73E3E";

        /// <summary>
        /// Key shared by AddCountDownTimer, UpdateCountDown and OnAfterHide so all three find and
        /// remove the same timer.
        /// </summary>
        const string BoxDetailUpdateCountDownTimer = "BoxDetailUpdateCountDownTimer";

        /// <summary>
        /// Mirror the last value passed to each Show method so UpdateBottom can decide without
        /// reading the scene objects.
        /// </summary>
        bool isCountDownAreaShow = false;
        bool isBuyBtnShow = false;
        bool isWatchAdBtnShow = false;

        protected override async ETTask OnAwake()
        {
            ui.btnClose.AddListener(ToCloseWindow);
            ui.BuyBtn.onClick.AddListener(BtnBuy);
            // Watching an ad runs the same BtnBuy handler as the buy button, so both close the
            // window and buy the current product.
            ui.WatchAdBtn.OverrideListener(BtnBuy);
        }

        protected override void OnDestroy()
        {
            m_clearProbabilityList();
            m_clearOtherRewardList();
        }

        protected override async ETTask OnAfterHide()
        {
            // Removes the countdown so it stops ticking once the window is hidden, then drops all
            // three callbacks.
            if (GameEntity.TimerCtrl.ExistTimer(BoxDetailUpdateCountDownTimer))
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(BoxDetailUpdateCountDownTimer);
            }

            getShowAdBtnStateAction = null;
            getCountDownAction = null;
            countDownEndAction = null;
        }

        public void InitView(int propId)
        {
            m_propId = propId;
            m_blueprintBoxCfg = GamePropCfgHelper.GetBlueprintChestCfgByPropId(propId);
            // Plain overload: with m_showStoreBtn false, UpdateView also skips the price coloring
            // and the background adds no store space.
            m_showStoreBtn = false;
            ShowBuyBtn(false);
            ShowWatchAdBtn(false);
            UpdateView();
        }

        public void InitView(int propId, StoreProductEnum productEnum, Func<bool> getShowAdBtnStateAction = null, Func<double> getCountDownAction = null)
        {
            this.getCountDownAction = getCountDownAction;
            this.getShowAdBtnStateAction = getShowAdBtnStateAction;
            m_propId = propId;
            m_blueprintBoxCfg = GamePropCfgHelper.GetBlueprintChestCfgByPropId(propId);
            m_productEnum = productEnum;
            ui.CostCount.SetText(StoreCfgHelper.GetBuyPrice(productEnum).ToString());
            m_showStoreBtn = true;
            var priceType = StoreCfgHelper.GetProductBaseCfg(productEnum).PriceType;
            ShowBuyBtn(priceType == StorePriceEnum.Diamond);
            // A null callback counts as false, which hides the ad button.
            var isShowWatchAd = getShowAdBtnStateAction?.Invoke() ?? false;
            ShowWatchAdBtn(isShowWatchAd);

            // The video type is matched by enum name: it is set only when an ETVideoType member
            // has the same name as the product.
            if (isShowWatchAd && Enum.TryParse(m_productEnum.ToString(), out ETVideoType videoType))
            {
                ui.WatchAdBtn.SetVideoType(videoType); 
            }

            // Captures priceType, so after the countdown the ad button comes back only for
            // ad-priced products and only if the callback still allows it.
            countDownEndAction = () =>
            {
                var isShowAd = getShowAdBtnStateAction?.Invoke() ?? false;
                ShowWatchAdBtn(isShowAd && priceType == StorePriceEnum.AD);
            };

            UpdateView();
        }

        void ShowBuyBtn(bool isShow)
        {
            ui.BuyBtn.SetActive(isShow);
            isBuyBtnShow = isShow;
        }

        void ShowWatchAdBtn(bool isShow)
        {
            ui.WatchAdBtn.SetActive(isShow);
            isWatchAdBtnShow = isShow;
        }

        void ShowCountDownArea(bool isShow)
        {
            ui.CountDownArea.SetActive(isShow);
            isCountDownAreaShow = isShow;
        }

        void UpdateView()
        {
            m_probabilityDataList.Clear();
            // Probability and BlueprintNums are read at the same index as Qualitys, so each must
            // be at least as long as Qualitys.
            for (int i = 0; i < m_blueprintBoxCfg.Qualitys.Length; i++)
            {
                BossBoxProbabilityData probabilityData = new()
                {
                    IsGearPiece = false,
                    Quality = m_blueprintBoxCfg.Qualitys[i],
                    Probability = m_blueprintBoxCfg.Probability[i],
                    BlueprintNum = m_blueprintBoxCfg.BlueprintNums[i],
                };
                m_probabilityDataList.Add(probabilityData);
            }

            for (int i = 0; i < m_blueprintBoxCfg.GearPieceIDs.Length; i++)
            {
                // Gear pieces take their quality from the prop config, so they sort in among the
                // blueprint entries by that value.
                var quality = GamePropCfgHelper.GetGearPieceQualityByPropId(m_blueprintBoxCfg.GearPieceIDs[i]);
                BossBoxProbabilityData probabilityData = new()
                {
                    IsGearPiece = true,
                    Quality = quality,
                    Probability = m_blueprintBoxCfg.GearPieceProbability[i],
                    BlueprintNum = m_blueprintBoxCfg.GearPieceNums[i],
                };
                m_probabilityDataList.Add(probabilityData);
            }

            // Descending by quality: entries with qualities 1, 3, 2 are listed as 3, 2, 1.
            m_probabilityDataList.Sort((x, y) => y.Quality.CompareTo(x.Quality));

            ui.imgBoxIcon.SetSpritePath(m_blueprintBoxCfg.BoxIcon);

            var boxName = GamePropCfgHelper.GetPropName(m_propId);
            ui.txtBoxName.SetText(boxName);

            if (m_showStoreBtn)
            {
                float costValue = StoreCfgHelper.GetBuyPrice(m_productEnum);
                // When the backpack lacks the cost, the price turns red and the button gray; with
                // enough, both are reset.
                var isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(2, costValue);
                ColorUtility.TryParseHtmlString(isEnough ? normalColor : notEnoughColor, out Color textColor);
                ui.CostCount.color = textColor;

                if (!isEnough)
                {
                    UIHelper.SetBtnAndText2DOutlineGray(ui.BuyBtn, new Text2DOutline[] { ui.CostCount.GetComponent<Text2DOutline>() });
                }
                else
                {
                    UIHelper.ResetBtnAndText2DOutline(ui.BuyBtn, new Text2DOutline[] { ui.CostCount.GetComponent<Text2DOutline>() });
                }
            }

            // Runs once now so the countdown area is right before the first tick; the repeating
            // timer is added only when a countdown callback exists.
            UpdateCountDown();
            if (getCountDownAction != null)
            {
                AddCountDownTimer();
            }

            UpdateBottom();

            // Not awaited: the item lists and background height finish after UpdateView returns,
            // once item creation completes.
            EnsureConsistencyCoroutine().Coroutine();
        }

        async ETTask EnsureConsistencyCoroutine()
        {
            await m_updateProbabilityList();

            await m_updateOtherReward();

            // Runs last because it reads the laid-out heights of both lists.
            m_updateBgHeight();
        }

        async ETTask m_updateProbabilityList()
        {
            for (int i = 0; i < m_probabilityDataList.Count; i++)
            {
                // Items are created only when the pool is shorter than the data: with 5 entries
                // and 3 pooled items, two are created and all five are shown.
                if (i >= m_probabilityItemList.Count)
                {
                    var item = await GameEntity.UICtrl.CreateElement<UIBossBoxProbabilityItem>(ui.tranProbabilityList.transform, "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxProbabilityItem.prefab");
                    m_probabilityItemList.Add(item);
                }

                m_probabilityItemList[i].SetActivatedState(true);
                m_probabilityItemList[i].InitView(m_probabilityDataList[i]);
            }

            // Surplus items are hidden, not destroyed: 2 entries with 5 pooled items hides items 2
            // to 4.
            if (m_probabilityDataList.Count < m_probabilityItemList.Count)
            {
                for (int i = m_probabilityDataList.Count; i < m_probabilityItemList.Count; i++)
                {
                    m_probabilityItemList[i].SetActivatedState(false);
                }
            }
        }

        async ETTask m_updateOtherReward()
        {
            var (propIds, propNums) = GamePropCfgHelper.GetBlueprintChestRewardIdsAndNums(m_blueprintBoxCfg);
            // With no extra rewards the whole section is hidden, and its pooled items keep their
            // last state.
            if (propIds.Count == 0)
            {
                ui.tranOtherReward_Image.SetActive(false);
            }
            else
            {
                ui.tranOtherReward_Image.SetActive(true);
                for (int i = 0; i < propIds.Count; i++)
                {
                    var rewardItem = BaseRewardItem.CreateByRewardId(propIds[i], propNums[i]);
                    if (i >= m_otherRewardItemList.Count)
                    {
                        var item = await GameEntity.UICtrl.CreateElement<UIBossBoxOtherRewardItem>(ui.tranOhterRewardList.transform, "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxOtherRewardItem.prefab");
                        m_otherRewardItemList.Add(item);
                    }

                    m_otherRewardItemList[i].SetActivatedState(true);
                    m_otherRewardItemList[i].InitView(rewardItem);
                }

                if (propIds.Count < m_otherRewardItemList.Count)
                {
                    for (int i = propIds.Count; i < m_otherRewardItemList.Count; i++)
                    {
                        m_otherRewardItemList[i].SetActivatedState(false);
                    }
                }
                // Rebuilt here so m_updateBgHeight reads a current height for this section.
                LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranOtherReward_Image.rectTransform);
            }
        }

        void UpdateBottom()
        {
            ui.Bottom.SetActive(isBuyBtnShow || isWatchAdBtnShow || isCountDownAreaShow);
        }

        void m_updateBgHeight()
        {
            ui.imgBg_Image.rectTransform.sizeDelta = new Vector2(ui.imgBg_Image.rectTransform.sizeDelta.x, WINDOW_BASE_HEIGHT);

            var grid_rectTransform = ui.tranProbabilityList.GetComponent<RectTransform>();
            LayoutRebuilder.ForceRebuildLayoutImmediate(grid_rectTransform);
            // Height grows from the base: a 300 list, a 120 reward block with its 20 gap, and
            // store buttons give 530 + 300 + 140 + 200 = 1170.
            var height = grid_rectTransform.rect.height;

            if (ui.tranOtherReward_Image.gameObject.activeInHierarchy)
            {
                var height1 = ui.tranOtherReward_Image.rectTransform.rect.height;
                var height2 = 20f;
                height += height1 + height2;
            }

            if (m_showStoreBtn)
            {
                // The extra 200 makes room for the purchase area, and in the same case the reward
                // block is anchored at 222 instead of 22.
                height += 200f;
            }

            (ui.tranOtherReward_Image.transform as RectTransform).SetAnchoredPosY(m_showStoreBtn ? 222 : 22);

            ui.imgBg_Image.rectTransform.sizeDelta += new Vector2(0, height);
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
        }

        void m_clearProbabilityList()
        {
            foreach (var item in m_probabilityItemList)
            {
                item?.Destroy();
            }
            m_probabilityItemList.Clear();
        }

        void m_clearOtherRewardList()
        {
            foreach (var item in m_otherRewardItemList)
            {
                item?.Destroy();
            }
            m_otherRewardItemList.Clear();
        }

        void AddCountDownTimer()
        {
            // Calls UpdateCountDown every 0.2 seconds until UpdateCountDown removes the timer
            // itself.
            GameEntity.TimerCtrl.AddTimer(BoxDetailUpdateCountDownTimer, 0.2f, -1, UpdateCountDown);
        }

        void UpdateCountDown()
        {
            // With no callback the countdown area stays hidden and nothing else changes.
            if (getCountDownAction == null)
            {
                ShowCountDownArea(false);
                return;
            }

            var time = getCountDownAction();
            ShowCountDownArea(time > 0);
            ui.CountDown.SetText(TimeFormatUtils.ToString(time, TimeUnit.Auto));
            // At zero or below, the timer is removed and the end callback may bring back the ad
            // button. The bottom area and background are then updated to match.
            if (time <= 0)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(BoxDetailUpdateCountDownTimer);
                countDownEndAction?.Invoke();
                UpdateBottom();
                LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
            }
        }

        void BtnBuy()
        {
            // Closes before buying; m_productEnum holds the value from the last store InitView.
            ToCloseWindow();
            GameEntity.Store.Buy(m_productEnum);
        }
    }
}
