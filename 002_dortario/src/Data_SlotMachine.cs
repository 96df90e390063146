using Dortario;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// One slot machine row. Several columns are arrays whose positions line up with each other,
/// indexed per multiplier.
/// </summary>
public class Data_SlotMachine
{
    /// <summary>
    /// 老虎机ID
    /// </summary>
    public int Id;

    /// <summary>
    /// 绑定地形ID
    /// </summary>
    public int TerrainId;

    /// <summary>
    /// 所有倍率
    /// </summary>
    public int[] Multiples;

    /// <summary>
    /// 消耗
    /// </summary>
    public int CostPropIds;

    /// <summary>
    /// 消耗数量
    /// </summary>
    public int[] CostPropNums;

    /// <summary>
    /// 股子倍率解锁类型  0 不解锁。 1 人物解锁 2系统解锁 3装备解锁 4地下城和武器营解锁
    /// </summary>
    public int[] MultUnlockTypes;

    /// <summary>
    /// 股子倍率解锁条件。 格式(1，type，[id]) 参数1-玩家等级解决。(2,系统开放)参数ID-SystemIDEnum类型。 (3,4,5,6,7) 参数不填
    /// </summary>
    public int[][] MultUnlockValues;

    /// <summary>
    /// 展示的ICON
    /// </summary>
    public int[] IconShow;

    /// <summary>
    /// 第一格奖励类型 1金币 2钻石 3体力 4晶石
    /// </summary>
    public SlotMachineRewardType FirstSlotStyke;

    /// <summary>
    /// 第一格奖励 格式 1、百分比 100表示倍率乘10等于奖励 2、固定数字
    /// </summary>
    public int[][] FirstSlotReward;

    /// <summary>
    /// 弹窗类型 1-不限购买 2-限购买1次 3-解锁+限购买次数
    /// </summary>
    public SlotMachineWindowType WindowType;

    /// <summary>
    /// 段位逻辑对应图标
    /// </summary>
    public string RankIcon;

    /// <summary>
    /// 折扣状态图标
    /// </summary>
    public string DiscountIcon;

    /// <summary>
    /// 折扣状态条幅
    /// </summary>
    public string DiscountBanner;

    /// <summary>
    /// 折扣状态描述
    /// </summary>
    public string DiscountDesc;

    /// <summary>
    /// Needs fifteen columns. Multiples, CostPropNums and MultUnlockTypes are read as parallel
    /// arrays, so each should hold one entry per multiplier.
    /// </summary>
    public Data_SlotMachine(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);

        TerrainId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        Multiples = ConfigConvertExtend.ParseIntArray(dataStrs[2]);

        // A single prop id is shared by all multipliers; only the amount varies, through
        // CostPropNums.
        CostPropIds = ConfigConvertExtend.ParseInt(dataStrs[3]);

        CostPropNums = ConfigConvertExtend.ParseIntArray(dataStrs[4]);

        MultUnlockTypes = ConfigConvertExtend.ParseIntArray(dataStrs[5]);

        // Read as a 2D array: one inner array per multiplier, holding the unlock type followed by
        // its parameters.
        MultUnlockValues = ConfigConvertExtend.ParseIntArray2D(dataStrs[6]);

        IconShow = ConfigConvertExtend.ParseIntArray(dataStrs[7]);

        FirstSlotStyke = ConfigConvertExtend.ParseEnum<SlotMachineRewardType>((dataStrs[8]));

        // One inner array per reward entry; the first-slot reward type decides whether a value is
        // read as a percentage or as a fixed number.
        FirstSlotReward = ConfigConvertExtend.ParseIntArray2D(dataStrs[9]);

        WindowType = ConfigConvertExtend.ParseEnum<SlotMachineWindowType>(dataStrs[10]);

        RankIcon = ConfigConvertExtend.ParseString(dataStrs[11]);

        DiscountIcon = ConfigConvertExtend.ParseString(dataStrs[12]);

        DiscountBanner = ConfigConvertExtend.ParseString(dataStrs[13]);

        DiscountDesc = ConfigConvertExtend.ParseString(dataStrs[14]);
    }
}
