/// <summary>
/// Holds one activity pass row: the pass id from column 0, then a collection name and three image
/// paths from columns 1 to 4, each parsed as a string.
/// </summary>
public class Data_ActivityPass
{
    public int PassID;
    public string CollectionName;
    public string CollectionIconPath;
    public string CollectionPileIconPath;
    public string PassInfoPicPath;

    public Data_ActivityPass(string[] dataStrs)
    {
        PassID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        CollectionName = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        CollectionIconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[2]);
        CollectionPileIconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[3]);
        PassInfoPicPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[4]);
    }
}
