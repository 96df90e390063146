/*
 * Drives the weekly-card privilege window. It owns the immediate and daily reward sub-elements,
 * shows the local prices of the weekly and monthly products, and switches between purchase, claim
 * and already-claimed states. Showing the window plays the privilege music and the intro animation
 * and refreshes everything, and hiding it stops the music. Store events for subscription, claim
 * and expiry refresh only the buttons. A claim goes through the store, whose success event then
 * updates the buttons.
 */
using ET;
using DG.Tweening;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIPrivilegeWindow)]
public class UIPrivilegeWindow : UIWindow
{
    // ====================== UI组件引用，统一用[UIViewBinding]标记 ======================
    [UIViewBinding] private uiUIPrivilegeWindow ui;

    /// <summary>
    /// Created here, bound to their views in OnAwake and destroyed in OnDestroy.
    /// </summary>
    private UIPrivilegeRewardItem uiUIPrivilegeRewardItem = new();
    private UIPrivilegeEverydayRewardItem uiUIPrivilegeEverydayRewardItem = new();

    #region 生命周期

    protected override async ETTask OnAwake()
    {
        // Started without awaiting, so the window's own setup does not wait for the reward slots
        // to fill.
        this.uiUIPrivilegeRewardItem.Awake(this.ui.uiUIPrivilegeRewardItem).Coroutine();
        this.uiUIPrivilegeEverydayRewardItem.Awake(this.ui.uiUIPrivilegeEverydayRewardItem).Coroutine();

        this.ui.CloseBtn.onClick.AddListener(() => { this.ToCloseWindow(); });

        this.ui.ReceiveRewardBtn.onClick.AddListener(OnReceiveRewardBtnClick);
        this.ui.btnNotice.onClick.AddListener(OnNoticeBtnClick);

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        this.uiUIPrivilegeRewardItem.Destroy();
        this.uiUIPrivilegeEverydayRewardItem.Destroy();
    }

    /// <summary>
    /// This also calls RefreshUI, so the state is current every time the window shows, not only
    /// when it is first created.
    /// </summary>
    protected override async ETTask OnBeforeShow(object[] args = null)
    {
        GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.PrivilegeBGM, MainTabEnum.Terrain);

        RefreshUI();
    }

    protected override async ETTask OnBeforeHide()
    {
        // Pairs with the music started in OnBeforeShow, using the same tag and tab.
        GameEntity.AudioCtrl.StopBGMByTab(AutoPlayTag.PrivilegeBGM, MainTabEnum.Terrain);
    }
    #endregion

    #region View

    private void RefreshUI()
    {
        PlayAnim();
        RefreshPrice();
        RefreshButtonState();
    }

    private void PlayAnim()
    {
        ui.Anim.Play("role");
        ui.Anim.Play("start", 1);
    }

    private void RefreshPrice()
    {
        ui.CurrPrice7.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_weeklycard_2));
        ui.CurrPrice30.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_monthlycard_3));
    }

    /// <summary>
    /// Not subscribed: both purchase buttons show and claim is hidden. Subscribed but not claimed
    /// today: claim shows. Claimed today: the received mark shows and claim is hidden.
    /// </summary>
    private void RefreshButtonState()
    {
        var storeData = GameEntity.DataCtrl.StoreData;
        bool bSubscription = storeData.IsPurchaseSpecialPack(StoreProductEnum.ws_weeklycard_2);
        bool bReceived = storeData.TodayIsReceiveWeeklyCardReward;
        this.ui.SubscriptBtn7_Image.gameObject.SetActive(!bSubscription);
        this.ui.SubscriptBtn30_Image.gameObject.SetActive(!bSubscription);

        this.ui.ReceiveRewardBtn.gameObject.SetActive(bSubscription && !bReceived);
        this.ui.Received.gameObject.SetActive(bReceived);

        if (!bSubscription)
        {
            // The day labels are written only while the purchase buttons are visible.
            this.ui.day7.SetTextID("TimeD", 7);
            this.ui.day30.SetTextID("TimeD", 30);
        }
    }

    #endregion

    #region Event

    private void OnReceiveRewardBtnClick()
    {
        var storeData = GameEntity.DataCtrl.StoreData;
        bool bSubscription = storeData.IsSubscriptionWeeklyCard;
        bool bReceived = storeData.TodayIsReceiveWeeklyCardReward;
        // Store data is checked again at click time, so a click that arrives after today's claim
        // but before the buttons refresh sends nothing. The button position goes along with the
        // request.
        if (bSubscription && !bReceived)
        {
            GameEntity.Store.ReceiveWeeklyCardReward(this.ui.ReceiveRewardBtn.transform.position);
        }
    }

    private void OnNoticeBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIPrivilegeNoticeWindow>();
    }

    [EventBinding("Event_Store_SubscriptionWeeklyCard_Succ")]
    [EventBinding("Event_Store_WeeklyCard_ReceiveReward_Succ")]
    [EventBinding("Event_Store_WeeklyCard_PastDue")]
    private void OnSubcriptionSucc(BaseEventArgs args)
    {
        this.RefreshButtonState();
    }

    #endregion
}
