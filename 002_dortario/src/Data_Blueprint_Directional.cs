/*
 * A blueprint linked to one gear id and a set of affix types, both read from columns 3 and 4 after
 * Data_Blueprint's constructor has run on the same array.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 定向蓝图
/// </summary>
public class Data_Blueprint_Directional : Data_Blueprint
{
    public int GearId;
    public AffixType[] AffixArray;

    public Data_Blueprint_Directional(string[] dataStrs):base(dataStrs)
    {
        GearId = dataStrs[3].ParseInt();
        AffixArray = dataStrs[4].ParseEnumArray<AffixType>();
    }
}
