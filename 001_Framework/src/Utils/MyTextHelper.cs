/*
 * Maps each Language value to a short uppercase code through one switch, and falls back to the
 * enum member's name for any language the switch does not list.
 */
using Dortario.Framework;

/// <summary>
/// Labels for MyText's language settings.
/// </summary>
public static class MyTextHelper
{
    /// <summary>Short code of a language, e.g. "EN" for English, "CN" for simplified Chinese.</summary>
    public static string ToShort(Language language)
    {
        switch (language)
        {
            case Language.ChineseSimplified: return "CN";
            // Several codes here (TW, JP, KR) are country-style codes rather than ISO 639 language
            // codes, so do not compare results against ISO language tags.
            case Language.ChineseTraditional: return "TW";
            case Language.English: return "EN";
            case Language.Japanese: return "JP";
            case Language.Korean: return "KR";
            case Language.German: return "DE";
            case Language.French: return "FR";
            case Language.Spanish: return "ES";
            case Language.Italian: return "IT";
            case Language.Portuguese: return "PT";
            case Language.Turkish: return "TR";
            case Language.Indonesian: return "ID";
            case Language.Thai: return "TH";
            case Language.Vietnamese: return "VI";
            case Language.Arabic: return "AR";
            case Language.Russian: return "RU";
            // An unlisted language returns its member name through ToString, so callers cannot
            // assume a two-letter result; a new language needs its own case to get a short code.
            default: return language.ToString();
        }
    }
}
