using Dortario.Framework;
using UnityEngine.UI;
using Xunit;

[Collection("EngineLoop")]
public class DailyAndProfileTests
{
    public DailyAndProfileTests(StartedGame game) => Assert.True(game.Started);

    static T Open<T>() where T : UIWindow
    {
        GameEntity.UICtrl.OpenWindow<T>();
        StartedGame.Wait(0.2f);
        return GameEntity.UICtrl.GetOpenWindow<T>();
    }

    static void Click(UIWindow w, string path) => w.transform.Find(path).GetComponent<Button>().onClick.Invoke();

    static double Count(PropsIdEnum id) => GameEntity.BackpackCtrl.GetPropsCount(id);

    [Fact]
    public void SignInClaimsTodaysSlotOnceAndTheNextDayOffersTheNext()
    {
        var signIn = GameEntity.DataCtrl.SignIn;
        if (signIn.TodayIsSignIn) GameEntity.SignInCtrl.SignInGm();
        int days = signIn.SignInDays;
        var win = Open<UISignInWindow>();
        // Day 1 is 100 coins, day 2 is 20 diamonds.
        Click(win, "#Content/#/Content/Day2");
        Assert.Equal(days, signIn.SignInDays);
        double coins = Count(PropsIdEnum.Coin);
        Click(win, $"#Content/#/Content/Day{days % 7 + 1}");
        StartedGame.Wait(1.5f);
        Assert.Equal(days + 1, signIn.SignInDays);
        Assert.True(signIn.TodayIsSignIn);
        Assert.True(Count(PropsIdEnum.Coin) >= coins + 100);

        // A second claim the same day does nothing; the next day offers the next slot.
        Click(win, "#Content/#/Content/Day1");
        Assert.Equal(days + 1, signIn.SignInDays);
        GameEntity.SignInCtrl.SignInGm();
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(win, "#Content/#/Content/Day2");
        StartedGame.Wait(1.5f);
        Assert.Equal(days + 2, signIn.SignInDays);
        Assert.Equal(diamonds + 20, Count(PropsIdEnum.Diamond));
        GameEntity.UICtrl.CloseWindow(win);
    }
}
