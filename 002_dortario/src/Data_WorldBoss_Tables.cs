/*
 * Row types for the world boss tables: each constructor takes one row already split into strings
 * and converts every column by fixed position through ConfigConvertExtend. The column order in
 * each constructor must match the table, and a row with fewer columns than the highest index read
 * throws IndexOutOfRangeException. The classes hold no logic beyond this parsing, and the robot
 * row defers entirely to Data_Robot.
 */
using Dortario.Framework;
using UnityEngine;

public class Data_WorldBoss_Boss
{
    /// <summary>
    /// ActivityID（＊）
    /// </summary>
    public int ActivityID;
    /// <summary>
    /// 血条ID（＊）
    /// </summary>
    public int HPBarID;
    /// <summary>
    /// HP（＊）
    /// </summary>
    public double HP;
    /// <summary>
    /// 系数A（＊）
    /// </summary>
    public double FactorA;
    /// <summary>
    /// 系数B（＊）
    /// </summary>
    public double FactorB;
    /// <summary>
    /// 每波战斗属性（＊）
    /// </summary>
    public BattleAttributeEnum[] BattleAttributes;
    /// <summary>
    /// 每波战斗属性系数（＊）
    /// </summary>
    public double[] BattleAttributeNums;

    /// <summary>
    /// Expects at least seven columns, indices 0 to 6, in the order the fields are declared.
    /// </summary>
    public Data_WorldBoss_Boss(string[] dataStrs)
    {
        ActivityID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        HPBarID = ConfigConvertExtend.ParseInt(dataStrs[1]);
        HP = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        FactorA = ConfigConvertExtend.ParseDouble(dataStrs[3]);
        FactorB = ConfigConvertExtend.ParseDouble(dataStrs[4]);
        // Columns 5 and 6 are parsed independently, so nothing here keeps BattleAttributes and
        // BattleAttributeNums the same length; any pairing by index is left to the reader.
        this.BattleAttributes = ConfigConvertExtend.ParseEnumArray<BattleAttributeEnum>(dataStrs[5]);
        BattleAttributeNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[6]);
    }
}

public class Data_WorldBoss_Boss_RewardPool
{
    /// <summary>
    /// ActivityID（＊）
    /// </summary>
    public int ActivityID;
    /// <summary>
    /// 血条ID（＊）
    /// </summary>
    public int HPBarID;
    /// <summary>
    /// 奖励ID（＊）
    /// </summary>
    public int[] RewardIDs;
    /// <summary>
    /// 奖励数量（＊）
    /// </summary>
    public double[] RewardNums;
    /// <summary>
    /// 奖励获取概率（＊）
    /// </summary>
    public int[] RewardGetProbability;

    /// <summary>
    /// Expects at least five columns. The three array columns are parsed separately, so their
    /// lengths are not checked against each other here.
    /// </summary>
    public Data_WorldBoss_Boss_RewardPool(string[] dataStrs)
    {
        ActivityID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        HPBarID = ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardIDs = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);
        RewardGetProbability = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
    }
}

public class Data_WorldBoss_Const
{
    /// <summary>
    /// 全局ID
    /// </summary>
    public int Id;
    /// <summary>
    /// 每天恢复的“飞机票”
    /// </summary>
    public int DailyTicketRecoverCount;
    /// <summary>
    /// 击杀基础分数
    /// </summary>
    public int BaseScore;
    /// <summary>
    /// 伤害系数常量1
    /// </summary>
    public double DamageScoreFactor1;
    /// <summary>
    /// 伤害系数常量2
    /// </summary>
    public double DamageScoreFactor2;
    /// <summary>
    /// 攻击力对排名的影响
    /// </summary>
    public double ATKFactor;
    /// <summary>
    /// 血量对排名的影响
    /// </summary>
    public double HPFactor;

    /// <summary>
    /// Expects at least seven columns: the first three are integers and the last four are doubles.
    /// </summary>
    public Data_WorldBoss_Const(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        DailyTicketRecoverCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
        BaseScore = ConfigConvertExtend.ParseInt(dataStrs[2]);
        DamageScoreFactor1 = ConfigConvertExtend.ParseDouble(dataStrs[3]);
        DamageScoreFactor2 = ConfigConvertExtend.ParseDouble(dataStrs[4]);
        ATKFactor = ConfigConvertExtend.ParseDouble(dataStrs[5]);
        HPFactor = ConfigConvertExtend.ParseDouble(dataStrs[6]);
    }
}

