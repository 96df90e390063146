/*
 * Maps a two-column row to a pet level number and its UpgradeNeedNum value; indexes 0 and 1 must
 * both exist.
 */
using Dortario.Framework;

public class Data_Pet_Lv
{
    public int Lv;
    public int UpgradeNeedNum;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_Lv(string[] dataStrs)
    {
        this.Lv = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.UpgradeNeedNum = ConfigConvertExtend.ParseInt(dataStrs[1]);
    }
}
