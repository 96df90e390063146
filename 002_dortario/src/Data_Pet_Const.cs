/*
 * Reads one row of pet constants, five columns wide, into plain fields; nothing is validated or
 * derived beyond each column's parse.
 */
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;

public class Data_Pet_Const
{
    public int Id;
    public int GuaranteeNeedDrawCount;
    public EquipQuality GuaranteeQuality;
    public int GuaranteeLimitMinutes;
    public int[] FeedBoneNums;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_Const(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.GuaranteeNeedDrawCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.GuaranteeQuality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[2]);
        this.GuaranteeLimitMinutes = ConfigConvertExtend.ParseInt(dataStrs[3]);
        // Column 4 is the only array here, so its length comes entirely from the config cell.
        this.FeedBoneNums = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
    }
}
