/*
 * Shows a device's profit and cycle time with matching icons, and its detail button opens the full
 * device info window. Elevator devices take their time from a shared config speed rather than from
 * the device, and use different coin and time icons. Profit comes from the runtime device object
 * in both cases.
 */
using ET;
using Dortario.Framework;

public class UIActDeviceInfoProfitItem : UIElement
{
    [UIViewBinding] uiUIActDeviceInfoProfitItem ui;
    private int deviceID;

    protected override async ETTask OnAwake()
    {
        ui.BtnDetail.AddListener(OnClickDetail);
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(int deviceID)
    {
        this.deviceID = deviceID;

        bool isElevatorDevice = DeviceCfgHelper.IsElevatorDevice(deviceID);
        // Read once at init, so the numbers are a snapshot; InitView must run again to refresh
        // them.
        var device = GameEntity.Device.GetDeviceById(deviceID);

        if (isElevatorDevice)
        {
            ui.txtCoinCount.SetCurrencyCountText(device.Profit);
            ui.txtTimeCount.SetText(NormalCfgHelper.GetElevatorDeviceSpeed.ToString("F2") + "s");

            ui.imgCoin.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Cap.png");
            ui.imgTime.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Activity6_Speed.png");
        }
        else
        {
            ui.txtCoinCount.SetCurrencyCountText(device.Profit);
            ui.txtTimeCount.SetText(device.ProcessingDuration.ToString("F2") + "s");

            ui.imgCoin.SetDynamicIconPath(DynamicImageEnum.Coin);
            ui.imgTime.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/UpgradeWindow/Icon_Time.png");
        }

        ui.title.SetDynamicText(DynamicTextEnum.UIActDeviceDirectoryWindow, isElevatorDevice);
    }

    private void OnClickDetail()
    {
        GameEntity.ActivityTerrain.RemoveHaveNewDevice(deviceID);
        GameEntity.UICtrl.OpenWindow<UIActDeviceInfoWindow>((win) =>
        {
            win.InitView(deviceID);
        });
    }
}
