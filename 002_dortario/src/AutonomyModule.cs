/*
 * Drives a production device. On spawn it waits for its owner, finds the bar, red-dot, work and
 * pick-up anchors, creates the progress bar, subscribes to harvest, build and manager events, and
 * restarts the behavior tree with IsInited set. Produce runs the animation and the bar for one
 * cycle. A matching harvest-click event sets CanHarvest, and Harvest pays coins, shows a popup and
 * creates or grows the product. PickUpProduct hands that product to an employee's delivery module.
 * Clear resets the flags, stops the tree, and releases the bar, the product and the animation
 * helper; despawn also removes the listeners.
 */
using System;
using System.Linq;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Rendering.Universal;

/// <summary>
/// 自动化逻辑
/// </summary>
public class AutonomyModule : DeviceModule
{
    protected DeviceBarItem_AutoFollow m_CurrentDeviceBar;
    protected IDongHuaable m_DongHuaable;

    /// <summary>
    /// Behavior tree variable name; it is set to true at the end of setup and to false in Clear.
    /// </summary>
    public const string IsInited = "IsInited";

    /// <summary>
    /// 设备Id
    /// </summary>
    public int DeviceId { get; private set; }

    /// <summary>
    /// 红点初始位置
    /// </summary>
    private Vector3 m_OriginalRedDotPosition;

    /// <summary>
    /// 设备当前制作的产品
    /// </summary>
    public ProductItem CurrentProduct { get; set; }

    /// <summary>
    /// 价格
    /// </summary>
    public double Price => CurrentProduct.Price;

    /// <summary>
    /// Reads the bar's transform, so it needs a created bar; CreateDeviceBar makes none for level-0
    /// devices.
    /// </summary>
    public Vector2 BarPosition => m_CurrentDeviceBar.transform.position;

    private Clicker m_Clicker;
    private SpriteRenderer m_Avatar;

    /// <summary>
    /// 是否激活自动化
    /// </summary>
    public bool IsActiveAutomatic { get; private set; } = false;

    /// <summary>
    /// 是否制作完成
    /// </summary>
    public bool IsProduceCompleted => m_CurrentDeviceBar.IsCompleted;

    /// <summary>
    /// 是否可以收获
    /// </summary>
    public bool CanHarvest { get; protected set; } = false;

    /// <summary>
    /// 是否已经收获，卖出苹果
    /// </summary>
    public bool IsHarvested { get; protected set; }

    /// <summary>
    /// 是否可以可以制作（已经放置，且等级大于0）
    /// </summary>
    public bool CanProduce =>
        m_CurrentDeviceBar != null && Owner != null && Owner.Lvl >= 1;

    private BehaviorTree m_BehaviorTree;

    protected Transform m_BarPosition;
    /// <summary>
    /// Its child 0 marks the red dot spot for a level-0 device and child 1 the spot for a built
    /// one.
    /// </summary>
    protected Transform m_RedDotPosition;
    public DeliveryModule CurrentDeliveryGuy { get; set; }
    /// <summary>
    /// Falls back to WorkPosition when the working-position transform has no PickUpPosition child.
    /// </summary>
    public Vector2 PickUpPosition { get; private set; }
    public Vector2 WorkPosition { get; private set; }

    public bool HasProduct { get; protected set; }

    protected Transform m_OtherPartsOfSkin { get; set; }

    /// <summary>
    /// Invoked when AwaitAstarGraph reaches its end; it is skipped when the owner has no GameObject
    /// or bar creation fails.
    /// </summary>
    protected Action OnObjectSpawnFinish;

    public override void OnObjectSpawn()
    {
        base.OnObjectSpawn();
        // Resets state left from a previous use of this pooled object before setup begins.
        Clear();
        AwaitAstarGraph().Coroutine();
    }

    public override void OnObjectDespawn()
    {
        Clear();

        // Listeners are removed even when setup ended before adding them.
        GameEntity.EventCtrl.RemoveListener("Event_OnClickHarvest", OnHarvest);
        GameEntity.EventCtrl.RemoveListener("Event_OnDeviceBuild", OnBuild);
        GameEntity.EventCtrl.RemoveListener("Manager_ActiveAutomatic", OnActiveAutomatic);
        GameEntity.EventCtrl.RemoveListener("Manager_Unlock", OnManagerUnlock);
        base.OnObjectDespawn();
    }

    public void Produce()
    {
        CanHarvest = false;
        // 播放动画
        m_DongHuaable?.Play(Owner.ProcessingDuration, this)
            .Coroutine();
        // The bar runs over the same ProcessingDuration as the animation, and a new harvest-click
        // event is needed before CanHarvest turns true again.
        m_CurrentDeviceBar.DOAround(Owner.ProcessingDuration);
    }

