/*
 * Builds two static lookups keyed by id, one for gathering point configs and one for raw material
 * configs, and serves rows by id, returning the type's default for an unknown id or before Init
 * has run.
 */
using System.Collections.Generic;

public class GatheringPointCfgHelper
{
    private static readonly Dictionary<int, Data_GatheringPoint> m_GatheringPointCfgs =
        new Dictionary<int, Data_GatheringPoint>();
    private static readonly Dictionary<int, Data_Rawmaterial> m_DataRawmaterialCfgs =
        new Dictionary<int, Data_Rawmaterial>();

    /// <summary>
    /// Dictionary.Add throws on a duplicate id, and nothing here clears the maps, so calling Init
    /// twice with the same data throws at the first repeated id.
    /// </summary>
    public static void Init(Data_GatheringPoint[] gatheringPointsCfgs, Data_Rawmaterial[] rawmaterials)
    {
        foreach (var gatheringPointCfg in gatheringPointsCfgs)
        {
            m_GatheringPointCfgs.Add(gatheringPointCfg.GatheringPointId,gatheringPointCfg);
        }
        foreach (var rawmaterial in rawmaterials)
        {
            m_DataRawmaterialCfgs.Add(rawmaterial.RawmaterialId,rawmaterial);
        }
    }

    public static Data_GatheringPoint GetGatheringPointCfg(int gatheringPointId)
    {
        return m_GatheringPointCfgs.GetValueOrDefault(gatheringPointId);
    }
    
    public static Data_Rawmaterial GetRawmaterialCfg(int rawmaterialId)
    {
        return m_DataRawmaterialCfgs.GetValueOrDefault(rawmaterialId);
    }
}
