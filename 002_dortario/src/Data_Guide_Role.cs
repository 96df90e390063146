/*
 * Holds one four-column guide role row: ID, name, an enum screen position, and a UI position
 * parsed from one cell into a Unity Vector2.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Guide_Role
{
    public Int32 GuideRoleId;
    public String Name;
    public GuideRolePos RolePos;
    public UnityEngine.Vector2 PosInUIGuide;

    public Data_Guide_Role(string[] dataStrs)
    {
        GuideRoleId = ConfigConvertExtend.ParseInt(dataStrs[0]); //格式: DataStruct_Guide_Role;
        Name = ConfigConvertExtend.ParseString(dataStrs[1]);
        RolePos = ConfigConvertExtend.ParseEnum<GuideRolePos>(dataStrs[2]); //格式: DataStruct_Guide_Role: 或引导人员位置;
        PosInUIGuide = ConfigConvertExtend.ParseVector2(dataStrs[3]); //格式: DataStruct_Guide_Role;
    }

}
