/*
 * Counter where characters pick up products, fees appear and activity-pass collections or upgrade
 * props are placed. Awake reads the three child anchors, builds one take-away slot per position,
 * and registers the counter with GameEntity.Device. In normal scenes it also restores saved
 * collections and upgrade props and starts a per-instance timer. Characters claim and release
 * slots through AddCharacter and RemoveCharacter. Products move through a first-in, first-out
 * queue via StorageProduct and PickProduct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using Random = UnityEngine.Random;

public class Counter : MonoBehaviour
{
    public int counterId;
    public CounterType CounterType;

    public int ProductsAmountMark;

    private Vector3[] TakeAwaySides { get; set; } = new Vector3[3];

    /// <summary>
    /// 当前角色在取货区的情况
    /// </summary>
    private readonly Dictionary<Vector3, CharacterBase> m_CurrentCharactersAtTakeAwaySide =
        new Dictionary<Vector3, CharacterBase>();

    public IReadOnlyDictionary<Vector3, CharacterBase> CurrentCharactersAtTakeAwaySide =>
        m_CurrentCharactersAtTakeAwaySide;

    private readonly Queue<ProductItem> m_Products = new Queue<ProductItem>();

    private Fee m_CurrentFee;

    /// <summary>
    /// The instance ID is part of the key, so each counter registers and later removes only its own
    /// timer.
    /// </summary>
    private string GenerateCollectionTimerKey => $"Counter_Generate_Collection_{GetInstanceID()}";

    public Vector3 FeeSide { get; private set; }
    public Vector3 BringSide { get; private set; }

    private void Awake()
    {
        // The sibling index is the counter's ID, and saved collection and upgrade-prop counts are
        // stored per ID, so reordering counters in the hierarchy changes which saved data each one
        // restores.
        counterId = transform.GetSiblingIndex();
        GetAllComponents();
        // Runs after GetAllComponents has replaced the three placeholder positions. If two slot
        // children sat at the same position, Dictionary.Add would throw on the duplicate key.
        foreach (Vector3 t in TakeAwaySides)
        {
            m_CurrentCharactersAtTakeAwaySide.Add(t, null);
        }

        // 是最后要取走的物资的数量
        ProductsAmountMark = 0;

        name = $"{CounterType}_{GetInstanceID()}";
        GameEntity.Device.AddCounter(this);

        // Relay counters and counters in the activity scene get no restored items and no
        // generation timer.
        if (CounterType == CounterType.Relay || GameEntity.DataCtrl.TerrainData.IsInActivityScene) return;

        RecoverCollection().Coroutine();
        RecoverUpgradeProp().Coroutine();
        GameEntity.TimerCtrl.AddTimer(GenerateCollectionTimerKey, 0f, -1, GenerateCollection, "Default");
    }

    private void OnDestroy()
    {
        // Uses the same instance key as in Awake, so the timer stops calling GenerateCollection on
        // a destroyed counter.
        GameEntity.TimerCtrl.RemoveTimerByKey(GenerateCollectionTimerKey, false);
    }

    #region Lable: 营销广告

    public async ETTask AddFee(double feeNum)
    {
        // The first call awaits creation of a fee object at FeeSide. Later calls add to that same
        // fee until ClearFee drops the reference, and then the next call creates a new one.
        if (m_CurrentFee == null)
        {
            m_CurrentFee = await GameEntity.Fee.CreateFee(FeeSide, feeNum, this);
        }
        else
        {
            m_CurrentFee.AddFee(feeNum);
        }
    }

    public void ClearFee()
    {
        m_CurrentFee = null;
    }

    #endregion

    #region Lable: 活动通行证

    private async ETTask RecoverCollection()
    {
        if (!GameEntity.ActivityPass.IsGenerable)
        {
            GameEntity.DataCtrl.ActivityPass.ClearCollection();
            return;
        }

        var count = GameEntity.DataCtrl.ActivityPass.GetCollection(counterId);
        // A count of zero means nothing was saved for this counter, so no pooled object is shown.
        if (count == 0) return;
        var collection =
            await GameEntity.GameObjectPool.Show<Collection>("Assets/ResBundles/Prefabs/Other/Collection.prefab");
        await collection.OnShow(new Vector3(FeeSide.x + 0.5f, FeeSide.y + 0.3f, FeeSide.z), counterId, count,
            "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Collection00.png");
        collection.PlayIdleAnimation();
        GameEntity.ActivityPass.CollectionDict[counterId] = collection;
    }

    /// <summary>
    /// The order of checks matters. Generation must be enabled and offline generation finished, an
    /// Adventurer must be in a slot and interacting over an order, and the ordered device must be a
    /// generable Processing device. The device is then locked until its GenerateInterval has
    /// passed.
    /// </summary>
    private void GenerateCollection()
    {
        if (!GameEntity.ActivityPass.IsGenerable ||
            !GameEntity.ActivityPass.OfflineGenerationCompleted) return;
        var adventurer = CurrentCharactersAtTakeAwaySide.Values.OfType<Adventurer>().FirstOrDefault();
        if (adventurer == null || !adventurer.IsOrderingInteraction) return;
        Device device = GameEntity.Device.GetDeviceById(adventurer.Order.Item1);
        if (device == null || device.Type != DeviceType.Processing ||
            !device.IsGenerable) return;
        device.IsGenerable = false;

        // The target is the counter with the lowest ID that holds no collection or upgrade prop,
        // isn't being filled by the Supervisor or ActivityPass, isn't a Relay, and isn't ID 0.
        var emptyCounter = GameEntity.Device.Counters.OrderBy(c => c.counterId).FirstOrDefault(c =>
        {
            return !GameEntity.DataCtrl.ActivityPass.ContainsCollection(c.counterId) &&
                   !GameEntity.DataCtrl.Supervisor.ContainsUpgradeProp(c.counterId) &&
                   c.counterId != GameEntity.Supervisor.CurrentProcessingCountId &&
                   c.counterId != GameEntity.ActivityPass.CurrentProcessingCountId &&
                   c.CounterType != CounterType.Relay &&
                   c.counterId != 0;
        });

        // At the peak count, or with no free counter, the adventurer makes a break collection
        // instead.
        if (GameEntity.ActivityPass.CollectionCount >= ActivityPassCfgHelper.Const.PeakNumber ||
            emptyCounter == null)
        {
            BreakCollectionAsync().Coroutine();
        }
        else if (RandomUtils.GetRandomDouble() <= DeviceCfgHelper
                     .GetDeviceLvlCfg(device.Id, device.Lvl).GenerateProbability)
        {
            // Reserving the counter ID keeps later searches from choosing it until
            // CreateCollectionAsync resets it to -1.
            GameEntity.ActivityPass.CurrentProcessingCountId = emptyCounter.counterId;
            CreateCollectionAsync().Coroutine();
        }

        // The cooldown starts in every branch, including when the probability roll fails.
        GameEntity.TimerCtrl.Delay((float)DeviceCfgHelper.GetDeviceCfg(device.Id).GenerateInterval,
            () => device.IsGenerable = true);


        async ETTask BreakCollectionAsync()
        {
            await adventurer.CreateBreakCollection();
        }

        async ETTask CreateCollectionAsync()
        {
            // The high-order range is used only when more than one Processing device exists and
            // this device is high-order. Otherwise the low range is used. The maximum plus 1 is
            // passed as the upper argument, so with Min 2 and Max 4 the call is GetRandom(2, 5).
            // The result is multiplied by CollectionCountRate.
            var count = GameEntity.Device.Devices.Count(d => d.Type == DeviceType.Processing) > 1
                ? GameEntity.Device.IsHighOrderDevice(device.Id)
                    ? RandomUtils.GetRandom(ActivityPassCfgHelper.Const.HighOrderDeviceMinCount,
                        ActivityPassCfgHelper.Const.HighOrderDeviceMaxCount + 1)
                    : RandomUtils.GetRandom(ActivityPassCfgHelper.Const.LowOrderDeviceMinCount,
                        ActivityPassCfgHelper.Const.LowOrderDeviceMaxCount + 1)
                : RandomUtils.GetRandom(ActivityPassCfgHelper.Const.LowOrderDeviceMinCount,
                    ActivityPassCfgHelper.Const.LowOrderDeviceMaxCount + 1);
            var collection = await adventurer.CreateCollection(emptyCounter.counterId,
                count * GameEntity.DataCtrl.ActivityPass.CollectionCountRate);
            GameEntity.ActivityPass.AddCollection(emptyCounter.counterId, collection);
            GameEntity.ActivityPass.CurrentProcessingCountId = -1;
        }
    }

    #endregion

    #region Lable: 设施升级

    private async ETTask RecoverUpgradeProp()
    {
        if (!GameEntity.Supervisor.IsSupervisorAvailable)
        {
            GameEntity.Supervisor.ClearUpgradeProp();
            return;
        }

        var count = GameEntity.DataCtrl.Supervisor.GetUpgradeProp(counterId);
        if (count == 0) return;

        var upgradeProp =
            await GameEntity.GameObjectPool.Show<UpgradeProp>("Assets/ResBundles/Prefabs/Other/UpgradeProp.prefab");
        await upgradeProp.OnShow(new Vector3(FeeSide.x + 0.5f, FeeSide.y + 0.3f, FeeSide.z), counterId,
            SupervisorConfigHelper.GetLevelUpCommonPropId(), count);
        upgradeProp.PlayIdleAnimation();
        GameEntity.Supervisor.UpgradePropDict[counterId] = upgradeProp;
    }

    #endregion


    /// <summary>
    /// 拿取物资从哪边出商品（后期可能出来的物资和正常的物资出发点不一样，所以做区分）
    /// </summary>
    private void GetAllComponents()
    {
        // Expected layout: child 0 is the bring point, child 1 holds the slot transforms, and
        // child 2 is the fee point. Child 1 itself is filtered out because GetComponentsInChildren
        // includes the parent.
        BringSide = transform.GetChild(0).position;
        TakeAwaySides = transform.GetChild(1).GetComponentsInChildren<Transform>()
            .Where(t => t != transform.GetChild(1)).Select(t => t.position).ToArray();
        FeeSide = transform.GetChild(2).position;
    }

    #region 右边的角色取走伙伴

    /// <summary>
    /// 角色是否站立在本counter上
    /// </summary>
    /// <param name="character"></param>
    public bool GetCharacter(CharacterBase character)
    {
        foreach (var (_, value) in m_CurrentCharactersAtTakeAwaySide)
        {
            if (value == character) return true;
        }
        return false;
    }

    /// <summary>
    /// 角色取走时本counter添加角色（返回添加角色，与本counter站位的fee的position）
    /// </summary>
    /// <param name="character"></param>
    public Vector3? AddCharacter(CharacterBase character)
    {
        // Claims the first slot whose value is null. The method returns right after writing, so
        // enumeration never continues after the change. When every slot is full, it logs and
        // returns null.
        foreach (var (key, value) in m_CurrentCharactersAtTakeAwaySide)
        {
            if (value == null)
            {
                m_CurrentCharactersAtTakeAwaySide[key] = character;
                return key;
            }
        }

        Debug.LogError("添加角色失败");
        return null;
    }

    /// <summary>
    /// 获取取货区的position
    /// </summary>
    /// <returns></returns>
    public UnityEngine.Vector2 GetTakeAwaySidePosition()
    {
        return TakeAwaySides[0];
    }

    /// <summary>
    /// 角色取走伙伴（可能不是伙伴是工人）
    /// </summary>
    /// <param name="character"></param>
    public void RemoveCharacter(CharacterBase character)
    {
        // Clears only the first slot holding this character. It does nothing if the character
        // isn't present.
        foreach (var (key, value) in m_CurrentCharactersAtTakeAwaySide)
        {
            if (value == character)
            {
                m_CurrentCharactersAtTakeAwaySide[key] = null;
                return;
            }
        }
    }

    #endregion

    #region 右边对产品的存储（存储）

    public void StorageProduct(ProductItem productItem)
    {
        // A product that is already queued is rejected with an error log. Contains scans the whole
        // queue.
        if (!m_Products.Contains(productItem))
        {
            m_Products.Enqueue(productItem);
            return;
        }
        Debug.LogError("存储产品失败，重复添加！");
    }
    #endregion

    #region 右边对产品的存储（取出）

    public ProductItem PickProduct()
    {
        // Returns the oldest stored product, or null when the queue is empty.
        return m_Products.Count == 0 ? null : m_Products.Dequeue();
    }
    #endregion
}
