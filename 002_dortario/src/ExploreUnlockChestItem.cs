/*
 * Shows a localized unlock hint built from the Explore system config, with a device name and a
 * count. It is filled on awake and filled again whenever the language changes.
 */
using ET;
using Dortario.Framework;

public class ExploreUnlockChestItem : UIElement
{
    [UIViewBinding] private uiExploreUnlockChestItem ui;
    protected override async ETTask OnAwake()
    {
        RefreshDesc();
    }

    protected override void OnDestroy()
    {
    }

    private void RefreshDesc()
    {
        Data_SystemStatus desc = SystemCfgHelper.GetSystemCfg(Dortario.PB.SystemIDEnum.Explore);
        // Takes the second "&"-separated token of the config string as the device id, and
        // Param1[1] as the number shown in the hint.
        int deviceId = int.Parse(desc.SystemCfgString.Split("&")[1]);
        int num = desc.Param1[1];
        ui.Content.SetTextID("ui_Guide_1", DeviceCfgHelper.GetDeviceTableNameByDeviceId(deviceId),num);
    }
    
    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args)
    {
        RefreshDesc();
    }
}
