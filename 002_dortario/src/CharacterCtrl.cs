/*
 * Spawns characters for the current terrain from pooled prefabs, keeps lists of the live
 * adventurers, employees and monsters, and returns them to the pool when released. Each create
 * method records the terrain id before every await and checks it afterwards; if the terrain
 * changed while the prefab loaded or while OnShow ran, the object is released and null is returned
 * instead of being tracked. The lists are also pruned by the two event handlers that InitCtrl
 * subscribes: a completed transaction removes the adventurer with the matching index, and a
 * monster death removes the monster with the matching ItemID. Dispose clears all tracking, while
 * OnSceneUnload resets only the adventurer counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;

public class CharacterCtrl : BaseCtrl
{   

    /// <summary>
    /// Exposed as read-only views, so additions and removals are meant to go through this
    /// controller's create, register, release and event methods.
    /// </summary>
    public IReadOnlyList<Adventurer> Adventurers => m_Adventurers;
    public IReadOnlyList<Employee> Employees => m_Employees;
    public IReadOnlyList<Monster> Monsters => m_Monsters;

  
    private readonly List<Adventurer> m_Adventurers = new List<Adventurer>();
    private readonly List<Employee> m_Employees = new List<Employee>();
    private readonly List<Monster> m_Monsters = new List<Monster>();
    /// <summary>
    /// Keyed by supervisor id; CreateSupervisor reuses an entry once it exists, and entries are
    /// removed only by Dispose.
    /// </summary>
    private readonly Dictionary<int,Supervisor> SupervisorDict = new Dictionary<int, Supervisor>();
    /// <summary>
    /// Incremented before each adventurer's OnShow, even when that adventurer is later discarded
    /// because the terrain changed. After three spawns, the next adventurer gets index 4.
    /// OnTransactionCompleted matches against this index.
    /// </summary>
    public int SpawnedAdventurerCount { get; private set; }

    /// <summary>
    /// 离线管理器字典 (经理ID, 经理对象)
    /// </summary>
    private Dictionary< int, OfflineManager> m_offlineManagerDic = new Dictionary<int, OfflineManager>();
    /// <summary>
    /// Each handler added here must be removed with the same method in OnDestroy, otherwise the
    /// event controller keeps calling into a destroyed controller.
    /// </summary>
    public override void InitCtrl()
    {
        GameEntity.EventCtrl.AddListener("Event_OnTransactionCompleted", OnTransactionCompleted);
        GameEntity.EventCtrl.AddListener("Event_OnMonsterDeath", OnMonsterDeath);
    }

    

    private void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("Event_OnTransactionCompleted", OnTransactionCompleted);
        GameEntity.EventCtrl.RemoveListener("Event_OnMonsterDeath", OnMonsterDeath);
    }

    #region 冒险者

    //找到没有点餐的等待点餐冒险者
    public Adventurer HaveAdventureWhoNeedOrdering()
    {
        // Returns the first match in list order, or null if none is found. The adventurer's
        // Ordering flag is not set here, so two callers in the same frame get the same adventurer.
        for (int i = 0; i < m_Adventurers.Count; i++)
        {
            var adventurer = m_Adventurers[i];
            if (adventurer.AdventurerState == AdventurerState.WaitForOrder && !adventurer.Ordering)
            {
                return adventurer;
            }
        }

        return null;
        
    }

    public async ETTask<Adventurer> CreateAdventurer(Vector3 spawnPosition,AdventurerType adventurerType)
    {
        return await OnCreateAdventurer("Assets/ResBundles/Prefabs/Character/Adventurer.prefab",spawnPosition,adventurerType);
    }
    public async ETTask<OrderAdventurer> CreateOrderAdventurer(Vector3 spawnPosition)
    {
        // Order adventurers are shown with AdventurerType.None. The as cast yields null when
        // creation returned null because the terrain changed.
        return await OnCreateAdventurer("Assets/ResBundles/Prefabs/Character/OrderAdventurer.prefab", spawnPosition,AdventurerType.None) as OrderAdventurer;
    }

    public async ETTask<SuperHeroAdventurer> CreateSuperHeroAdventurer(Vector3 spawnPosition,AdventurerType adventurerType)
    {
        return await OnCreateAdventurer("Assets/ResBundles/Prefabs/Character/SuperHeroAdventurer.prefab", spawnPosition, adventurerType) as SuperHeroAdventurer;
    }
    
    
    /// <summary>
    /// Shared by the three adventurer factories. If the terrain id changes during either await,
    /// execution falls through to the release at the end.
    /// </summary>
    private async ETTask<Adventurer> OnCreateAdventurer(string prefabPath,Vector3 spawnPosition,
        AdventurerType adventurerType)
    {
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show(prefabPath);
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            var adventurer = go.GetComponent<Adventurer>();
            // The pre-increment means indices start at 1 after a reset to 0.
            adventurer.AdventurerIndex = ++SpawnedAdventurerCount;
            await adventurer.OnShow(spawnPosition, adventurerType);
            if (tempId == GameEntity.Terrain.CurrentTerrainId)
            {
                // A duplicate is only logged, not added again, but it is still returned to the
                // caller.
                if (m_Adventurers.Contains(adventurer))
                {
                    Debug.LogError("重复添加冒险者");
                }
                else
                {
                    m_Adventurers.Add(adventurer);
                }
                return adventurer;
            }
        }
        // Reached when the terrain changed during the pool load or during OnShow.
        GameEntity.GameObjectPool.Release(go);
        return null;
    }

    #endregion

    /// <summary>
    /// Dispatches on the first component found, checking Adventurer, then Employee, then Monster.
    /// Each branch removes the character from its tracking and moves it back to a spawn point.
    /// Characters with none of these components are released to the pool unchanged.
    /// </summary>
    public void ReleaseCharacter(CharacterBase character)
    {
        if (character.GameObject == null)
        {
            return;
        }
        
        if (character.TryGetComponent<Adventurer>(out var adventurer))
        {
            if (m_Adventurers.Contains(adventurer))
            {
                m_Adventurers.Remove(adventurer);
            }
            GameEntity.Combat.UnRegisterAdventurer(adventurer);
            // Uses the first entry registered for AdventurerSpawnPosition, so the map needs at
            // least one such position.
            adventurer.transform.position =
                GameEntity.Terrain.Positions.Map[Level.PositionsType.AdventurerSpawnPosition][0].Item2;
        }
        else if (character.TryGetComponent<Employee>(out var employee))
        {
            if (IsEmployeeExist(employee.EmployeeId))
            {
                RemoveEmployee(employee.EmployeeId);
            }
            
            var employeeSpawnPosition = GameEntity.Terrain.GetEmployeeSpawnPosition(employee.EmployeeId);
            // If no spawn position is configured for this employee id, the employee keeps its
            // current position when it goes back to the pool.
            if (employeeSpawnPosition != null) employee.transform.position = employeeSpawnPosition.Value;
        }
        else if (character.TryGetComponent<Monster>(out var monster))
        {
            if (m_Monsters.Contains(monster))
            {
                m_Monsters.Remove(monster);
            }
            
            monster.transform.position = GameEntity.Terrain.GetMonsterSpawnPosition();
        }
        GameEntity.GameObjectPool.Release(character);
    }

    /// <summary>
    /// int.MinValue marks "not found". The removal happens after the loop has ended, because
    /// removing an item inside the foreach would invalidate the enumerator. Only the first employee
    /// with the id is removed.
    /// </summary>
    private void RemoveEmployee(int employeeId)
    {
        var index = int.MinValue;
        foreach (var m_employee in m_Employees)
        {
            if(m_employee.EmployeeId!=employeeId)
                continue;
            index = m_Employees.IndexOf(m_employee);
            break;
        }

        if (index!=int.MinValue)
        {
            m_Employees.RemoveAt(index);
        }
    }

    #region 员工

    /// <summary>
    /// Works like OnCreateAdventurer but checks for duplicates by employee id rather than by
    /// instance. onCreated is passed on to the employee's OnShow.
    /// </summary>
    public async ETTask<Employee> CreateEmployee(Vector3 spawnPosition,int employeeId,Func<CharacterBase, ETTask> onCreated = null)
    {
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Character/Employee.prefab");
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            var employee = go.GetComponent<Employee>();
            await employee.OnShow(spawnPosition,employeeId,onCreated);
            if (tempId == GameEntity.Terrain.CurrentTerrainId)
            {
                if (IsEmployeeExist(employeeId))
                {
                    Debug.LogError("重复添加冒险者");
                }
                else
                {
                    m_Employees.Add(employee);
                }
                return employee;
            }
        }
        
        GameEntity.GameObjectPool.Release(go);
        return null;
    }

    /// <summary>
    /// Starts the creation as a fire-and-forget task, so the caller neither waits for it nor
    /// receives the employee.
    /// </summary>
    public void CreateEmployeeSync(Vector3 spawnPosition,int employeeId)
    {
        CreateEmployee(spawnPosition,employeeId).Coroutine();
    }

    /// <summary>
    /// The investor is not stored in any collection here, so releasing it is left to whoever
    /// receives it.
    /// </summary>
    public async ETTask<Investor> CreateInvestorSync(Vector3 spawnPosition)
    {
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Character/Investor.prefab");
        var investor = go.GetComponent<Investor>();
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            await investor.OnShow(spawnPosition);
            if (tempId == GameEntity.Terrain.CurrentTerrainId)
            {
                return investor;
            }
        }

        GameEntity.GameObjectPool.Release(go);
        return null;
    }

    public async ETTask<ActGoblin> CreateActGoblinSync(Vector3 spawnPosition)
    {
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Character/ActGoblin.prefab");
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            var actGoblin = go.GetComponent<ActGoblin>();
            await actGoblin.OnShow(spawnPosition);
            // The facing is applied after OnShow and before the second terrain check, using the
            // current activity terrain config.
            actGoblin.SetFaceToLeft(ActivityTerrainCfgHelper.GetCurActivityTerrainCfg().IsGoblinLeft);
            if (tempId == GameEntity.Terrain.CurrentTerrainId)
            {
                return actGoblin;
            }
        }

        GameEntity.GameObjectPool.Release(go);
        return null;
    }

    /// <summary>
    /// Works the same way as the investor: untracked, and null when the terrain changed during
    /// loading or showing.
    /// </summary>
    public async ETTask<ParacargoGold> CreateParacargoGoldSync(Vector3 spawnPosition)
    {
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Character/ParacargoGold.prefab");
        var investor = go.GetComponent<ParacargoGold>();
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            await investor.OnShow(spawnPosition);
            if (tempId == GameEntity.Terrain.CurrentTerrainId)
            {
                return investor;
            }
        }

        GameEntity.GameObjectPool.Release(go);
        return null;
    }
    
    
    /// <summary>
    /// Follows the same terrain-guarded load, show and return pattern, and does not track the
    /// object.
    /// </summary>
    public async ETTask<ParacargoBlue> CreateParacargoBlueSync(Vector3 spawnPosition)
    {
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Character/ParacargoBlue.prefab");
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            var actGoblin = go.GetComponent<ParacargoBlue>();
            await actGoblin.OnShow(spawnPosition);
            if (tempId == GameEntity.Terrain.CurrentTerrainId)
            {
                return actGoblin;
            }
        }

        GameEntity.GameObjectPool.Release(go);
        return null;
    }
    
    
    /// <summary>
    /// 在花之神附近创建AD员工
    /// </summary>
    public void CreateADEmployee()
    {
        // Employee id 2 is used throughout this method. Without a configured spawn position,
        // nothing is fired or spawned.
        var pos = GameEntity.Terrain.GetEmployeeSpawnPosition(2);
        if (pos == null)
        {
            Debug.LogError(string.Format("员工{0}没有找到对应的位置", 2));
            return;
        }
        // The hired event fires at once, before the employee exists; the employee and the camera
        // move wait for the effect callback.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnEmployeeHired",2));
        
        Action onComplete = () =>
        {
            GameEntity.Character.CreateEmployee(pos.Value,2).Coroutine();
            GameEntity.CameraCtrl.SetTargetPos(pos.Value);
        };
        // The effect plays half a unit above the spawn point and receives onComplete along with
        // the appear argument.
        GameEntity.EffectCtrl.Play<Vfx_CommonStart>(EffectEnum.FlowerGodShowUp, pos.Value + Vector2.up * 0.5f, new object[] { "appear", onComplete });
        
    }

    #endregion

    #region  怪物
    /// <summary>
    /// The prefab path comes from the monster config. The monster is not added to m_Monsters here;
    /// that happens in RegisterMonster.
    /// </summary>
    public async ETTask CreateMonster(Vector2 spawnPosition, int monsterId)
    {
        Data_Monster monsterCfg = MonsterCfgHelper.GetMonsterCfg(monsterId);
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show(monsterCfg.PrefabPath);
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            Monster monster = go.GetComponent<Monster>();
            if (monster == null)
            {
                Debug.LogError("加载怪物对象错误");
                return;
            }

            await monster.OnShow(spawnPosition, monsterId);
        }
        else
        {
            GameEntity.GameObjectPool.Release(go);
        }
    }
    
    /// <summary>
    /// Safe to call repeatedly, because a monster already in the list is not added again. Monsters
    /// with a CombatModule become attackable on each registration.
    /// </summary>
    public void RegisterMonster(Monster monster)
    {
        if (!m_Monsters.Contains(monster))
        {
            m_Monsters.Add(monster);
        }

        if (monster.TryGetModule<CombatModule>(out var combatModule))
        {
            combatModule.CanBeAttacked = true;
        }
    }

    #endregion
    

    #region Additional Functions
    /// <summary>
    /// Checks purchased upgrades rather than spawned objects, unlike IsEmployeeExist. Upgrade ids
    /// missing from the current terrain config are skipped. Params_1 is compared with
    /// Mathf.Approximately, so a value of 3.0 matches employee id 3.
    /// </summary>
    public bool IsEmployeeHired(int employeeId)
    {
        var currentTerrainId = GameEntity.Terrain.CurrentTerrainId;
        foreach (var upgradeId in GameEntity.DataCtrl.TerrainData.GetAllOwnedUpgradeIds(currentTerrainId))
        {
            if (!TerrainCfgHelper.IsExistTerrainUpgrade(currentTerrainId, upgradeId))
                continue;
            
            Data_TerrainUpgrade upgradeCfg = TerrainCfgHelper.GetTerrainUpgrade(GameEntity.Terrain.CurrentTerrainId, upgradeId);
            if (upgradeCfg != null && upgradeCfg.Type == TerrainUpgradeType.HireNewEmployee &&
                Mathf.Approximately(upgradeCfg.Params_1, employeeId))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsEmployeeExist(int employeeId)
    {
        foreach (var employee in m_Employees)
        {
            if (employee.EmployeeId == employeeId)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Counts every tracked adventurer whose state is not Done.
    /// </summary>
    public int GetUndoneAdventuresAmount()
    {
        var amount = 0;
        foreach (var adventurer in m_Adventurers)
        {
            if (adventurer.AdventurerState != AdventurerState.Done)
            {
                amount++;
            }
        }
        return amount;
    }
    
    public Employee GetADEmployee()
    {
        foreach (var employee in m_Employees)
        {
            if (employee.IsADEmployee)
            {
               return employee;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first employee that has a SuperVisorModule with a matching ManagerId, or null if
    /// there is none.
    /// </summary>
    public Employee GetManagerByID(int managerId)
    {
        foreach (var employee in m_Employees)
        {
            if (employee.TryGetModule<SuperVisorModule>(out var svm) && svm.ManagerId == managerId)
            {
                return employee;
            }
        }

        return null;
    }

    public Vector3 GetManagerPositionById(int managerId)
    {
        var employee =  GetManagerByID(managerId);
        if (employee != null)
        {
            return employee.transform.position;
        }

        Debug.LogError($"未找到经理id为{managerId}的Employee");
        // Callers cannot tell this fallback apart from a manager standing at the origin; only the
        // log shows the difference.
        return Vector3.zero;

    }

    /// <summary>
    /// Does nothing when no employee has the manager id, so onComplete is never invoked in that
    /// case.
    /// </summary>
    public void PlayManagerUpgradeAnimation(int managerId, Action onComplete = null)
    {
        var employee = GetManagerByID(managerId);
        if (employee != null)
        {
            employee.GetModule<SuperVisorModule>().PlayUpgradeAnimation(onComplete);
        }
    }

    public async ETTask CreateOfflineManager(Vector3 spawnPosition, int managerId,bool isFirstUnlock = false)
    {
        // The check runs before the await, and the entry is added only after loading succeeds on
        // the same terrain.
        if (m_offlineManagerDic.ContainsKey(managerId)) return;
        
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var go = await GameEntity.GameObjectPool.Show<OfflineManager>("Assets/ResBundles/Prefabs/Character/OfflineManager.prefab");
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            // OnShow is called without awaiting, and the manager is recorded right away.
            go.OnShow( spawnPosition,managerId, isFirstUnlock);
            m_offlineManagerDic.Add( managerId,go);
        }
        else
        {
            GameEntity.GameObjectPool.Release(go);
        }
    }
    
    /// <summary>    
    /// 生成主管    
    /// </summary>    
    public async ETTask<Supervisor> CreateSupervisor(int supervisorId,Vector3 spawnPosition,int direction = 1)
    {    
        // An existing supervisor is reused without loading. OnShow runs on every call, so calling
        // again repositions and redirects it. This method has no terrain check.
        if (!SupervisorDict.TryGetValue(supervisorId,out var svm))
        {
            svm = await GameEntity.GameObjectPool.Show<Supervisor>("Assets/ResBundles/Prefabs/Character/Supervisor.prefab");  
            SupervisorDict.Add(supervisorId,svm);  
        }
        svm.OnShow( supervisorId,spawnPosition,direction);  
        return svm;    
    }

    public Supervisor GetSupervisorById(int supervisorId)
    {
        // Returns null when no supervisor with that id has been created.
        return SupervisorDict.GetValueOrDefault(supervisorId);
    }
    #endregion
    
    #region Callback

    private void OnTransactionCompleted(BaseEventArgs baseEventArgs)
    {
        // param1 is compared with AdventurerIndex. Any other argument type is ignored.
        var args = baseEventArgs as EventArgsOne<int>;
        if(args == null)
            return;
        
        Adventurer adventurer = null;
        foreach (var m_Adventurer in m_Adventurers)
        {
            if (m_Adventurer.AdventurerIndex == args.param1)
            {
                adventurer = m_Adventurer;
                break;
            }
        }
        
        if (adventurer != null)
        {
            // The adventurer is only dropped from tracking here; it is not released to the pool.
            m_Adventurers.Remove(adventurer);
        }
    }

    private void OnMonsterDeath(BaseEventArgs obj)
    {
        var args = obj as EventArgsOne<int>;
        Monster monster = null;
        // There is no break, so if several monsters share an ItemID, the last one in the list is
        // removed. The removal happens after the loop so that enumeration is not disturbed.
        foreach (var m in m_Monsters)
        {
            if (args!=null && m.ItemID == args.param1)
            {
                monster = m;
            }
        }

        if (monster!=null)
        {
            m_Monsters.Remove(monster);
        }
        
       
    }

    #endregion

    /// <summary>
    /// Tracked objects are not released one by one; the lists are simply emptied. Only the
    /// Employee, Adventurer, OfflineManager and Supervisor pools are cleared.
    /// </summary>
    public void Dispose()
    {
        SpawnedAdventurerCount = 0;
        m_Employees.Clear();
        m_Monsters.Clear();
        m_Adventurers.Clear();
        m_offlineManagerDic.Clear();
        SupervisorDict.Clear();
        GameEntity.GameObjectPool.ClearPool("Assets/ResBundles/Prefabs/Character/Employee.prefab");
        GameEntity.GameObjectPool.ClearPool("Assets/ResBundles/Prefabs/Character/Adventurer.prefab");
        GameEntity.GameObjectPool.ClearPool("Assets/ResBundles/Prefabs/Character/OfflineManager.prefab");
        GameEntity.GameObjectPool.ClearPool("Assets/ResBundles/Prefabs/Character/Supervisor.prefab");
    }

    /// <summary>
    /// The event argument is unused. Resetting the counter makes the next adventurer index 1.
    /// </summary>
    public void OnSceneUnload(BaseEventArgs args)
    {
        SpawnedAdventurerCount = 0;
    }
    
    /// <summary>
    /// Calls SetSpeed on every tracked adventurer so that each one recomputes its own speed.
    /// </summary>
    public void GMUpdateAdventurerSpeed()
    {
        for (int i = 0; i < m_Adventurers.Count; i++)
        {
            m_Adventurers[i].SetSpeed();
        }
    }
}
