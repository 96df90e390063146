/*
 * Parses one nine-column row into an adventurer's id, its type and body enums, a prefab path, eye
 * and skin string lists, and helmet, suit and weapon int lists.
 */
using Dortario.Framework;
using System;

//冒险者
public class Data_Adventurer
{    
    //冒险者ID
    public int AdventurerId;                     
    //冒险者类型
    public AdventurerType Type;
    //体型
    public BodyType BodyType;
    //预设资源路径
    public string PrefabPath;
    //眼睛列表
    public string[] Eyes;
    //皮肤列表
    public string[] Skins;
    //头盔列表
    public int[] HelmetBase;
    //衣服列表
    public int[] SuitBase;
    //武器列表
    public int[] WeaponBase;

    //构造
    public Data_Adventurer(string[] dataStrs) 
    {
        int index = 0;
        AdventurerId = dataStrs[index++].ParseInt();
        // Type uses the same AdventurerType enum that forms the first column of
        // Data_AdventurerType.
        Type = dataStrs[index++].ParseEnum<AdventurerType>();
        BodyType = dataStrs[index++].ParseEnum<BodyType>();
        PrefabPath = dataStrs[index++].ParseString();
        Eyes = dataStrs[index++].ParseStringArray();
        Skins = dataStrs[index++].ParseStringArray();
        // The equipment lists are int arrays, while eyes and skins are string arrays.
        HelmetBase = dataStrs[index++].ParseIntArray();
        SuitBase = dataStrs[index++].ParseIntArray();
        WeaponBase = dataStrs[index++].ParseIntArray();
    }
}
