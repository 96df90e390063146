/*
 * Prices an upgrade-type prop in diamonds. OnCreate picks a unit price, either the global
 * upgrade-prop price or the prop's first secondary parameter. CostDiamond multiplies that price by
 * the current count.
 */
using Dortario.Framework;

public class ActUpgradePropDetail : BasePropDetail
{
    private double price = 0;
    public double CostDiamond => price * m_count;

    protected override void OnCreate()
    {
        if (ActivityTerrainCfgHelper.IsActUpgradeProp(m_propID))
        {
            price = NormalCfgHelper.Data.UpgradePropDiamondPrice;
        }
        else
        {
            price = GamePropCfgHelper.GetPropParams2(m_propID)[0];
        }
    }
}
