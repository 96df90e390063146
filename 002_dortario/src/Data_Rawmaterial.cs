/*
 * Reads one raw material row into an int id and four strings, taken in order from columns 0 to 4.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Rawmaterial
{
    public int RawmaterialId;
    public string Name;
    public string Desc;
    public string Icon;
    public string PrefabPath;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Rawmaterial(string[] dataStrs)
    {
        this.RawmaterialId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[1]);
        this.Desc = ConfigConvertExtend.ParseString(dataStrs[2]);
        this.Icon = ConfigConvertExtend.ParseString(dataStrs[3]);
        // Column 4 is the last one read, so the row needs five entries.
        this.PrefabPath = ConfigConvertExtend.ParseString(dataStrs[4]);
    }
}
