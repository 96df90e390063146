using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using Xunit;

[Collection("EngineLoop")]
public class StoreAndSupervisorTests
{
    public StoreAndSupervisorTests(StartedGame game)
    {
        Assert.True(game.Started);
        // The store and the systems of this area open at device 1 level 5: raised as the upgrade button does.
        int lv = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, 1);
        if (lv >= 5) return;
        GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(GameEntity.Terrain.CurrentTerrainId, 1, 5 - lv);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", 1));
        StartedGame.Wait(0.5f);
    }

    static double Count(PropsIdEnum prop) => GameEntity.BackpackCtrl.GetPropsCount((int)prop);

    [Fact]
    public void StoreSellsForAnAdForDiamondsAndNotForCash()
    {
        Assert.True(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store));
        var store = GameEntity.DataCtrl.StoreData;

        // The free diamonds play their ad, then grant once.
        double diamonds = Count(PropsIdEnum.Diamond);
        StartedGame.Wait(1.5f);
        GameEntity.Store.Buy(StoreProductEnum.ws_diamond_free);
        StartedGame.Wait(9);
        Assert.Equal(diamonds + 10, Count(PropsIdEnum.Diamond));
        Assert.False(store.IsCanReceiveFreeProduct(StoreProductEnum.ws_diamond_free));

        // A diamond product spends its price and grants.
        double tickets = Count(PropsIdEnum.SkipADTicket);
        GameEntity.Store.Buy(StoreProductEnum.ws_consumable_1);
        Assert.Equal(diamonds - 10, Count(PropsIdEnum.Diamond));
        Assert.Equal(tickets + 1, Count(PropsIdEnum.SkipADTicket));

        // A cash product goes to billing, which answers unpaid: nothing granted, nothing paid, no receipt kept.
        GameEntity.Store.Buy(StoreProductEnum.ws_purchase_diamond_1);
        StartedGame.Wait(1.5f);
        Assert.Equal(diamonds - 10, Count(PropsIdEnum.Diamond));
        Assert.Equal(0d, store.GetTotalPayDollar());
        Assert.False(PlayerPrefs.HasKey(IAPPurchaseVerify.PurchaseVerifyKey));
        Assert.False(GameEntity.UICtrl.GetOpenWindow<UILoadingTipWindow>()?.IsOpening == true);

        // The free daily chest grants its chest once a day.
        Assert.False(store.TodayIsReceiveEverydayFreeChest);
        GameEntity.Store.ReceiveEverydayFreeChest();
        Assert.True(store.TodayIsReceiveEverydayFreeChest);
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow<UIOpenChestWindow>();
    }
}
