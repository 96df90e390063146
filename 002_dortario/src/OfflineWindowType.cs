/// <summary>
/// Offline window kinds numbered 0 to 2, with None as the default.
/// </summary>
public enum OfflineWindowType
{
    None = 0,
    Offline = 1,
    SkipCoin = 2,
}
