// Language-table ids (Data_Language keys) named in code; each constant is its own id.

public static class LanguageKey
{
    /// <summary>
    /// Each value equals its constant's name, so the string alone decides which language row is
    /// looked up; renaming only the constant keeps the key.
    /// </summary>
    public const string ChannelPay_12 = "ChannelPay_12";
    public const string Common_3 = "Common_3";
    public const string Common_47 = "Common_47";
    public const string GrowthPack_1 = "GrowthPack_1";
    public const string Supervisor_BuyGrowthPack = "Supervisor_BuyGrowthPack";
}

/// <summary>
/// These ids sit in a separate class, but they follow the same pattern, and the class they live in
/// does not change the string.
/// </summary>
public static class LanguageKeys
{
    public const string LocalMail_1 = "LocalMail_1";
    public const string LocalMail_2 = "LocalMail_2";
    public const string LocalMail_3 = "LocalMail_3";
}

/// <summary>
/// These are also plain string ids equal to their names.
/// </summary>
public static class GameDataKey
{
    public const string Common_1 = "Common_1";
    public const string Common_44 = "Common_44";
    public const string Tips_1 = "Tips_1";
    public const string Tips_42 = "Tips_42";
}

/// <summary>
/// LangTb holds a single id of the same form.
/// </summary>
public static class LangTb
{
    public const string SevenDay_2 = "SevenDay_2";
}
