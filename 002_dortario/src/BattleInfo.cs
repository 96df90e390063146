/*
 * Holds one unit's battle stats: base HP and attack scaled by percentage bonuses, speed, seven
 * special stats and their seven resistances, and a battle power score cached until a stat changes.
 * Constructors zero the stats and then apply optional parallel arrays of attribute/value pairs
 * through SetValueByAttribute, which also raises the flag the Power getter checks.
 * GetValueByAttribute is the single read path that the formatting helpers and the enum-wide scans
 * build on. Two infos combine field by field with +.
 */
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  对其任何修改都需要标记  isNeedRecalcPower
///  - 禁止直接赋值
///  读取属性时需要用BattleInfo.GetValueByAttribute
/// </summary>
public struct BattleInfo
{
    /// <summary>
    /// 基础数值
    /// </summary>
    private double hpbase;
    private double atkbase;

    /// <summary>
    /// Derived, not stored: a base of 1000 with Hp_Percentage 20 reads as 1000 * (1 + 20/100) =
    /// 1200.
    /// </summary>
    public double Hp => hpbase * (1 + (Hp_Percentage / 100f));

    /// <summary>
    /// Same rule for attack: atkbase 200 with Atk_Percentage 50 reads as 300.
    /// </summary>
    public double Atk =>atkbase * (1 + (Atk_Percentage / 100f));
    /// <summary>
    /// 战斗属性
    /// </summary>
    public double Speed { get; private set; }
    /// <summary>
    /// Stun through Poison and their seven Anti_ counterparts are the fourteen values summed in
    /// CalcPower; Speed is not among them.
    /// </summary>
    public double Stun { get; private set; }
    public double Dodge { get; private set; }
    public double Combo { get; private set; }
    public double Regen { get; private set; }
    public double Steal { get; private set; }
    public double Crit { get; private set; }
    public double Poison { get; private set; }
    public double Anti_Stun { get; private set; }
    public double Anti_Dode { get; private set; }
    public double Anti_Combo { get; private set; }
    public double Anti_Regen { get; private set; }
    public double Anti_Steal { get; private set; }
    public double Anti_Crit { get; private set; }
    public double Anti_Poison { get; private set; }

    /// <summary>
    /// 增加生命值百分比
    /// </summary>
    public double Hp_Percentage { get; private set; }
    /// <summary>
    /// Whole-number percents, so 20 means +20%; they change Hp and Atk only when read, never the
    /// stored bases.
    /// </summary>
    public double Atk_Percentage { get; private set; }

    private double power;
    /// <summary>
    /// The first read after a change calls CalcPower and clears the flag, and later reads return
    /// the cached value. Because BattleInfo is a struct, the cache update lands only on the
    /// instance the getter runs on.
    /// </summary>
    public double Power
    {
        get
        {
            if (isNeedRecalcPower)
            {
                power = CalcPower();
                isNeedRecalcPower = false;
            }
            return power;
        }
    }
    /// <summary>
    /// A default-constructed BattleInfo leaves this false, so its Power reads as 0 until
    /// SetValueByAttribute or + marks it.
    /// </summary>
    private bool isNeedRecalcPower;

