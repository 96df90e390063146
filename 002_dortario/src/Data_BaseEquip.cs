using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 基础装备数据表
/// </summary>
public class Data_BaseEquip
{
    /// <summary>
    /// 基础装备ID
    /// </summary>
    public int BaseEquipId;
    /// <summary>
    /// 品质
    /// </summary>
    public EquipQuality Quality;
    /// <summary>
    /// 全局装备ID
    /// </summary>
    public int EquipId;

    /// <summary>
    /// Every base equipment row links its own id to a quality and to a global EquipId.
    /// </summary>
    public Data_BaseEquip(string[] dataStrs)
    {
        BaseEquipId = dataStrs[0].ParseInt();
        Quality = dataStrs[1].ParseEnum<EquipQuality>();
        EquipId = dataStrs[2].ParseInt();
    }
}
