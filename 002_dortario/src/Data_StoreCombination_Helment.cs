/*
 * Adds nested reward lists, equipment IDs with their levels, and a level range to a
 * StoreProductCfg product. These are parsed from columns 1 to 5 after the base constructor runs.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreCombination_Helment : StoreProductCfg
{

    /// <summary>
    /// A jagged array from ParseIntArray2D, matched in position by ParseDoubleArray2D below. The
    /// two shapes are parsed independently.
    /// </summary>
    public int[][] RewardsId;

    public double[][] RewardsCount;

    public int[] RewardEquipId;

    public int[] RewardEquipLv;

    public int[] LevelRange;

    public Data_StoreCombination_Helment(string[] dataStrs) : base(dataStrs)
    {
        RewardsId = ConfigConvertExtend.ParseIntArray2D(dataStrs[1]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray2D(dataStrs[2]);

        RewardEquipId = ConfigConvertExtend.ParseIntArray(dataStrs[3]);

        RewardEquipLv = ConfigConvertExtend.ParseIntArray(dataStrs[4]);

        LevelRange = ConfigConvertExtend.ParseIntArray(dataStrs[5]);

    }
}
