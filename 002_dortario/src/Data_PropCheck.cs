/*
 * Maps a three-column row to a PropsIdEnum key in column 0 and two double values in columns 1 and
 * 2.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_PropCheck
{
    public PropsIdEnum id;
    public double DefaultVal;
    public double ChangeVal;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_PropCheck(string[] dataStrs)
    {
        this.id = ConfigConvertExtend.ParseEnum<PropsIdEnum>(dataStrs[0]);
        this.DefaultVal = ConfigConvertExtend.ParseDouble(dataStrs[1]);
        this.ChangeVal = ConfigConvertExtend.ParseDouble(dataStrs[2]);
    }
}
