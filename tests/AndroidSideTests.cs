using System.Threading;
using Dortario.Framework;
using UnityEngine;
using Xunit;

public class AndroidSideTests
{
    [Fact]
    public void RewardedAdLoadsShowsAndGrantsThroughTheAndroidSide()
    {
        // The part of the start the ad path needs: the entities, the native and ad controllers over the Android
        // side, a new save, and the rows of the two tables the double-income reward reads.
        if (BaseEntity.EventCtrl == null) new GameObject("BaseEntity").AddComponent<BaseEntity>();
        new GameObject("GameEntity").AddComponent<GameEntity>();
        GameEntity.TimeRateCtrl.InitCtrl();
        GameEntity.BridgeCtrl.InitCtrl();
        GameEntity.NativeCtrl.InitCtrl();
        GameEntity.AdsCtrl.InitCtrl();
        GameEntity.DataCtrl.InitCtrl();
        GameEntity.DataCtrl.SetDatas(GameEntity.DataCtrl.CreatePlayerData());
        GameEntity.PluginCheck.InitCtrl();
        AdsCfgHelper.Init(new[] { new Data_Ads_Const("1 90,150 200 90 5 5 5 5 0.5 20,25 900 2 7200 1 1 600".Split(' ')) },
            new Data_Ads[0], new Data_AdsLimit[0], new Data_Ads_UpgradeProp[0], new Data_Ads_Buy[0]);
        TechnologyCfgHelper.Init(new Data_TechnologyBuff[0], new[] { new Data_Technology_Upgrade(new[] { "5", "0", "1", "0" }) });
        void WatchForDoubleIncome() =>
            GameEntity.AdsCtrl.ShowReward(ETVideoType.doublein, new VideoCallBacks(GameEntity.ADReward.OpenOnlineRevenue));
        void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.25f) { EngineLoop.Step(0.25f); Thread.Sleep(250); }
        }

        // Nothing loaded yet (the Android side loads its first ad a second after the start): no ad plays, nothing is granted.
        WatchForDoubleIncome();
        Assert.False(GameEntity.AdsCtrl.IsADVideoPlaying);
        Run(1.25f);
        Assert.False(GameEntity.DataCtrl.ADReward.IsOpenningOnlineRevenue());

        // Loaded, the ad plays for its seconds (past the game's minimum watch time) and then grants.
        Assert.True(GameEntity.AdsCtrl.IsReadyReward());
        WatchForDoubleIncome();
        Assert.True(GameEntity.AdsCtrl.IsADVideoPlaying);
        Run(4);
        Assert.False(GameEntity.DataCtrl.ADReward.IsOpenningOnlineRevenue());
        Run(2.5f);
        Assert.False(GameEntity.AdsCtrl.IsADVideoPlaying);
        Assert.True(GameEntity.DataCtrl.ADReward.IsOpenningOnlineRevenue());
        Assert.Equal(1, GameEntity.DataCtrl.AdData.AdsTimeTodayRealFinish);
    }
}
