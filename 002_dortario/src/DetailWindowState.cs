/// <summary>
/// Detail window modes: blueprint box, pet box, tactical, 0 to 2.
/// </summary>
public enum DetailWindowState
{
    BlueprintBox = 0,
    PetBox = 1,
    Tactical = 2,
}
