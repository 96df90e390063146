using Dortario.Framework;
using Xunit;

[Collection("EngineLoop")]
public class AndroidSideTests
{
    public AndroidSideTests(StartedGame game) => Assert.True(game.Started);

    [Fact]
    public void RewardedAdLoadsShowsAndGrantsThroughTheAndroidSide()
    {
        // As the game's double-income item asks for its ad.
        void WatchForDoubleIncome() =>
            GameEntity.AdsCtrl.ShowReward(ETVideoType.doublein, new VideoCallBacks(GameEntity.ADReward.OpenOnlineRevenue));
        int watched = GameEntity.DataCtrl.AdData.AdsTimeTodayRealFinish;
        var doubleEnd = GameEntity.DataCtrl.ADReward.GetOnlineRevenueEndTime();
        StartedGame.Wait(1.5f);

        // Loaded, the ad plays for its seconds (past the game's minimum watch time) and then grants.
        Assert.True(GameEntity.AdsCtrl.IsReadyReward());
        WatchForDoubleIncome();
        Assert.True(GameEntity.AdsCtrl.IsADVideoPlaying);
        StartedGame.Wait(4);
        Assert.Equal(doubleEnd, GameEntity.DataCtrl.ADReward.GetOnlineRevenueEndTime());
        StartedGame.Wait(2.5f);
        Assert.False(GameEntity.AdsCtrl.IsADVideoPlaying);
        Assert.True(GameEntity.DataCtrl.ADReward.IsOpenningOnlineRevenue());
        Assert.True(GameEntity.DataCtrl.ADReward.GetOnlineRevenueEndTime() > doubleEnd);
        Assert.Equal(watched + 1, GameEntity.DataCtrl.AdData.AdsTimeTodayRealFinish);

        // The next ad is not loaded yet: nothing plays and nothing is granted.
        WatchForDoubleIncome();
        Assert.False(GameEntity.AdsCtrl.IsADVideoPlaying);
        StartedGame.Wait(0.5f);
        Assert.Equal(watched + 1, GameEntity.DataCtrl.AdData.AdsTimeTodayRealFinish);
    }
}
