/*
 * Uses the same three-column layout as the attack skill row, but column 2 fills SkillHealRate.
 */
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;

public class Data_Pet_SkillHeal
{
    public int Id;
    public EquipQuality Quality;
    public double SkillHealRate;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_SkillHeal(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Quality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[1]);
        // Kept as a double, so a rate such as 0.5 stays fractional.
        this.SkillHealRate = ConfigConvertExtend.ParseDouble(dataStrs[2]);
    }
}
