/*
 * Parses one eight-column row describing a single pass reward, reading the fixed indices 0 to 7
 * rather than a running cursor.
 */
using Dortario.Framework;

//活动通行证 奖励项
public class Data_ActivityPass_Reward
{    
    //ID                     
    public int ID;
    //对应的通行证id
    public int ActivityPassID;
    //通行证等级
    public int PassLevel;
    //对应里程碑等级
    public int LevelNeed;
    //奖励的道具ID                     
    public int RewardID;
    //奖励的道具数量                     
    public double RewardNum;
    //是否是特殊奖励
    public bool IsSpecialReward;
    //是否触发VIP转化界面
    public bool IsPopVIPWindow;

    //构造
    public Data_ActivityPass_Reward(string[] dataStrs) 
    {
        ID = dataStrs[0].ParseInt();
        ActivityPassID = dataStrs[1].ParseInt();
        PassLevel = dataStrs[2].ParseInt();
        LevelNeed = dataStrs[3].ParseInt();
        RewardID = dataStrs[4].ParseInt();
        // The amount is a double, while every id and level column around it is an int.
        RewardNum = dataStrs[5].ParseDouble();
        // Columns 6 and 7 become booleans through ParseBool, marking special rewards and whether
        // the VIP window pops up.
        IsSpecialReward = dataStrs[6].ParseBool();
        IsPopVIPWindow = dataStrs[7].ParseBool();
    }
}
