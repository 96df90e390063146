/*
 * Account settings window. It shows archive info and picks the bind, unbind, logged-in and
 * delete-archive buttons from platform, bind state and region. OnAwake wires the buttons and
 * awaits setup of the archive item. OnBeforeShow refreshes both the item and the buttons. Binding
 * first runs the platform sign-in through Account.BindAccount and then sends a web bind request.
 * The result either opens archive selection or marks the account bound, grants the first-bind
 * reward and refreshes the buttons.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(87)]
public class UIAccountWindow : UIWindow
{
    [UIViewBinding]
    private uiUIAccountWindow ui;

    private AccountArchiveItem _accountArchiveItem = new AccountArchiveItem();
    protected override async ETTask OnAwake()
    {
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        // The archive item is set up from the child at this path. Find returns null when the path
        // is absent, and reading gameObject then throws.
        await _accountArchiveItem.Awake(transform.Find("#bg/#UIAccountArchiveItem#").gameObject, this);
        ui.btn_bindGoogle.onClick.AddListener(OnClickBindAccount);
        // Both bind buttons share one handler. The platform decides which button is visible and
        // which channel WebBindAccount sends.
        ui.btn_bindApple.onClick.AddListener(OnClickBindAccount);
        ui.btn_unbindGoogle_Button.onClick.AddListener(OnClickUnbindGoogle);
        ui.btn_deleteArchive_Button.onClick.AddListener(OnClickDeleteArchive);
        ui.btn_hasLogin.onClick.AddListener(OnClickHasLogin);
        ui.btnChangeName.AddListener(BtnChangeName);
        // Bind buttons are shown per platform only outside the T3 region; UpdateInfo later sets
        // them again from bind state, platform and region.
        bool isT3 = GameEntity.T3Region.IsT3;
        ui.btn_bindGoogle.SetActive(!isT3 && GameEntity.Platform.IsAndroid);
        ui.btn_bindApple.SetActive(!isT3 && GameEntity.Platform.IsIOS);
    }

    protected override void OnDestroy()
    {
    }
    
    protected override async ETTask OnBeforeShow(object[] args)
    {
        _accountArchiveItem.UpdateCurInfo();
        UpdateInfo();
    }

    /// <summary>
    /// Android and iOS follow the same rule. A bound account shows the logged-in and unbind
    /// buttons, and an unbound one shows the bind and delete buttons. The iOS tip also reads
    /// HasBindedGoogle.
    /// </summary>
    private void UpdateInfo()
    {
        bool isBindGoogle = GameEntity.Account.AccountInfo.BindGoogle;
        if (GameEntity.Platform.IsAndroid)
        {
            ui.btn_hasLogin.SetActive(isBindGoogle);
            ui.btn_bindGoogle.SetActive(!isBindGoogle && !GameEntity.T3Region.IsT3);
            // The bubble tip follows whether the first-bind reward was ever given, not the current
            // bind state, so it stays hidden after an unbind.
            ui.GoogleBubbleTip.SetActive(!GameEntity.DataCtrl.PlayerData.HasBindedGoogle);
            ui.btn_deleteArchive_Button.SetActive(!isBindGoogle);
            ui.btn_unbindGoogle_Button.SetActive(isBindGoogle);
        }
        else if (GameEntity.Platform.IsIOS)
        {
            ui.btn_hasLogin.SetActive(isBindGoogle);
            ui.btn_bindApple.SetActive(!isBindGoogle && !GameEntity.T3Region.IsT3);
            ui.AppleBubbleTip.SetActive(!GameEntity.DataCtrl.PlayerData.HasBindedGoogle);
            ui.btn_deleteArchive_Button.SetActive(!isBindGoogle);
            ui.btn_unbindGoogle_Button.SetActive(isBindGoogle);
        }
        else
        {
            // On any other platform no bind options appear and only delete-archive stays visible.
            ui.btn_hasLogin.SetActive(false);
            ui.btn_bindGoogle.SetActive(false);
            ui.GoogleBubbleTip.SetActive(false);
            ui.btn_bindApple.SetActive(false);
            ui.AppleBubbleTip.SetActive(false);
            ui.btn_deleteArchive_Button.SetActive(true);
            ui.btn_unbindGoogle_Button.SetActive(false);
        }
    }

    private void OnClickBindAccount()
    {
        // The callback hides the loading tip whether the sign-in succeeded or not.
        GameEntity.TipCtrl.TipLoading();
        GameEntity.Account.BindAccount(OnGetGoogleIdTokenSuccess);
    }

    private void OnGetGoogleIdTokenSuccess(bool bindSuccess)
    {
        GameEntity.TipCtrl.HideTipLoading();
        if (!bindSuccess)
        {
            return;
        }
        WebBindAccount().Coroutine();
    }

    private async ETTask WebBindAccount()
    {
        string deviceId = GameEntity.NativeCtrl.DeviceIdentifier;
        string token = GameEntity.Account.AccountIdToken;
        // Android sends 2; any other platform, including iOS, sends 3.
        int channel = GameEntity.Platform.IsAndroid ? 2 : 3;
        (bool isRequestSuccess, Dortario.PB.GoogleBindRes googleBindRes, WebErrorInfo webErrorInfo) = 
            await GameEntity.WebRequest.RequestGoogleBind(deviceId, token, channel);

        if (isRequestSuccess)
        {
            // When the response reports an existing bind, its data goes to UIArchiveSelectWindow
            // and none of the local bind state below is set.
            if (googleBindRes.Data.HasBind)
            {
                GameEntity.UICtrl.OpenWindow<UIArchiveSelectWindow>(new object[] { googleBindRes.Data });
            }
            else
            {
                // The reward window and the 10-diamond grant run only on the first successful
                // bind. HasBindedGoogle is set right after and is not cleared anywhere here,
                // including on unbind.
                if (!GameEntity.DataCtrl.PlayerData.HasBindedGoogle)
                {
                    GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
                    {
                        win.InitView(BaseRewardItem.CreateByRewardId(2, 10));
                    });
                    GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 10);
                    GameEntity.DataCtrl.PlayerData.HasBindedGoogle = true;
                    GameEntity.EventCtrl.TriggerEvent("Event_OnAccountStateChange");
                    if (GameEntity.Platform.IsAndroid)
                    {
                        ui.GoogleBubbleTip.SetActive(false);
                    }
                    else if(GameEntity.Platform.IsIOS)
                    {
                        ui.AppleBubbleTip.SetActive(false);
                    }
                }
                GameEntity.TipCtrl.Tip("Account_19", 600, 700, 1f, true);
                GameEntity.Account.SetGoogleBind(true);
                UpdateInfo();
            }
            // The window closes after any successful request, whether or not a bind already
            // existed. A failed request keeps it open and shows a tip.
            ToCloseWindow();
        }
        else
        {
            GameEntity.TipCtrl.Tip("Account_20", 600, 700, 1f, true);
        }
    }

    private void OnClickUnbindGoogle()
    {
        WebUnbindGoogle().Coroutine();
    }

    private async ETTask WebUnbindGoogle()
    {
        (bool isRequestSuccess, Dortario.PB.Res res, WebErrorInfo webErrorInfo) = await GameEntity.WebRequest.RequestGoogleUnbind();

        // A failed unbind request changes nothing and shows no tip.
        if (isRequestSuccess)
        {
            GameEntity.Account.SetGoogleBind(false);
            UpdateInfo();
        }
    }

    private void OnClickDeleteArchive()
    {
        GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("UISetting_20"), 
                                        GameEntity.LanguageCtrl.GetById("Account_3"), 
                                        GameEntity.LanguageCtrl.GetById("Common_3"),
                                        GameEntity.LanguageCtrl.GetById("Common_44"),
                                        () =>
        {
            // Only this first-button callback deletes the account; the second button has no
            // callback.
            GameEntity.Login.DeleteAccount().Coroutine();
        },null, UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green);     
    }

    private void OnClickHasLogin()
    {
        GameEntity.TipCtrl.Tip("Tips_24", 600, 700, 1f, true);
    }
    
    private void BtnChangeName()
    {
        GameEntity.UICtrl.OpenWindow<UIChangeNameWindow>();
    }
}
