/*
 * Lists the devices of the current scene's terrain in a circular scroll view that recycles item
 * GameObjects. OnBeforeShow loads the device ids and resets the scroll to the top when the window
 * opens without arguments. OnAfterShow then gives the view the entry count and can jump to a
 * requested device. The view calls CircularCallBack for each slot. That callback wraps each
 * GameObject in a UIActDeviceItem once and binds it to the device at that index. The event
 * handlers refresh only visible items that match the id, and most of them return early while the
 * window is not open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(116)]
public class UIActDeviceDirectoryWindow : UIWindow
{
    [UIViewBinding] private uiUIActDeviceDirectoryWindow ui;

    /// <summary>
    /// Keyed by the recycled slot object, so each pooled slot gets one wrapper that is reused for
    /// whatever index it shows next. OnDestroy destroys them all.
    /// </summary>
    Dictionary<GameObject, UIActDeviceItem> deviceItemDic = new Dictionary<GameObject, UIActDeviceItem>();
    private UICircularScrollView circularScrollView;
    private int[] deviceIDs;

    protected override async ETTask OnAwake()
    {
        circularScrollView = ui.DeviceSV.GetComponent<UICircularScrollView>();
        circularScrollView.Init(CircularCallBack);
    }

    protected override void OnDestroy()
    {
        foreach (var activityDeviceItem in deviceItemDic.Values)
        {
            activityDeviceItem.Destroy();
        }

        deviceItemDic.Clear();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        deviceIDs = DeviceCfgHelper.GetAllDeviceIdInTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // With no arguments the list starts at the top. With arguments the old position is kept,
        // and OnAfterShow may jump to the requested device.
        if (args == null || args.Length == 0)
        {
            ui.DeviceSV.verticalNormalizedPosition = 1;
        }

        if (GameEntity.Terrain.CurrentTerrainId == 105)
        {
            // Rotates the list so the last device comes first, for example [a,b,c,d] becomes
            // [d,a,b,c]. An empty array stays empty, because Skip(-1) returns every element and
            // Take(-1) returns none.
            deviceIDs = deviceIDs.Skip(deviceIDs.Length - 1).Concat(deviceIDs.Take(deviceIDs.Length - 1)).ToArray();
        }
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        circularScrollView.ShowList(deviceIDs.Length, false);
        if (args != null && args.Length > 0)
        {
            // The first argument must be a boxed int, otherwise the cast throws. A value of 0 or
            // below means no jump.
            int deviceId = (int)args[0];
            if (deviceId > 0)
            {
                JumpToDevice(deviceId);
            }
        }
    }

    public void JumpToDevice(int deviceID)
    {
        Data_Device deviceCfg = DeviceCfgHelper.GetDeviceCfg(deviceID);
        if (deviceCfg == null)
        {
            return;
        }

        // DeviceIndex in the config starts at 1, so device index 1 maps to scroll position 0.
        int deviceIndex = deviceCfg.DeviceIndex - 1;
        circularScrollView.MoveToIndex(deviceIndex, 4);
    }

    private void CircularCallBack(GameObject go, int index)
    {
        // The item is awaited into existence before it is stored. The callback starts this without
        // awaiting it, so binding can finish after the callback returns.
        async ETTask InitItem()
        {
            if (!deviceItemDic.ContainsKey(go))
            {
                var item = new UIActDeviceItem();
                await item.Awake(go, null);
                deviceItemDic.Add(go, item);
            }

            // The scroll view's index starts at 1, so index 1 binds deviceIds[0].
            deviceItemDic[go].InitView(deviceIDs[index - 1]);
        }

        InitItem().Coroutine();
    }

    private void UpdateDeviceItemByDeviceID(int deviceID)
    {
        var item = GetDeviceItemByDeviceID(deviceID);
        item?.UpdateView();
    }

    private void UpdateAllItems()
    {
        foreach (var item in deviceItemDic.Values)
        {
            item.UpdateView();
        }
    }

    private UIActDeviceItem GetDeviceItemByDeviceID(int deviceID)
    {
        foreach (var item in deviceItemDic.Values)
        {
            // Only active slots count, so a hidden recycled slot that still carries the same id is
            // not refreshed. The first match is returned.
            if (item.gameObject.activeInHierarchy && item.DeviceID == deviceID)
            {
                return item;
            }
        }

        return null;
    }

    [EventBinding("Event_OnDeviceUpgradeLvl")]
    private void OnDeviceUpgrade(BaseEventArgs args)
    {
        // This early return skips refresh work while the window is not open. The same guard
        // repeats in the handlers below.
        if (!IsOpening)
        {
            return;
        }

        if (args is EventArgsOne<int> eventArgs)
        {
            int deviceId = eventArgs.param1;
            UpdateDeviceItemByDeviceID(deviceId);
        }
    }

    [EventBinding("Event_OnDeviceBuild")]
    private void OnDeviceBuild(BaseEventArgs args)
    {
        if (!IsOpening)
        {
            return;
        }

        if (args is EventArgsOne<int> eventArgs)
        {
            int deviceId = eventArgs.param1;
            var item = GetDeviceItemByDeviceID(deviceId);
            item?.UpdateView();
            item?.UpdateNew();
        }
    }

    [EventBinding("DeviceRenovate_LvChange")]
    private void OnDeviceRenovate(BaseEventArgs args)
    {
        if (!IsOpening)
        {
            return;
        }

        if (args is EventArgsOne<int> eventArgs)
        {
            int deviceId = eventArgs.param1;
            UpdateDeviceItemByDeviceID(deviceId);
        }
    }

    [EventBinding("Manager_Lv_Change")]
    private void OnManagerUpgrade(BaseEventArgs args)
    {
        if (!IsOpening)
        {
            return;
        }

        if (args is EventArgsOne<int> eventArgs)
        {
            int managerId = eventArgs.param1;
            // A manager change refreshes the device that manager belongs to.
            int deviceId = ManagerCfgHelper.GetDeviceId(managerId);
            UpdateDeviceItemByDeviceID(deviceId);
        }
    }

    [EventBinding("Event_UpgradePropNumChange")]
    private void OnUpgradePropChange(BaseEventArgs args)
    {
        if (!IsOpening)
        {
            return;
        }

        UpdateAllItems();
    }

    [EventBinding("Event_DevicePieceNumChanged")]
    private void OnDevicePieceChange(BaseEventArgs args)
    {
        if (!IsOpening)
        {
            return;
        }

        if (args is EventArgsThree<int, bool, double> eventArgs)
        {
            int propId = eventArgs.param1;
            // The first param of a device-piece prop is the device id it belongs to.
            int deviceId = GamePropCfgHelper.GetPropParams(propId)[0];
            UpdateDeviceItemByDeviceID(deviceId);
        }
    }

    [EventBinding("ActivityTerrain_HaveNewDevice_Change")]
    private void OnDeviceHaveNewChange(BaseEventArgs args)
    {
        // An int payload updates the new-marker of one device. Any other payload updates the
        // marker on every wrapped item, visible or not.
        if (args is EventArgsOne<int> eventArgs)
        {
            var deviceId = eventArgs.param1;
            var deviceItem = GetDeviceItemByDeviceID(deviceId);
            deviceItem?.UpdateNew();
        }
        else
        {
            foreach (var kv in deviceItemDic)
            {
                var deviceItem = kv.Value;
                deviceItem.UpdateNew();
            }
        }
    }
}
