namespace Dortario.Framework
{
    /// <summary>Time parts a DateTimeFormat fills: days, hours, minutes, seconds.</summary>
    public enum TimeSymbol
    {
        DD,
        HH,
        mm,
        ss,
    }
}
