/*
 * Expands a random prop pack into its contents at creation: the chest id is the prop's first
 * parameter, and each configured amount is multiplied by the pack count, so 2 in a pack of 3 gives
 * 6.
 */
using System.Linq;

/// <summary>
/// 随机道具包的详情
/// </summary>
public class PropChestPropDetail : BasePropDetail
{
    /// <summary>
    /// 宝箱Id
    /// </summary>
    public int ChestID { get; private set; }

    private BasePropDetail[] propDetails;

    protected override void OnCreate()
    {
        ChestID = GamePropCfgHelper.GetPropParams(PropID)[0];
        Data_PropBoxDetail cfg = GamePropCfgHelper.GetPropChestCfg(ChestID);

        double[] propNums = cfg.PropNums.Select(num => num * PropCount).ToArray();

        propDetails = BasePropDetail.Create(cfg.PropIds, propNums);
    }

    public BasePropDetail[] GetRewardProps() { return propDetails; }
}
