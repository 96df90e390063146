/*
 * Builds one lottery total-count reward entry from a row of string cells. Each field comes from a
 * fixed column index.
 */
using Dortario.Framework;

/// <summary>
/// 春节转盘 - 总共抽奖次数要求奖励 config
/// NewYear_LotteryTotal.xlsx
/// </summary>
public class Data_NewYearLotteryTotalItem
{
    public int Id;
    public int TotalCount;
    public int RewardId;
    public int RewardNumber;

    public Data_NewYearLotteryTotalItem(string[] dataStrs)
    {
        // Columns 0 to 3 are read by index. A row with fewer than four cells throws
        // IndexOutOfRangeException, and no object is produced.
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        TotalCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardId = ConfigConvertExtend.ParseInt(dataStrs[2]);
        RewardNumber = ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
