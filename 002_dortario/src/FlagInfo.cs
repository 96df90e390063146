/*
 * A value type that bundles a flag's id with its rank and level.
 */
using Dortario.PB;

/// <summary>
/// 旗帜信息
/// </summary>
public struct FlagInfo
{
    public int Id;
    public int Rank;
    public int Lv;

    public FlagInfo(int id,int rank,int lv)
    {
        Id = id;
        Rank = rank;
        Lv = lv;
    }
}
