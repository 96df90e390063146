/*
 * Builds one role definition from an eleven-column row: an int id, six strings in columns 1 to 6,
 * a BodyType enum in column 7 and three int ids in columns 8 to 10.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Role
{
    public int RoleId;
    public string Name;
    public string Desc;
    public string PicturePath;
    public string AvatarPath;
    public string Eye;
    /// <summary>
    /// 皮肤id,皮肤改变的都是材质球
    /// </summary>
    public string Skin;
    public BodyType BodyType;
    public int WeaponBase;
    public int SuitBase;
    public int HelmetBase;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Role(string[] dataStrs)
    {
        this.RoleId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[1]);
        this.Desc = ConfigConvertExtend.ParseString(dataStrs[2]);
        this.PicturePath = ConfigConvertExtend.ParseString(dataStrs[3]);
        this.AvatarPath = ConfigConvertExtend.ParseString(dataStrs[4]);
        this.Eye = ConfigConvertExtend.ParseString(dataStrs[5]);
        this.Skin = ConfigConvertExtend.ParseString(dataStrs[6]);
        // ParseEnum turns column 7 into a BodyType; the three base ids after it are plain ints.
        this.BodyType = ConfigConvertExtend.ParseEnum<BodyType>(dataStrs[7]);
        this.WeaponBase = ConfigConvertExtend.ParseInt(dataStrs[8]);
        this.SuitBase = ConfigConvertExtend.ParseInt(dataStrs[9]);
        // Index 10 is the last one read, so a role row needs eleven entries.
        this.HelmetBase = ConfigConvertExtend.ParseInt(dataStrs[10]);
    }
}
