/*
 * Holds one Christmas lottery item row, read from cells 0 to 7 of a string array in field order.
 * Cell 4 becomes a bool and cell 7 a ChristmasSlotMachineRewardType; the others are ints.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasLotteryItem
{
   public int Id;
   public int RewardId;
   public int RewardNumber;
   public int BackgroundColor;
   public bool IsRare;
   /// <summary>
   /// Read as a plain int, with no scaling or normalising against other rows.
   /// </summary>
   public int RewardWeight;
   public int DesignId;
   public ChristmasSlotMachineRewardType ChristmasSlotMachineRewardType;
    public Data_ChristmasLotteryItem(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           RewardId = dataStrs[1].ParseInt();
           RewardNumber = dataStrs[2].ParseInt();
           BackgroundColor = dataStrs[3].ParseInt();
           IsRare = dataStrs[4].ParseBool();
           RewardWeight = dataStrs[5].ParseInt();
           DesignId = dataStrs[6].ParseInt();
           ChristmasSlotMachineRewardType = dataStrs[7].ParseEnum<ChristmasSlotMachineRewardType>();
    }
}
