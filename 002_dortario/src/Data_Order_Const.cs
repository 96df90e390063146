/*
 * Builds the shared order settings from a single row of string cells. It reads thirteen fixed
 * columns of counts, ranges, durations in minutes, multipliers and probabilities. Each value is
 * parsed as it stands and kept without range or consistency checks.
 */
using Dortario.Framework;

/// <summary>
/// 订单通用配置 config
/// Order_Const.xlsx
/// </summary>
public class Data_Order_Const
{
    public int Id;
    /// <summary>
    /// ProductNumRange and SingleProductMinuteIncomeRange are kept as parsed arrays. This class
    /// checks neither their length nor the order of their values.
    /// </summary>
    public int[] ProductNumRange;
    public float[] SingleProductMinuteIncomeRange;
    public float OrderAutoRefreshMinutes;
    public float VIPOrderRefreshProbability;
    public int OrderShowNeedFirstDeviceLv;
    public float OrderCDMinutes;
    public double OrderRefreshNeedDiamond;
    public float ADRewardMultiplier;
    public float OrderCustomerMaxWaitingMinutes;
    public float[] NormalOrderExistLvLimitProbabilitys;
    public float LvLimitOrderRewardMultiplier;
    /// <summary>
    /// Normal2SpecialOrderProbability is an int, while VIPOrderRefreshProbability and the
    /// level-limit probabilities are floats. Callers should not assume the two use the same scale.
    /// </summary>
    public int Normal2SpecialOrderProbability;
    public Data_Order_Const(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        ProductNumRange = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        SingleProductMinuteIncomeRange = ConfigConvertExtend.ParseFloatArray(dataStrs[2]);
        OrderAutoRefreshMinutes = ConfigConvertExtend.ParseFloat(dataStrs[3]);
        VIPOrderRefreshProbability = ConfigConvertExtend.ParseFloat(dataStrs[4]);
        OrderShowNeedFirstDeviceLv = ConfigConvertExtend.ParseInt(dataStrs[5]);
        OrderCDMinutes = ConfigConvertExtend.ParseFloat(dataStrs[6]);
        OrderRefreshNeedDiamond = ConfigConvertExtend.ParseDouble(dataStrs[7]);
        ADRewardMultiplier = ConfigConvertExtend.ParseFloat(dataStrs[8]);
        OrderCustomerMaxWaitingMinutes = ConfigConvertExtend.ParseFloat(dataStrs[9]);
        // NormalOrderExistLvLimitProbabilitys is parsed as a float array of whatever length the
        // cell yields.
        NormalOrderExistLvLimitProbabilitys = ConfigConvertExtend.ParseFloatArray(dataStrs[10]);
        LvLimitOrderRewardMultiplier = ConfigConvertExtend.ParseFloat(dataStrs[11]);
        Normal2SpecialOrderProbability = ConfigConvertExtend.ParseInt(dataStrs[12]);
    }
}
