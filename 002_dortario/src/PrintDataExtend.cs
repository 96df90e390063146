/*
 * Builds a PrintInfo from stored print data. When the stored quality is None, it falls back to the
 * quality configured for the blueprint.
 */
using Dortario.PB;

public static class PrintDataExtend
{
    public static PrintInfo GetPrintInfo(this PrintData printData)
    {
        var info = new PrintInfo()
        {
            UniqueId = printData.UniqueId,
            BlueprintId = printData.BlueprintId,
            Lv = printData.Lv,
            Quality = (EquipQuality)printData.Quality
        };
        // A stored quality of 0 comes back as EquipQuality.None when cast, so the configured
        // quality is used instead.
        if (info.Quality == EquipQuality.None)
        {
            info.Quality = BlueprintCfgHelper.GetPrintQuality(info.BlueprintId);
        }

        return info;
    }
}
