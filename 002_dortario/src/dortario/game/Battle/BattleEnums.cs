/*
 * Defines enums for battle result, battle kind, facing, movement, commands and turn state.
 * CharacterDirection uses 1 and -1, so it can serve as a sign multiplier, and it has no zero
 * member.
 */
namespace Dortario.Game.Battle;

public enum BattleResult
{
    PlayerWin = 0,
    EnemyWin = 1,
    Canceled = 2,
    ReachMaxTurn = 3,
}

public enum BattleType
{
    None = 0,
    Explore = 1,
    Arena = 2,
    Dungeon1 = 11,
    Dungeon2 = 12,
    WorldBoss = 21,
}

public enum CharacterDirection
{
    Right = 1,
    Left = -1,
}

public enum MoveDir
{
    Still = 0,
    Left = 1,
    Right = 2,
}

public enum TargetedCommandEnum
{
    Attack = 0,
}

public enum TurnBasedBattleState
{
    None = 0,
    BattleStart = 1,
    TurnStart = 2,
    CommandProcess = 3,
    TurnEnd = 4,
    BattleEnd = 5,
}
