/*
 * One row of the device list, made of an info part and a renovate part. InitView stores the device
 * ID and then refreshes both parts. UpdateView and UpdateNew are public, so a caller can refresh
 * the row later without resetting the ID.
 */
using ET;
using Dortario.Framework;

public class UIActDeviceItem : UIElement
{
    [UIViewBinding] uiUIActDeviceItem ui;

    public int DeviceID { get; private set; }

    private UIActDeviceInfoItem uiUIActDeviceInfoItem = new UIActDeviceInfoItem();
    private UIActDeviceRenovateItem uiUIActDeviceRenovateItem = new UIActDeviceRenovateItem();

    protected override async ETTask OnAwake()
    {
        uiUIActDeviceInfoItem.Awake(ui.uiUIActDeviceInfoItem).Coroutine();
        uiUIActDeviceRenovateItem.Awake(ui.uiUIActDeviceRenovateItem).Coroutine();
    }

    protected override void OnDestroy()
    {
        uiUIActDeviceInfoItem.Destroy();
        uiUIActDeviceRenovateItem.Destroy();
    }

    public void InitView(int deviceID) 
    {
        DeviceID = deviceID;
        UpdateView();
        UpdateNew();
    }

    public void UpdateView()
    {
        // Unlock state is checked against the current scene, so the same ID can show locked in one
        // scene and unlocked in another.
        bool deviceUnlocked = GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, DeviceID);
        if (deviceUnlocked)
        {
            uiUIActDeviceInfoItem.InitView(DeviceID);
            uiUIActDeviceRenovateItem.InitView(DeviceID);
        }
        else
        {
            uiUIActDeviceInfoItem.InitLockView(DeviceID);
            uiUIActDeviceRenovateItem.InitLockView();
        }
    }

    public void UpdateNew()
    {
        // Locked devices never show the new badge, whatever the new-device set holds.
        if (!GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, DeviceID))
        {
            ui.imgNew.SetActive(false);
            return;
        }
        ui.imgNew.SetActive(GameEntity.DataCtrl.ActivityTerrain.DeviceHaveNewContains(DeviceID));
    }
}
