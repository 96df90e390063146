/*
 * Reads one player role row of eight columns, holding two ids, an int array, an intro string, a
 * SkinQuality, a price and two more ids.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Player_Role
{
    public int Id;
    public int RoleId;
    public int[] HeroGet;
    public string SourceIntroduction;
    public SkinQuality Quality;
    public int Price;
    public int PiecePropId;
    public int AvatarId;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Role(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.RoleId = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.HeroGet = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        this.SourceIntroduction = ConfigConvertExtend.ParseString(dataStrs[3]);
        this.Quality = ConfigConvertExtend.ParseEnum<SkinQuality>(dataStrs[4]);
        this.Price = ConfigConvertExtend.ParseInt(dataStrs[5]);
        this.PiecePropId = ConfigConvertExtend.ParseInt(dataStrs[6]);
        // Stored as a plain int; nothing in this constructor checks that it matches any
        // Data_Player_Avatar Id.
        this.AvatarId = ConfigConvertExtend.ParseInt(dataStrs[7]);
    }
}
