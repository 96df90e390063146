/*
 * Shows the weekly-card subscription notice: three localized text blocks in a scroll view, plus
 * buttons that open external legal and subscription-management pages in the browser. The text is
 * built once on awake, with the store's local price in the top block and the immediate and daily
 * reward strings in the middle one. Each showing scrolls back to the top.
 */
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UIPrivilegeNoticeWindow)]
public class UIPrivilegeNoticeWindow : UIWindow
{
    [UIViewBinding] private uiUIPrivilegeNoticeWindow ui;

    #region 生命周期

    protected override async ETTask OnAwake()
    {
        this.ui.btnClose.onClick.AddListener(this.ToCloseWindow);
        this.ui.btnPrivacy.onClick.AddListener(this.OnClickPrivacy);
        this.ui.btnUseTerm.onClick.AddListener(this.OnClickUseTerm);
        this.ui.btnSubscriptionTerms.onClick.AddListener(this.OnClickSubscriptionTerms);
        this.ui.btnSubscriptionManagement.onClick.AddListener(this.OnSubscriptionManagement);

        // Only awake runs this, so the text keeps the price it had when the window was first
        // created.
        this.UpdateUI();
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // 1 is the top of a vertical ScrollRect, so reopening starts at the first paragraph.
        this.ui.ScrollRect.verticalNormalizedPosition = 1f;
    }

    #endregion

    #region UI

    private void UpdateUI()
    {
        string strPrice = GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_weeklycard_2);
        var txt1 = GameEntity.LanguageCtrl.GetById("UIPrivilegeNoticeWindow_1", strPrice);
        this.ui.txtTop.SetText(txt1);
        var sImmidiately = StoreCfgHelper.GetWeeklyCardImmediatelyRewardStr();
        var sDaily = StoreCfgHelper.GetWeeklyCardDailyRewardStr();
        var txt2 = GameEntity.LanguageCtrl.GetById("UIPrivilegeNoticeWindow_2", sImmidiately, sDaily);
        this.ui.txtMid.SetText(txt2);
        var txt3 = GameEntity.LanguageCtrl.GetById("UIPrivilegeNoticeWindow_3");
        this.ui.txtBottom.SetText(txt3);

        // Rebuilds the content layout now, so the scroll view measures the new text in this frame
        // and not after the next layout pass.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.ScrollRect.transform as UnityEngine.RectTransform);
    }

    #endregion

    #region 链接跳转

    /// <summary>
    /// Each link handler passes a fixed address to Application.OpenURL and does not check the
    /// result.
    /// </summary>
    private void OnClickPrivacy()
    {
        // 隐私政策
        UnityEngine.Application.OpenURL("https://legal.example/privacy-policy");
    }

    private void OnClickUseTerm()
    {
        // 使用条款
        UnityEngine.Application.OpenURL("https://legal.example/terms-of-use");
    }

    private void OnClickSubscriptionTerms()
    {
        // 订阅条款
        UnityEngine.Application.OpenURL("https://legal.example/subscription-terms");
    }

    private void OnSubscriptionManagement()
    {
        // 订阅管理
        UnityEngine.Application.OpenURL("https://play.google.com/store/account/subscriptions");
    }

    #endregion
}
