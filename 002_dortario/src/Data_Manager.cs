/*
 * Holds one manager definition read from a 24-column row. It covers identity and terrain, type and
 * quality, and text for the skill, features, function, name and description. It also has two
 * arrays of speech lines with delay and cooldown ranges, icon and avatar paths, and auto-level
 * data. A linked device and employee ID, a sort order, a side flag and two skill icon paths
 * complete the row.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Manager
{
    public Int32 managerID;
    public Int32 terrainID;
    public Int32 managerType;
    public EquipQuality managerQuality;
    public String skillName;
    public String managerFeatures;
    public String mangerFunction;
    public String managerName;
    public String managerDesc;
    public String[] idleSay;
    public String[] harvestSay;
    /// <summary>
    /// SayDelay and SayCoolDown are each parsed from a single cell into a Vector2, so one cell
    /// supplies both components.
    /// </summary>
    public UnityEngine.Vector2 SayDelay;
    public UnityEngine.Vector2 SayCoolDown;
    public String iconPath;
    public String AvatarPath;
    public String AvatarPath2;
    public Int32 autoLevel;
    /// <summary>
    /// autoCost is Double while autoLevel is Int32, so the cost can carry fractions or very large
    /// values that the level column cannot.
    /// </summary>
    public Double autoCost;
    public Int32 correspondDeviceID;
    public Int32 EmployeeId;
    public Int32 SortingOrder;
    public Boolean IsLeft;
    public String skillsIconPath;
    public String SkillMinorIconPath;

    /// <summary>
    /// Columns are taken strictly by position, 0 to 23. Inserting a column in the source table
    /// shifts every later field, and a row shorter than 24 entries throws.
    /// </summary>
    public Data_Manager(string[] dataStrs)
    {
        managerID = ConfigConvertExtend.ParseInt(dataStrs[0]); //管理人员ID;
        terrainID = ConfigConvertExtend.ParseInt(dataStrs[1]); //格式: DataStruct_Config_Drill: DataStruct_Config_Drill;
        managerType = ConfigConvertExtend.ParseInt(dataStrs[2]); //1普通，2限定;
        managerQuality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[3]); //格式:级别DataStruct_Config_Quality;
        skillName = ConfigConvertExtend.ParseString(dataStrs[4]);
        managerFeatures = ConfigConvertExtend.ParseString(dataStrs[5]); //格式: 管理人员模块;
        mangerFunction = ConfigConvertExtend.ParseString(dataStrs[6]); //格式: 管理人员模块;
        managerName = ConfigConvertExtend.ParseString(dataStrs[7]); //格式: 管理人员模块;
        managerDesc = ConfigConvertExtend.ParseString(dataStrs[8]); //格式: 管理人员模块;
        idleSay = ConfigConvertExtend.ParseStringArray(dataStrs[9]); //格式: DataStruct_Manager_SayItem;
        harvestSay = ConfigConvertExtend.ParseStringArray(dataStrs[10]); //格式: DataStruct_Manager_SayItem;
        SayDelay = ConfigConvertExtend.ParseVector2(dataStrs[11]); //格式: 管理人员模块;
        SayCoolDown = ConfigConvertExtend.ParseVector2(dataStrs[12]); //格式: 管理人员模块;
        iconPath = ConfigConvertExtend.ParseString(dataStrs[13]); //图标![1];
        AvatarPath = ConfigConvertExtend.ParseString(dataStrs[14]);
        AvatarPath2 = ConfigConvertExtend.ParseString(dataStrs[15]); //:[使用派遣界面图标];
        autoLevel = ConfigConvertExtend.ParseInt(dataStrs[16]);
        autoCost = ConfigConvertExtend.ParseDouble(dataStrs[17]);
        correspondDeviceID = ConfigConvertExtend.ParseInt(dataStrs[18]); //对应自动工人设备ID 例如阿尔比恩:302;
        EmployeeId = ConfigConvertExtend.ParseInt(dataStrs[19]);
        SortingOrder = ConfigConvertExtend.ParseInt(dataStrs[20]); //格式: 管理人员模块;
        IsLeft = ConfigConvertExtend.ParseBool(dataStrs[21]);
        skillsIconPath = ConfigConvertExtend.ParseString(dataStrs[22]); //比如炸药桶的雷管,需要区分描述技能的icon
        SkillMinorIconPath = ConfigConvertExtend.ParseString(dataStrs[23]);
    }
}
