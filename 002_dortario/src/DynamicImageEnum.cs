/*
 * Dynamic image keys 0 to 2 with Chinese labels.
 */
using Dortario;

public enum DynamicImageEnum
{
    [EnumName("金币")]
    Coin = 0,
    [EnumName("钻石")]
    CoinUp = 1,
    [EnumName("升降机")]
    Elevator = 2
}
