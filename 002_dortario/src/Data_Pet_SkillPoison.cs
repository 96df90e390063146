/*
 * Mirrors the attack and heal skill rows: Id, EquipQuality, then column 2 as SkillPoisonRate.
 */
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;

/// <summary>
/// There is no base class; the constructor reads exactly indices 0, 1 and 2, so a row needs three
/// entries.
/// </summary>
public class Data_Pet_SkillPoison
{
    public int Id;
    public EquipQuality Quality;
    public double SkillPoisonRate;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_SkillPoison(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Quality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[1]);
        this.SkillPoisonRate = ConfigConvertExtend.ParseDouble(dataStrs[2]);
    }
}
