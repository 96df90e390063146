/*
 * Prepares an activity scene once its terrain has loaded. It collects the ledge and elevator-base
 * children, makes sure device 10035 is unlocked, built and run by an automatic manager, then shows
 * ledges and bases to match the unlocked devices. Each later device build shows them again from
 * the current unlocked set.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

public class Activity6Scene : MonoEventBinder
{
    public Transform LedgeObjTran;
    public Transform ElevatorBaseObjTran;
    
    /// <summary>
    /// Filled in hierarchy order, so a list index has to match a device's DeviceIndex (see
    /// updateLedge and updateElevatorBase).
    /// </summary>
    private List<GameObject> m_ledgeList = new();
    private List<GameObject> m_elevatorBaseList = new();
    
    [EventBinding("LoadTerrain_OnLoadDone")]
    private void onTerrainLoadDone(BaseEventArgs args)
    {
        initScene().Coroutine();
    }

    private async ETTask initScene()
    {
        initLedgeAndElevatorBase();
        TryUnlockElevator();
        TryUnlockAndAutomaticElevatorManager();
        updateLedge();
        updateElevatorBase();
    }

    private void initLedgeAndElevatorBase()
    {
        m_ledgeList.AddRange(Enumerable.Range(0, LedgeObjTran.childCount).Select(i=>LedgeObjTran.GetChild(i).gameObject));
        m_elevatorBaseList.AddRange(Enumerable.Range(0, ElevatorBaseObjTran.childCount).Select(i=>ElevatorBaseObjTran.GetChild(i).gameObject));
        LedgeObjTran.gameObject.SetActive(true);
        ElevatorBaseObjTran.gameObject.SetActive(true);
    }
    
    private void TryUnlockElevator()
    {
        const int elevatorId = 10035;
        bool isUnlocked = GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, elevatorId);
        if (isUnlocked)
        {
            return;
        }
        
        // Sets the device to level 1, raises the upgrade event with its id, then builds the device
        // in the scene.
        GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(GameEntity.Terrain.CurrentTerrainId, elevatorId, 1);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", elevatorId));
        GameEntity.Device.GetDeviceById(elevatorId).Build();
    }
    
    private void TryUnlockAndAutomaticElevatorManager()
    {
        const int elevatorManagerDeviceId = 10035;
        // The manager is found through its device id; if no config exists, the scene keeps no
        // manager.
        var managerCfg = ManagerCfgHelper.GetManagerCfgByDeviceId(elevatorManagerDeviceId);
        if (managerCfg == null)
        {
            return;
        }
        
        var managerId = managerCfg.managerID;
        // Each step runs only when not yet done, so after the first success later loads change
        // nothing.
        if (!GameEntity.DataCtrl.Manager.IsManagerUnlocked(managerId))
        {
            GameEntity.Manager.TryUpgradeManager(managerId);
        }
        
        if (!GameEntity.DataCtrl.Manager.IsManagerActiveAutomatic(managerId))
        {
            GameEntity.Manager.TryEnableManagerAutomatic(managerId);
        }
    }

    private void updateLedge()
    {
        // All ledges are shown, then each unlocked device except DeviceIndex 7 hides one ledge.
        // The ledge index is DeviceIndex minus 1, so device index 3 hides m_ledgeList[2].
        m_ledgeList.ForEach(item => item.SetActive(true));
        GameEntity.Device.GetUnlockedDevices().Select(device => DeviceCfgHelper.GetDeviceCfg(device.Id))
            .Where(deviceCfg => deviceCfg.DeviceIndex != 7)
            .Select(deviceCfg => deviceCfg.DeviceIndex - 1)
            .ToList()
            .ForEach(index => m_ledgeList[index].SetActive(false));
    }

    private void updateElevatorBase()
    {
        // Exactly one base stays visible. Base 0 shows when no device besides DeviceIndex 7 is
        // unlocked; otherwise the base at the last such device's DeviceIndex is used without the
        // minus 1, so index 3 shows m_elevatorBaseList[3].
        m_elevatorBaseList.ForEach(item => item.SetActive(false));
        var unlockedDevices = GameEntity.Device.GetUnlockedDevices().Where(device => DeviceCfgHelper.GetDeviceCfg(device.Id).DeviceIndex != 7);
        if (!unlockedDevices.Any())
        {
            m_elevatorBaseList[0].SetActive(true);
            return;
        }
        
        // The Any() check above means LastOrDefault has a device here.
        var deviceCfgData = DeviceCfgHelper.GetDeviceCfg(unlockedDevices.LastOrDefault()?.Id ?? -1);
        m_elevatorBaseList[deviceCfgData.DeviceIndex].SetActive(true);
    }
    
    [EventBinding("Event_OnDeviceBuild")]
    private void onDeviceBuild(BaseEventArgs args)
    {
        updateLedge();
        updateElevatorBase();
    }
}
