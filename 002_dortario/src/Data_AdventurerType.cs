/*
 * Parses one nine-column row into the stats of an adventurer type: the type enum, seven floats for
 * health, attack, defense, timing and ranges, and a movement animation enum.
 */
using Dortario.Framework;
using System;

//冒险者类型
public class Data_AdventurerType
{    
    //冒险者类型
    public AdventurerType Type;
    //生命上限
    public float MaxHealth;
    //攻击力
    public float Attack;
    //防御力
    public float Defense;
    //攻击冷却（s）
    public float AttackInterval;                     
    //攻击范围（格）
    public float AttackRange;                     
    //警戒范围（格）
    public float AlertRange;                     
    //攻击持续时间（s）
    public float AttackDuration;
    //移动动画类型
    public CharacterAnim MoveAnim;

    //构造
    public Data_AdventurerType(string[] dataStrs) 
    {
        int index = 0;
        Type = dataStrs[index++].ParseEnum<AdventurerType>();
        MaxHealth = dataStrs[index++].ParseFloat();
        Attack = dataStrs[index++].ParseFloat();
        Defense = dataStrs[index++].ParseFloat();
        // Interval and duration are in seconds and the ranges in grid cells, per the field
        // comments; all are plain floats with no range checks here.
        AttackInterval = dataStrs[index++].ParseFloat();
        AttackRange = dataStrs[index++].ParseFloat();
        AlertRange = dataStrs[index++].ParseFloat();
        AttackDuration = dataStrs[index++].ParseFloat();
        MoveAnim = dataStrs[index++].ParseEnum<CharacterAnim>();
    }
}