    #region 构造
    /// <summary>
    /// Starts from all zeros and applies the pairs in order, so a repeated attribute keeps its last
    /// value. BattleAttributeNums needs at least as many entries as BattleAttributes; a null in
    /// either leaves every stat at zero.
    /// </summary>
    public BattleInfo(BattleAttributeEnum[] BattleAttributes, double[] BattleAttributeNums)
    {
        atkbase = Speed = hpbase = Stun = Dodge = Combo = Regen = Steal = Crit = Poison = Anti_Stun =
            Anti_Dode = Anti_Combo = Anti_Regen = Anti_Steal = Anti_Crit = Anti_Poison = Hp_Percentage = Atk_Percentage = 0;

        power = 0;
        isNeedRecalcPower = true;

        if (BattleAttributes == null || BattleAttributeNums == null)
            return;
        for (int i = 0; i < BattleAttributes.Length; i++)
        {
            BattleAttributeEnum attribute = BattleAttributes[i];
            double num = BattleAttributeNums[i];
            SetValueByAttribute(attribute, num);
        }
    }
    /// <summary>
    /// Base HP, attack and speed are set first, so a matching pair replaces them: an HP pair
    /// overrides the hp argument.
    /// </summary>
    public BattleInfo(double hp, double atk, double speed, BattleAttributeEnum[] BattleAttributes = null, double[] BattleAttributeNums = null)
    {
        hpbase = hp;
        atkbase = atk;
        Speed = speed;
        Stun = Dodge = Combo = Regen = Steal = Crit = Poison = Anti_Stun =
            Anti_Dode = Anti_Combo = Anti_Regen = Anti_Steal = Anti_Crit = Anti_Poison = 0;

        Hp_Percentage = Atk_Percentage = 0;

        power = 0;
        isNeedRecalcPower = true;

        if (BattleAttributes == null || BattleAttributeNums == null)
            return;
        for (int i = 0; i < BattleAttributes.Length; i++)
        {
            BattleAttributeEnum attribute = BattleAttributes[i];
            double num = BattleAttributeNums[i];
            SetValueByAttribute(attribute, num);
        }
    }
    /// <summary>
    /// Runs the three-stat constructor without pairs, fills all seven resistances with comAnti,
    /// then applies the pairs, so ANTI_CRIT 5 overrides comAnti for that one resistance only.
    /// </summary>
    public BattleInfo(double hp, double atk, double speed, double comAnti,
           BattleAttributeEnum[] BattleAttributes = null, double[] BattleAttributeNums = null) :
    this(hp, atk, speed, null, null)
    {
        Stun = Dodge = Combo = Regen = Steal = Crit = Poison = 0;
        Anti_Stun = Anti_Dode = Anti_Combo = Anti_Regen = Anti_Steal = Anti_Crit = Anti_Poison = comAnti;
        Hp_Percentage = Atk_Percentage = 0;

        power = 0;
        isNeedRecalcPower = true;

        if (BattleAttributes == null || BattleAttributeNums == null)
            return;
        for (int i = 0; i < BattleAttributes.Length; i++)
        {
            BattleAttributeEnum attribute = BattleAttributes[i];
            double num = BattleAttributeNums[i];
            SetValueByAttribute(attribute, num);
        }
    }

    #endregion
    #region 操作符重载、读写
    /// <summary>
    /// Exact double comparison of raw bases, percentages and the other stats; the cached power and
    /// the flag are ignored.
    /// </summary>
    public static bool operator ==(BattleInfo x, BattleInfo y)
    {
        return x.hpbase == y.hpbase && x.atkbase == y.atkbase && x.Speed == y.Speed &&
            x.Stun == y.Stun && x.Dodge == y.Dodge && x.Combo == y.Combo && x.Regen == y.Regen &&
            x.Steal == y.Steal && x.Crit == y.Crit && x.Poison == y.Poison &&
            x.Anti_Stun == y.Anti_Stun && x.Anti_Dode == y.Anti_Dode && x.Anti_Combo == y.Anti_Combo &&
            x.Anti_Regen == y.Anti_Regen && x.Anti_Steal == y.Anti_Steal && x.Anti_Crit == y.Anti_Crit &&
            x.Anti_Poison == y.Anti_Poison &&
            x.Hp_Percentage == y.Hp_Percentage && x.Atk_Percentage == y.Atk_Percentage;
    }
    public static bool operator !=(BattleInfo x, BattleInfo y)
    {
        return !(x == y);
    }

