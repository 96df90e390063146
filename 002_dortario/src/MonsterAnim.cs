/// <summary>
/// Explicit animation ids; no member has the value 2.
/// </summary>
public enum MonsterAnim
{
    Idle = 0,
    Walk = 1,
    Attack = 3,
    Hit = 4,
    Die = 5,
    Fly = 6,
    Fire = 7,
    Wings = 8,
    Skill = 9,
    Put = 10,
}
