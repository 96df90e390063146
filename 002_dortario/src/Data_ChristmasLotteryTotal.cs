/*
 * Holds one Christmas lottery total row: four int cells, 0 to 3, fill the id, total count, reward
 * id and reward number.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasLotteryTotal
{
   public int Id;
   public int TotalCount;
   public int RewardId;
   public int RewardNumber;
    public Data_ChristmasLotteryTotal(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           TotalCount = dataStrs[1].ParseInt();
           RewardId = dataStrs[2].ParseInt();
           RewardNumber = dataStrs[3].ParseInt();
    }
}
