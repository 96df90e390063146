/*
 * Per-level experience gained from each chocolate box, with one value for each of four box types,
 * held in CandyCount1 through CandyCount4 from columns 1 to 4.
 */
using Dortario.Framework;

public class Data_ValentinesDayGrowthType
{
    public int Lv;
    public int CandyCount1;//该类型每盒巧克力增贈经驗值
    public int CandyCount2;//该类型每盒巧克力增贈经驗值
    public int CandyCount3;//该类型每盒巧克力增贈经驗值
    public int CandyCount4;//该类型每盒巧克力增贈经驗值

    public Data_ValentinesDayGrowthType(string[] dataStrs)
    {
        Lv = dataStrs[0].ParseInt();
        CandyCount1 = dataStrs[1].ParseInt();
        CandyCount2 = dataStrs[2].ParseInt();
        CandyCount3 = dataStrs[3].ParseInt();
        CandyCount4 = dataStrs[4].ParseInt();
    }
}
