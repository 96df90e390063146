/*
 * Push-pack rule keyed by PayTag. It gives a pop-up limit and a countdown as integers, from
 * columns 1 and 2 of a three-column row.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StorePushPack
{

    public string PayTag;
   
    /// <summary>
    /// 弹出限制
    /// </summary>
    public int PopLimit;

    /// <summary>
    /// 倒计时
    /// </summary>
    public int CountDown;
    

    public Data_StorePushPack(string[] dataStrs)
    {
        PayTag = ConfigConvertExtend.ParseString(dataStrs[0]);

        PopLimit = ConfigConvertExtend.ParseInt(dataStrs[1]);

        CountDown = ConfigConvertExtend.ParseInt(dataStrs[2]);
    }
}
