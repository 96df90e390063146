/*
 * Main window of the activity saving pot, showing a Spine pig, the token fill progress and a
 * purchase button. OnAwake wires the buttons. OnBeforeShow binds the purchase button to the
 * current product, then RefreshUI sets the skin, icons, counts, button state and looping
 * animation. A count-change event re-runs the count, button and animation refresh, and a reward
 * event closes the window. Tapping the pig plays a one-shot click animation, then returns to the
 * idle or full loop.
 */
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine.Events;
using Timeline = Spine.Timeline;

namespace Dortario.Game
{
    [UIWindowConfigBinding(132)]
    public class UIActSavingPotWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIActSavingPotWindow ui;
        
        private const string IdleAnim = "idle";
        private const string ClickAnim = "click";
        private const string FullAnim = "full";

        /// <summary>
        /// Both properties are read through on each access, so every refresh sees the live product
        /// and level rather than a cached value.
        /// </summary>
        private StoreProductEnum ProductEnum => GameEntity.SavingPot.GetCurActSavingPotBuyEnum();
        private int CurLv => GameEntity.DataCtrl.SavingPot.GetCurActSavingPotLv();
        
        protected override async ETTask OnAwake()
        {
            ui.TipBtn.onClick.AddListener(OnTipBtnClick);
            ui.CloseBtn.onClick.AddListener(()=>ToCloseWindow());
            ui.PurchaseBtn_PurchaseButton.OverrideListener(OnPurchaseBtnClick);
            ui.AnimBtn.onClick.AddListener(OnAnimBtnClick);
        }

        protected override void OnDestroy()
        {
        }

        protected override async ETTask OnBeforeShow(object[] args)
        {
            ui.PurchaseBtn_PurchaseButton.SetProduct(GameEntity.SavingPot.GetCurActSavingPotBuyEnum());
            RefreshUI();
        }

        private void RefreshUI()
        {
            ui.Anim.Skeleton.SetSkin(ActivityTerrainCfgHelper.GetCurPigSpineName());
            RefreshTokenIcon();
            RefreshTokenCount();
            RefreshPurchaseBtn();
            SetAnim();
        }

        private void RefreshTokenIcon()
        {
            ui.TokenIcon1.SetSpritePath(ActivityTerrainCfgHelper.GetCurTokenIconPath());
            ui.TokenIcon2.SetSpritePath(ActivityTerrainCfgHelper.GetCurTokenIconPath());
        }

        private void RefreshTokenCount()
        {
            var data = SavingPotCfgHelper.GetActSavingPotCfg(CurLv);
            var count = GameEntity.DataCtrl.SavingPot.GetActAccumulateCount();
            // The slider value is the fill ratio of count over the level's limit, clamped to 0..1.
            // For example, 150 of 300 gives 0.5, and 450 of 300 gives 1.5, which is clamped to 1
            // while the text still reads 450/300.
            var sliderValue = (double)count / data.savingUplimit;
            if (sliderValue > 1) sliderValue = 1;
            else if (sliderValue < 0) sliderValue = 0;
            //气泡Text
            ui.BubbleDiamondCount.SetCurrencyCountText(data.savingUplimit,string.Empty);
            //进度条
            ui.ProgressBar.SetValue((float)sliderValue);
            //进度条Text
            ui.AccumulateCount.SetText($"{count}/{data.savingUplimit}");
            //进度条最大值Text
            ui.DiamondMaxCount.SetCurrencyCountText(data.savingUplimit,string.Empty);
        }

        private void RefreshPurchaseBtn()
        {
            var isCanBuy = GameEntity.DataCtrl.SavingPot.IsActSavingCanBuy();
            ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(ProductEnum));
            // The price text is always refreshed, but the button image is shown only while the pot
            // reports it can be bought.
            ui.PurchaseBtn_Image.gameObject.SetActive(isCanBuy);
        }

        private void SetAnim()
        {
            var isFull = GameEntity.DataCtrl.SavingPot.IsDiamondFull();
            ui.Anim.AnimationState.SetAnimation(0,isFull ? FullAnim : IdleAnim,true);
        }

        private void OnTipBtnClick()
        {
            GameEntity.UICtrl.OpenWindow<UIActSavingPotTipWindow>();
        }

        private void OnPurchaseBtnClick()
        {
            // This handler replaces the purchase button's own click, so a purchase starts only
            // when the pot is full; other taps do nothing.
            if (GameEntity.DataCtrl.SavingPot.IsActSavingPotFull())
            {
                ui.PurchaseBtn_PurchaseButton.OnClickBtn();
            }
        }

        private void OnAnimBtnClick()
        {
            ui.Anim.AnimationState.SetAnimation(0, ClickAnim, false);
            // The handler is attached after the one-shot track starts, so that the track's
            // completion brings back the loop chosen by SetAnim.
            ui.Anim.AnimationState.Complete += OnClickAnimComplete;
        }

        private void OnClickAnimComplete(TrackEntry trackEntry)
        {
            // The handler unsubscribes first so that it does not fire again when later tracks
            // complete, including the looping one.
            ui.Anim.AnimationState.Complete -= OnClickAnimComplete;
            SetAnim();
        }

        [EventBinding("Event_ActSavingPot_NumChange")]
        private void OnDiamondCountUpdate(BaseEventArgs args)
        {
            RefreshTokenCount();
            RefreshPurchaseBtn();
            SetAnim();
        }

        [EventBinding("Event_ActSavingPot_RewardGet")]
        private void OnBuySuccess(BaseEventArgs args)
        {
            ToCloseWindow();
        }
    }
}
