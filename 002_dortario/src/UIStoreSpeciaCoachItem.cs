/*
 * Shows one coach card in one of three modes: a purchasable special pack, an offline-window entry
 * or a reward-window entry. Each mode reads the coach config by id to set the background, icon,
 * text and offline hours. Pack mode keeps its config in cfg, which UpdateView, the Get button
 * handler and the language handler all read, so InitView must run before any of them. The Bought
 * marker also turns on when the all-coaches pack is owned.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;

public class UIStoreSpeciaCoachItem : UIElement
{
        [UIViewBinding] private uiUIStoreSpeciaCoachItem ui;
        
        /// <summary>
        /// Set by InitView. It stays null until then, which makes UpdateView and the language
        /// handler return early.
        /// </summary>
        private Data_StoreSpecialPack cfg;
        
        protected override async ETTask OnAwake()
        {
            ui.GetBtn.onClick.AddListener(OnClickGetBtn);
           
        }

        protected override void OnDestroy()
        {
           
        }
        public void InitView(Data_StoreSpecialPack cfg)
        {
            this.cfg = cfg;
            UpdateView();
        }
        /// <summary>
        /// Offline-window mode shows the coach description, hides both buttons and greys the card
        /// when the coach is not owned.
        /// </summary>
        public void InitOfflineWindowItemView(int coachId)
        {
            Data_Coach coachCfg = CoachCfgHelper.GetCoachCfg(coachId);
            if (coachCfg == null)
            {
                return;
            }
            ImageExtention.SetSpritePath(ui.bg,coachCfg.qualityBg);
            // Minutes become hours as a float, so 90 offline minutes shows "+1.5h".
            ui.offlineTime.SetText($"+{coachCfg.offlineMinutes / 60f}h");
            ImageExtention.SetSpritePath(ui.icon,coachCfg.bigIcon);
            ui.name.SetTextID(coachCfg.desc);
            ui.GetBtn.SetActive(false);
            ui.Bought.SetActive(false);
            SetGray(coachId);
        }

        /// <summary>
        /// Reward-window mode works like offline mode but shows the coach name instead of the
        /// description and applies no grey state.
        /// </summary>
        public void InitRewardWindowItemView(int coachId)
        {
            Data_Coach coachCfg = CoachCfgHelper.GetCoachCfg(coachId);
            if (coachCfg == null)
            {
                return;
            }
            ImageExtention.SetSpritePath(ui.bg,coachCfg.qualityBg);
            ui.offlineTime.SetText($"+{coachCfg.offlineMinutes / 60f}h");
            ImageExtention.SetSpritePath(ui.icon,coachCfg.bigIcon);
            ui.name.SetTextID(coachCfg.name);
            ui.GetBtn.SetActive(false);
            ui.Bought.SetActive(false);
        }

        /// <summary>
        /// An owned coach gets null materials, which restores the default look, plus dark outlines.
        /// A coach that is not owned gets the shared grey material from UIHelper, white name text
        /// and grey outlines.
        /// </summary>
        public void SetGray(int coachId)
        {
            if (GameEntity.DataCtrl.Coach.HaveCoachByCoachId(coachId))
            {
                ui.bg.material = null;
                ui.timeBg.material = null;
                ui.icon.material = null;
                ui.timeIcon.material = null;
                ui.name.SetColor(ColorUtils.HexToColor("703B99"));
                ui.name.GetComponent<Text2DOutline>().OutlineColor = Color.white;
                ui.offlineTime.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("4F2F18");
            }
            else
            {
                var mat = UIHelper.GetUIGray();
                ui.bg.material = mat;
                ui.timeBg.material = mat;
                ui.icon.material = mat;
                ui.timeIcon.material = mat;
                ui.name.SetColor(Color.white);
                ui.name.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
                ui.offlineTime.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
            }
           
        }

        public void UpdateView()
        {
            if (cfg == null) { return; }
            if (cfg.ImmediatelyGetRewardsId.Length <= 0) {return;}
            
            // The coach id is the first entry of ImmediatelyGetRewardsId; an empty array already
            // returned above.
            Data_Coach coachCfg = CoachCfgHelper.GetCoachCfg(cfg.ImmediatelyGetRewardsId[0]);
            if (coachCfg == null)
            {
                return;
            }
            ImageExtention.SetSpritePath(ui.bg,coachCfg.qualityBg);
            ui.offlineTime.SetText($"+{coachCfg.offlineMinutes / 60f}h");
            ImageExtention.SetSpritePath(ui.icon,coachCfg.bigIcon);
            ui.name.SetTextID(coachCfg.desc);
            ui.BtnDesc.SetText(GameEntity.IAPCtrl.GetLocalPrice(cfg.ProductKey));
            
            // The pack counts as bought if either this product or the all-coaches pack was
            // purchased.
            if (GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(cfg.ProductKey)
                || GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_manager_all))
            {
                ui.Bought.SetActive(true);
             
            }else
            {
                ui.Bought.SetActive(false);
               
            }
        }

        private void OnClickGetBtn()
        {
            StoreProductEnum productKey = cfg.ProductKey;
            // A purchase starts only when the product has no recorded buy with TimeCycle.None. The
            // checkout event is logged before Buy.
            if (!GameEntity.DataCtrl.StoreData.HasBuyProduct(productKey,TimeCycle.None))
            {
                GameEntity.EventTrackCtrl.EventShare_Checkout(productKey);
                GameEntity.Store.Buy(productKey);
            }
           
        }

        #region Events
        [EventBinding("Event_Change_Language")]
        private void OnLanguageChange(BaseEventArgs args)
        {
            // On a language change only the name text is read again; the price label keeps what
            // UpdateView set.
            if (cfg == null) { return; }
            if (cfg.ImmediatelyGetRewardsId.Length <= 0) {return;}
            
            Data_Coach coachCfg = CoachCfgHelper.GetCoachCfg(cfg.ImmediatelyGetRewardsId[0]);
            if (coachCfg == null) { return; }
            ui.name.SetTextID(coachCfg.desc);
            
        }
        #endregion
}
