/*
 * Shows the saving pot: accumulated diamonds against the configured cap, the purchase price and
 * button, the remaining open time, and a Spine animation that idles or loops a full state.
 * Everything refreshes on show and again on saving-pot events, and the close event shuts the
 * window. Tapping the pot plays a one-shot click animation, then returns to the state animation.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Spine;
using Spine.Unity;

[UIWindowConfigBinding((int)UIWindowEnum.UISavingPotWindow)]
public class UISavingPotWindow : UIWindow
{
    [UIViewBinding]
    private uiUISavingPotWindow ui;

    private const string IdleAnim = "idle";
    private const string ClickAnim = "click";
    private const string FullAnim = "full";
    
    protected override async ETTask OnAwake()
    {
        ui.TipBtn.onClick.AddListener(OnTipBtnClick);
        ui.CloseBtn.onClick.AddListener(() => { ToCloseWindow(); });
        ui.PurchaseBtn_PurchaseButton.OverrideListener(OnPurchaseBtnClick);
        ui.AnimBtn.onClick.AddListener(OnAnimBtnClick);
    }

    protected override void OnDestroy()
    {
        
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        RefreshUI();
    }

    private void RefreshUI()
    {
        RefreshDiamondCount();
        RefreshPurchaseBtn();
        RefreshCountDown();
        SetAnim();
    }

    private void RefreshDiamondCount()
    {
        var service = GameEntity.DataCtrl.SavingPot;
        var cfg = SavingPotCfgHelper.GetSavingPotCfg();
        var value = service.GetAccumulateDiamondCount();
        
        ui.BubbleDiamondCount.SetCurrencyCountText(cfg.PropCount, "");
        // This is the fraction of the cap: 300 of 1000 fills the bar to 0.3 and the label reads
        // 300/1000.
        ui.ProgressBar.SetValue(value * 1f / cfg.PropCount);
        ui.AccumulateCount.SetText($"{value}/{cfg.PropCount}");
        ui.DiamondMaxCount.SetCurrencyCountText(cfg.PropCount, "");
    }

    private void RefreshPurchaseBtn()
    {
        var service = GameEntity.DataCtrl.SavingPot;
        var cfg = SavingPotCfgHelper.GetSavingPotCfg();
        
        ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_savingpot));
        // Shown only when the pot is full and this round hasn't been bought yet.
        ui.PurchaseBtn_Image.gameObject.SetActive(service.IsDiamondFull() && !service.ThisRoundIsPurchase());
    }

    private void RefreshCountDown()
    {
        var remain = GameEntity.DataCtrl.SavingPot.GetSavingPotOpenDuration();
        var str = BaseEntity.LanguageCtrl.GetById("UISavingPotWindow_3");
        ui.CountDown.SetText($"{str}：<color=#85FF4F>{TimeFormatUtils.ToString(remain)}</color>");
    }

    private void SetAnim()
    {
        var isDiamondFull = GameEntity.DataCtrl.SavingPot.IsDiamondFull();
        // Reinitialising resets the skeleton before looped track 0 is set, replacing any running
        // click animation.
        ui.Anim.Initialize(true);
        ui.Anim.AnimationState.SetAnimation(0, isDiamondFull ? FullAnim : IdleAnim, true);
    }

    private void OnTipBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UISavingPotTipWindow>();
    }

    private void OnPurchaseBtnClick()
    {
        var service = GameEntity.DataCtrl.SavingPot;
        // Checked again at click time, so a purchase starts only when the count reaches the cap
        // and this round isn't bought.
        if (service.GetAccumulateDiamondCount() < SavingPotCfgHelper.GetSavingPotCfg().PropCount || service.ThisRoundIsPurchase())
        {
            return;
        }
        ui.PurchaseBtn_PurchaseButton.OnClickBtn();
    }

    private void OnAnimBtnClick()
    {
        ui.Anim.Initialize(true);
        ui.Anim.AnimationState.SetAnimation(0, ClickAnim, false);
        // Complete is subscribed on each tap and unsubscribed in the handler, so one tap returns
        // to the state animation once.
        ui.Anim.AnimationState.Complete += OnClickAnimComplete;
    }

    private void OnClickAnimComplete(TrackEntry trackEntry)
    {
        ui.Anim.AnimationState.Complete -= OnClickAnimComplete;
        SetAnim();
    }

    [EventBinding("Event_SavingPot_OpenDuration_Update")]
    private void OnDurationUpdate(BaseEventArgs args)
    {
        RefreshCountDown();
    }

    /// <summary>
    /// Accumulation and purchase success both change fullness or purchase state, so both refresh
    /// the count, the button and the animation.
    /// </summary>
    [EventBinding("Event_SavingPot_AccumulateDiamon_Update")]
    [EventBinding("Event_SavingPot_PurchaseSucc")]
    private void OnDiamondCountUpdate(BaseEventArgs args)
    {
        RefreshDiamondCount();
        RefreshPurchaseBtn();
        SetAnim();
    }

    [EventBinding("Event_SavingPot_Close")]
    private void OnSavingPotClose(BaseEventArgs args)
    {
        ToCloseWindow();
    }
}
