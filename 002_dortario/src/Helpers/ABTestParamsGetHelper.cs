/// <summary>
/// The A/B test parameters (a JSON array of tests) the native side reports, kept for ABTestCtrl.
/// The launcher fills it before the game starts; a host may set it.
/// </summary>
public static class ABTestParamsGetHelper
{
    public static string ABTestParams { get; set; }

    /// <summary>Asks the native side again; a non-empty answer replaces ABTestParams.</summary>
    public static string GetHwABTestValue()
    {
        var value = GameEntity.NativeCtrl.GetHwABTestValue();
        if (!string.IsNullOrEmpty(value))
        {
            ABTestParams = value;
        }
        return ABTestParams;
    }
}
