/*
 * Holds one growth pack row: id, terrain, unlock type and its double parameters, then reward ids
 * and reward amounts. These are read in order from columns 0 to 5, so a shorter row throws.
 */
using Dortario.Framework;

public class Data_ActGrowthPack
{
    public int ID;
    public int TerrainID;
    public GrowthPackUnlockType UnlockType;
    public double[] UnlockParams;
    public int[] RewardIds;
    public double[] RewardNums;


    public Data_ActGrowthPack(string[] dataStrs)
    {
        this.ID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.TerrainID = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.UnlockType = ConfigConvertExtend.ParseEnum<GrowthPackUnlockType>(dataStrs[2]);
        this.UnlockParams = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);
        this.RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
        this.RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[5]);
    }
}
