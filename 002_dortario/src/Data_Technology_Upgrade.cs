/*
 * Turns one upgrade-table row into a level step for a technology buff, keyed by buff Id plus Lv,
 * with its effect value and coin cost.
 */
using Dortario.Framework;

//科技矩阵——科技升级
public class Data_Technology_Upgrade
{
    public TechnologyBuffEnum Id;//唯一ID
    public int Lv;//科技等级
    public float BuffEffectNum;//增益数值
    public double Cost;//花费金额
    public Data_Technology_Upgrade(string[] dataStrs)
    {
        Id = dataStrs[0].ParseEnum<TechnologyBuffEnum>();
        Lv = dataStrs[1].ParseInt();
        BuffEffectNum = dataStrs[2].ParseFloat();
        Cost = dataStrs[3].ParseDouble();
    }
}
