/*
 * Describes one entry of the birthday lottery: the reward id and count, a background color number,
 * a rarity flag and an integer weight, read from columns 0 to 5.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneLotteryItem
{
    public int Id;
    public int RewardId;
    public int RewardNumber;
    public int BackgroundColor;
    public bool IsRare;
    public int RewardWeight;

    public Data_BirthdayOneLotteryItem(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        RewardId = dataStrs[1].ParseInt();
        RewardNumber = dataStrs[2].ParseInt();
        BackgroundColor = dataStrs[3].ParseInt();
        IsRare = dataStrs[4].ParseBool();
        RewardWeight = dataStrs[5].ParseInt();
    }
}
