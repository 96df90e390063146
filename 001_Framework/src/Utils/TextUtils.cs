/// <summary>
/// String building helpers.
/// </summary>
public static class TextUtils
{
    /// <summary>
    /// Forwards to string.Format, so a placeholder index beyond args throws FormatException.
    /// </summary>
    public static string Format(string format, params object[] args)
    {
        return string.Format(format, args);
    }

    /// <summary>
    /// string.Concat treats null entries as empty strings.
    /// </summary>
    public static string Combine(params string[] parts)
    {
        return string.Concat(parts);
    }
}
