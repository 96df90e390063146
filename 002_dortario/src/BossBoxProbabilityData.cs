using Dortario.PB;

/// <summary>
/// One boss-box drop entry: piece flag, quality, probability and blueprint count.
/// </summary>
public struct BossBoxProbabilityData
{
    public bool IsGearPiece;
    public EquipQuality Quality;
    public int Probability;
    public int BlueprintNum;
}
