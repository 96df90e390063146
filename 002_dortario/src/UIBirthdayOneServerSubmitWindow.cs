/*
 * Runs the birthday-event submit window, which switches among three sub-panels (personal rewards,
 * global rewards, sign-in) under one shared tab bar. Each sub-panel controller is created the
 * first time its tab is chosen, one frame after its view object is activated, and is then reused.
 * Later shows refresh only the controllers that already exist. SwitchTab also refreshes the
 * countdown text and the tab and token-shop red dots, moves the selection highlight, and
 * broadcasts the chosen tab as an event. Named event handlers keep all of this current while the
 * window is open, and close the window once the event state becomes Close.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBirthdayOneServerSubmitWindow)]
/// <summary>
/// 生日服 提交活动窗口
/// </summary>
public class UIBirthdayOneServerSubmitWindow : UIWindow
{
    /// <summary>
    /// View holder that supplies every button, text, red dot and sub-panel root object used below.
    /// </summary>
    [UIViewBinding] private uiUIBirthdayOneServerSubmitWindow ui;

    /// <summary>
    /// 个人奖励界面
    /// </summary>
    private UIBirthdayOnePersonal uiUIBirthdayOnePersonal;

    /// <summary>
    /// 全服奖励界面
    /// </summary>
    private UIBirthdayOneGlobal uiUIBirthdayOneGlobal;

    /// <summary>
    /// 签到界面
    /// </summary>
    private UIBirthdayOneSignIn uiUIBirthdayOneSignIn;


    /// <summary>
    /// 当前选中的标签 
    /// </summary>
    private UIBirthdayOneSubmitTabEnum currentTabEnum;

    /// <summary>
    /// All buttons are wired before the first SwitchTab is awaited, so the Personal tab is built
    /// and selected by the time awaking finishes. The tab buttons start SwitchTab without awaiting
    /// it.
    /// </summary>
    protected override async ETTask OnAwake()
    {
   
        ui.TipButton.AddListener(OnClickTipButton);
        ui.CloseButton.AddListener(ToCloseWindow);

        ui.PersonalButton.AddListener(() => SwitchTab(UIBirthdayOneSubmitTabEnum.Personal).Coroutine());
        ui.GlobalButton.AddListener(() => SwitchTab(UIBirthdayOneSubmitTabEnum.Global).Coroutine());
        ui.SignInButton.AddListener(() => SwitchTab(UIBirthdayOneSubmitTabEnum.SignIn).Coroutine());
        ui.btnTokenShop.AddListener(() => { GameEntity.UICtrl.OpenWindow<UIBirthdayOneTokenShopWindow>(); });
        
        await SwitchTab(UIBirthdayOneSubmitTabEnum.Personal);
    }

    /// <summary>
    /// A controller is non-null only if SwitchTab created it, hence the null-conditional calls.
    /// </summary>
    protected override void OnDestroy()
    {
        uiUIBirthdayOnePersonal?.Destroy();
        uiUIBirthdayOneGlobal?.Destroy();
        uiUIBirthdayOneSignIn?.Destroy();
    }

    /// <summary>
    /// Tabs never visited still have null controllers and are skipped. The sign-in panel uses
    /// InitView, which rebuilds its whole view through RefreshUI.
    /// </summary>
    protected override async ETTask OnBeforeShow(object[] args)
    {
        uiUIBirthdayOnePersonal?.UpdateView();
        uiUIBirthdayOneGlobal?.UpdateView();
        uiUIBirthdayOneSignIn?.InitView();
    }

    /// <summary>
    /// If MainWindow is not open, a null target is passed to the fly animation.
    /// </summary>
    protected override async ETTask OnAfterHide()
    {
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.BirthdayOneSubmitToken,
            GameEntity.UICtrl.GetOpenWindow<MainWindow>()?.GetBirthdayOneSubmitFlyTarget());
    }

    /// <summary>
    /// 切换分页
    /// </summary>
    /// <param name="tabEnum"></param>
    private async ETTask SwitchTab(UIBirthdayOneSubmitTabEnum tabEnum)
    {
        // This must be assigned first, because UpdateCountdown reads it to skip the sign-in tab.
        currentTabEnum = tabEnum;

        UpdateCountdown();
        UpdateTabRedDot();
        UpdateTokenShopReddot();

        // Moves the highlight bar to the button's anchored x, swaps the highlight icon and copies
        // the label from the button's MyText child.
        void setSelectItem(Transform parent, string iconPath)
        {
            RectTransformExtension.SetAnchoredPosX(ui.SelectedTab.rectTransform, parent.GetComponent<RectTransform>().anchoredPosition.x);
            ImageExtention.SetSpritePath(ui.SelectedIcon, iconPath);
            ui.SelectedText.SetText(parent.GetComponentInChildren<MyText>().text);
        }

        switch (this.currentTabEnum)
        {
            case UIBirthdayOneSubmitTabEnum.Personal:
                ui.uiUIBirthdayOnePersonal.SetActive(true);
                ui.uiUIBirthdayOneGlobal.SetActive(false);
                ui.uiUIBirthdayOneSignIn.SetActive(false);
                // On the first visit, the view object is activated, one frame passes, then the
                // controller is created and awaited with that view and this window. A second click
                // on Personal skips creation and only re-highlights.
                if (this.uiUIBirthdayOnePersonal == null)
                {
                    await Awaiters.NextFrame;
                    this.uiUIBirthdayOnePersonal = new UIBirthdayOnePersonal();
                    await this.uiUIBirthdayOnePersonal.Awake(ui.uiUIBirthdayOnePersonal, this);
                }

                setSelectItem(ui.PersonalButton.transform, "Assets/GameMain/ArmyRes/UISpritesInAtlas/BirthdayOne/Icon_AnnivEvent_Personal_1.png");
                break;
            case UIBirthdayOneSubmitTabEnum.Global:
                ui.uiUIBirthdayOnePersonal.SetActive(false);
                ui.uiUIBirthdayOneGlobal.SetActive(true);
                ui.uiUIBirthdayOneSignIn.SetActive(false);
                if (this.uiUIBirthdayOneGlobal == null)
                {
                    await Awaiters.NextFrame;
                    this.uiUIBirthdayOneGlobal = new UIBirthdayOneGlobal();
                    await this.uiUIBirthdayOneGlobal.Awake(ui.uiUIBirthdayOneGlobal, this);
                }
                setSelectItem(ui.GlobalButton.transform, "Assets/GameMain/ArmyRes/UISpritesInAtlas/BirthdayOne/Icon_AnnivEvent_Global_1.png");
                break;
            case UIBirthdayOneSubmitTabEnum.SignIn:
                ui.uiUIBirthdayOnePersonal.SetActive(false);
                ui.uiUIBirthdayOneGlobal.SetActive(false);
                ui.uiUIBirthdayOneSignIn.SetActive(true);
                if (this.uiUIBirthdayOneSignIn == null)
                {
                    await Awaiters.NextFrame;
                    this.uiUIBirthdayOneSignIn = new UIBirthdayOneSignIn();
                    await this.uiUIBirthdayOneSignIn.Awake(ui.uiUIBirthdayOneSignIn, this);
                }
                // Unlike the other tabs, sign-in calls InitView on every switch, including right
                // after creation, so its days and countdown are rebuilt each time it is selected.
                this.uiUIBirthdayOneSignIn.InitView();
                setSelectItem(ui.SignInButton.transform, "Assets/GameMain/ArmyRes/UISpritesInAtlas/BirthdayOne/Icon_AnnivEvent_CheckIn_1.png");
                break;
            default:
                // Thrown for any value outside the three handled tabs.
                throw new ArgumentOutOfRangeException(nameof(tabEnum), tabEnum, null);
        }
        // Raised after the panel is ready, with the tab's integer value as the payload.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("BirthdayOne_SubmitTabChange", (int)currentTabEnum));
    }

    /// <summary>
    /// 更新倒数信息
    /// </summary>
    private void UpdateCountdown()
    {
        // The sign-in tab leaves the countdown text as it was.
        if (currentTabEnum == UIBirthdayOneSubmitTabEnum.SignIn) return;
        var state = GameEntity.BirthdayOne.State;
        switch (state)
        {
            // In Open, the text counts down to KeepTimestamp. In Keep, it counts down to
            // CloseTimestamp. Close or any other state closes the window, which can happen inside
            // SwitchTab, even during OnAwake.
            case BirthdayOneState.Open:
            {
                var dtStr = GameEntity.DateTimeServer.GetRemainingTimeString(
                    GameEntity.BirthdayOne.KeepTimestamp);
                ui.CountDownText.SetTextID("Halloween_19", dtStr);
                break;
            }
            case BirthdayOneState.Keep:
            {
                var dtStr = GameEntity.DateTimeServer.GetRemainingTimeString(
                    GameEntity.BirthdayOne.CloseTimestamp);
                ui.CountDownText.SetTextID("Halloween_20", dtStr);
                break;
            }
            case BirthdayOneState.Close:
            default:
                ToCloseWindow();
                break;
        }
    }

    /// <summary>
    /// 更新Tab红点
    /// </summary>
    private void UpdateTabRedDot()
    {
        // Each dot mirrors a query on GameEntity.BirthdayOne. The sign-in tab's dot is the
        // ShareRedDot field.
        ui.PeresonalRedDot.SetActive(GameEntity.BirthdayOne.IsShowPersonalRewardRedDot());
        ui.GlobalRedDot.SetActive(GameEntity.BirthdayOne.IsShowGlobalRewardRedDot());
        ui.ShareRedDot.SetActive(GameEntity.BirthdayOne.IsShowSignInReddot());
    }

    /// <summary>
    /// 更新代币商城红点
    /// </summary>
    private void UpdateTokenShopReddot()
    {
        ui.imgTokenShopReddot.SetActive(GameEntity.BirthdayOne.IsShowTokenPackRedDot());
    }

    /// <summary>
    /// 点击问号处理
    /// </summary>
    private static void OnClickTipButton()
    {
        // The title key is passed as it is, while the content is resolved through LanguageCtrl
        // before it is passed.
        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(win =>
        {
            var title = "SprintAct_10";
            var content = GameEntity.LanguageCtrl.GetById("BirthdayCake_4");
            win.InitView(title, content);
        });
    }


    #region 监听

    /// <summary>
    /// 活动状态更变
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("BirthdayOne_StateChanged")]
    private void OnStateChange(BaseEventArgs args)
    {
        // Every handler returns early while the window is not open. This one closes the window
        // only when the state is exactly Close.
        if (!IsOpening)
            return;
        if (GameEntity.BirthdayOne.State != BirthdayOneState.Close)
            return;
        ToCloseWindow();
    }


    /// <summary>
    /// 倒计时更新
    /// </summary>
    /// <param name="arg"></param>
    [EventBinding("BirthdayOne_CountDownChanged")]
    private void OnBirthdayOneCountDown(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;
        // UpdateCountdown may also close the window if the state has moved on.
        UpdateCountdown();
    }


    /// <summary>
    /// 个人玫瑰数量更新
    /// </summary>
    /// <param name="arg"></param>
    [EventBinding("BirthdayOne_PersonalRoseChanged")]
    [EventBinding("BirthdayOne_PersonalRewardGet")]
    private void OnBirthdayOnePersonalRoseChanged(BaseEventArgs arg)
    {
        // Both the rose-count and the reward-claim events refresh the personal panel, if it was
        // created, and all tab dots.
        if (!IsOpening)
            return;
        uiUIBirthdayOnePersonal?.UpdateView();
        UpdateTabRedDot();
    }


    /// <summary>
    /// 全服玫瑰数量更新
    /// </summary>
    /// <param name="arg"></param>
    [EventBinding("BirthdayOne_GlobalRoseChanged")]
    [EventBinding("BirthdayOne_GlobalRewardGet")]
    private void OnBirthdayOneGlobalCandiesChanged(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;
        uiUIBirthdayOneGlobal?.UpdateView();
        UpdateTabRedDot();
    }

    /// <summary>
    /// 购买代币礼包号成功
    /// </summary>
    /// <param name="arg"></param>
    [EventBinding("BirthdayOne_BuyTokenPackSuccess")]
    [EventBinding("BirthdayOne_SignInStatusChanged")]
    private void OnBuyTokenPackSuccess(BaseEventArgs arg)
    {
        // A token-pack purchase and a sign-in status change both refresh only the token-shop dot.
        // The sign-in panel listens to the sign-in status event itself.
        if (!IsOpening)
            return;

        UpdateTokenShopReddot();
    }
}
 #endregion
