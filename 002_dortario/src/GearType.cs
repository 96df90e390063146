/// <summary>
/// Gear kinds numbered 1 to 3, with None = 0 as the default value.
/// </summary>
public enum GearType
{
    None = 0,
    Weapon = 1,
    Armor = 2,
    Helmet = 3,
}
