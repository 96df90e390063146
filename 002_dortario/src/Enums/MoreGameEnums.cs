/// <summary>Data_Manager.managerType: 1 tied to a device, 2 and 3 income managers (3 also speeds processing).</summary>
public enum ManagerType
{
    Device = 1,
    Ordinary = 2,
    Middle = 3,
    Patrol = 4,
    Merge = 5,
}

/// <summary>Data_Pet.SkillType.</summary>
public enum SkillTypeEnum
{
    None = 0,
    Attack = 1,
    Heal = 2,
    Poison = 3,
}

/// <summary>Data_ActivityTerrain.ProgressBarType: 1 fills toward the target, 2 drains like a health bar.</summary>
public enum EProgressBarType
{
    Normal = 1,
    Hp = 2,
}

/// <summary>
/// Fly-animation target ids (FlyAnimCtrl.SetAnimTarget) for the world boss; kept clear of prop ids
/// and AnimTargetEnum (multiples of 10,000,000).
/// </summary>
public enum ResFlyAnimType
{
    WorldbossSweepExtraReward = 70_000_001,
    WorldbossOpenBoxExtraReward = 70_000_002,
    WorldbossSweepResidueFly = 70_000_003,
    Worldboss1Quick = 70_000_004,
    WorldbossMergeFly = 70_000_005,
}

/// <summary>MonitorPropInfoItem.PropType: the first report of a prop's count, or a later change.</summary>
public enum PropChangeTypeEnum
{
    Init = 1,
    Change = 2,
}

/// <summary>A/B test group; None when the player takes no part.</summary>
public enum ABTestGroup
{
    None = 0,
    Base = 1,
    B = 2,
}

/// <summary>Tabs of the Mother's Day boss ranking reward window.</summary>
public enum UIMothersDayBossTabType
{
    Daily = 1,
    Season = 2,
}

/// <summary>Tabs of the world-boss activity ranking reward window.</summary>
public enum WorldBossActivityTabTpye
{
    Round = 1,
    Season = 2,
}

/// <summary>ActGoblinBubble.bubbleType: 1 goblin countdown, 2 investor.</summary>
public static class APBubbleType
{
    public const int GoblinAPBubble = 1;
    public const int InvestorAPBubble = 2;
}

/// <summary>Dungeon ids (Dungeon1Lv / Dungeon2Lv in DungeonData).</summary>
public enum DungeonIdEnum
{
    Dungeon1 = 1,
    Dungeon2 = 2,
}

/// <summary>Dungeon ids by kind.</summary>
public enum DungeonTypeEnum
{
    Dungeon1 = 1,
    Dungeon2 = 2,
}

/// <summary>Data_Player_Role.HeroGet[0]: 1 from an activity, 4 given at start.</summary>
public enum RoleGetMethodEnum
{
    SpecialActivityUnlock = 1,
    Ticket = 2,
}

/// <summary>FingerCtrl.PlayFingerAuto direction: 1 up, 2 down, 3 left, 4 right.</summary>
public enum UpArrowType
{
    UpArrow = 1,
    DownArrow = 2,
    LeftArrow = 3,
    RightArrow = 4,
}

/// <summary>How many mail fetches EmailCtrl.StartRequest schedules after an event.</summary>
public static class EmailTraceIdEnum
{
    /// <summary>As many as the other season-end callers ask for.</summary>
    public const int WorldBossCollectCoin = 6;
}

namespace Dortario.Game.Battle
{
    /// <summary>Keys of TurnBasedBattleHelper's target-less battle commands.</summary>
    public enum AimlessCommandEnum
    {
    }
}
