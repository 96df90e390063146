using Dortario;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// One possible slot machine outcome, linked to its machine through SlotMachineId.
/// </summary>
public class Data_SlotMachineReward
{
    /// <summary>
    /// ID
    /// </summary>
	public int Id;	

    /// <summary>
    /// 类型 1普通翻页 2砸蛋 3解锁翻牌
    /// </summary>
	public SlotMachineRewardType SlotMachineRewardType;	

    /// <summary>
    /// 奖励概率
    /// </summary>
	public int RewardRatio;	

    /// <summary>
    /// 老虎机ID
    /// </summary>
	public int SlotMachineId;	

    /// <summary>
    /// 道具ID
    /// </summary>
	public int PropId;	

    /// <summary>
    /// 道具数量
    /// </summary>
	public double PropCount;	

    /// <summary>
    /// 碎蛋ICON ID
    /// </summary>
	public int DesignId;	

	/// <summary>
	/// Needs seven columns in this order.
	/// </summary>
	public Data_SlotMachineReward(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);

        this.SlotMachineRewardType = ConfigConvertExtend.ParseEnum<SlotMachineRewardType>(dataStrs[1]);

        // Relative weight of this outcome among the rewards for the same machine.
        RewardRatio = ConfigConvertExtend.ParseInt(dataStrs[2]);

        SlotMachineId = ConfigConvertExtend.ParseInt(dataStrs[3]);

        PropId = ConfigConvertExtend.ParseInt(dataStrs[4]);

        // Count is a double so the table can hold amounts beyond the int range or fractional
        // amounts.
        PropCount = ConfigConvertExtend.ParseDouble(dataStrs[5]);

        // Refers to the ID of a Data_SlotMachine_Design row for the egg icon.
        DesignId = ConfigConvertExtend.ParseInt(dataStrs[6]);
    }
}
