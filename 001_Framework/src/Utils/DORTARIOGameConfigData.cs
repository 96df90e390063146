/// <summary>
/// Base of the game's config data objects that are read whole from a data table (UIAttributeConfig).
/// </summary>
public class DORTARIOGameConfigData
{
}
