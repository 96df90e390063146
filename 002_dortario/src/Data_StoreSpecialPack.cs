/*
 * Special store pack on top of StoreProductCfg with two reward sets, an immediate one and an
 * everyday one. Each set is an ID list with a double count list. It also holds a value ratio, two
 * color strings, a tip title and two banner paths.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreSpecialPack : StoreProductCfg
{
    public int[] ImmediatelyGetRewardsId;

    public double[] ImmediatelyGetRewardsCount;

    public int[] EverydayRewardsId;

    public double[] EverydayRewardsCount;

    public int ValueRatio;

    public string Color;

    public string TitleOutlineColor;

    public string TipTitle;

    public string BannerPath;

    public string TipBannerPath;


    /// <summary>
    /// Columns 1 to 10 map onto the fields in order. The color values stay raw strings here and are
    /// not converted to Color32 the way Data_Skin_Quality does.
    /// </summary>
    public Data_StoreSpecialPack(string[] dataStrs) : base(dataStrs)
    {
        ImmediatelyGetRewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        ImmediatelyGetRewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);

        EverydayRewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[3]);

        EverydayRewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);

        ValueRatio = ConfigConvertExtend.ParseInt(dataStrs[5]);

        Color = ConfigConvertExtend.ParseString(dataStrs[6]);

        TitleOutlineColor = ConfigConvertExtend.ParseString(dataStrs[7]);

        TipTitle = ConfigConvertExtend.ParseString(dataStrs[8]);

        BannerPath = ConfigConvertExtend.ParseString(dataStrs[9]);

        TipBannerPath = ConfigConvertExtend.ParseString(dataStrs[10]);
    }
}
