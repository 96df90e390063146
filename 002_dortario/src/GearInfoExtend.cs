/// <summary>
/// Compares two gears by their lazily computed income bonus percentages.
/// </summary>
public static class GearInfoExtend
{
    public static bool IsIncomeHigherThan(this GearInfo gearInfo, GearInfo other)
    {
        return gearInfo.IncomeAdditionPercent > other.IncomeAdditionPercent;
    }
}
