/*
 * Detail window for one device. InitView picks icons and the income label by whether the device is
 * an elevator, then fills the title, profit and time, the rows of benefit managers for this
 * device, and the automation badge. Manager rows are pooled in managerItems. New rows are created
 * asynchronously only when the list grows, and surplus rows are hidden rather than destroyed when
 * it shrinks. OnDestroy destroys the whole pool.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UIACTDeviceInfoWindow)]
public class UIActDeviceInfoWindow : UIWindow
{
    [UIViewBinding] uiUIActDeviceInfoWindow ui;

    private int deviceId;

    /// <summary>
    /// Pool of manager rows. It only grows, and its count can exceed the number of managers
    /// currently shown.
    /// </summary>
    private List<UIActDeviceAdditionManagerItem> managerItems = new List<UIActDeviceAdditionManagerItem>();

    protected override async ETTask OnAwake()
    {
        ui.BtnClose_ButtonPress.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        foreach (var item in managerItems)
        {
            item.Destroy();
        }
        managerItems.Clear();
    }

    public void InitView(int deviceId)
    {
        this.deviceId = deviceId;
        bool isElevatorDevice = DeviceCfgHelper.IsElevatorDevice(deviceId);
        if (isElevatorDevice)
        {
            ui.imgCoin_Image.SetDynamicIconPath(DynamicImageEnum.Elevator);
            ui.incomeTxt.SetTextID("Renovation_19");
            ui.imgTime_Image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Activity6_Speed.png");
        }
        else
        {
            ui.imgCoin_Image.SetDynamicIconPath(DynamicImageEnum.Coin);
            ui.incomeTxt.SetDynamicText(DynamicTextEnum.UIActDeviceInfoWindow);
            ui.imgTime_Image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/UpgradeWindow/Icon_Time.png");
        }

        UpdateTittle();
        UpdateIncomeUI();
        UpdateManagerUI();
        UpdateAuto();
    }

    private void UpdateTittle()
    {
        // The product name is resolved to text first, then passed as an argument to the
        // Renovation_7 text.
        Data_Product config = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId);
        string deviceName = GameEntity.LanguageCtrl.GetById(config.Name());
        ui.txtTittle.SetTextID("Renovation_7", deviceName);
    }

    private void UpdateIncomeUI()
    {
        bool isElevatorDevice = DeviceCfgHelper.IsElevatorDevice(deviceId);
        var device = GameEntity.Device.GetDeviceById(deviceId);

        if (isElevatorDevice)
        {
            ui.txtCoinGetPerSec.SetCurrencyCountText(device.Profit);
            ui.txtTime.SetText(NormalCfgHelper.GetElevatorDeviceSpeed.ToString("F2") + "s");
        }
        else
        {
            ui.txtTime.SetText(device.ProcessingDuration.ToString("F2") + "s");
            ui.txtCoinGetPerSec.SetCurrencyCountText(device.Profit);
        }
    }

    /// <summary>
    /// Runs without awaiting, so InitView returns before any new rows exist; rows are filled once
    /// their creation completes.
    /// </summary>
    private void UpdateManagerUI()
    {
        CreateManagerItem().Coroutine();
    }

    private async ETTask CreateManagerItem()
    {
        // With no managers the section is hidden, and any pooled rows are left as they were.
        List<int> managerIDs = ManagerCfgHelper.GetTerrainAllUnlockedBenefitManagerIDsByDeviceID(deviceId);
        if (managerIDs.Count <= 0)
        {
            ui.ManagerNode_Image.SetActive(false);
            return;
        }
        else
        {
            ui.ManagerNode_Image.SetActive(true);
        }

        int allManagerCount = managerIDs.Count;
        int curManagerCount = managerItems.Count;
        // Example: 2 pooled rows and 3 managers creates 1 row. A later call with 1 manager creates
        // none and deactivates rows 1 and 2.
        if (allManagerCount > curManagerCount)
        {
            int needCreateCount = allManagerCount - curManagerCount;
            await CreateManagerItem(needCreateCount);
        }

        for (int i = 0; i < managerItems.Count; i++)
        {
            UIActDeviceAdditionManagerItem item = managerItems[i];
            if (i >= managerIDs.Count)
            {
                item.SetActivatedState(false);
            }
            else
            {
                item.SetActivatedState(true);
                item.InitView(managerIDs[i]);
            }
        }
    }

    /// <summary>
    /// Creates rows one at a time, each awaited before the next, and appends them so row order
    /// matches managerIDs indexes.
    /// </summary>
    private async ETTask CreateManagerItem(int count)
    {
        for (int i = 0; i < count; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIActDeviceAdditionManagerItem>(ui.ManagerItemsParent.transform, "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActDeviceAdditionManagerItem.prefab", this);
            managerItems.Add(item);
        }
    }

    void UpdateAuto()
    {
        bool autoActive = GameEntity.DataCtrl.Manager.IsManagerActiveAutomaticByDeviceId(deviceId);

        // Blue icon with the active text when the manager data reports automatic mode for this
        // device, otherwise grey with the inactive text.
        ui.AutoIcon.SetColor(autoActive ? ColorUtils.HexToColor("119CD0") : ColorUtils.HexToColor("AB9E92"));
        ui.AutoTxt.SetActive(autoActive);
        ui.AutoNotTxt.SetActive(!autoActive);
    }
}
