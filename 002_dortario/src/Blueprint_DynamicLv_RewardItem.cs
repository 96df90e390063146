/*
 * Blueprint reward whose print comes from PropId and whose level is looked up from the config id
 * in the first param, building a fresh PrintInfo on every access.
 */
using Dortario.PB;

/// <summary>
/// 等级会随着管理员等级变化
/// </summary>
public class Blueprint_DynamicLv_RewardItem : BlueprintRewardItem
{
    private int printId;
    private int configId;
    
    protected override void OnCreate()
    {
        printId = this.PropId;
        configId = Params[0];
    }

    protected override PrintInfo GetPrintInfo()
    {
        return new PrintInfo(printId, RewardCfgHelper.GetBlueprintLvByConfigId(configId), BlueprintCfgHelper.GetPrintQuality(printId, true));
    }
}