    private void OnHarvest(BaseEventArgs eventArgs)
    {
        var onClickHarvest = eventArgs as EventArgsOne<int>;
        // The event carries a device id; only a matching id marks this device as harvestable.
        if (onClickHarvest == null || onClickHarvest.param1 != DeviceId)
        {
            return;
        }

        CanHarvest = true;
    }

    private void OnBuild(BaseEventArgs eventArgs)
    {
        // Runs for every build event, before the id filter, because on terrain 105 building any
        // device can change which locked device is shown.
        UpdateDeviceShow();

        var onDeviceBuild = eventArgs as EventArgsOne<int>;
        if (onDeviceBuild == null || onDeviceBuild.param1 != DeviceId)
        {
            return;
        }

        // Bar creation is started without awaiting; the skin, the clicker and the animation helper
        // are set up right away.
        CreateDeviceBar().Coroutine();
        m_OtherPartsOfSkin.SetActive(true);
        InitializeClicker();

        m_DongHuaable = Owner.GetComponentInChildren<IDongHuaable>();
        m_DongHuaable?.OnShow();
    }

    private void OnActiveAutomatic(BaseEventArgs eventArgs)
    {
        var onActiveAutomatic = eventArgs as EventArgsOne<int>;
        if (onActiveAutomatic == null)
        {
            return;
        }

        // The event carries a manager id, which is mapped to its device id for the comparison.
        if (ManagerCfgHelper.GetDeviceId(onActiveAutomatic.param1) != DeviceId)
        {
            return;
        }

        IsActiveAutomatic = true;
    }

    /// <summary>
    /// 收获
    /// </summary>
    public async ETTask Harvest()
    {
        // IsHarvested stays false while the awaited steps run, and becomes true only after the
        // product step and the completion event.
        IsHarvested = false;
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, Owner.Profit);
        // 收获动效
        GameEntity.EffectCtrl.Play(EffectEnum.HarvestAppleEffect,
            m_BarPosition.transform.position + Vector3.down);
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var targetPos = m_BarPosition.transform.position + Vector3.up * 2;
        // On terrain 105 the popup sits 1.2 units above the bar instead of 2.
        if (GameEntity.Terrain.CurrentTerrainId == 105)
        {
            // 黑洞场景
            targetPos = m_BarPosition.transform.position + Vector3.up * 1.2f;
        }

