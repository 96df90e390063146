/// <summary>
/// Per-dungeon combat snapshots: HP bar, damage taken and death flag, or challenge level.
/// </summary>
public struct Dungeon1CombatInfo
{
    public int hpBarID;
    public double totalDamageReceived;
    public bool isDie;
}

public struct Dungeon2CombatInfo
{
    public int curChallengeLv;
}
