/// <summary>
/// UnitUtils' currency formats as extension methods on double.
/// </summary>
public static class CurrencyFormatExtension
{
    /// <summary>
    /// Passes every argument unchanged to UnitUtils.ConvertCurrencyFormat, so these defaults apply
    /// only when the caller leaves an argument out.
    /// </summary>
    public static string ConvertCurrencyFormat(this double data, int decimalDigit = 2, bool placeHolder = false, bool isRound = false)
    {
        return UnitUtils.ConvertCurrencyFormat(data, decimalDigit, placeHolder, isRound);
    }

    /// <summary>
    /// This is the same pass-through for the dynamic variant, which takes no digit count.
    /// </summary>
    public static string ConvertCurrencyFormatDynamic(this double data, bool placeHolder = false, bool isRound = false)
    {
        return UnitUtils.ConvertCurrencyFormatDynamic(data, placeHolder, isRound);
    }
}
