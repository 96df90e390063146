/*
 * Extends the store product config with savings-pot capacity, coin count and level, all read from
 * the same row.
 */
using Dortario.Framework;

//节日储存罐实体
public class Data_ActSavingPot: StoreProductCfg
{
    //储存罐容量上限
    public double savingUplimit;
    //货币的个数
    public double CoinCount;
    //储存罐等级
    public int level;
    //构造方法
    public Data_ActSavingPot(string[] dataStrs) : base(dataStrs)
    {
        // Reading starts at column 1; column 0 is not parsed by this class.
        savingUplimit = dataStrs[1].ParseDouble();
        CoinCount = dataStrs[2].ParseDouble();
        level = dataStrs[3].ParseInt();
    }
}
