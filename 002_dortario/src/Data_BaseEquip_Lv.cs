using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 基础装备等级属性
/// </summary>
public class Data_BaseEquip_Lv
{
    /// <summary>
    /// 基础装备ID
    /// </summary>
    public int BaseEquipId;
    public int Lv;
    /// <summary>
    /// 生命
    /// </summary>
    public double HP;
    /// <summary>
    /// 攻击
    /// </summary>
    public double ATK;
    /// <summary>
    /// 速度
    /// </summary>
    public double SPEED;
    /// <summary>
    /// 战斗属性ID
    /// </summary>
    public BattleAttributeEnum[] BattleAttributes;
    /// <summary>
    /// 战斗属性的数值
    /// </summary>
    public double[] BattleAttributeNums;

    /// <summary>
    /// BattleAttributes and BattleAttributeNums are parallel arrays, so value i applies to
    /// attribute i.
    /// </summary>
    public Data_BaseEquip_Lv(string[] dataStrs)
    {
        BaseEquipId = dataStrs[0].ParseInt();
        Lv = dataStrs[1].ParseInt();
        HP = dataStrs[2].ParseDouble();
        ATK = dataStrs[3].ParseDouble();
        SPEED = dataStrs[4].ParseDouble();
        BattleAttributes = dataStrs[5].ParseEnumArray<BattleAttributeEnum>();
        BattleAttributeNums = dataStrs[6].ParseDoubleArray();
    }
}
