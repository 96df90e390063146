/*
 * Shows the sign-in entry once the system is unlocked, opens the sign-in window on tap, and lights
 * the red dot while today's sign-in is still pending.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainSignInItem : UIElement
{
    [UIViewBinding]
    private uiUIMainSignInItem ui = null;

    protected override async ETTask OnAwake()
    {
        ui.SignInBtn_Button.onClick.AddListener(OnSignInBtnClick);
        ui.gameObject.SetActive(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SignIn));
        RefreshRedDot();
    }

    protected override void OnDestroy()
    { }

    private void RefreshRedDot()
    {
        ui.RedDot.gameObject.SetActive(!GameEntity.DataCtrl.SignIn.TodayIsSignIn);
    }

    private void OnSignInBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UISignInWindow>();
    }

    [SystemStatusEventBinding(SystemIDEnum.SignIn)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        // Any sign-in status event shows the entry without re-checking the unlock, then resyncs
        // the dot.
        ui.gameObject.SetActive(true);
        RefreshRedDot();
    }
    
    [EventBinding(GameEventDefines.Event_SignInStatusChanged)]
    private void OnSignInStatusChange(BaseEventArgs args)
    {
        RefreshRedDot();
    }
}
