/*
 * Parses a terrain-upgrade row: an upgrade Id tied to a terrain Id, its TerrainUpgradeType, a
 * name, two float parameters and a coin price.
 */
using Dortario.Framework;

//地图考察，已废弃
public class Data_TerrainUpgrade
{
    public int UpgradeId;
    public int TerrainId;
    public TerrainUpgradeType Type;
    public string Name;
    public float Params_1;
    public float Params_2;
    public double NeedCoin;

    /// <summary>
    /// Seven columns are read, indices 0 to 6, in field order.
    /// </summary>
    public Data_TerrainUpgrade(string[] dataStrs)
    {
        UpgradeId = dataStrs[0].ParseInt();
        TerrainId = dataStrs[1].ParseInt();
        Type = dataStrs[2].ParseEnum<TerrainUpgradeType>();
        Name= dataStrs[3].ParseString();
        Params_1 = dataStrs[4].ParseFloat();
        Params_2 = dataStrs[5].ParseFloat();
        NeedCoin = dataStrs[6].ParseDouble();
    }
}
