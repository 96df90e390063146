/*
 * Converts stored gear data into the GearInfo value type. GearInfo computes its income bonus from
 * config on first read and caches it in the instance.
 */
using System.Linq;
using Dortario.PB;

public static class GearDataExtend
{
    /// <summary>
    /// Affixes are copied into a new array, so the returned info does not share the stored list.
    /// </summary>
    public static GearInfo GetGearInfo(this GearData gearData)
    {
        return new GearInfo()
        {
            UniqueId = gearData.UniqueId,
            GearId = gearData.GearId,
            Lv = gearData.Lv,
            Quality = gearData.Quality,
            BuildFromPrintId = gearData.BuildFromPrintId,
            Affixes = gearData.Affixes.ToArray(),
        };
    }
}
public struct GearInfo
{
    public int UniqueId;
    public int GearId;
    public int Lv;
    public EquipQuality Quality;
    public AffixType[] Affixes;

    /// <summary>
    /// Lazily filled from config on the first read of IncomeAdditionPercent.
    /// </summary>
    private float _incomeAdditionPercent;
    private bool isIncomeAdditionPercentInit;

    // 建造此装备的图样uid
    public int BuildFromPrintId;

    public float IncomeAdditionPercent
    {
        get
        {
            // The cache is stored in whichever struct instance the getter runs on, so copies made
            // before the first read compute the value again.
            if (!isIncomeAdditionPercentInit)
            {
                InitIncomeAdditionPercent();
            }
            return _incomeAdditionPercent;
        }
    }

    public GearInfo(int gearId, int lv, EquipQuality quality, int buildFromPrintId, params AffixType[] affixes)
    {
        isIncomeAdditionPercentInit = false;
        _incomeAdditionPercent = 0;
        // Infos built with this constructor have UniqueId 0 until a stored gear supplies one.
        UniqueId = 0;
        GearId = gearId;
        Lv = lv;
        Quality = quality;
        BuildFromPrintId = buildFromPrintId;
        Affixes = affixes;
    }

    public override int GetHashCode()
    {
        // The hash uses only UniqueId, so all constructor-built infos, which have UniqueId 0, hash
        // the same.
        return UniqueId;
    }

    private void InitIncomeAdditionPercent()
    {
        isIncomeAdditionPercentInit = true;
        // Takes Item1 of the range that the config returns for this Quality and Lv.
        _incomeAdditionPercent = BlueprintCfgHelper.GetGearIncomeAdditionPercentRange(Quality, Lv).Item1;
    }
}
