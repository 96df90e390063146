using Dortario;

/// <summary>
/// Which gift-pack window to show: none, super gift, or combined gift.
/// </summary>
public enum ActivityGiftPackWindowType
{
    [EnumName("无")]
    None                       = 0,

    [EnumName("超值礼包UI")]
    SuperGift                  = 1,

    [EnumName("组合礼包UI")]
    CombineGift                = 2,
}
