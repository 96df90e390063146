/*
 * Gives the rewards shown for one sign-in entry as parallel arrays, with integer ids from column 1
 * and double counts from column 2.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneSignIn
{
    public int Id;
    /// <summary>
    /// 签到奖励需要显示的对应id
    /// </summary>
    public int[] RewardsId;
    /// <summary>
    /// 签到奖励需要显示的对应数量
    /// </summary>
    public double[] RewardsCount;

    public Data_BirthdayOneSignIn(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        RewardsId = dataStrs[1].ParseIntArray();
        RewardsCount = dataStrs[2].ParseDoubleArray();
    }
}
