/*
 * Dynamic text keys 0 to 3 whose labels repeat the member names, naming UI windows and two
 * profit-window variants.
 */
using Dortario;

public enum DynamicTextEnum
{
    [EnumName("UIActDeviceDirectoryWindow")]
    UIActDeviceDirectoryWindow = 0,

    [EnumName("UIActDeviceInfoWindow")]
    UIActDeviceInfoWindow = 1,

    [EnumName("UIManagerProfitWindow_1")]
    UIManagerProfitWindow_1 = 2,

    [EnumName("UIManagerProfitWindow_2")]
    UIManagerProfitWindow_2 = 3,
}
