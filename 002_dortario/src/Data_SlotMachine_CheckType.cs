/*
 * Maps a two-column config row to a slot-machine check type and the number of parameters that this
 * check expects.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SlotMachine_CheckType
{
    /// <summary>
    /// 校验类型
    /// </summary>
	public SlotMachineCheckType CheckType;	

    /// <summary>
    /// 校验参数数量
    /// </summary>
	public int ParamCount;	

	public Data_SlotMachine_CheckType(string[] dataStrs)
    {
        this.CheckType = ConfigConvertExtend.ParseEnum<SlotMachineCheckType>(dataStrs[0]);

        ParamCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
    }
}
