/*
 * Shows a banner for the weekly-card privilege only while the weekly-card store sub-page is
 * enabled and that pack has not been bought, and its join button opens the privilege window.
 * Visibility is computed once on awake and computed again whenever a bound store system status
 * changes or a weekly-card subscription succeeds or lapses.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIPrivilegeBannerItem : UIElement
{
    // ====================== UI组件引用，统一用[UIViewBinding]标记 ======================
    [UIViewBinding] private uiUIPrivilegeBannerItem ui;

    #region 生命周期

    protected override async ETTask OnAwake()
    {
        this.ui.JoinBtn.AddListener(this.OnJoinBtnClick);

        this.SetBannerState();
    }

    protected override void OnDestroy()
    {
    }

    #endregion

    #region View

    private void SetBannerState()
    {
        // Both conditions must hold, so the banner hides if the sub-page is off or the pack is
        // already owned.
        bool active = StoreCfgHelper.IsStoreSubPageShow(StoreSubPageEnum.WeeklyCard) &&
                      !GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_weeklycard_2);
        this.ui.gameObject.SetActive(active);
    }

    #endregion

    #region Event

    private void OnJoinBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
    }

    [SystemStatusEventBinding(SystemIDEnum.Store)]
    [SystemStatusEventBinding(SystemIDEnum.StorePageSpecialOffer)]
    [SystemStatusEventBinding(SystemIDEnum.StoreSubPageClub)]
    [EventBinding("Event_Store_SubscriptionWeeklyCard_Succ")]
    [EventBinding("Event_Store_WeeklyCard_PastDue")]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        // Every bound event leads to the same check, so the handler ignores its arguments.
        this.SetBannerState();
    }

    #endregion
}
