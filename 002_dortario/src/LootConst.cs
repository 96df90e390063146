/// <summary>
/// 掠夺关常量
/// </summary>
public static class LootConst
{
    /// <summary>
    /// 移动一格时间
    /// </summary>
    public static float Duration_Move => GameEntity.TestCtrl.IsTest ? 1f / UISucai.ExploreSpeed : 1f;
    /// <summary>
    /// 攻击前延时时间
    /// </summary>
    public static float Duration_AttackDelay => GameEntity.TestCtrl.IsTest ? 0.2f / UISucai.ExploreSpeed : 0.2f;
    /// <summary>
    /// 被攻击后的回退时间
    /// </summary>
    public static float Duration_Back => GameEntity.TestCtrl.IsTest ? 0.5f / UISucai.ExploreSpeed : 0.5f;
}
