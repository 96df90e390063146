/*
 * Turns one activity bundle table row into typed fields. Columns 0 through 14 map in order to the
 * id, pay tag, terrain, limits, group, trigger conditions, reward props, sale minutes, priority,
 * push type, pop-up flag and icons. The constructor reads every index up to 14, so a row with
 * fewer cells throws IndexOutOfRangeException.
 */
using Dortario.Framework;

public class Data_ActBundle_Bundle
{
    public int BundleId;
    public string PayTag;
    public int TerrainId;
    public int PurchaseLimit;
    public int GroupId;
    public int SuperValue;
    public int[][] TriggerCondition;
    public int[] PropIds;
    public double[] PropNums;
    public int SellingMinutes;
    public int Priority;
    public ActBundlePushEnum ActBundlePushEnum;
    public bool CanPopUp;
    public string IconPath;
    public string ManagerIcon;

    public Data_ActBundle_Bundle(string[] dataStrs)
    {
        this.BundleId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.PayTag = ConfigConvertExtend.ParseString(dataStrs[1]);
        this.TerrainId = ConfigConvertExtend.ParseInt(dataStrs[2]);
        this.PurchaseLimit = ConfigConvertExtend.ParseInt(dataStrs[3]);
        this.GroupId = ConfigConvertExtend.ParseInt(dataStrs[4]);
        this.SuperValue = ConfigConvertExtend.ParseInt(dataStrs[5]);
        // Column 6 becomes a jagged int array, and its layout is whatever
        // ConfigConvertExtend.ParseIntArray2D produces.
        this.TriggerCondition = ConfigConvertExtend.ParseIntArray2D(dataStrs[6]);
        // Ids parse as ints and amounts as doubles from separate columns 7 and 8, and this
        // constructor does not compare their lengths.
        this.PropIds = ConfigConvertExtend.ParseIntArray(dataStrs[7]);
        this.PropNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[8]);
        this.SellingMinutes = ConfigConvertExtend.ParseInt(dataStrs[9]);
        this.Priority = ConfigConvertExtend.ParseInt(dataStrs[10]);
        this.ActBundlePushEnum = ConfigConvertExtend.ParseEnum<ActBundlePushEnum>(dataStrs[11]);
        this.CanPopUp = ConfigConvertExtend.ParseBool(dataStrs[12]);
        this.IconPath = ConfigConvertExtend.ParseString(dataStrs[13]);
        this.ManagerIcon = ConfigConvertExtend.ParseString(dataStrs[14]);
    }
}
