/*
 * Maps animation and event identifiers to the names used in Spine skeleton data. Enum values
 * become lowercase strings, which are cached in static dictionaries so each is built only once.
 * Character animations get a "<bodytype>/" folder prefix unless the body is Normal. Monster
 * attacks take their name from per-monster config instead. Processing actions map to fixed
 * character animations, and Idle is the fallback.
 */
using System.Collections.Generic;


public static class SpineConst
{
    /// <summary>
    /// Spine默认皮肤名
    /// </summary>
    public const string SkinName_Default = "default";
    /// <summary>
    /// 事件名：攻击阶段
    /// </summary>
    public const string EventName_Attack = "attack";
    /// <summary>
    /// 事件名：出现阶段
    /// </summary>
    public const string EventName_Appear = "appear";
    /// <summary>
    /// 事件名：回退阶段
    /// </summary>
    public const string EventName_Back = "back";
    /// <summary>
    /// 事件名：技能攻击阶段
    /// </summary>
    public const string EventName_SkillAttack = "start";
    /// <summary>
    /// 事件名：技能治疗阶段
    /// </summary>
    public const string EventName_SkillHeal = "put";
    /// <summary>
    /// 事件名：技能中毒阶段
    /// </summary>
    public const string EventName_SkillPoison = "attack";
    
    /// <summary>
    /// Cache of lowercased CharacterAnim names, filled on first request; it holds no body prefix,
    /// so one entry serves every BodyType.
    /// </summary>
    private static Dictionary<CharacterAnim, string> animNameDic = new Dictionary<CharacterAnim, string>();
    /// <summary>
    /// For example, Idle with BodyType.Normal gives "idle", and Idle with any other body gives
    /// "&lt;lowercased body name&gt;/idle".
    /// </summary>
    public static string GetAnimName(CharacterAnim anim, BodyType body)
    {
        string animName = GetAnimNameWithoutPrefix(anim);
        if (body == BodyType.Normal)
        {
            return animName;
        }
        
        var prefixKeyWord = GetAnimPrefixKeyWord(body);
        return prefixKeyWord + "/" + animName;
    }
    

    private static string GetAnimNameWithoutPrefix(CharacterAnim anim)
    {
        // Each value misses the cache only on its first call; after that the lowercased string is
        // reused.
        if (!animNameDic.ContainsKey(anim))
        {
            string animName = null;
            animName = anim.ToString().ToLower();
            animNameDic.Add(anim, animName);
        }

        return animNameDic[anim];
    }

    private static Dictionary<BodyType, string> animPrefixDic = new Dictionary<BodyType, string>();
    /// <summary>
    /// Uses the same lazy cache pattern as the animation names, keyed by body type.
    /// </summary>
    private static string GetAnimPrefixKeyWord(BodyType body)
    {
        if (!animPrefixDic.ContainsKey(body))
        {
            animPrefixDic.Add(body, body.ToString().ToLower());
        }

        return animPrefixDic[body];
    }

    public static CharacterAnim GetAnimByProcessingAction(ProcessingActionType actionType)
    {
        switch (actionType)
        {
            case ProcessingActionType.Bar:
                return CharacterAnim.Make_Bar;
            case ProcessingActionType.Suit:
                return CharacterAnim.Make_Suit;
            case ProcessingActionType.Sword:
                return CharacterAnim.Make_Forge;
            case ProcessingActionType.Bow:
                return CharacterAnim.Make_Sword;
            case ProcessingActionType.Helmet:
                return CharacterAnim.Make_Helmet;
            // Any action type not listed logs an error and falls back to Idle, so the caller still
            // gets a playable animation.
            default:
                UnityEngine.Debug.LogError("请补充逻辑");
                return CharacterAnim.Idle;
        }
    }
  
    private static Dictionary<MonsterAnim, string> monsterAnimNameDic = new Dictionary<MonsterAnim, string>();
    public static string GetAnimName(MonsterAnim anim, int monsterId)
    {
        // Attack skips the cache because its name differs per monster; only the other MonsterAnim
        // values are cached.
        if (anim == MonsterAnim.Attack)
        {
            return MonsterCfgHelper.GetMonsterAttackAnimName(monsterId);
        }

        if (!monsterAnimNameDic.ContainsKey(anim))
        {
            var animName = anim.ToString().ToLower();
            monsterAnimNameDic.Add(anim, animName);
        }

        return monsterAnimNameDic[anim];
    }
}
