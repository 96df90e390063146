/// <summary>
/// Defines supervisor enums for attribute, growth pack state, pass tier, quality, skill type and
/// task refresh; four of them start at 1, so their zero default is unnamed.
/// </summary>
public enum SupervisorAttribute
{
    Income = 1,
    Hp = 2,
    Attack = 3,
}

public enum SupervisorGrowthPackState
{
    None = 0,
    Open = 1,
    Close = 2,
}

public enum SupervisorPassVipEnum
{
    Normal = 0,
    Vip = 1,
}

public enum SupervisorQuality
{
    /// <summary>
    /// Quality ranks run from 1 to 4, so an unset field reads as 0 and matches no quality.
    /// </summary>
    Rare = 1,
    Epic = 2,
    Legendary = 3,
    Mythical = 4,
}

public enum SupervisorSkillType
{
    Production = 1,
    Healing = 2,
    Damage = 3,
    Buff = 4,
    Passive = 5,
    Revive = 6,
}

public enum SupervisorTaskUpdateType
{
    EveryDay = 1,
    EveryPhase = 2,
}
