using Dortario;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// A time-limited discount for one slot machine, started when its trigger conditions are met.
/// </summary>
public class Data_SlotMachine_Discount
{
    /// <summary>
    /// ID
    /// </summary>
	public int Id;	

    /// <summary>
    /// 老虎机ID
    /// </summary>
	public int SlotMachineId;	

    /// <summary>
    /// 品阶要求
    /// </summary>
	public int[][] TriggerCondition;	

    /// <summary>
    /// 持续时间 单位秒
    /// </summary>
	public int During;	

    /// <summary>
    /// 折扣价格
    /// </summary>
	public int[] CostPropNums;	

    /// <summary>
    /// 折扣数值 打85折：85
    /// </summary>
	public string DiscountValue;	

	/// <summary>
	/// Needs six columns in this order.
	/// </summary>
	public Data_SlotMachine_Discount(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);

        SlotMachineId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        TriggerCondition = ConfigConvertExtend.ParseIntArray2D(dataStrs[2]);

        // Duration in seconds.
        During = ConfigConvertExtend.ParseInt(dataStrs[3]);

        CostPropNums = ConfigConvertExtend.ParseIntArray(dataStrs[4]);

        // Kept as a string, not a number; for example 85 means a 15% discount.
        DiscountValue = ConfigConvertExtend.ParseString(dataStrs[5]);
    }
}
