/// <summary>
/// Root folder of bundled resources, ending with a slash for concatenation.
/// </summary>
public static class DefaultPath
{
    public const string ResBundlePath = "Assets/ResBundles/";
}
