/*
 * Repeatable single-reward store item built on StoreProductCfg, read from columns 1 to 7. It holds
 * one reward ID with its double count, a value percent, a purchase limit, a flag for the special
 * value frame with that frame's color string, and an icon path.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreRepetition_Child : StoreProductCfg
{

    public int RewardsId;

    public double RewardsCount;

    public int ValuePercent;

    public int LimitCount;

    public bool IsUseSpecialValueFrame;

    public string SpecialValueFrameColor;

    public string IconPath;

    public Data_StoreRepetition_Child(string[] dataStrs) : base(dataStrs)
    {
        RewardsId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        RewardsCount = ConfigConvertExtend.ParseDouble(dataStrs[2]);

        ValuePercent = ConfigConvertExtend.ParseInt(dataStrs[3]);

        LimitCount = ConfigConvertExtend.ParseInt(dataStrs[4]);

        IsUseSpecialValueFrame = ConfigConvertExtend.ParseBool(dataStrs[5]);

        SpecialValueFrameColor = ConfigConvertExtend.ParseString(dataStrs[6]);

        IconPath = ConfigConvertExtend.ParseString(dataStrs[7]);
    }
}
