using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 怪物配置表
/// </summary>
public class Data_Battle_Boss
{
    /// <summary>
    /// BossId
    /// </summary>
    public int BossId;
    /// <summary>
    /// 怪物ID
    /// </summary>
    public int MonsterId;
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
    /// The stat columns follow the same order as Data_BaseEquip_Lv; BattleAttributeNums lines up
    /// with BattleAttributes by index.
    /// </summary>
    public Data_Battle_Boss(string[] dataStrs)
    {
        BossId = dataStrs[0].ParseInt();
        MonsterId = dataStrs[1].ParseInt();
        HP = dataStrs[2].ParseDouble();
        ATK = dataStrs[3].ParseDouble();
        SPEED = dataStrs[4].ParseDouble();
        BattleAttributes = dataStrs[5].ParseEnumArray<BattleAttributeEnum>();
        BattleAttributeNums = dataStrs[6].ParseDoubleArray();
    }
}
