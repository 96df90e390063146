/// <summary>
/// Holds one combined gift pack row, read from columns 0 to 9. Reward ids and counts each parse
/// into jagged int arrays, the discount shown parses as an int array and pay tags parse as a string
/// array, all through ConfigConvertExtend. Name and main icon stay plain strings. A row shorter
/// than ten cells throws.
/// </summary>
public class Data_ActivityCombineGiftPack
{
    public int Id;
    public int ActivityId;
    public string Name;
    public int[][] RewardIds;
    public int[][] RewardCounts;
    public int Time;
    public int[] ShowDiscount;
    public int OpenId;
    public string[] PayTags;
    public string MainIconPath;

    public Data_ActivityCombineGiftPack(string[] dataStrs)
    {
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        ActivityId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        Name = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[2]);
        RewardIds = Dortario.Framework.ConfigConvertExtend.ParseIntArray2D(dataStrs[3]);
        RewardCounts = Dortario.Framework.ConfigConvertExtend.ParseIntArray2D(dataStrs[4]);
        Time = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[5]);
        ShowDiscount = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[6]);
        OpenId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[7]);
        PayTags = Dortario.Framework.ConfigConvertExtend.ParseStringArray(dataStrs[8]);
        MainIconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[9]);
    }
}
