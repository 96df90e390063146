/*
 * Binds named game events to arena reactions. A flag count change refreshes battle info, the
 * server day change refreshes the rank, a point change recomputes the milestone level, and a cash
 * store purchase sets the first-buy flag.
 */
using Dortario.Framework;
using Dortario.PB;

public class ArenaEventCenter : MonoEventBinder
{
    #region Season

    private void OnArenaSeasonUpdate(BaseEventArgs arg)
    {
    }

    private void OnArenaSeasonEnd(BaseEventArgs arg)
    {
    }

    #endregion
    
    [EventBinding("Event_ArenaFlagNumChanged")]
    private void OnArenaFlagNumChanged(BaseEventArgs args)
    {
        BattleCfgHelper.RefreshPlayerBattleInfo();
    }
    
    
    [EventBinding("DateTimeServer_Day_Change")]
    private void OnUTCZeroTime(BaseEventArgs args)
    {
        GameEntity.Arena.UTCZeroTimeRefreshRank();
    }

    [EventBinding("Event_Store_Buy_Success")]
    private void OnBuySuccess(BaseEventArgs args)
    {
        // Only events carrying a single string pay tag are handled. The tag maps to a product
        // whose price type decides whether the purchase counts, and the flag is set just once.
        if (args is EventArgsOne<string> argsOne)
        {
            var type = StoreCfgHelper.GetProductEnumByPaytag(argsOne.param1);
            var priceType = StoreCfgHelper.GetProductBaseCfg(type).PriceType;
            if (priceType == StorePriceEnum.Cash && !GameEntity.DataCtrl.Arena.FirstBuyIsCompelete)
            {
                GameEntity.DataCtrl.Arena.SetFirstBuyState(true);
            }
        }
    }
    
    [EventBinding("Event_ArenaPoints_Change")]
    private void OnArenaPointsChange(BaseEventArgs args)
    {
        GameEntity.Arena.CalculateArenaMilestoneLevel();
    }
}