        var propsChangeItem = await GameEntity.AutoFollowCtrl
            .CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab", null, 1, default, targetPos);
        // If the terrain changed while the popup loaded, the popup is hidden and no product is
        // generated, so IsHarvested stays false.
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            Debug.LogWarning($"场景发生变化！{tempId}→{GameEntity.Terrain.CurrentTerrainId}");
            propsChangeItem.Hide();
            return;
        }

        if (GameEntity.Terrain.CurrentTerrainId == 105)
        {
            // 黑洞场景缩小
            propsChangeItem.SetScale(0.7f);
        }

        //过了异步有这个Handler可能已经被析构了 同步的不会 ==
        propsChangeItem.OnShow(true, GamePropCfgHelper.GetPropsIconPath((int)PropsIdEnum.Coin), Owner.Profit);

        if (m_DongHuaable != null)
        {
            // The animation helper's step is awaited before the product is created or grown.
            await m_DongHuaable.PreGenerateProduct(this);
        }

        await GenerateProduct();

        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnHarvestCompleted", DeviceId));
        IsHarvested = true;
    }

    /// <summary>
    /// 改变价格
    /// </summary>
    public void ChangePrice(double newPrice)
    {
        CurrentProduct?.ChangePrice(newPrice);

        // A price of zero or below returns the product to the pool and clears HasProduct.
        if (newPrice <= 0)
        {
            GameEntity.GameObjectPool.Release(CurrentProduct);
            CurrentProduct = null;
            HasProduct = false;
        }
    }

    private async ETTask GenerateProduct()
    {
        if (CurrentProduct != null)
        {
            // An existing product is kept and its price grows by Profit; for example, a price of
            // 30 with a profit of 10 becomes 40.
            ChangePrice(CurrentProduct.Price + Owner.Profit);

            HasProduct = true;
            return;
        }

        // If the terrain changes while the product loads, the product goes back to the pool and
        // HasProduct stays false.
        var tempId = GameEntity.Terrain.CurrentTerrainId;

        CurrentProduct = await GameEntity.Device.CreateProductForActivity(Owner);
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            Debug.LogWarning($"场景发生变化！{tempId}→{GameEntity.Terrain.CurrentTerrainId}");
            GameEntity.GameObjectPool.Release(CurrentProduct);
            CurrentProduct = null;
            return;
        }

        // On terrains 102, 103, 105 and 106 the product's skin is hidden while it sits at the
        // device; PickUpProduct turns it back on.
        if (GameEntity.Terrain.CurrentTerrainId is >= 102 and <= 103 or >= 105 and <= 106)
        {
            CurrentProduct.EnableSkin(false);
        }

        HasProduct = true;
    }

    /// <summary>
    /// 点击管理员区域，打开管理员界面
    /// </summary>
    private void OnClickManagerArea()
    {
        GameEntity.UICtrl.OpenWindow<UIManagerAutomaticWindow>(window =>
        {
            var managerCfg = ManagerCfgHelper.GetManagerCfgByDeviceId(DeviceId);
            window.ManagerID = managerCfg.managerID;
        });
    }

    /// <summary>
    /// 管理员解锁
    /// </summary>
    /// <param name="obj"></param>
    private void OnManagerUnlock(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> onManagerUnlock)
        {
            return;
        }

        if (ManagerCfgHelper.GetDeviceId(onManagerUnlock.param1) != DeviceId)
        {
            return;
        }

        // Only an active clicker needs hiding; a missing or already hidden one is left alone.
        if (m_Clicker == null || !m_Clicker.gameObject.activeInHierarchy)
        {
            return;
        }

        // 移除clicker
        m_Clicker.gameObject.SetActive(false);
    }

    /// <summary>
    /// 搬运工拿到产品
    /// </summary>
    public void PickUpProduct(Employee employee)
    {
        if (CurrentProduct == null)
        {
            return;
        }

        m_DongHuaable?.OnPickUpProduct();

        employee.IsPickUpProduct = true;
        if (employee.TryGetModule(out DeliveryModule deliveryModule))
        {
            deliveryModule.CurrentProduct = CurrentProduct;
            deliveryModule.CurrentProduct.EnableSkin(true);
            deliveryModule.CurrentProduct.SetParent(employee.gameObject, employee.ProductOffset);
        }

        // The reference is cleared without a pool release because the object was handed over
        // above, not discarded.
        CurrentProduct = null;
        CurrentDeliveryGuy = null;

        HasProduct = false;
    }

    /// <summary>
    /// 初始化点击组件
    /// </summary>
    private void InitializeClicker()
    {
        if (Owner == null || Owner.GameObject == null)
        {
            return;
        }

        // Level-0 devices get no clicker setup.
        if (Owner.Lvl > 0)
        {
            m_Clicker = m_OtherPartsOfSkin.GetComponentInChildren<Clicker>();
            var isManagerUnlocked = GameEntity.DataCtrl.Manager.IsManagerUnlockedByDeviceId(DeviceId);
            // While the device's manager is locked, the clicker shows the manager's avatar and
            // opens the manager window; otherwise it is hidden.
            if (!isManagerUnlocked && m_Clicker != null)
            {
                // 设置管理员头像
                m_Avatar = m_Clicker.transform.GetComponent<SpriteRenderer>();
                m_Avatar.SetSpritePath(ManagerCfgHelper.GetManagerCfgByDeviceId(DeviceId).AvatarPath);
                m_Clicker.OnShow(OnClickManagerArea);
            }
            else
            {
                m_Clicker?.SetActive(false);
            }
        }
    }

    private void UpdateDeviceShow()
    {
        // Only terrain 105 limits locked devices to a single visible one; device 10035 and
        // unlocked devices are left unchanged here.
        if (GameEntity.Terrain.CurrentTerrainId != 105)
        {
            return;
        }

        if (Owner.Id == 10035)
        {
            return;
        }

        if (GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.Terrain.CurrentTerrainId, Owner.Id))
        {
            return;
        }

        // The device to show is the id after the last unlocked device, ignoring devices whose
        // config DeviceIndex is 7. With none unlocked, the first device id of terrain 105 is used.
        // For example, if the last such unlocked id is 10032, only device 10033 stays active.
        var lastUnlockDevice = GameEntity.Device.GetUnlockedDevices()
            .Where(device => !(DeviceCfgHelper.GetDeviceCfg(device.Id).DeviceIndex == 7))
            .LastOrDefault();
        int deviceId = lastUnlockDevice != null
            ? lastUnlockDevice.Id + 1
            : DeviceCfgHelper
                .GetAllDeviceIdInTerrain(105).First();
        Owner.SetActive(Owner.Id == deviceId);
    }

    private async ETTask AwaitAstarGraph()
    {
        // Owner is set by SetOwner after spawn, so setup waits until it exists.
        await new WaitUntil(() => Owner != null);

        if (Owner.GameObject == null)
        {
            return;
        }

        DeviceId = Owner.Id;

        m_BehaviorTree = Owner.GetComponent<BehaviorTree>();
        m_BarPosition = Owner.transform.Find("BarPosition");
        m_RedDotPosition = Owner.transform.Find("RedDotPosition");
        var workingPosition = Owner.GetWorkingPositionTransformByIndex(0);
        WorkPosition = workingPosition.Find("WorkPosition").position;
        var pickUpPos = workingPosition.Find("PickUpPosition");
        PickUpPosition = pickUpPos != null ? pickUpPos.position : WorkPosition;
        m_DongHuaable = Owner.GetComponentInChildren<IDongHuaable>();
        m_DongHuaable?.OnShow();
        m_OtherPartsOfSkin = Owner.transform.Find("Skins/OtherPartsOfSkin");
        // The extra skin parts appear only from level 1.
        m_OtherPartsOfSkin.SetActive(Owner.Lvl >= 1);

        InitializeClicker();
        UpdateDeviceShow();
        // Listeners and the behavior tree start only if the bar was created or skipped for a
        // level-0 device; a terrain change during loading stops setup here.
        if (!await CreateDeviceBar())
        {
            return;
        }

        IsActiveAutomatic = GameEntity.DataCtrl.Manager.IsManagerActiveAutomaticByDeviceId(DeviceId);

        // 监听相关事件
        GameEntity.EventCtrl.AddListener("Event_OnClickHarvest", OnHarvest);
        GameEntity.EventCtrl.AddListener("Event_OnDeviceBuild", OnBuild);
        GameEntity.EventCtrl.AddListener("Manager_ActiveAutomatic", OnActiveAutomatic);
        GameEntity.EventCtrl.AddListener("Manager_Unlock", OnManagerUnlock);

        m_BehaviorTree.EnableBehavior();
        // The tree is restarted and then marked initialized through IsInited, after all anchors
        // and the bar are in place.
        BehaviorManager.instance.RestartBehavior(m_BehaviorTree);

        m_BehaviorTree.SetVariableValue(IsInited, true);

        OnObjectSpawnFinish?.Invoke();
    }

    private async ETTask<bool> CreateDeviceBar()
    {
        if (Owner == null || Owner.GameObject == null)
        {
            return false;
        }

        // Picks child 0 of the red dot anchor for level-0 devices and child 1 otherwise.
        Owner.RedDoter.transform.position = m_RedDotPosition.GetChild(Owner.Lvl == 0 ? 0 : 1).position;
        // 未解锁设备，直接跳过
        if (Owner.Lvl <= 0)
        {
            return true;
        }

        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var barItem = await GameEntity.AutoFollowCtrl
            .CreateAutoFollowEntityAsync<DeviceBarItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/DeviceBarItem.prefab", m_BarPosition, float.PositiveInfinity);
        // The bar is stored before the terrain check, so a stale bar can still be hidden below or
        // later by Clear.
        m_CurrentDeviceBar = barItem;
        if (GameEntity.Terrain.CurrentTerrainId == 105)
        {
            // 黑洞场景缩小
            m_CurrentDeviceBar.SetScale(0.7f);
        }

        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            Debug.LogWarning($"场景发生变化！{tempId}→{GameEntity.Terrain.CurrentTerrainId}");
            m_CurrentDeviceBar.Hide();
            return false;
        }

        m_CurrentDeviceBar.OnShow(this);
        return true;
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    private void Clear()
    {
        CurrentDeliveryGuy = null;
        HasProduct = false;
        IsHarvested = false;
        CanHarvest = false;
        IsActiveAutomatic = false;
        if (m_BehaviorTree != null)
        {
            // IsInited is reset before the tree is disabled, so a later restart starts from the
            // uninitialized state.
            m_BehaviorTree.SetVariableValue(IsInited, false);
            m_BehaviorTree.DisableBehavior(true);
        }

        if (m_CurrentDeviceBar != null)
        {
            m_CurrentDeviceBar.Hide();
            m_CurrentDeviceBar = null;
        }

        if (CurrentProduct != null)
        {
            GameEntity.GameObjectPool.Release(CurrentProduct);
            CurrentProduct = null;
        }

        if (m_DongHuaable != null)
        {
            // The animation helper is cleared and dropped; AwaitAstarGraph or OnBuild fetch it
            // again from the owner.
            m_DongHuaable.Clear();
            m_DongHuaable = null;
        }
    }
}
