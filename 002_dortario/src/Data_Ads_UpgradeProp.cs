/*
 * Maps one four-column row to a level's reward count, cumulative watch cap and skip cost, reading
 * the fixed indices 0 to 3.
 */
using Dortario.Framework;

//Ads_UpgradeProp实体
//Ads_UpgradeProp实体
public class Data_Ads_UpgradeProp
{
    //级数Id                     
    public int Lv;
    //当前级数奖励的数量                     
    public int CurRewardNum;
    //当前级数的累计观看上限                     
    public int CurLvUplimit;
    //当前级数跳过的钻石花费                     
    public int Cost2Skip;

    //构造
    public Data_Ads_UpgradeProp(string[] dataStrs) 
    {
        // All four columns are ints read by position, so the column order is the contract with the
        // table.
        Lv = dataStrs[0].ParseInt();
        CurRewardNum = dataStrs[1].ParseInt();
        CurLvUplimit = dataStrs[2].ParseInt();
        Cost2Skip = dataStrs[3].ParseInt();
    }
}
