/*
 * Holds one three-column row that pairs a guide role ID with a face ID and the icon path for that
 * face.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Guide_Face
{
    public Int32 GuideRoleId;
    public Int32 FaceId;
    public String FaceIconPath;

    public Data_Guide_Face(string[] dataStrs)
    {
        GuideRoleId = ConfigConvertExtend.ParseInt(dataStrs[0]); //角色ID;
        FaceId = ConfigConvertExtend.ParseInt(dataStrs[1]);
        FaceIconPath = ConfigConvertExtend.ParseString(dataStrs[2]);
    }

}
