using ET;
using Dortario.Framework;

/// <summary>
/// Shows a device's highest renovation level and the income multiplier reached at that level. When
/// tapped, it opens the manager profit window for that device.
/// </summary>
public class UIActDeviceInfoLvMaxProfitItem : UIElement
{
    [UIViewBinding] uiUIActDeviceInfoLvMaxProfitItem ui;
    private int deviceID;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(int deviceID)
    {
        this.deviceID = deviceID;

        int maxLv = DeviceRenovateCfgHelper.GetDeviceMaxRenovateLv(deviceID);
        ui.txtMaxLv.SetText($"Lv.{maxLv}");

        // The multiplier is looked up at maxLv, not the current level, so this text stays the same
        // as the device is renovated.
        double renovateMaxMultiple = DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(deviceID, maxLv);
        ui.txtMaxMultiplier.SetText($"x{UnitUtils.ConvertCurrencyFormatDynamic(renovateMaxMultiple)}");
    }

    private void OnClick()
    {
        GameEntity.ActivityTerrain.RemoveHaveNewDevice(deviceID);
        GameEntity.UICtrl.OpenWindow<UIManagerProfitWindow>((win) => {
            win.RefreshUIByDeviceId(deviceID);
        });
    }
}
