/*
 * Sets up a pooled worker from employee and role config by id and keeps its speed, production data
 * and look in step with game events. OnShow fills id, type, body type and offsets, may override
 * the type, adds the module matching the type, names the object and only then awaits the humanoid
 * show, which loads the skin from EmployeeId. Move speed comes from config and the supervisor of
 * the device its ProcessingAndSaleModule uses. Listeners added in OnBeginUse and removed in
 * OnEndUse recompute speed, refresh ProductionModule data or reload the shop owner's skin.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using ET;
using Dortario.Framework;
using Pathfinding;
using UnityEngine;
using Action = System.Action;
using Spine.Unity;

public class Employee : HumanoidBase
{
    // Return true to force processing the product on the shop instead of in the building
    public bool IsLazy;

    /// <summary>
    /// Height above the character for a carried product, set by SetOffsets from BodyType: zero for
    /// None, 1 unit up for Small, 1.2 up for Normal.
    /// </summary>
    public Vector2 ProductOffset { get; private set; }

    public int EmployeeId { get; private set; }

    public EmployeeType EmployeeType { get; private set; }

    public AIPath AIPath => m_AIPath;

    public SkeletonAnimation SkeletonAnimation => m_SkeletonAnimation;

    public Vector3 SpawnPosition { get; private set; }

    public bool IsADEmployee => EmployeeId == 2;

    public bool IsShopOwner => EmployeeId == 0;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();

        // 监听事件
        GameEntity.EventCtrl.AddListener("Player_Role_Change", OnRoleChange);
        GameEntity.EventCtrl.AddListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
        GameEntity.EventCtrl.AddListener("Event_GMProductSpeedChange", OnGMProductSpeedChange);
        GameEntity.EventCtrl.AddListener("Blueprint_Gear_DressedChange", OnGearDressed);
        GameEntity.EventCtrl.AddListener("Supervisor_StarUp", OnSupervisorStarUp);
    }

    #region Life Cycle
    // Spawn时设置对象参数
    // 如果是异步方法，需要串行执行
    public async ETTask OnShow(Vector3 spawnPosition, int employeeId, Func<CharacterBase, ETTask> onCreated = null)
    {
        // Order matters: EmployeeId and EmployeeType must be set before LoadEmployeeModule picks
        // the module and before base.OnShow calls LoadSkin, which reads EmployeeId.
        SpawnPosition = spawnPosition;

        // 获取配置数据
        var empCfg = EmployeeCfgHelper.GetEmployeeCfg(employeeId);
        var roleCfg = RoleCfgHelper.GetRoleCfg(empCfg.RoleId);

        // 设置基础属性
        SetEmployeeProperties(employeeId, empCfg, roleCfg);

        // 特殊处理：主角相关的销售员
        if (IsMainEmployeeRelated())
        {
            // For id 0 or 2 on a terrain whose config has NeedRelay, the config type is replaced,
            // so LoadEmployeeModule adds ProcessingAndSaleModule.
            EmployeeType = global::EmployeeType.Processing;
        }

        // 加载员工模块
        await LoadEmployeeModule();

        // 设置名称
        SetName();

        // 等待时间
        float waitTime = 0;
        // Role 1000 passes a 0.5 s wait to the base show; every other role passes 0.
        var isGRecycling = EmployeeCfgHelper.GetEmployeeCfg(employeeId).RoleId == 1000;
        if (isGRecycling)
        {
            waitTime = 0.5f;
        }

        await base.OnShow(spawnPosition, waitTime, onCreated);

        // 设置速度
        SetEmployeeMoveSpeed();
        if (EmployeeType == EmployeeType.Supervisor && TryGetModule<SuperVisorModule>(out var supervisorModule))
        {
            supervisorModule.UpdateIdleAnim();
        }
    }

    // Release时清楚对象参数
    protected override void OnEndUse()
    {
        // Reset data
        EmployeeId = 0;
        EmployeeType = global::EmployeeType.None;

        // Remove listeners
        GameEntity.EventCtrl.RemoveListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
        GameEntity.EventCtrl.RemoveListener("Event_GMProductSpeedChange", OnGMProductSpeedChange);
        GameEntity.EventCtrl.RemoveListener("Blueprint_Gear_DressedChange", OnGearDressed);
        GameEntity.EventCtrl.RemoveListener("Player_Role_Change", OnRoleChange);
        GameEntity.EventCtrl.RemoveListener("Supervisor_StarUp", OnSupervisorStarUp);

        base.OnEndUse();
    }
    #endregion

    #region Movement
    public override void Stop()
    {
        base.Stop();
        // Reapplies the config-and-supervisor speed to maxSpeed whenever the employee stops.
        SetEmployeeMoveSpeed();
    }

    public override void Go(Vector2 position)
    {
        // 走路恢复正常
        IsLazy = false;

        // 对位置进行处理,如果在另一个地块那么应该向该地块的边界移动
        position = (Vector2)AstarPath.active.graphs[0].GetNearest(position, m_NN).position;
        // position is now the nearest node on graph 0 allowed by m_NN, whose graph mask
        // HumanoidBase sets to index 0.
        base.Go(position);

        // Walking clears IsLazy, and the walk loop uses the hands-up variant while IsPickUpProduct
        // is set.
        PlayAnimation(IsPickUpProduct ? CharacterAnim.Walk_HandsUp : CharacterAnim.Walk, true);
    }
    #endregion

    #region Development
    protected override async ETTask LoadSkin()
    {
        // The config role id picks the base equip; the id 0 replacement below is looked up on each
        // call, so ReloadSkin picks up a player role change.
        var roleId = EmployeeCfgHelper.GetEmployeeCfg(EmployeeId).RoleId;

        // 店主需要使用玩家外观
        if (EmployeeId == 0)
        {
            roleId = PlayerCfgHelper.GetRoleAppearanceId(GameEntity.DataCtrl.PlayerData.GetCurrentRoleId());
        }

        SkinModule.LoadBaseEquip(roleId);
    }
    #endregion

    #region private method
    private void ReloadSkin()
    {
        SkinModule.ClearAll();
        // Clears every skin piece first, then starts LoadSkin without awaiting it, so this returns
        // before the new skin is in place.
        LoadSkin().Coroutine();
    }
    private void SetEmployeeProperties(int employeeId, Data_Employee empCfg, Data_Role roleCfg)
    {
        EmployeeId = employeeId;
        EmployeeType = empCfg.Type;
        // BodyType feeds SetOffsets below and PlayAnimation's choice of animation names.
        BodyType = roleCfg.BodyType;

        // 设置偏移值
        SetOffsets();

        // 设置初始状态
        IsPickUpProduct = false;
    }

    /// <summary>
    /// Both offsets depend only on BodyType; any value outside None, Small and Normal throws
    /// ArgumentOutOfRangeException. m_BarOffset is the anchor offset HumanoidBase passes to speech
    /// bubbles.
    /// </summary>
    private void SetOffsets()
    {
        // 设置产品偏移
        ProductOffset = BodyType switch
        {
            BodyType.None => Vector2.zero,
            BodyType.Small => Vector2.up,
            BodyType.Normal => Vector2.up * 1.2f,
            _ => throw new System.ArgumentOutOfRangeException()
        };
        // 设置血条偏移
        m_BarOffset = BodyType switch
        {
            BodyType.None => Vector2.zero,
            BodyType.Small => Vector2.up * 1.2f,
            BodyType.Normal => Vector2.up * 1.5f,
            _ => throw new System.ArgumentOutOfRangeException()
        };

    }

    private bool IsMainEmployeeRelated()
    {
        // True only for id 0 or id 2, and only while the current terrain's config has NeedRelay.
        return (EmployeeId == 0 || IsADEmployee) &&
            TerrainCfgHelper.GetTerrainCfg(GameEntity.Terrain.CurrentTerrainId).NeedRelay;
    }

    private async ETTask LoadEmployeeModule()
    {
        // ProcessingAndSale, Processing and Sale share one module; None only logs an error and
        // adds no module, and an unlisted type throws.
        switch (EmployeeType)
        {
            case EmployeeType.None:
                Debug.LogError("员工类型错误！");
                break;
            case global::EmployeeType.ProcessingAndSale:
            case global::EmployeeType.Processing:
            case global::EmployeeType.Sale:
                await AddModule<ProcessingAndSaleModule>();
                break;
            case global::EmployeeType.Production:
                await AddModule<ProductionModule>();
                break;
            case global::EmployeeType.Supervisor:
                await AddModule<SuperVisorModule>();
                break;
            case global::EmployeeType.Delivery:
                await AddModule<DeliveryModule>();
                break;
            default:
                throw new System.ArgumentOutOfRangeException();
        }
    }

    private void SetName()
    {
        // Gives names like Employee_3[Production] for id 3 of type Production.
        name = $"{typeof(Employee)}_{EmployeeId}[{EmployeeType}]";
    }

    // 设置员工的移动速度
    private void SetEmployeeMoveSpeed()
    {
        // salaModule is null for employees without that module, and a missing module or device
        // yields supervisor id 0 below.
        var salaModule = GetModule<ProcessingAndSaleModule>();
        var baseSpeed = EmployeeCfgHelper.GetEmployeeMoveSpeed(EmployeeId);

        var speedMultiplier = GameEntity.Supervisor.GetSkillEffectValue(salaModule?.CurrentDevice?.SupervisorId ?? 0, 4, 1);
        // Speed is config base speed times one plus the skill effect value: base 2 with effect
        // 0.25 gives maxSpeed 2.5.
        m_AIPath.maxSpeed = baseSpeed * (1 + (float)speedMultiplier);
    }

    // 地块升级添加，地块增益
    private void OnTerrainUpgradeAdded(BaseEventArgs obj)
    {
        if (obj is not EventArgsTwo<TerrainUpgradeType, float[]> currentTypeArgs)
        {
            return;
        }

        var upgradeType = currentTypeArgs.param1;

        if (upgradeType == TerrainUpgradeType.EmployeeWalkSpeedAdd)
        {
            SetEmployeeMoveSpeed();
        }
        else if (upgradeType == TerrainUpgradeType.DeviceSpeedAdd || upgradeType == TerrainUpgradeType.ProductionOutputAdd)
        {
            // Device speed and output upgrades only reach Production employees that hold a
            // ProductionModule.
            if (EmployeeType == EmployeeType.Production && TryGetModule<ProductionModule>(out var productionModule))
            {
                productionModule.UpdateData();
            }
        }
    }

    private void OnGearDressed(BaseEventArgs obj)
    {
        SetEmployeeMoveSpeed();
    }

    private void OnSupervisorStarUp(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> { param1: var supervisorId })
        {
            return;
        }

        var module = GetModule<ProcessingAndSaleModule>();
        // Only the supervisor on this employee's current device affects its speed, so other
        // star-ups are skipped.
        if (module == null || module.CurrentDevice == null || supervisorId != module.CurrentDevice.SupervisorId)
        {
            return;
        }

        SetEmployeeMoveSpeed();
    }

    private void OnRoleChange(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> { param1: var roleId })
        {
            return;
        }

        // Only the shop owner mirrors the player's role; BodyType is updated before the reload so
        // the new skin and later animations use the new body.
        if (EmployeeId != 0)
        {
            return;
        }

        BodyType = PlayerCfgHelper.GetRoleBodyType(roleId);

        ReloadSkin();
    }

    private void OnGMProductSpeedChange(BaseEventArgs args)
    {
        if (TryGetModule<ProductionModule>(out var productionModule))
        {
            productionModule.UpdateData();
        }
    }
    #endregion
}
