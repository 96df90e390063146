using System.Linq;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using Xunit;

[Collection("EngineLoop")]
public class StoreRepetitionOnSaleTests
{
    public StoreRepetitionOnSaleTests(StartedGame game)
    {
        Assert.True(game.Started);
        // The store's pages open at device 1 level 5: raised as the upgrade button does.
        int lv = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, 1);
        if (lv >= 5) return;
        GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(GameEntity.Terrain.CurrentTerrainId, 1, 5 - lv);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", 1));
        StartedGame.Wait(0.5f);
    }

    [Fact]
    public void ThePageOfDailyDealsIsWhereTheSeniorPropButtonLandsAndItsFreeTicketIsClaimedOnce()
    {
        StartedGame.Home();
        // The supervisors' tab, then its senior prop: the store opens on page 5, its daily and weekly packs at their prices.
        StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().transform.Find("#Bg/UIMainSupervisorItem#/Btn"));
        StartedGame.Wait(1);
        StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UISupervisorInventoryWindow>().transform.Find("#Props/SuperProp"));
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>()?.CurrSelectedPage == StorePageEnum.RepetitionOnSale, 5), string.Join(",", GameStart.OpenWindows()));
        var store = GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>();
        var content = store.transform.Find("PageItems/UIStoreRepetitionOnSalePageItem(Clone)/ProductScrollView/#Viewport/Content");
        string Prices() => string.Join(" ", store.gameObject.GetComponentsInChildren<uiUIRepetitionOnSaleProductItem>().Select(p => p.Price.text));
        Assert.True(GameStart.RunUntil(() => Prices() == "$0.99 $1.99 $4.99", 5), Prices());

        // The free ticket: one role ticket, then its countdown in place of the button.
        var ticket = content.Find("FreeRoleTicketItem/#Anim");
        double tickets = GameEntity.BackpackCtrl.GetPropsCount((int)PropsIdEnum.RoleTicket);
        StartedGame.Tap(ticket.Find("ReceiveFreeRoleTicketBtn"));
        Assert.True(GameStart.RunUntil(() => GameEntity.BackpackCtrl.GetPropsCount((int)PropsIdEnum.RoleTicket) == tickets + 1, 5));
        Assert.False(ticket.Find("ReceiveFreeRoleTicketBtn").gameObject.activeSelf);
        // A day's countdown: "23h 59m", or "1d" when the claim's stored second rounds the rest up to a whole day.
        Assert.Matches(@"^(23h|1d)", ticket.Find("ReceivedRoleTicket/CountDown").GetComponent<MyText>().text);
        StartedGame.Home();
    }
}
