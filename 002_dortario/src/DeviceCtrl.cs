/*
 * Keeps lists of devices and counters and answers queries over them: lookup by id, locked or
 * unlocked devices, profit-per-minute totals, upgrade cost and upgrade choices. CreateDevice takes
 * a device from the object pool and registers it. Dispose returns every registered device to the
 * pool and empties both lists. Product items and clickable boxes also come from the pool but are
 * not tracked here. InitCtrl registers OnObserveClickEvent as an update callback; it pairs a press
 * made on the terrain tab with the next release and turns a short tap into an OnClick call on the
 * first IClickable hit by a 2D raycast.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class DeviceCtrl : BaseCtrl
{
    #region 容器
    /// <summary>
    /// Registered devices in creation order. Every first-match search below (by id, locked,
    /// cheapest, highest profit) depends on this order.
    /// </summary>
    private readonly List<Device> m_Devices = new();
    public IReadOnlyList<Device> Devices => m_Devices;

    /// <summary>
    /// Counters added through AddCounter, without duplicates. Dispose and ClearCounters empty this
    /// list but do not release the counters to the pool.
    /// </summary>
    private readonly List<Counter> m_Counters = new();
    public IReadOnlyList<Counter> Counters => m_Counters;

    /// <summary>
    /// Screen positions of the press and the release, compared to tell a tap from a drag.
    /// </summary>
    Vector2 m_DownPosition = Vector2.zero;
    Vector2 m_UpPosition = Vector2.zero;
    /// <summary>
    /// Reused for every UI raycast, so a release does not allocate a new PointerEventData.
    /// </summary>
    PointerEventData eventData = new PointerEventData(EventSystem.current);
    List<RaycastResult> results = new List<RaycastResult>();
    /// <summary>
    /// Fixed buffer for the 2D raycasts, so each pass sees at most 10 hits.
    /// </summary>
    private RaycastHit2D[] m_RaycastHits = new RaycastHit2D[10];
    private bool m_IsDown = false;
    /// <summary>
    /// Set only by a press that passes every check in the press branch, and cleared by the next
    /// release. A release with no recorded press is ignored.
    /// </summary>
    private bool m_Touched = false;

    #endregion 容器

    #region 生命周期

    public override void InitCtrl()
    {
        // The callback is attached to this controller's GameObject and is not destroyed on a scene
        // change.
        GameEntity.TimerCtrl.AddUpdate("OnObserveClickEvent", OnObserveClickEvent, destroyOnSceneChange: false).AttachToGameObject(this.gameObject);
    }

    #endregion 生命周期

    #region 添加或减少
    /// <summary>
    /// 创建设备
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="spawnPosition"></param>
    /// <returns></returns>
    public async ETTask<Device> CreateDevice(int deviceId, Vector3 spawnPosition)
    {
        // The config supplies the prefab path. A device that is already registered is logged and
        // not added again, but OnShow still runs on it before it is returned.
        Data_Device deviceCfg = DeviceCfgHelper.GetDeviceCfg(deviceId);
        var go = await GameEntity.GameObjectPool.Show(deviceCfg.PrefabPath);
        Device device = go.GetComponent<Device>();
        if (m_Devices.Contains(device))
        {
            Debug.LogError("重复添加设备");
        }
        else
        {
            m_Devices.Add(device);
        }
        await device.OnShow(spawnPosition, deviceId);
        return device;
    }

    public async ETTask CreateClickableBox(Vector3 spawnPosition, string skinName, Action<object> onClick = null, object data = null, EffectEnum effectEnum = EffectEnum.Smoke_2)
    {
        // The box is not returned or tracked here. The caller reacts through onClick and gives the
        // box back with HideClickableBox.
        var go = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Device/ClickableBox.prefab");
        ClickableBox uiClickableBox = go.GetComponent<ClickableBox>();
        uiClickableBox.OnShow(spawnPosition, skinName, effectEnum, onClick, data);
    }

    /// <summary>
    /// 创建产品
    /// </summary>
    /// <param name="employee"></param>
    /// <param name="adventurer">为空表示创建自走状态产品</param>
    /// <param name="device"></param>
    /// <param name="isPerfectProduct"></param>
    /// <returns></returns>
    public async ETTask<ProductItem> CreateProduct(Employee employee, Adventurer adventurer, Device device, bool isPerfectProduct = false)
    {
        // The product is not added to any list here; its setup depends only on the arguments
        // passed to OnShow.
        var go = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Device/ProductItem.prefab");
        ProductItem productItem = go.GetComponent<ProductItem>();
        await productItem.OnShow(employee, device, adventurer, isPerfectProduct);
        return productItem;
    }

    /// <summary>
    /// 创建活动产品
    /// </summary>
    /// <param name="device"></param>
    public async ETTask<ProductItem> CreateProductForActivity(Device device)
    {
        // Uses the typed pool overload, so no GetComponent call is needed before
        // OnShowForActivity.
        var productItem = await GameEntity.GameObjectPool.Show<ProductItem>("Assets/ResBundles/Prefabs/Device/ProductItem.prefab");
        await productItem.OnShowForActivity(device);
        return productItem;
    }

    /// <summary>
    /// 隐藏ClickableBox
    /// </summary>
    /// <param name="clickableBox"></param>
    public void HideClickableBox(ClickableBox clickableBox)
    {
        // Returns the box to the pool it came from in CreateClickableBox.
        GameEntity.GameObjectPool.Release(clickableBox);
    }

    /// <summary>
    /// 添加计数器
    /// </summary>
    /// <param name="counter"></param>
    public void AddCounter(Counter counter)
    {
        // Adding the same counter twice keeps a single entry.
        if (!m_Counters.Contains(counter))
        {
            m_Counters.Add(counter);
        }
    }

    /// <summary>
    /// 获得容器对象
    /// </summary>
    /// <returns></returns>
    public Counter GetCounterByID(int id)
    {
        // Returns the first counter whose counterId matches, or the default value if none does.
        return m_Counters.FirstOrDefault(t => t.counterId == id);
    }

    #endregion 添加或减少

    #region 方法

    /// <summary>
    /// 得到已解锁的加工设备所支持的冒险者类型
    /// </summary>
    /// <returns></returns>
    public AdventurerType[] GetLegalTypes()
    {
        // The set removes duplicates, so a type offered by several unlocked processing devices
        // appears once.
        HashSet<AdventurerType> list = new();

        foreach (var device in m_Devices)
        {
            if (device.Lvl == 0)
            {
                continue;
            }

            if (device.Type != DeviceType.Processing)
            {
                continue;
            }

            foreach (var type in device.AdventurerTypes)
            {
                list.Add(type);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// True as soon as one Usage device has no empty working place. An empty list gives false.
    /// </summary>
    public bool IsUsageFull()
    {
        return m_Devices.Any(d => d.Type == DeviceType.Usage && !d.HasAnyEmptyWorkingPlace());
    }

    public void ClearCounters()
    {
        m_Counters.Clear();
    }

    /// <summary>
    /// Keeps only devices with Lvl above 0, in list order.
    /// </summary>
    public List<Device> GetUnlockedDevices()
    {
        List<Device> list = new();
        foreach (var device in m_Devices)
        {
            if (device.Lvl > 0)
            {
                list.Add(device);
            }
        }
        return list;
    }

    /// <summary>
    /// Linear search that returns the first match, or null if no device has the id.
    /// </summary>
    public Device GetDeviceById(int deviceId)
    {
        foreach (var device in m_Devices)
        {
            if (device.Id == deviceId)
            {
                return device;
            }
        }
        return null;
    }

    /// <summary>
    /// Same search as GetDeviceById, with the result reported through a bool.
    /// </summary>
    public bool TryGetDeviceById(int deviceId, out Device device)
    {
        foreach (var device1 in m_Devices)
        {
            if (device1.Id == deviceId)
            {
                device = device1;
                return true;
            }
        }
        device = null;
        return false;
    }

    /// <summary>
    /// Only the first device with the id is clicked. An unknown id does nothing.
    /// </summary>
    public void ClickDevice(int deviceId, float duration = 0.1f)
    {
        foreach (var device in m_Devices)
        {
            if (device.Id == deviceId)
            {
                device.OnClick(duration: duration);
                return;
            }
        }
    }

    /// <summary>
    /// Compares the id with the mean id of all Processing devices. For ids 1, 2, 3 the mean is 2,
    /// so 2 and 3 are high order. The float division keeps fractions: for ids 1 and 2 the mean is
    /// 1.5, so id 1 is not high order.
    /// </summary>
    public bool IsHighOrderDevice(int deviceId)
    {
        List<Device> processingDevices = m_Devices.Where(d => d.Type == DeviceType.Processing).ToList();
        int sum = processingDevices.Sum(d => d.Id);
        return deviceId >= (float)sum / processingDevices.Count;
    }

    /// <summary>
    /// Same mean-id test as IsHighOrderDevice, but over Autonomy and TowerDefence devices.
    /// </summary>
    public bool IsHighOrderActivityDevice(int deviceId)
    {
        List<Device> processingDevices = m_Devices.Where(d => d.Type == DeviceType.Autonomy || d.Type == DeviceType.TowerDefence).ToList();
        int sum = processingDevices.Sum(d => d.Id);
        return deviceId >= (float)sum / processingDevices.Count;
    }

    /// <summary>
    /// 得到某个设备的金币产出速度
    /// </summary>
    public double GetProfitPerMinuteByDeviceId(int deviceId)
    {
        // Precondition: the id must belong to a registered device, because the lookup result is
        // dereferenced directly.
        return GetDeviceById(deviceId).ProfitPerMinute;
    }

    /// <summary>
    /// 得到加成后的总金币产出速度
    /// </summary>
    /// <returns></returns>
    public double GetProfitPerMinuteSum()
    {
        // Only unlocked devices that are not NonProfit count toward the total.
        double sum = 0;
        foreach (var device in m_Devices)
        {
            if (device.Lvl == 0 || device.Type == DeviceType.NonProfit)
            {
                continue;
            }
            sum += device.ProfitPerMinute;
        }

        // The total never drops below the configured default rate. With a sum of 30 and a default
        // of 50, this returns 50.
        double defaultSpeed = NormalCfgHelper.GetDefault1MinuteCoinRevenue();
        if (sum < defaultSpeed)
        {
            return defaultSpeed;
        }
        return sum;
    }

    /// <summary>
    /// 得到自动化加成后的总金币产出速度
    /// </summary>
    /// <returns></returns>
    public double GetAutoProfitPerMinuteSum()
    {
        // Unlike GetProfitPerMinuteSum, this total has no default floor and can be 0.
        var deviceIds = GetAutoDeviceIds();
        double sum = 0;
        foreach (var deviceId in deviceIds)
        {
            // Ids that cannot be resolved to a device are skipped.
            if (!GameEntity.Device.TryGetDeviceById(deviceId, out var device))
            {
                continue;
            }

            if (device == null)
            {
                continue;
            }

            if (device.Lvl == 0 || device.Type == DeviceType.NonProfit)
            {
                continue;
            }
            sum += device.ProfitPerMinute;
        }

        return sum;
    }

    /// <summary>
    /// 得到非自动化加成后的总金币产出速度
    /// </summary>
    /// <returns></returns>
    public double GetUnautoProfitPerMinuteSum()
    {
        // The ids come from m_Devices itself, so every lookup finds a device.
        var deviceIds = GetUnautoDeviceIds();
        double sum = 0;
        Device device = null;
        foreach (var deviceId in deviceIds)
        {
            device = GetDeviceById(deviceId);
            if (device.Lvl == 0 || device.Type == DeviceType.NonProfit)
            {
                continue;
            }
            sum += device.ProfitPerMinute;
        }
        return sum;
    }

    /// <summary>
    /// Adds Cost for every device whose Lvl is not 0, whatever its type or level.
    /// </summary>
    public double GetActDeviceUpgradeCost()
    {
        double sum = 0;
        foreach (var device in m_Devices)
        {
            if (device.Lvl == 0)
            {
                continue;
            }

            sum += device.Cost;
        }
        return sum;
    }

    /// <summary>
    /// 得到自动化设备ID
    /// </summary>
    /// <returns></returns>
    public int[] GetAutoDeviceIds()
    {
        List<int> deviceIds = new List<int>();
        // Yields one device id per automatic manager, in the manager order. Ids are not merged, so
        // a device mapped by two managers appears twice.
        int[] managerIds = GameEntity.DataCtrl.Manager.GetAutomaticManagerIds();
        foreach (var managerId in managerIds)
        {
            deviceIds.Add(ManagerCfgHelper.GetDeviceId(managerId));
        }
        return deviceIds.ToArray();
    }

    /// <summary>
    /// 得到非自动化设备ID
    /// </summary>
    /// <returns></returns>
    public int[] GetUnautoDeviceIds()
    {
        List<int> deviceIds = new List<int>();
        foreach (var device in m_Devices)
        {
            // A device is left out when its manager is active and automatic. Every other device is
            // listed, locked ones included.
            if (GameEntity.DataCtrl.Manager.IsManagerActiveAutomaticByDeviceId(device.Id))
            {
                continue;
            }

            deviceIds.Add(device.Id);
        }
        return deviceIds.ToArray();
    }

    /// <summary>
    /// 得到那些空作业台且有托单的冒险者所在设备
    /// </summary>
    /// <returns></returns>
    public Device GetDeviceWhichWorkPlaceIsEmptyAndInSomeoneOrder()
    {
        // Adventurers are checked in list order, and only those in the WaitForProducts state are
        // considered.
        foreach (var adventurer in GameEntity.Character.Adventurers)
        {
            if (adventurer.AdventurerState != AdventurerState.WaitForProducts)
            {
                continue;
            }

            // The first element of the adventurer's Order is used as a device id.
            Device device = GetDeviceById(adventurer.Order.Item1);
            if (device == null)
            {
                continue;
            }

            if (device.HasAnyEmptyWorkingPlace())
            {
                return device;
            }
        }

        return null;
    }

    /// <summary>
    /// 监听点击事件
    /// </summary>
    private void OnObserveClickEvent()
    {
        // Looks for IClickable on the hit transform first, then through its parents. It calls
        // OnClick and returns true, which ends the search in the caller.
        bool CheckHit(RaycastHit2D hitInfo)
        {
            if (hitInfo.collider == null)
            {
                return false;
            }

            if (!hitInfo.transform.TryGetComponent(out IClickable iClickable))
            {
                if (!hitInfo.transform.TryGetComponentInParent<IClickable>(out iClickable))
                {
                    return false;
                }
            }

            iClickable.OnClick();
            return true;
        }
        // The release branch is checked before the press branch, so a release is handled using the
        // press stored on an earlier call.
        if (InputUtility.IsPointerUp())
        {
            if (!m_Touched)
            {
                return;
            }

            m_UpPosition = InputUtility.PointerPos;
            m_Touched = false;
            // A release more than 10 screen units away from the press counts as a drag and
            // triggers no click.
            if (Vector2.Distance(m_DownPosition, m_UpPosition) > 10)
            {
                return;
            }

            // If any UI element under the pointer is on layer 5, the UI takes the tap and nothing
            // in the world is clicked.
            eventData.position = InputUtility.PointerPos;
            results.Clear();
            EventSystem.current.RaycastAll(eventData, results);
            foreach (var result in results)
            {
                if (result.gameObject.layer == 5)
                {
                    return;
                }
            }

            // The camera is needed to convert the pointer position into world space.
            if (GameEntity.CameraCtrl.mainCamera == null)
            {
                Debug.LogError("没有找到摄像机");
                return;
            }

            //点击Collider触发
            Vector3 pos = GameEntity.CameraCtrl.mainCamera.ScreenToWorldPoint(InputUtility.PointerPos);
            // A zero direction with zero distance turns this into a point query at the pointer.
            // The hits are tried in buffer order, and the first IClickable found wins.
            int num = Physics2D.RaycastNonAlloc(pos, Vector2.zero, m_RaycastHits, 0, 128);
            for (int i = 0; i < num; i++)
            {
                if (CheckHit(m_RaycastHits[i]))
                {
                    return;
                }
            }


            //点击Plane触发
            num = Physics2D.RaycastNonAlloc(pos, Vector2.zero, m_RaycastHits, 0, 4160);
            // The second layer mask is tried only when nothing in the first pass accepted the
            // click.
            for (int i = 0; i < num; i++)
            {
                if (CheckHit(m_RaycastHits[i]))
                {
                    return;
                }
            }

            return;
        }
        // A press is recorded only when no window is open, the pointer is not over the main UI,
        // and the Terrain tab is current.
        if (InputUtility.IsPointerDown())
        {
            if (GameEntity.UICtrl.HasOpenWindow())
            {
                return;
            }

            if (GameEntity.UICtrl.IsPointerOverMainUI())
            {
                return;
            }

            if (GameEntity.MainTab.CurrentTab != MainTabEnum.Terrain)
            {
                return;
            }

            m_Touched = true;
            m_DownPosition = InputUtility.PointerPos;
        }
    }

    /// <summary> 获得一个还没解锁的设备 </summary>
    public Device GetALockedDevice()
    {
        // Returns the first device with Lvl 0 in list order, or null if none is locked.
        foreach (var device in m_Devices)
        {
            if (device.Lvl == 0)
            {
                return device;
            }
        }
        return null;
    }

    /// <summary> 获得最便宜可升级设备 </summary>
    public Device GetLeastCostUpgradeDevice()
    {
        Device cheapDevice = null;
        foreach (var device in m_Devices)
        {
            // Only devices that are unlocked and below MaxLvl are candidates. A strict less-than
            // keeps the earlier device on a tie: for costs 100, 50, 50 the second device is
            // returned.
            if (device.Lvl > 0 && device.Lvl < device.MaxLvl)
            {
                if (cheapDevice == null)
                {
                    cheapDevice = device;
                }
                else if (device.Cost < cheapDevice.Cost)
                {
                    cheapDevice = device;
                }
            }
        }
        return cheapDevice;
    }

    /// <summary> 获得产量最大的设备Id </summary>
    public int GetProfitPerMinuteMaxDeviceId()
    {
        // Every device is compared, locked ones included. On equal profit the earlier device is
        // kept.
        Device maxDevice = null;
        foreach (var device in m_Devices)
        {
            if (maxDevice == null)
            {
                maxDevice = device;
            }
            else if (device.ProfitPerMinute > maxDevice.ProfitPerMinute)
            {
                maxDevice = device;
            }
        }
        // Returns -1 when there are no devices.
        if (maxDevice != null)
        {
            return maxDevice.Id;
        }
        return -1;
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void Dispose()
    {
        // Each device goes back to the pool, and the pool for its prefab path is then cleared. The
        // config is looked up by the device's Id.
        foreach (var device in m_Devices)
        {
            GameEntity.GameObjectPool.Release(device);
            Data_Device cfg = DeviceCfgHelper.GetDeviceCfg(device.Id);
            GameEntity.GameObjectPool.ClearPool(cfg.PrefabPath);
        }

        // Both lists are emptied so that later queries see no stale entries.
        m_Devices.Clear();
        ClearCounters();
    }

    /// <summary>
    /// Sets the red-dot state on every registered device.
    /// </summary>
    public void GMSetRedDotState(bool isEnable)
    {
        for (int i = 0; i < m_Devices.Count; i++)
        {
            m_Devices[i].GMSetRedDotState(isEnable);
        }
    }

    /// <summary>
    /// Asks every registered device to update its processing duration.
    /// </summary>
    public void GMUpdateProductSpeed()
    {
        for (int i = 0; i < m_Devices.Count; i++)
        {
            m_Devices[i].GMUpdateProcessingDuration();
        }
    }
    #endregion 方法
}
