/*
 * Wraps the persisted StatueData message and exposes its claimable diamond count with a change
 * event.
 */
using Dortario;
using Dortario.PB;

public class StatueDataService
{
    private StatueData data;
    public StatueDataService(StatueData data)
    {
        this.data = data;
    }

    /// <summary>
    /// 雕像可领取收益的钻石数量
    /// </summary>
    /// <returns></returns>
    public int CanGetDiamondCount
    {
        get => data.CanGetDiamondCount;
        set
        {
            // Only a real change writes the value and raises Statue_CanGetDiamondCountChange, so
            // setting the same value fires no event.
            if(data.CanGetDiamondCount != value)
            {
                data.CanGetDiamondCount = value;
                GameEntity.EventCtrl.TriggerEvent("Statue_CanGetDiamondCountChange");
            }
        }
    }
}
