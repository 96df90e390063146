using Dortario.Framework;
using UnityEngine;

/// <summary>
/// Zombie tower-defence level row. The boss columns are parallel arrays, one entry per boss, but
/// their lengths are not checked against each other here.
/// </summary>
public class Data_ZombieTDLevel
{
    /// <summary>
    /// 关卡ID
    /// </summary>
    public int LevelId;

    /// <summary>
    /// 僵尸皮肤 spine 的名字数组
    /// </summary>
    public string[] ZombieSkinArray;

    /// <summary>
    /// 小兵血量
    /// </summary>
    public double ZombieHp;

    /// <summary>
    /// 小兵移动速度
    /// </summary>
    public float ZombieMoveSpeed;

    /// <summary>
    /// 小兵的分数
    /// </summary>
    public double ZombieScore;

    /// <summary>
    /// 创建僵尸的时间间隔
    /// </summary>
    public float CreateInterval;

    /// <summary>
    /// boss 的 spine 类型
    /// </summary>
    public int[] BossSpineTypeArray;

    /// <summary>
    /// boss 皮肤名字数组
    /// </summary>
    public string[] BossSkinArray;

    /// <summary>
    /// boss 的血量
    /// </summary>
    public double[] BossHpArray;

    /// <summary>
    /// boss 的速度
    /// </summary>
    public float[] BossMoveSpeedArray;

    /// <summary>
    /// boss的奖励道具
    /// </summary>
    public int[] BossRewards;
    /// <summary>
    /// boss的奖励数量
    /// </summary>
    public double[] BossRewardCounts;
    /// <summary>
    /// 需要杀死的僵尸数量
    /// </summary>
    public int NeedKillZombieCount;


    /// <summary>
    /// Expects at least 13 columns; speeds and intervals are parsed as float, HP and score as
    /// double.
    /// </summary>
    public Data_ZombieTDLevel(string[] dataStrs)
    {
        LevelId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        ZombieSkinArray = ConfigConvertExtend.ParseStringArray(dataStrs[1]);
        ZombieHp = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        ZombieMoveSpeed = ConfigConvertExtend.ParseFloat(dataStrs[3]);
        ZombieScore = ConfigConvertExtend.ParseDouble(dataStrs[4]);
        CreateInterval = ConfigConvertExtend.ParseFloat(dataStrs[5]);
        BossSpineTypeArray = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
        BossSkinArray = ConfigConvertExtend.ParseStringArray(dataStrs[7]);
        BossHpArray = ConfigConvertExtend.ParseDoubleArray(dataStrs[8]);
        BossMoveSpeedArray = ConfigConvertExtend.ParseFloatArray(dataStrs[9]);
        BossRewards = ConfigConvertExtend.ParseIntArray(dataStrs[10]);
        BossRewardCounts = ConfigConvertExtend.ParseDoubleArray(dataStrs[11]);
        NeedKillZombieCount = ConfigConvertExtend.ParseInt(dataStrs[12]);
    }
}

/// <summary>
/// Single row of tower-defence constants; the times are floats read by column position.
/// </summary>
public class Data_ZombieTD_Const
{
    /// <summary>
    /// 全局ID
    /// </summary>
    public int Id;

    /// <summary>
    /// 塔的攻击范围 需要塔开启后才能设置
    /// </summary>
    public float TowerAttackRange;

    /// <summary>
    /// boss波次前的僵尸等待该时间才会出现boss
    /// </summary>
    public float BeforeBossBattleWaitTime;

    /// <summary>
    /// boss死后，停留多少时长结算
    /// </summary>
    public float AfterBossBattleWaitTime;

    /// <summary>
    /// boss逃跑的时候的跑动速度
    /// </summary>
    public float BossRunAwaySpeed;

    /// <summary>
    /// 僵尸刚出现后展示血条时间
    /// </summary>
    public float ZombieShowHpBarTime;

    /// <summary>
    /// boss逃离场景后，等待一段时间退出小游戏
    /// </summary>
    public float BossRunAwayWaitTime;

    /// <summary>
    /// Expects at least 7 columns.
    /// </summary>
    public Data_ZombieTD_Const(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.TowerAttackRange = ConfigConvertExtend.ParseFloat(dataStrs[1]);
        this.BeforeBossBattleWaitTime = ConfigConvertExtend.ParseFloat(dataStrs[2]);
        this.AfterBossBattleWaitTime = ConfigConvertExtend.ParseFloat(dataStrs[3]);
        this.BossRunAwaySpeed = ConfigConvertExtend.ParseFloat(dataStrs[4]);
        this.ZombieShowHpBarTime = ConfigConvertExtend.ParseFloat(dataStrs[5]);
        this.BossRunAwayWaitTime = ConfigConvertExtend.ParseFloat(dataStrs[6]);
    }
}
