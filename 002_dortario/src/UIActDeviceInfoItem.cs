/*
 * Fills the info half of a device card: the product name, a localized table-name label, and either
 * a locked or an unlocked layout. On the unlocked path it also sets the background sprite and
 * passes the device ID to the product, profit and max-level child elements. OnAwake attached those
 * child elements to their bound views with this item as parent. Tapping the card only clears the
 * device's new mark.
 */
using ET;
using Dortario.Framework;

public class UIActDeviceInfoItem : UIElement
{
    [UIViewBinding] uiUIActDeviceInfoItem ui;

    /// <summary>
    /// Set by either init method. OnClick reads it, so a click before any init passes the default
    /// zero.
    /// </summary>
    private int deviceID;

    private UIActDeviceInfoProductItem uiUIActDeviceInfoProductItem = new UIActDeviceInfoProductItem();
    private UIActDeviceInfoProfitItem uiUIActDeviceInfoProfitItem = new UIActDeviceInfoProfitItem();
    private UIActDeviceInfoLvMaxProfitItem uiUIActDeviceInfoLvMaxProfitItem = new UIActDeviceInfoLvMaxProfitItem();
    private UIActDeviceInfoManagerItem uiUIActDeviceInfoManagerItem = new UIActDeviceInfoManagerItem();

    protected override async ETTask OnAwake()
    {
        uiUIActDeviceInfoProductItem.Awake(ui.uiUIActDeviceInfoProductItem, this).Coroutine();
        uiUIActDeviceInfoProfitItem.Awake(ui.uiUIActDeviceInfoProfitItem, this).Coroutine();
        uiUIActDeviceInfoLvMaxProfitItem.Awake(ui.uiUIActDeviceInfoLvMaxProfitItem, this).Coroutine();

        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        uiUIActDeviceInfoProductItem.Destroy();
        uiUIActDeviceInfoProfitItem.Destroy();
        uiUIActDeviceInfoLvMaxProfitItem.Destroy();
        uiUIActDeviceInfoManagerItem.Destroy();
    }

    /// <summary>
    /// Locked layout shows only the name and table label. The child elements are not refreshed, so
    /// they keep whatever they last showed.
    /// </summary>
    public void InitLockView(int deviceID)
    {
        this.deviceID = deviceID;

        ui.txtDeviceName.SetTextID(DeviceCfgHelper.GetProductCfgByDeviceId(deviceID).Name());

        int deviceIndex = DeviceCfgHelper.GetDeviceCfg(deviceID).DeviceIndex;
        string deviceTableNameKey = GetDeviceTableNameKey(deviceIndex);
        ui.txtDeviceTableName.SetTextID(deviceTableNameKey);

        ui.LockNode.SetActive(true);
        ui.UnlockNode.SetActive(false);
    }

    public void InitView(int deviceID)
    {
        this.deviceID = deviceID;

        ui.txtDeviceName.SetTextID(DeviceCfgHelper.GetProductCfgByDeviceId(deviceID).Name());
        int deviceIndex = DeviceCfgHelper.GetDeviceCfg(deviceID).DeviceIndex;
        string deviceTableNameKey = GetDeviceTableNameKey(deviceIndex);
        ui.txtDeviceTableName.SetTextID(deviceTableNameKey);

        ui.LockNode.SetActive(false);
        ui.UnlockNode.SetActive(true);

        ui.bg.SetSpritePath(DeviceRenovateCfgHelper.GetDeviceBgPath(deviceID));

        uiUIActDeviceInfoProductItem.InitView(deviceID);
        uiUIActDeviceInfoProfitItem.InitView(deviceID);
        uiUIActDeviceInfoLvMaxProfitItem.InitView(deviceID);
    }

    private void OnClick()
    {
        GameEntity.ActivityTerrain.RemoveHaveNewDevice(deviceID);
    }

    /// <summary>
    /// Maps a config device index to a text key. Index 6 always gives Manager_37, and index 7 gives
    /// Manager_44 only for device 10035. Every other case adds 14, so index 3 becomes Manager_17.
    /// It reads the deviceID field, so callers must set that first.
    /// </summary>
    private string GetDeviceTableNameKey(int deviceIndex)
    {
        if (deviceIndex == 6)
        {
            return "Manager_37";
        }
        if (deviceIndex == 7 && deviceID == 10035)
        {
            return "Manager_44";
        }
        return $"Manager_{14 + deviceIndex}";
    }
}
