/*
 * Holds one monster definition of eleven columns: ID, enum type, name, description and icon, and a
 * bullet ID. It also holds attack animation names with integer weights, plus the skeleton data
 * path, skin and prefab path.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Monster
{
    public Int32 MonsterId;
    public MonsterType Type;
    public String Name;
    public String Desc;
    public String IconPath;
    public Int32 BulletId;
    /// <summary>
    /// Names are parsed with ParseStringArray and weights with ParseIntArray from adjacent columns,
    /// each on its own.
    /// </summary>
    public String[] AttackAnimNames;
    public Int32[] AttackAnimWeights;
    public String SkeletonDataPath;
    public String Skin;
    public String PrefabPath;

    public Data_Monster(string[] dataStrs)
    {
        MonsterId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        Type = ConfigConvertExtend.ParseEnum<MonsterType>(dataStrs[1]); //1.小蝙蝠2.大蝙蝠3.木乃伊4.红多口蝙蝠;
        Name = ConfigConvertExtend.ParseString(dataStrs[2]);
        Desc = ConfigConvertExtend.ParseString(dataStrs[3]);
        IconPath = ConfigConvertExtend.ParseString(dataStrs[4]);
        BulletId = ConfigConvertExtend.ParseInt(dataStrs[5]); //这里决定了它什么类型的子弹;
        AttackAnimNames = ConfigConvertExtend.ParseStringArray(dataStrs[6]);
        AttackAnimWeights = ConfigConvertExtend.ParseIntArray(dataStrs[7]);
        SkeletonDataPath = ConfigConvertExtend.ParseString(dataStrs[8]);
        Skin = ConfigConvertExtend.ParseString(dataStrs[9]);
        PrefabPath = ConfigConvertExtend.ParseString(dataStrs[10]);
    }
}
