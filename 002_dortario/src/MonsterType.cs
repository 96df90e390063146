/// <summary>
/// Monster kinds with implicit values, Ground = 0 through LittleFireDragon = 4.
/// </summary>
public enum MonsterType
{
    Ground = 0,
    Fly,
    Dungeon1Boss,
    Ghost,
    LittleFireDragon
}
