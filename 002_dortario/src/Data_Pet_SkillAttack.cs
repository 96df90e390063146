/*
 * Reads one pet attack skill row: an int Id, an EquipQuality and a double damage rate from columns
 * 0 to 2.
 */
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;

public class Data_Pet_SkillAttack
{
    public int Id;
    public EquipQuality Quality;
    public double SkillDamageRate;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_SkillAttack(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Quality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[1]);
        // Stored as read; no scaling is applied here.
        this.SkillDamageRate = ConfigConvertExtend.ParseDouble(dataStrs[2]);
    }
}