public class Data_WorldBoss_PackShop
{
    /// <summary>
    /// ActivityID(＊)
    /// </summary>
    public int ActivityID;
    /// <summary>
    /// 礼包ID(＊)
    /// </summary>
    public int Id;
    /// <summary>
    /// 付费标签(＊)
    /// </summary>
    public string Paytag;
    /// <summary>
    /// 奖励名称(＊)
    /// </summary>
    public string Name;
    /// <summary>
    /// 奖励ID(＊)
    /// </summary>
    public int[] RewardIds;
    /// <summary>
    /// 奖励数量(＊)
    /// </summary>
    public double[] RewardNums;
    /// <summary>
    /// 售卖期数限制（＊）
    /// </summary>
    public SprintActLimitType SprintActLimitType;
    /// <summary>
    /// 购买期内限制次数（＊）
    /// </summary>
    public int LimitNum;

    /// <summary>
    /// Expects at least eight columns. Paytag and Name go through ParseString, and column 6 is
    /// converted to a SprintActLimitType by ParseEnum.
    /// </summary>
    public Data_WorldBoss_PackShop(string[] dataStrs)
    {
        ActivityID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        Id = ConfigConvertExtend.ParseInt(dataStrs[1]);
        Paytag = ConfigConvertExtend.ParseString(dataStrs[2]);
        Name = ConfigConvertExtend.ParseString(dataStrs[3]);
        // RewardIds and RewardNums come from columns 4 and 5 as separate arrays, and nothing here
        // checks that they line up.
        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[5]);
        SprintActLimitType = ConfigConvertExtend.ParseEnum<SprintActLimitType>(dataStrs[6]);
        LimitNum = ConfigConvertExtend.ParseInt(dataStrs[7]);
    }
}
/// <summary>
/// 世界Boss机器人
/// </summary>
public class Data_WorldBoss_Robot : Data_Robot
{
    /// <summary>
    /// Adds no columns of its own: the whole row is handed to the Data_Robot constructor, so its
    /// layout follows that class.
    /// </summary>
    public Data_WorldBoss_Robot(string[] dataStrs) : base(dataStrs) { }
}

public class Data_WorldBoss_Store
{
    /// <summary>
    /// ActivityID（＊）
    /// </summary>
    public int ActivityID;
    /// <summary>
    /// 商品ID（＊）
    /// </summary>
    public int ProductID;
    /// <summary>
    /// 奖励ID（＊）
    /// </summary>
    public int RewardID;
    /// <summary>
    /// 奖励数量（＊）
    /// </summary>
    public double RewardNum;
    /// <summary>
    /// 售价（＊）
    /// </summary>
    public int Price;
    /// <summary>
    /// 是否限购（＊）
    /// </summary>
    public bool IsBuyLimit;
    /// <summary>
    /// 限购上限（＊）
    /// </summary>
    public int BuyLimit;
    /// <summary>
    /// 是否显示红点（＊）
    /// </summary>
    public bool IsShowRedDot;

    /// <summary>
    /// Expects at least eight columns. Columns 5 and 7 are booleans read by ParseBool, and BuyLimit
    /// is parsed even when IsBuyLimit is false.
    /// </summary>
    public Data_WorldBoss_Store(string[] dataStrs)
    {
        ActivityID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        ProductID = ConfigConvertExtend.ParseInt(dataStrs[1]);
        // RewardID and RewardNum are single values rather than arrays, so each store row grants
        // one reward id.
        RewardID = ConfigConvertExtend.ParseInt(dataStrs[2]);
        RewardNum = ConfigConvertExtend.ParseDouble(dataStrs[3]);
        Price = ConfigConvertExtend.ParseInt(dataStrs[4]);
        IsBuyLimit = ConfigConvertExtend.ParseBool(dataStrs[5]);
        BuyLimit = ConfigConvertExtend.ParseInt(dataStrs[6]);
        IsShowRedDot = ConfigConvertExtend.ParseBool(dataStrs[7]);
    }
}
