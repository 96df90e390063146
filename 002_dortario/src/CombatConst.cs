/// <summary>
/// 战斗常量
/// </summary>
public static class CombatConst
{
    #region 时间常量
    /// <summary>
    /// boss出现前延时
    /// </summary>
    public static float Duration_Delay_BeforeBossApear => 0.5f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// 玩家首次行走出现
    /// 被Hit和Skill动画打断时会停留在最后一帧
    /// </summary>
    public static float Duration_PlayerApear => 1f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// boss首次待机出现
    /// 被Hit和Skill动画打断时会停留在最后一帧
    /// </summary>
    public static float Duration_BossApear => 0.3f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// Go动画
    /// </summary>
    public static float Duration_Go => 0.2f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// Attack阶段，攻击前的延迟
    /// </summary>
    public static float Duration_Delay_BeforeAttack => 0.1f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// Attak动画
    /// </summary>
    public static float Duration_Attack =>0.4f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// Attack阶段，攻击后的延迟
    /// </summary>
    public static float Duration_Delay_AfterAttack => 0.25f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// 放技能动画
    /// </summary>
    public static float Duration_Skill => 0.75f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// 被攻击动画，动画总时长0.4s
    /// </summary>
    public static float Duration_Hit => 0.2f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// 死亡动画
    /// 死的时候不能被打断
    /// </summary>
    public static float Duration_Die => 0.3f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// Back动画
    /// </summary>
    public static float Duration_Back => 0.1f / GameEntity.Battle.BattleSpeed;
    /// <summary>
    /// 战斗伤害文本演出的移动速度
    /// 动画时间不可被打断
    /// </summary>
    public static float BattleTextEffectSpeed => 2.6f * GameEntity.Battle.BattleSpeed;

    /// <summary>
    /// 挤出的位移时长
    /// </summary>
    public static float Duration_Dungeon2_Push => 1f / GameEntity.Battle.BattleSpeed;
    #endregion
    
    /// <summary>
    /// 获取每回合的攻击最大次数
    /// </summary>
    public static int GetMaxAttackCountPerTurn()
    {
        return 4;
    }

    #region 常量字符串
    /// <summary>
    /// 主角
    /// </summary>
    public const string Name_Player = "Player";
    /// <summary>
    /// 宠物
    /// </summary>
    public const string Name_Pet = "Pet";
    /// <summary>
    /// 骨骼挂点名称：子弹
    /// </summary>
    public const string BoneName_BulletPosition = "BulletPosition";
    /// <summary>
    /// 骨骼挂点名称：蛋糕子弹
    /// </summary>
    public const string BoneName_CakeBulletPosition = "CakePostion";
    /// <summary>
    /// 骨骼挂点名称：阴影
    /// </summary>
    public const string BoneName_Shadow = "shadow";
    #endregion
    #region 全局常量
    /// <summary>
    /// 近身战士的额外攻击距离
    /// </summary>
    public const float MeeleAttackDistanceOffset = 0.6f;
    /// <summary>
    /// 暴击伤害倍数
    /// </summary>
    public const double CriticalDamageMultiplier = 2f;

    /// <summary>
    /// 中毒伤害倍率 (1000 => 100%)
    /// </summary>
    public const double PoisoningDamagePercent = 10f;
    /// <summary>
    /// 中毒持续的轮数
    /// </summary>
    public const int PoisoningDurationTurns = 3;
    
    /// <summary>
    /// 第一次连击实际伤害百分比
    /// </summary>
    public const double ComboRateDecayFactor = 0.5f;
    /// <summary>
    /// 每回合最大可触发连击次数
    /// </summary>
    public const int ComboTriggerMaxCountPerTurn = 3;
    #endregion
}
