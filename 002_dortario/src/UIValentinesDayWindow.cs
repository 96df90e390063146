/*
 * Drives a three-tab Valentine's Day window: personal, global and invite. The bound view object
 * holds the three panels, and each tab's controller object is built the first time its tab is
 * picked, then kept until OnDestroy. SwitchTab is the main path. It stores the current tab,
 * refreshes the countdown and tab red dots, shows one panel, moves the selection marker, and
 * raises a tab-change event. Event handlers run only while the window is open. They refresh
 * whichever tab controllers already exist and re-evaluate the red dots.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using Object = UnityEngine.Object;

[UIWindowConfigBinding(245)]
public class UIValentinesDayWindow : UIWindow
{
    [UIViewBinding] private uiUIValentinesDayWindow ui;
    
    /// <summary>
    /// Lazily created tab controllers. Each stays null until its tab is first shown, which is why
    /// every caller uses null-conditional access.
    /// </summary>
    private UIValentinesDayPersonal uiUIValentinesDayPersonal;
    private UIValentinesDayGlobal   uiUIValentinesDayGlobal;
    private UIValentinesDayShare    uiUIValentinesDayShare;

    /// <summary>
    /// Read by UpdateCountdown to skip the invite tab, and sent as an int in the tab-change event.
    /// </summary>
    private UIValentinesDayTabEnum currentTabEnum;
    protected override async ETTask OnAwake()
    {
        ui.TipButton.AddListener(OnClickTipButton);
        ui.CloseButton.AddListener(ToCloseWindow);
        
        // Button clicks start SwitchTab without awaiting it, so a tab's first-time setup runs on
        // in the background after the click returns.
        ui.PersonalButton.AddListener(() => { SwitchTab(UIValentinesDayTabEnum.Personal).Coroutine(); });
        ui.GlobalButton.AddListener(() => { SwitchTab(UIValentinesDayTabEnum.Global).Coroutine(); ; });
        ui.ShareButton.AddListener(()  => { SwitchTab(UIValentinesDayTabEnum.Invite).Coroutine(); ; });

        // Awaited here, so OnAwake completes only after the personal tab controller has finished
        // its own Awake.
        await SwitchTab(UIValentinesDayTabEnum.Personal);
    }

  

    protected override void OnDestroy()
    {
        uiUIValentinesDayPersonal?.Destroy();
        uiUIValentinesDayGlobal?.Destroy();
        uiUIValentinesDayShare?.Destroy();
    }

    protected override async ETTask OnAfterHide()
    {
        // Points rose fly-animations at the main window's target. If MainWindow is not open, the
        // target passed is null.
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ValentinesDayRose,GameEntity.UICtrl.GetOpenWindow<MainWindow>()?.GetValentinesDayFlyTarget());
    }

    
    private async ETTask SwitchTab(UIValentinesDayTabEnum tabEnum)
    {
        currentTabEnum               = tabEnum;

        // Runs before the panels are switched. On a None or Close state it calls ToCloseWindow,
        // and the rest of SwitchTab still runs afterwards.
        UpdateCountdown();

        UpdateTabRedDot();
        switch (currentTabEnum)
        {
            case UIValentinesDayTabEnum.Personal:
                ui.uiUIValentinesDayPersonal.SetActive(true);
                ui.uiUIValentinesDayGlobal.SetActive(false);
                ui.uiUIValentinesDayShare.SetActive(false);
                // First visit only: the panel is already active, one frame passes, and then the
                // controller is built and awaited. Later visits reuse the stored instance.
                if (uiUIValentinesDayPersonal == null)
                {
                    await Awaiters.NextFrame;
                    uiUIValentinesDayPersonal = new UIValentinesDayPersonal();
                    await uiUIValentinesDayPersonal.Awake(ui.uiUIValentinesDayPersonal, this);
                }
                // The highlight takes the tab button's anchored X, and the selected label copies
                // that button's MyText, so it follows the button's text and position.
                ui.SelectedTab.rectTransform.SetAnchoredPosX(ui.PersonalButton.GetComponent<RectTransform>().anchoredPosition.x);
                ui.SelectedIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ValentinesDay/Icon_VDay_Personal_1.png", false);
                ui.SelectedText.SetText(ui.PersonalButton.GetComponentInChildren<MyText>().text);
                break;
            case UIValentinesDayTabEnum.Global:
                ui.uiUIValentinesDayPersonal.SetActive(false);
                ui.uiUIValentinesDayGlobal.SetActive(true);
                ui.uiUIValentinesDayShare.SetActive(false);
                if (uiUIValentinesDayGlobal == null)
                {
                    await Awaiters.NextFrame;
                    uiUIValentinesDayGlobal = new UIValentinesDayGlobal();
                    await uiUIValentinesDayGlobal.Awake(ui.uiUIValentinesDayGlobal, this);
                }
                ui.SelectedTab.rectTransform.SetAnchoredPosX(ui.GlobalButton.GetComponent<RectTransform>().anchoredPosition.x);
                ui.SelectedIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ValentinesDay/Icon_VDay_Global_1.png", false);
                ui.SelectedText.SetText(ui.GlobalButton.GetComponentInChildren<MyText>().text);
                break;
            case UIValentinesDayTabEnum.Invite:
                ui.uiUIValentinesDayPersonal.SetActive(false);
                ui.uiUIValentinesDayGlobal.SetActive(false);
                ui.uiUIValentinesDayShare.SetActive(true);
                if (uiUIValentinesDayShare == null)
                {
                    await Awaiters.NextFrame;
                    uiUIValentinesDayShare = new UIValentinesDayShare();
                    await uiUIValentinesDayShare.Awake(ui.uiUIValentinesDayShare, this);
                }
                ui.SelectedTab.rectTransform.SetAnchoredPosX(ui.ShareButton.GetComponent<RectTransform>().anchoredPosition.x);
                ui.SelectedIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ValentinesDay/Icon_VDay_Share_1.png", false);
                ui.SelectedText.SetText(ui.ShareButton.GetComponentInChildren<MyText>().text);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(tabEnum), tabEnum, null);
        }
        // Raised after the panel switch and any first-time setup. The payload is the tab's enum
        // value as an int.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ValentinesDay_TabChange", (int)currentTabEnum));
    }
    
    private void UpdateCountdown()
    {
        // On the invite tab the countdown text is left as it was; the state is not read and the
        // window is not closed from here.
        if(currentTabEnum == UIValentinesDayTabEnum.Invite)
            return;
        ValentinesDayState state = GameEntity.ValentinesDay.State;
        switch (state)
        {
            // While Open, counts down to KeepTimestamp. While Keep, counts down to EndTimestamp,
            // each with its own text id.
            case ValentinesDayState.Open:
                string timestamp1 = GameEntity.DateTimeServer.GetRemainingTimeString( GameEntity.ValentinesDay.KeepTimestamp);
                ui.CountDownText.SetTextID("Halloween_19",timestamp1);
                return;
            case ValentinesDayState.Keep:
                string timestamp2 = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ValentinesDay.EndTimestamp);
                ui.CountDownText.SetTextID("Halloween_20",timestamp2);
                return;
            case ValentinesDayState.None:
            case ValentinesDayState.Close:
            default:
                // Any state other than Open or Keep closes the window.
                ToCloseWindow();
                break;
        }
    }

    private void UpdateTabRedDot()
    {
        ui.PeresonalRedDot.SetActive( GameEntity.ValentinesDay.IsShowPersonalRewardRedDot());
        ui.GlobalRedDot.SetActive( GameEntity.ValentinesDay.IsShowGlobalRewardRedDot());
        ui.ShareRedDot.SetActive(GameEntity.ValentinesDay.IsShowInviteRewardRedDot());
    }

    private static void OnClickTipButton()
    {
        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(win =>
        {
            // Title id and a body text id formatted with the argument 10.
            win.InitView("SprintAct_10", GameEntity.LanguageCtrl.GetById("RoseGarden_4",10));
        });
    }

    #region Event
    [EventBinding("ValentinesDay_ActivityStateChange")]
    private void OnStateChange(BaseEventArgs args)
    {
        // Events can arrive while the window is hidden; these are ignored.
        if(!IsOpening)
            return;
        // Only Close shuts the window here. Other state changes are picked up on the next
        // countdown refresh.
        if (GameEntity.ValentinesDay.State == ValentinesDayState.Close)
        {
            ToCloseWindow();
        }
    }
    
    [EventBinding("ValentinesDay_CountdownChange")]
    private void OnValentinesDayCountDown(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;
            
        UpdateCountdown();
    }
    
    [EventBinding("ValentinesDay_PersonalRoseChanged")]
    [EventBinding("ValentinesDay_PersonalRewardGet")]
    private void OnValentinesDayPersonalRoseChanged(BaseEventArgs arg)
    {
        if(!IsOpening)
            return;
        
        uiUIValentinesDayPersonal?.UpdateView();
        UpdateTabRedDot();
    }

    [EventBinding("ValentinesDay_GlobalRoseChanged")]
    private void OnValentinesDayGlobalCandiesChanged(BaseEventArgs arg)
    {
        if(!IsOpening)
            return;
        uiUIValentinesDayGlobal?.UpdateView();
        UpdateTabRedDot();
    }
    
    [EventBinding("ValentinesDay_GlobalRewardGet")]
    private void OnValentinesDayTreeServerRewardGet(BaseEventArgs arg)
    {
        if(!IsOpening)
            return;
        uiUIValentinesDayGlobal?.UpdateView();
        UpdateTabRedDot();
    }
    
    [EventBinding("ValentinesDay_InviteCountChanged")]
    [EventBinding("ValentinesDay_InviteNewRewardGet")]
    [EventBinding("ValentinesDay_InviteAwardGet")]
    private void OnValentinesDayInviteCountChanged(BaseEventArgs arg)
    {
        if(!IsOpening)
            return;
        // UpdateView on the share controller is async and is started without being awaited, unlike
        // the personal and global refreshes.
        uiUIValentinesDayShare?.UpdateView().Coroutine();
        UpdateTabRedDot();
    }

    [EventBinding("Event_RedeemCode_Use")]
    private void OnRedeemCodeUse(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;
        // Reacts only to a one-int payload equal to 2, and then refreshes just the share tab's
        // redeem code info.
        if (arg is EventArgsOne<int> args)
        {
            if (args.param1 == 2)
            {
                uiUIValentinesDayShare?.UpdateRedeemCodeInfo().Coroutine();
            }
        }
    }
    #endregion
}
