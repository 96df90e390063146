/// <summary>
/// Battle text effect kinds numbered 0 to 8.
/// </summary>
public enum BattleTextEffectEnum
{
    HPIncrease = 0,
    HPReduce = 1,
    Critical = 2,
    LifeSteal = 3,
    Stun = 4,
    Regen = 5,
    Combo = 6,
    Dodge = 7,
    Poisoned = 8,
}