    /// <summary>
    /// Bases and percentages add separately, so (1000 base, 20%) + (500 base, 10%) gives Hp 1500 *
    /// 1.3 = 1950, not 1200 + 550 = 1750.
    /// </summary>
    public static BattleInfo operator +(BattleInfo x, BattleInfo y)
    {
        // Begins from the zeroed default value, so the flag must be set here for the sum's power
        // to be computed.
        BattleInfo res = new BattleInfo
        {
            hpbase = x.hpbase + y.hpbase,
            atkbase = x.atkbase + y.atkbase,
            Speed = x.Speed + y.Speed,
            Stun = x.Stun + y.Stun,
            Dodge = x.Dodge + y.Dodge,
            Combo = x.Combo + y.Combo,
            Regen = x.Regen + y.Regen,
            Steal = x.Steal + y.Steal,
            Crit = x.Crit + y.Crit,
            Poison = x.Poison + y.Poison,
            Anti_Stun = x.Anti_Stun + y.Anti_Stun,
            Anti_Dode = x.Anti_Dode + y.Anti_Dode,
            Anti_Combo = x.Anti_Combo + y.Anti_Combo,
            Anti_Regen = x.Anti_Regen + y.Anti_Regen,
            Anti_Steal = x.Anti_Steal + y.Anti_Steal,
            Anti_Crit = x.Anti_Crit + y.Anti_Crit,
            Anti_Poison = x.Anti_Poison + y.Anti_Poison,

            Hp_Percentage = x.Hp_Percentage + y.Hp_Percentage,
            Atk_Percentage = x.Atk_Percentage + y.Atk_Percentage,

            isNeedRecalcPower = true
        };
        return res;
    }
    #endregion
    #region 杂函数
    /// <summary>
    /// Weights come from NormalCfgHelper.Data: the HP and attack factors multiply the
    /// percentage-adjusted Hp and Atk, and the fourteen special and resistance stats are summed and
    /// scaled by the sum factor divided by 100.
    /// </summary>
    private double CalcPower()
    {
        return NormalCfgHelper.Data.BattlePowerHPFactor * Hp + NormalCfgHelper.Data.BattlePowerATKFactor * Atk +
            NormalCfgHelper.Data.BattlePowerSpeAttrSumFactor / 100f * (Stun + Dodge + Combo + Regen + Steal + Crit + Poison +
                                                                        Anti_Stun + Anti_Dode + Anti_Combo + Anti_Regen
                                                                        + Anti_Steal + Anti_Crit + Anti_Poison);
    }
    /// <summary>
    /// Overwrites rather than adds, and HP and ATK go to the bases. An unhandled attribute only
    /// logs an error, yet the flag below is still set.
    /// </summary>
    public void SetValueByAttribute(BattleAttributeEnum battleAttribute, double num)
    {
        switch (battleAttribute)
        {
            case BattleAttributeEnum.HP:
                hpbase = num;
                break;
            case BattleAttributeEnum.ATK:
                atkbase = num;
                break;
            case BattleAttributeEnum.SPEED:
                Speed = num;
                break;
            case BattleAttributeEnum.STUN:
                Stun = num;
                break;
            case BattleAttributeEnum.DODGE:
                Dodge = num;
                break;
            case BattleAttributeEnum.COMBO:
                Combo = num;
                break;
            case BattleAttributeEnum.REGEN:
                Regen = num;
                break;
            case BattleAttributeEnum.STEAL:
                Steal = num;
                break;
            case BattleAttributeEnum.CRIT:
                Crit = num;
                break;
            case BattleAttributeEnum.POISON:
                Poison = num;
                break;
            case BattleAttributeEnum.ANTI_STUN:
                Anti_Stun = num;
                break;
            case BattleAttributeEnum.ANTI_DODGE:
                Anti_Dode = num;
                break;
            case BattleAttributeEnum.ANTI_COMBO:
                Anti_Combo = num;
                break;
            case BattleAttributeEnum.ANTI_REGEN:
                Anti_Regen = num;
                break;
            case BattleAttributeEnum.ANTI_STEAL:
                Anti_Steal = num;
                break;
            case BattleAttributeEnum.ANTI_CRIT:
                Anti_Crit = num;
                break;
            case BattleAttributeEnum.ANTI_POISON:
                Anti_Poison = num;
                break;
            case BattleAttributeEnum.HP_Percentage:
                Hp_Percentage = num;
                break;
            case BattleAttributeEnum.ATK_Percentage:
                Atk_Percentage = num;
                break;
            default:
                Debug.LogError("请补充逻辑");
                break;
        }
        isNeedRecalcPower = true;
    }

