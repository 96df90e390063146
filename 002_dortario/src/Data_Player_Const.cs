/*
 * Reads a single row of player constants: an Id in column 0 and four int arrays in columns 1 to 4.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Player_Const
{
    public int Id;
    public int[] DefaultUnlockAvatars;
    public int[] OptionalBSkinIdArray;
    public int[] OptionalASkinIdArray;
    public int[] OptionalSSkinIdArray;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Const(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.DefaultUnlockAvatars = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        // The B, A and S skin id arrays come from three separate columns, and their lengths are
        // independent of one another.
        this.OptionalBSkinIdArray = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        this.OptionalASkinIdArray = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        this.OptionalSSkinIdArray = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
    }
}
