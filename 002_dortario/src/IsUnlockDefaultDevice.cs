/*
 * Behavior-tree condition: for employee 0 in scenes up to 2, while the scene's default device is
 * at level 0 or below, OnStart walks the employee to the first device position and marks them lazy
 * if they are within 0.3 units of it. OnUpdate only turns the IsLazy flag into Success or Failure.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 是否解锁默认设备
/// </summary>
public class IsUnlockDefaultDevice : Conditional
{
    private Employee m_Employee;
    private bool isSucc = false;

    public override void OnAwake()
    {
        m_Employee = GetComponent<Employee>();
    }

    public override void OnStart()
    {
        int currentSceneId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        if (m_Employee.EmployeeId == 0 && currentSceneId <= 2)
        {
            Data_TerrainCfg currentTerrainCfg = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
            Device device = GameEntity.Device.GetDeviceById(currentTerrainCfg.DefaultDeviceId);
            // The target is the first Device-type map position, shifted per scene: scene 2 adds 1
            // on x, scene 1 adds 0.5 on y, and any other scene adds nothing.
            Vector3 pos = GameEntity.Terrain.Positions.Map[Level.PositionsType.Device][0].Item2 +
                          new Vector3(currentSceneId == 2 ? 1 : 0, currentSceneId == 1 ? 0.5f : 0, 0);
            if (device != null && device.Lvl <= 0 && !m_Employee.IsLazy)
            {
                //打赤脚了
                m_Employee.Go(pos);
                // The distance is measured right after Go is issued. The flag is therefore set
                // only when the employee already stands near the target as the task starts.
                if (Vector2.Distance(m_Employee.transform.position, pos) <= 0.3f)
                {
                    m_Employee.PlayAnimation(CharacterAnim.Lazy, true);
                    m_Employee.IsLazy = true;
                }
            }
        }

        base.OnStart();
    }

    public override TaskStatus OnUpdate()
    {
        if (m_Employee.IsLazy)
        {
            return TaskStatus.Success;
        }
        else
        {
            return TaskStatus.Failure;
        }
    }
}
