/*
 * Routes global events to the order controller. The order system opening unlocks orders, a main
 * terrain change resets the cycle to CD, and a completed transaction retries a deferred NPC
 * creation.
 */
using Dortario.Framework;
using Dortario.PB;

public class OrderEventCenter : MonoEventBinder
{
    // 系统开启事件
    [SystemStatusEventBinding(SystemIDEnum.ProductOrder)]
    void OnSystemOpen(BaseEventArgs args)
    {
        GameEntity.Order.UnlockOrder();
    }

    [EventBinding("Event_MainTerrain_Change")]
    void OnMainTerrainChange(BaseEventArgs args)
    {
        GameEntity.Order.EnterNewTerrainResetState();
    }

    [EventBinding("Event_OnTransactionCompleted")]
    void OnOnTransactionCompleted(BaseEventArgs args)
    {
        // 只有主场景结算
        if(GameEntity.DataCtrl.TerrainData.IsInActivityScene || !GameEntity.Order.IsOrderAdventurerWaitToCreate)
            return;
        
        // 创建订单中的角色
        GameEntity.Order.TryCreateOrderAdventurer();
    }
}
