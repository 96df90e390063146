/*
 * When the sign-in system's status changes, starts the next-day countdown and asks for the sign-in
 * window.
 */
using Dortario.Framework;
using Dortario.PB;

public class SignInEventCenter : MonoEventBinder
{
    [SystemStatusEventBinding(SystemIDEnum.SignIn)]
    private void CheckShowSingInWin(BaseEventArgs args)
    {
        GameEntity.SignInCtrl.CheckNextDayCountDownTimer();
        GameEntity.SignInCtrl.NeedShowSignInWin();
    }
}
