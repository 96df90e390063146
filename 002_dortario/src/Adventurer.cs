/*
 * A pooled humanoid customer that also fights. OnShow loads combat stats from the config for its
 * Type, adds a combat module (plus an activity module on activity terrain) and sets its move
 * speed; OnEndUse clears the order state and unsubscribes. The order flow runs GenerateOrder
 * (fills the Order tuple), then ShowProductBubbleItem (enters WaitForProducts), then BuyProduct
 * once per item, which calls UpdateOrder and finally CompleteOrder. The async steps record the
 * terrain id before awaiting a follow item and hide that item if the terrain changed meanwhile.
 * Listeners for technology upgrades and gear changes are added in OnBeginUse and removed in
 * OnEndUse.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using Pathfinding;
using Spine.Unity;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class Adventurer : HumanoidBase, IDamageable
{
    /// <summary>
    /// Child transform found in OnShowCombat, so BulletFirePosition is only usable after that has
    /// run.
    /// </summary>
    private Transform m_BulletFireTrans;

    public float Health { get; private set; }
    public float MaxHealth { get; private set; }
    public float Attack { get; private set; }
    public float Defense { get; private set; }
    public float AttackInterval { get; private set; }
    public float AttackRange { get; private set; }
    public float AlertRange { get; private set; }
    /// <summary>
    /// The remaining amount is productNeed minus productGot (Item4 - Item3); for example, need 3
    /// and got 1 leaves 2 on the bubble.
    /// </summary>
    public (int deviceId, int sentProductNum, int productGot, int productNeed) Order;
    public bool Ordering;
    /// <summary>
    /// Set by AddGear whenever gear is added.
    /// </summary>
    public bool NeedBullet { get; private set; }
    public Vector2 BulletFirePosition => m_BulletFireTrans.position;
    public Transform HitTrans { get; private set; }
    public float AttackDuration { get; private set; }

    protected ProductBubbleItem_AutoFollow CurrentProductBubbleItem;

    /// <summary>
    /// Hides the inherited gameObject, so code holding an Adventurer reference gets the base
    /// GameObject property instead.
    /// </summary>
    public new GameObject gameObject => GameObject;

    /// <summary>
    /// Reads the config for Type, so Type must already be set, as OnShow does. Health is not
    /// touched here; OnShow fills it from MaxHealth afterwards.
    /// </summary>
    protected virtual void OnShowCombat()
    {
        Data_AdventurerType combatConfig = AdventurerCfgHelper.GetCombatConfig(Type);
        MaxHealth = combatConfig.MaxHealth;
        Attack = combatConfig.Attack;
        Defense = combatConfig.Defense;
        AttackInterval = combatConfig.AttackInterval;
        AttackRange = combatConfig.AttackRange;
        AlertRange = combatConfig.AlertRange;
        AttackDuration = combatConfig.AttackDuration;
        m_BulletFireTrans = transform.Find("BulletFireTrans");
    }

    /// <summary>
    /// Movement stops first. The animation plays only when the combat module exists and
    /// Pulse(false, ...) returns true, with action bound to the Spine "attack" event. Only then
    /// does it wait AttackDuration; otherwise it returns at once.
    /// </summary>
    public async ETTask PlayAttackAnimationAfterPulse(Action action)
    {
        Stop();
        if (m_SkeletonAnimation == null) return;

        if (TryGetModule(out CombatModule combatModule) && combatModule.Pulse(false, out _))
        {
            var animName = SpineConst.GetAnimName(WeaponTypeCfgHelper.GetAnim_Atk(WeaponType), BodyType);
            SpineExtension.PlayInSec(m_SkeletonAnimation, animName, AttackDuration).OnEvent("attack", action);
            await new WaitForSeconds(AttackDuration);
        }
    }

    /// <summary>
    /// Unlike PlayAttackAnimationAfterPulse, this skips the Pulse check. A one-shot timer keyed by
    /// this instance's hash code fires after AttackDuration to return to Idle.
    /// </summary>
    public async ETTask PlayAttackAnimationAnyway(Action action)
    {
        Stop();
        if (m_SkeletonAnimation == null) return;

        var animName = SpineConst.GetAnimName(WeaponTypeCfgHelper.GetAnim_Atk(WeaponType), BodyType);
        SpineExtension.PlayInSec(m_SkeletonAnimation, animName, AttackDuration).OnEvent("attack", action);
        GameEntity.TimerCtrl.AddTimer($"Adventurer.PlayAttackAnimationAnyway.{GetHashCode()}", AttackDuration,
            1, () =>
            {
                PlayAnimation(CharacterAnim.Idle, true);
                if (TryGetModule(out CombatModule combatModule))
                {
                    // If CanBeAttacked is false and there is an activity module, the timer shows
                    // the price, adds score and sets the flag to true. Later attacks then skip
                    // this until the flag is false again.
                    if (!combatModule.CanBeAttacked && TryGetModule(out ActivityModule activityModule))
                    {
                        ShowCombatPrice(activityModule).Coroutine();
                        activityModule.AddScore().Coroutine();
                        combatModule.CanBeAttacked = true;
                    }
                }
            });

        await new WaitForSeconds(AttackDuration);
    }

    /// <summary>
    /// The position comes from the milestone object's HitTrans, cast to Dragon for terrain 101 or
    /// Thanos for terrain 107. On any other terrain it stays zero and nothing is created.
    /// </summary>
    private async ETTask ShowCombatPrice(ActivityModule activityModule)
    {
        Vector3 position = Vector3.zero;
        if (GameEntity.Terrain.CurrentTerrainId == 101)
        {
            position = (GameEntity.ActivityTerrain.ActMilestoneSceneObject as Dragon).HitTrans.position;
        }
        else if (GameEntity.Terrain.CurrentTerrainId == 107)
        {
            position = (GameEntity.ActivityTerrain.ActMilestoneSceneObject as Thanos).HitTrans.position;
        }

        // Captured before the await; if the terrain changed while the item loaded, the item is
        // hidden rather than shown.
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        if (position != Vector3.zero)
        {
            var item = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<CostHPItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/CostHPItem.prefab", null, float.PositiveInfinity, Vector3.zero,
                position);
            if (tempId != GameEntity.Terrain.CurrentTerrainId)
            {
                item.Hide();
                return;
            }

            item.OnShow(activityModule.Price);
        }
    }

    /// <summary>
    /// Damage is subtracted as given and only while Health is above zero, so Health can go
    /// negative. For example, 10 health and a 15 damage hit leaves -5, and further hits are
    /// ignored.
    /// </summary>
    public void OnHit(float damage, CombatModule attacker)
    {
        if (Health > 0)
        {
            GameEntity.EffectCtrl.Play(EffectEnum.Hit_Default, HitTrans.position,
                Vector3.zero, Vector3.zero);
            Health -= damage;
            SpineExtension.PlayInSec(m_SkeletonAnimation, SpineConst.GetAnimName(CharacterAnim.Hit, BodyType), 0.5f);
        }
    }

    /// <summary>
    /// The despawn event carries the combat id and is raised before the die animation starts; the
    /// await lasts as long as the Die clip.
    /// </summary>
    public async ETTask Death()
    {
        if (TryGetModule(out CombatModule combatModule))
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnCombatModuleDespawn",
                combatModule.CombatId));
        }

        Stop();
        var animName = SpineConst.GetAnimName(CharacterAnim.Die, BodyType);
        var dur = SpineExtension.GetDuration(m_SkeletonAnimation, animName);
        PlayAnimation(CharacterAnim.Die, false);
        await new WaitForSeconds(dur);
    }

    #region 冒险者逻辑

    public virtual AdventurerState AdventurerState { get; set; }

    protected AdventurerType Type { get; set; }

    /// <summary>
    /// Used in the object name, the completion dialog key and the transaction-completed event.
    /// </summary>
    public int AdventurerIndex { get; set; }
    public bool IsOrderingInteraction;

    #endregion

    #region DoublePopupAd

    public Counter CurrentCounter;

    #endregion

    #region 通用逻辑

    /// <summary>
    /// Each listener added here is removed in OnEndUse, keeping subscriptions paired across pool
    /// reuse.
    /// </summary>
    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        GameEntity.EventCtrl.AddListener("Event_OnTechnologyUpgraded", OnTechnologyUpgraded);
        GameEntity.EventCtrl.AddListener("Blueprint_Gear_DressedChange", OnGearDressedChange);
    }

    /// <summary>
    /// Order matters here. Type is set before OnShowCombat reads it, Health is filled after
    /// MaxHealth loads, and the modules exist before base.OnShow. SetSpeed runs last.
    /// </summary>
    public async ETTask OnShow(Vector3 spawnPosition, AdventurerType adventurerType)
    {
        name = $"{GetType()}_{AdventurerIndex}";
        Type = adventurerType;
        OnShowCombat();

        Health = MaxHealth;
        BodyType = global::BodyType.Normal;

        m_BarOffset = Vector2.up * 1.5f;

        await AddModule<CombatModule>();
        if (GameEntity.Terrain.IsActivityTerrain)
        {
            await AddModule<ActivityModule>();
        }

        await base.OnShow(spawnPosition);
        SetSpeed();
    }

    /// <summary>
    /// Resets the counter, order, bubble and type so a reused instance starts empty; base.OnEndUse
    /// runs last.
    /// </summary>
    protected override void OnEndUse()
    {
        CurrentCounter = null;
        AdventurerState = AdventurerState.None;
        Order = default;
        Ordering = false;
        CurrentProductBubbleItem?.Hide(true);
        CurrentProductBubbleItem = null;
        Type = AdventurerType.None;
        GameEntity.EventCtrl.RemoveListener("Event_OnTechnologyUpgraded", OnTechnologyUpgraded);
        GameEntity.EventCtrl.RemoveListener("Blueprint_Gear_DressedChange", OnGearDressedChange);
        base.OnEndUse();
    }

    /// <summary>
    /// The fee is the summed profit per minute times the fee multiplier, raised to at least 1. For
    /// example, 0.4 × 2 = 0.8 becomes 1. It returns true with the technology's fee probability.
    /// </summary>
    protected virtual bool IsFee(double orderPrice, out double feeNum)
    {
        feeNum = GameEntity.Device.GetProfitPerMinuteSum() * GameEntity.Technology.FeeMultiplier();
        feeNum = Math.Max(1, feeNum);
        return UnityEngine.Random.value <= GameEntity.Technology.FeeProbability();
    }

    public override void Go(Vector2 position)
    {
        // Snaps the destination to the nearest node of the first A* graph before moving.
        position = AstarPath.active.graphs[0].GetNearest(position, m_NN).position;

        base.Go(position);
        if (IsPickUpProduct)
        {
            PlayAnimation(CharacterAnim.Walk_HandsUp, true);
        }
        else
        {
            // Uses plain Walk when Type is None, otherwise the move animation from the type's
            // combat config.
            var anim = Type == AdventurerType.None
                ? CharacterAnim.Walk
                : AdventurerCfgHelper.GetCombatConfig(Type).MoveAnim;
            PlayAnimation(anim, true);
        }
    }

    protected override void GetAllComponents()
    {
        // HitTrans is looked up before the base collects its own components.
        HitTrans = transform.Find("HitTrans");
        base.GetAllComponents();
    }

    protected override async ETTask LoadSkin()
    {
        SkinModule?.LoadBaseEquip_Adventurer(Type, true);
    }

    /// <summary>
    /// With no devices, no order is made. The prefer path writes Order inside TryGetPreferOrder.
    /// Otherwise it picks a random unlocked device whose AdventurerTypes contain Type, falling back
    /// to the first device. Usage devices also register this adventurer.
    /// </summary>
    public virtual void GenerateOrder()
    {
        if (GameEntity.Device.Devices.Count == 0)
        {
            return;
        }

        Device targetDevice = null;
        if (TryGetPreferOrder())
        {
            targetDevice = GameEntity.Device.GetDeviceById(GameEntity.DataCtrl.ProductPrefer.GetProductPreferDeviceId());
        }
        else
        {
            var deviceList = GameEntity.Device.GetUnlockedDevices().FindAll(d => Array.IndexOf(d.AdventurerTypes, Type) >= 0);
            targetDevice = deviceList.Count == 0 ? GameEntity.Device.Devices[0] : deviceList[UnityEngine.Random.Range(0, deviceList.Count)];
            Data_TerrainCfg terrainCfg = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
            // The integer Random.Range excludes its maximum, so +1 makes it inclusive:
            // orderMaxProductCount 3 yields 1, 2 or 3. Activity terrain always asks for 1.
            int count = GameEntity.Terrain.IsActivityTerrain ? 1 : UnityEngine.Random.Range(1, terrainCfg.orderMaxProductCount + 1);
            Order = (targetDevice.Id, 0, 0, count); // 制造机ID,制造进度,已完成数量,全部需求数量
        }

        if (targetDevice.Type == DeviceType.Usage)
        {
            targetDevice.AddCharacter(this);
        }
    }

    /// <summary>
    /// Returns false on activity terrain or before product preference has started. Otherwise it
    /// passes with probability ProductPreferRatio and, on success, writes Order as a side effect.
    /// </summary>
    private bool TryGetPreferOrder()
    {
        if (GameEntity.Terrain.IsActivityTerrain)
        {
            return false;
        }

        if (!GameEntity.ProductPrefer.IsStart())
        {
            return false;
        }
        
        if (UnityEngine.Random.value > NormalCfgHelper.Data.ProductPreferRatio)
        {
            return false;
        }

        Order = (GameEntity.DataCtrl.ProductPrefer.GetProductPreferDeviceId(), 0, 0, NormalCfgHelper.Data.ProductPreferNeedNum);
        return true;
    }

    public virtual async ETTask ShowProductBubbleItem()
    {
        await OnShowProductBubbleItem();
    }

    /// <summary>
    /// After the await, the bubble is kept only if the terrain is unchanged and the order's device
    /// still exists. It then shows the remaining count, sets WaitForProducts and clears Ordering;
    /// otherwise the bubble is hidden and the state is left as it was.
    /// </summary>
    protected async ETTask OnShowProductBubbleItem(bool isOrderBubble = false)
    {
        if (GameObject == null)
        {
            return;
        }

        var tempId = GameEntity.Terrain.CurrentTerrainId;
        ProductBubbleItem_AutoFollow bubble = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ProductBubbleItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/ProductBubbleItem.prefab", transform, float.MaxValue,
            Vector2.up * 1.3f);
        if (tempId == GameEntity.Terrain.CurrentTerrainId && GameEntity.Device.TryGetDeviceById(Order.Item1, out Device device))
        {
            CurrentProductBubbleItem = bubble;
            CurrentProductBubbleItem.OnShow(tempId, Order.Item1, Order.Item4 - Order.Item3, isOrderBubble);
            AdventurerState = AdventurerState.WaitForProducts;
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.OrderAccept);

            Ordering = false;
        }
        else
        {
            Debug.LogWarning($"场景发生变化！{tempId}→{GameEntity.Terrain.CurrentTerrainId}");
            bubble.Hide();
        }
    }

    /// <summary>
    /// Raises the sold event first. For processing devices, or on terrain 101 or 107, it equips the
    /// device's current gear and switches Type to that gear's adventurer type; a missing device
    /// returns before the product is counted. When got reaches need the order completes, otherwise
    /// the bubble's count drops.
    /// </summary>
    public virtual void UpdateOrder()
    {
        var productId = DeviceCfgHelper.GetProductCfgByDeviceId(Order.Item1).ProductId;
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnProductSold", productId));
        if (DeviceCfgHelper.GetDeviceCfg(Order.Item1).Type == DeviceType.Processing ||
            GameEntity.Terrain.CurrentTerrainId == 101 ||
            GameEntity.Terrain.CurrentTerrainId == 107)
        {
            Device processingDevice = GameEntity.Device.GetDeviceById(Order.Item1);
            if (processingDevice == null) return;
            int gearEquipId = processingDevice.CurrentEquipId;
            Data_Equip equipCfg = EquipCfgHelper.GetEquipCfg(gearEquipId);
            AddGear(gearEquipId);
            Type = equipCfg.AdventurerType;
        }

        Order.Item3++;
        if (Order.Item4 - Order.Item3 == 0)
        {
            CompleteOrder();
        }
        else
        {
            CurrentProductBubbleItem?.UpdateRemainingAmount(Order.Item4 - Order.Item3);
        }
    }

    /// <summary>
    /// Leaves the counter, marks Done, raises the completion event and drops the bubble. A
    /// non-usage device may charge a fee based on Profit × productNeed, credited to counter 0.
    /// </summary>
    protected virtual void CompleteOrder()
    {
        CurrentCounter?.RemoveCharacter(this);
        AdventurerState = AdventurerState.Done;
        GameEntity.EventCtrl.TriggerEvent(
            EventArgsPool.Args1("Event_OnTransactionCompleted", AdventurerIndex));
        CurrentProductBubbleItem?.Hide(true);
        CurrentProductBubbleItem = null;

        if (GameEntity.Device.TryGetDeviceById(Order.Item1, out var currentDevice))
        {
            if (currentDevice.Type != DeviceType.Usage && IsFee(currentDevice.Profit * Order.Item4, out var feeNum))
            {
                GameEntity.Device.GetCounterByID(0)?.AddFee(feeNum).Coroutine();
            }

            switch (currentDevice.Type)
            {
                case DeviceType.Processing:
                {
                    // On terrain 1 the first three adventurers speak their own indexed line, then
                    // return early.
                    if (GameEntity.Terrain.CurrentTerrainId == 1 && AdventurerIndex <= 3)
                    {
                        SayWithEmoji(GameEntity.LanguageCtrl.GetById($"CompletedOrder_{AdventurerIndex}"),
                            EmojiType.Happy).Coroutine();
                        return;
                    }
                    else if (UnityEngine.Random.value <= NormalCfgHelper.Data.AdventureLineRate)
                    {
                        SayWithEmoji(
                            GameEntity.LanguageCtrl.GetById($"CompletedOrder_{UnityEngine.Random.Range(1, 6)}"),
                            EmojiType.Happy).Coroutine();
                    }
                }
                    break;
                case DeviceType.Usage:
                    currentDevice.RemoveCharacter(this);
                    break;
                default:
                    break;
            }
        }

        CurrentCounter = null;
    }

    /// <summary>
    /// Pays only when the order's device exists and this adventurer stands in its working place. A
    /// coin item flies from the adventurer to that place; if the terrain changed during loading it
    /// is hidden and nothing is paid. Otherwise it adds the device's profit in coins, bumps the
    /// sent count and calls UpdateOrder.
    /// </summary>
    public virtual async ETTask BuyProduct()
    {
        bool conditions = GameEntity.Device.TryGetDeviceById(Order.Item1, out var device);
        if (!conditions || GameObject == null || device == null || !device.IsCharacterInWorkingPlace(this))
        {
            return;
        }

        var targetTransform = device.GetWorkingPlaceTransform(this);
        GameEntity.EffectCtrl.Play(EffectEnum.CoinsBlast, this.transform.position, Vector3.zero, Vector3.zero);
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        var coinPrefab = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab", targetTransform, 1f, Vector2.zero,
            this.transform.position);
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            coinPrefab.Hide();
            return;
        }

        var profit = device.Profit;
        coinPrefab.OnShow(true, GamePropCfgHelper.GetPropsIconPath(1), profit);
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, profit);
        Order.Item2++;
        UpdateOrder();
    }

    /// <summary>
    /// NeedBullet is true only for a weapon-slot gear with a BulletId above zero on an adventurer
    /// that has a combat module.
    /// </summary>
    public override void AddGear(int equipId)
    {
        base.AddGear(equipId);
        var equipData = EquipCfgHelper.GetEquipCfg(equipId);
        if (equipData.Slot == EquipSlot.Weapon && equipData.BulletId > 0 &&
            TryGetModule(out CombatModule combatModule))
        {
            NeedBullet = true;
        }
        else
        {
            NeedBullet = false;
        }
    }

    #endregion

    #region TechnologyBuff

    /// <summary>
    /// Reacts only to Buff8, re-applying speed from config.
    /// </summary>
    private void OnTechnologyUpgraded(BaseEventArgs obj)
    {
        var params_1 = obj as EventArgsTwo<TechnologyBuffEnum, bool>;
        if (params_1 == null) return;
        if (params_1.param1 == TechnologyBuffEnum.Buff8)
        {
            SetSpeed();
        }
    }

    #endregion

    /// <summary>
    /// Acts only while waiting for products and only when the changed slot belongs to the same
    /// device table as the order's device. The bubble icon becomes the dressed gear's icon, or the
    /// product icon when no gear is dressed.
    /// </summary>
    private void OnGearDressedChange(BaseEventArgs obj)
    {
        if (AdventurerState != AdventurerState.WaitForProducts)
        {
            return;
        }

        if (obj is not EventArgsOne<int> equipId)
        {
            return;
        }

        if (BlueprintCfgHelper.GetDeviceTableIdBySlotId(equipId.param1) !=
            DeviceCfgHelper.GetDeviceTableIdByDeviceId(Order.Item1))
        {
            return;
        }

        if (BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(Order.Item1, out var gearEquipId,
                out var quality))
        {
            var equipCfg = EquipCfgHelper.GetEquipCfg(gearEquipId);
            CurrentProductBubbleItem.UpdateIcon(equipCfg.IconPath);
        }
        else
        {
            var productCfg = DeviceCfgHelper.GetProductCfgByDeviceId(Order.Item1);
            CurrentProductBubbleItem.UpdateIcon(productCfg.IconPath());
        }
    }

    /// <summary>
    /// Base speed comes from config; in test mode it is scaled by the custom customer speed.
    /// </summary>
    public void SetSpeed()
    {
        m_AIPath.maxSpeed = AdventurerCfgHelper.GetAdventureMaxMoveSpeed();
        if (GameEntity.TestCtrl.IsTest)
        {
            m_AIPath.maxSpeed *= UISucai.CustomerSpeed;
        }
    }

    #region Combat

    /// <summary>
    /// Tag names of the things this adventurer may target.
    /// </summary>
    public string[] TargetTypes { get; } = { "Monster", "Dragon" };

    void PlayAttackAnimations()
    {
        PlayAnimation(CharacterAnim.Idle, true);
        if (TryGetModule(out CombatModule combatModule))
        {
            if (!combatModule.CanBeAttacked && TryGetModule(out ActivityModule activityModule))
            {
                ShowCombatPrice(activityModule).Coroutine();
                activityModule.AddScore().Coroutine();
                combatModule.CanBeAttacked = true;
            }
        }
    }

    #endregion
}
