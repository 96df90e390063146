using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 战斗属性表
/// </summary>
public class Data_Battle_Attribute
{
    /// <summary>
    /// 装备类战斗属性BaseEquip；宠物类战斗属性Pet
    /// </summary>
    public BattleAttributeEnum AttributeId;
    /// <summary>
    /// 属性类型
    /// </summary>
    public AttributeType AttrType;
    /// <summary>
    /// 属性名
    /// </summary>
    public string Name;
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc;
    /// <summary>
    /// 宠物技能显示数值描述
    /// </summary>
    public string PetSkillDesc;
    /// <summary>
    /// 预制体路径
    /// </summary>
    public string EffectPrefabPath;
    /// <summary>
    /// 局部坐标偏移信息
    /// </summary>
    public UnityEngine.Vector3 EffectLocalPos;

    /// <summary>
    /// Both the attribute id and the type are parsed as enums, so a cell that names no member has
    /// to be handled by ParseEnum.
    /// </summary>
    public Data_Battle_Attribute(string[] dataStrs)
    {
        AttributeId = dataStrs[0].ParseEnum<BattleAttributeEnum>();
        AttrType = dataStrs[1].ParseEnum<AttributeType>();
        Name = dataStrs[2].ParseString();
        Desc = dataStrs[3].ParseString();
        PetSkillDesc = dataStrs[4].ParseString();
        EffectPrefabPath = dataStrs[5].ParseString();
        // EffectLocalPos is parsed as a Vector3 local offset for the effect prefab.
        EffectLocalPos = dataStrs[6].ParseVector3();
    }
}
