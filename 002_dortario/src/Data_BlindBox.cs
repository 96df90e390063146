/*
 * One blind box row: an id, integer Random and Type values, a reward id with a float amount, and a
 * special round with its own reward id and float amount.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BlindBox
{
    public int Id;
    public int Random;
    public int Type;
    public int RewardID;
    public float RewardNum;
    public int SpecialRound;
    /// <summary>
    /// 特殊奖励id
    /// </summary>
    public int SpecialRewardID;
    /// <summary>
    /// 特殊奖励资源数量
    /// </summary>
    public float SpecialAwardNum;
    

    /// <summary>
    /// Reads columns 0 to 7, and the two amounts use ParseFloat rather than ParseDouble.
    /// </summary>
    public Data_BlindBox(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        Random = dataStrs[1].ParseInt();
        Type = dataStrs[2].ParseInt();
        RewardID = dataStrs[3].ParseInt();
        RewardNum = dataStrs[4].ParseFloat();
        SpecialRound = dataStrs[5].ParseInt();
        SpecialRewardID = dataStrs[6].ParseInt();
        SpecialAwardNum = dataStrs[7].ParseFloat();

    }
}
