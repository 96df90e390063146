/*
 * Maps cells 0 to 2 of a string array to a WebPayTimes count, a reward id and a double reward
 * amount.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChannelPay_Reward
{
   public int WebPayTimes;
   public int RewardID;
   public double RewardNum;
    public Data_ChannelPay_Reward(string[] dataStrs)
    {
           WebPayTimes = dataStrs[0].ParseInt();
           RewardID = dataStrs[1].ParseInt();
           RewardNum = dataStrs[2].ParseDouble();
    }
}
