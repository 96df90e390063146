/*
 * Builds one battle-pass list entry from a row of string cells. It stores picture and window
 * paths, title and experience texts, and two int timing values.
 */
using Dortario.Framework;

/// <summary>
/// BP列表 config
/// Battle_PassList.xlsx
/// </summary>
public class Data_PassList
{
    public int id;
    public string picture;
    public string title;
    /// <summary>
    /// LastTime and CDTime are kept as raw parsed ints. This class assigns them no unit.
    /// </summary>
    public int LastTime;
    public string expIcon;
    public string expName;
    public string expDesc;
    public int CDTime;
    public string BuyVIPWinPic;
    public string EndWinPic;

    public Data_PassList(string[] dataStrs)
    {
        id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        picture = ConfigConvertExtend.ParseString(dataStrs[1]);
        title = ConfigConvertExtend.ParseString(dataStrs[2]);
        LastTime = ConfigConvertExtend.ParseInt(dataStrs[3]);
        expIcon = ConfigConvertExtend.ParseString(dataStrs[4]);
        expName = ConfigConvertExtend.ParseString(dataStrs[5]);
        expDesc = ConfigConvertExtend.ParseString(dataStrs[6]);
        CDTime = ConfigConvertExtend.ParseInt(dataStrs[7]);
        BuyVIPWinPic = ConfigConvertExtend.ParseString(dataStrs[8]);
        // EndWinPic is the last column at index 9, so each row needs ten cells.
        EndWinPic = ConfigConvertExtend.ParseString(dataStrs[9]);
    }

}
