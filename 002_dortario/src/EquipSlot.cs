/*
 * Equipment slots: weapon, suit, helmet, ring, necklace and prop at 1 to 6.
 */
using Dortario;

public enum EquipSlot
{
    [EnumName("默认")]
    None = 0,

    [EnumName("武器")]
    Weapon = 1,

    [EnumName("衣服")]
    Suit = 2,

    [EnumName("头盔")]
    Helmet = 3,

    [EnumName("戒指")]
    Ring = 4,

    [EnumName("项链")]
    Necklace = 5,

    [EnumName("道具")]
    Prop = 6
}
