/*
 * Holds one three-column row linking a slot Id to a system, parsed as SystemIDEnum, and to a
 * device table ID.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Gear_DressedSlot
{
    public Int32 Id;
    public SystemIDEnum SystemID;
    public Int32 DeviceTableID;

    public Data_Gear_DressedSlot(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        SystemID = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[1]); //系统 装备.科技.符石;
        DeviceTableID = ConfigConvertExtend.ParseInt(dataStrs[2]);
    }

}
