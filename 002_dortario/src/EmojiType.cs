/// <summary>
/// Emoji kinds: none 0, then smile, happy, anger, cry 1 to 4.
/// </summary>
public enum EmojiType
{
    None = 0,
    Smile = 1,
    Happy = 2,
    Anger = 3,
    Cry = 4,
}
