/*
 * Holds one unlock type row: the enum from column 0, its parameter count from column 1 and a
 * description from column 2.
 */
using Dortario.Framework;

public class Data_ActGrowthPackUnlockType
{
    public GrowthPackUnlockType UnlockType;
    public int ParamCount;
    public string Desc;

    public Data_ActGrowthPackUnlockType(string[] dataStrs)
    {
        this.UnlockType = ConfigConvertExtend.ParseEnum<GrowthPackUnlockType>(dataStrs[0]);
        this.ParamCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.Desc = ConfigConvertExtend.ParseString(dataStrs[2]);
    }
}