    /// <summary>
    /// HP and ATK return adjusted values while SetValueByAttribute writes bases: with Hp_Percentage
    /// 20 a base of 1000 reads as 1200, and writing that 1200 back sets the base to 1200.
    /// </summary>
    public double GetValueByAttribute(BattleAttributeEnum battleAttribute)
    {
        switch(battleAttribute)
        {
            case BattleAttributeEnum.HP:
                return Hp;
            case BattleAttributeEnum.ATK:
                return Atk;
            case BattleAttributeEnum.SPEED:
                return Speed;
            case BattleAttributeEnum.STUN:
                return Stun;
            case BattleAttributeEnum.DODGE:
                return Dodge;
            case BattleAttributeEnum.COMBO:
                return Combo;
            case BattleAttributeEnum.REGEN:
                return Regen;
            case BattleAttributeEnum.STEAL:
                return Steal;
            case BattleAttributeEnum.CRIT:
                return Crit;
            case BattleAttributeEnum.POISON:
                return Poison;
            case BattleAttributeEnum.ANTI_STUN:
                return Anti_Stun;
            case BattleAttributeEnum.ANTI_DODGE:
                return Anti_Dode;
            case BattleAttributeEnum.ANTI_COMBO:
                return Anti_Combo;
            case BattleAttributeEnum.ANTI_REGEN:
                return Anti_Regen;
            case BattleAttributeEnum.ANTI_STEAL:
                return Anti_Steal;
            case BattleAttributeEnum.ANTI_CRIT:
                return Anti_Crit;
            case BattleAttributeEnum.ANTI_POISON:
                return Anti_Poison;
            case BattleAttributeEnum.HP_Percentage:
                return Hp_Percentage;
            case BattleAttributeEnum.ATK_Percentage:
                return Atk_Percentage;
            // Not a stat a BattleInfo holds (it bounds the auto-explore filter's list); the
            // windows that list every attribute read it as 0.
            case BattleAttributeEnum.BuffReceiveRate:
                return 0;
            // Unlisted attributes log an error and read as 0, which the positive-value scans below
            // then skip.
            default:
                Debug.LogError("请补充逻辑");
                return 0;
        }
    }

    public string GetValueStrByAttribute(BattleAttributeEnum battleAttribute)
    {
        double num = GetValueByAttribute(battleAttribute);
        return BattleAttributeCfgHelper.GetValueStr(battleAttribute, num);
    }

    /// <summary>
    /// Walks every BattleAttributeEnum value; zero and negative values are left out, as is
    /// BuffReceiveRate.
    /// </summary>
    public Dictionary<BattleAttributeEnum, double> GetAllAttributesGreaterThanZero()
    {
        Dictionary<BattleAttributeEnum, double> nameMap = new Dictionary<BattleAttributeEnum, double>();
        foreach (BattleAttributeEnum attribute in Enum.GetValues(typeof(BattleAttributeEnum)))
        {
           double value = GetValueByAttribute(attribute);
            if (value > 0)
            {
                nameMap[attribute] = value;
            }
        }
        return nameMap;
    }

    /// <summary>
    /// Adds name, "+", formatted value and a space for each positive attribute in enum order, then
    /// drops the final space: two attributes give seven tokens. With none, an empty array reaches
    /// TextUtils.Combine.
    /// </summary>
    public override string ToString()
    {
        List<string> strs = new List<string>();
        foreach (BattleAttributeEnum attribute in Enum.GetValues(typeof(BattleAttributeEnum)))
        {
            double value = GetValueByAttribute(attribute);
            if (value > 0)
            {
                strs.Add(BattleAttributeCfgHelper.GetAttrName(attribute));
                strs.Add("+");
                strs.Add(BattleAttributeCfgHelper.GetValueStr(attribute, value));
                strs.Add(" ");
            }
        }
        if (strs.Count > 0)
        {
            strs.RemoveAt(strs.Count - 1);
        }
        return TextUtils.Combine(strs.ToArray());
    }
    #endregion
}
