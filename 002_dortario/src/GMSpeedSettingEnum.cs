/// <summary>
/// Speed-setting targets numbered from 1, so the default value 0 matches no member.
/// </summary>
public enum GMSpeedSettingEnum
{
    Customer = 1,
    Process = 2,
    Product = 3,
    Explore = 4,
    Global = 5
}
