/*
 * Holds one manager upgrade row for a given level and manager ID. It carries a Double buff
 * multiplier and two Int32 counts, one for cards and one for props, used for the upgrade.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_ManagerUpgrade
{
    public Int32 Lv;
    public Int32 ManagerID;
    public Double BuffMultiplier;
    public Int32 CardNum2Upgrade;
    public Int32 PropNum2Upgrade;

    public Data_ManagerUpgrade(string[] dataStrs)
    {
        Lv = ConfigConvertExtend.ParseInt(dataStrs[0]); //格式:等级DataStruct_Config_Manager;
        ManagerID = ConfigConvertExtend.ParseInt(dataStrs[1]); //格式:管理人员DataStruct_Config_Manager;
        BuffMultiplier = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        CardNum2Upgrade = ConfigConvertExtend.ParseInt(dataStrs[3]); //格式:卡片DataStruct_Config_Property;
        PropNum2Upgrade = ConfigConvertExtend.ParseInt(dataStrs[4]); //格式:卡片DataStruct_Config_Property;
    }
}
