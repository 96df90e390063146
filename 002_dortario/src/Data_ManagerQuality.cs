/*
 * Holds one two-column row tying a manager quality, parsed as EquipQuality, to a background image
 * path.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_ManagerQuality
{
    public EquipQuality managerQuality;
    public String directoryBgPath;

    public Data_ManagerQuality(string[] dataStrs)
    {
        managerQuality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[0]); //格式:级别DataStruct_Config_Quality;
        directoryBgPath = ConfigConvertExtend.ParseString(dataStrs[1]); //背景图路径DataStruct_Config_Drill;
    }
}
