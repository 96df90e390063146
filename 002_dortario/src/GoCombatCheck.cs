/*
 * Action that, at start, chooses a combat destination from the adventurer's order device and the
 * current terrain, and succeeds only if it chose one. Terrain 101 with a Dragon milestone, or 107
 * with a Thanos milestone, picks a random point in the boss's sector at a weapon-dependent radius
 * and registers the adventurer as the boss's target. Otherwise, only Processing, Autonomy and
 * TowerDefence devices send it near the terrain's CombatCheck position.
 */
using BehaviorDesigner.Runtime.Tasks;
using Dortario.Game;
using UnityEngine;

public class GoCombatCheck : Action
{
    private Adventurer m_Adventurer;
    /// <summary>
    /// The result is fixed in OnStart; OnUpdate only returns it.
    /// </summary>
    private TaskStatus m_IsSuccess = TaskStatus.Failure;
    
    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = GetComponent<Adventurer>();
    }

    public override void OnStart()
    {
        m_IsSuccess = TaskStatus.Failure;
        var device = GameEntity.Device.GetDeviceById(m_Adventurer.Order.Item1);
        if (device == null)
        {
            return;
        }
        
        if (GameEntity.Terrain.CurrentTerrainId == 101 && GameEntity.ActivityTerrain.ActMilestoneSceneObject is Dragon dragon)
        {
            m_IsSuccess = TaskStatus.Success;
            var weaponType = DeviceCfgHelper.GetEquipCfgByDeviceId(m_Adventurer.Order.Item1).WeaponType;
            // Sword and Lance get a radius between 0 and 0.5; any other weapon gets one between
            // 0.5 and 1.
            var minRadius = weaponType is WeaponType.Sword or WeaponType.Lance ? 0 : 0.5f;
            var maxRadius = weaponType is WeaponType.Sword or WeaponType.Lance ? 0.5f : 1;
            var position = dragon.GetRandomPointInSector(Random.Range(minRadius, maxRadius));
            dragon.AddTarget(m_Adventurer);
            m_Adventurer.Go(position);
            return;
        }
        if (GameEntity.Terrain.CurrentTerrainId == 107 && GameEntity.ActivityTerrain.ActMilestoneSceneObject is Thanos thanos)
        {
            m_IsSuccess = TaskStatus.Success;
            var weaponType = DeviceCfgHelper.GetEquipCfgByDeviceId(m_Adventurer.Order.Item1).WeaponType;
            // Against Thanos, CaptainAmerica, Hulk and Sword get a radius between 0 and 0.2; any
            // other weapon gets one between 0.8 and 1.
            var minRadius = weaponType is WeaponType.CaptainAmerica or WeaponType.Hulk or WeaponType.Sword ? 0 : 0.8f;
            var maxRadius = weaponType is WeaponType.CaptainAmerica or WeaponType.Hulk or WeaponType.Sword ? 0.2f : 1;
            var position = thanos.GetRandomPointInSector(Random.Range(minRadius, maxRadius));
            thanos.AddTarget(m_Adventurer);
            m_Adventurer.Go(position);
            return;
        }
        // Any other device type leaves the result as Failure, with no movement.
        switch (device.Type)
        {
            case DeviceType.Processing:
            case DeviceType.Autonomy:
            case DeviceType.TowerDefence:
            {
                m_IsSuccess = TaskStatus.Success;
                // A random point within 0.5 units of CombatCheck.
                m_Adventurer.Go((Vector2)GameEntity.Terrain.Positions.CombatCheck + Random.insideUnitCircle * 0.5f);
                break;
            }
        }
    }

    public override TaskStatus OnUpdate()
    {
        return m_IsSuccess;
    }
}
