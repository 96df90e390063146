/*
 * Builds one product record from four columns, parsing column 1 with ParseEnum into a single
 * ProcessingActionType value.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Product
{
    public int ProductId;
    /// <summary>
    /// Despite the plural name, this holds one enum value, not an array.
    /// </summary>
    public ProcessingActionType ProcessingActionTypes;
    public int ProcessingToolSpineConfigId;
    public int EquipId;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Product(string[] dataStrs)
    {
        this.ProductId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.ProcessingActionTypes = ConfigConvertExtend.ParseEnum<ProcessingActionType>(dataStrs[1]);
        this.ProcessingToolSpineConfigId = ConfigConvertExtend.ParseInt(dataStrs[2]);
        this.EquipId = ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
