/*
 * Holds display data for one TerrainUpgradeType value, a description plus main and sub icon paths,
 * matched to Data_TerrainUpgrade rows through the shared Type.
 */
using Dortario.Framework;

//地图考察，已废弃
public class Data_TerrainUpgradeType
{
    public TerrainUpgradeType Type;
    public string Desc;
    public string MainIconPath;
    public string SubIconPath;

    public Data_TerrainUpgradeType(string[] dataStrs)
    {
        Type = dataStrs[0].ParseEnum<TerrainUpgradeType>();
        Desc = dataStrs[1].ParseString();
        MainIconPath = dataStrs[2].ParseString();
        SubIconPath = dataStrs[3].ParseString();
    }
}
