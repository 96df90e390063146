/*
 * Builds a SystemData condition tree for each configured system, maps each check type to the
 * auto-notified systems that use it, and unlocks systems whose condition passes. An unlock is
 * written through DataCtrl.SystemStatus and announced with Event_SystemStatus_Unlock, carrying an
 * array of the newly unlocked ids. InitCtrl registers checkers before building systems. Entering
 * an activity terrain rebuilds both tables and tries every system again. Each leaf check runs from
 * SystemData through CheckByType into m_helper.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
///     系统开放控制器
/// </summary>
public partial class SystemStatusCtrl : BaseCtrl
{
    private SystemCheckerHelper
        m_helper = new SystemCheckerHelper(); //系统开放检查方法集。所有系统开放解锁描述字符串中的解锁方法必须在这里定义

    /// <summary>
    ///     系统开放定义集
    /// </summary>
    private Dictionary<SystemIDEnum, SystemData> m_sysDefineDic = new Dictionary<SystemIDEnum, SystemData>();

    /// <summary>
    ///     触发器集
    /// </summary>
    private Dictionary<CheckType, List<SystemIDEnum>> m_sysNotifyDic = new Dictionary<CheckType, List<SystemIDEnum>>();

    /// <summary>
    ///     主界面元素集
    /// </summary>
    private Dictionary<SystemIDEnum, UIElement> m_sysUIElementDic = new Dictionary<SystemIDEnum, UIElement>();

    /// <summary>
    /// InitCheckers must run first so that the checker table exists before any condition can be
    /// evaluated.
    /// </summary>
    public override void InitCtrl()
    {
        InitCheckers();
        InitSystems();
    }

    /// <summary>
    /// Rebuilds the tables for the current activity scene and then tries every defined system,
    /// raising one event for each system it unlocks.
    /// </summary>
    public void InitAndUnlockSystemsWhenEnterActTerrain()
    {
        InitSystems();
        TryUnlockAnySystem();
    }

    //初始化解锁方法
    private void InitCheckers()
    {
        this.m_helper.InitCheckers();
        // A config type with no registered checker is only logged; at runtime that leaf logs an
        // error and evaluates to false.
        foreach (var kvp in SystemCfgHelper.DefineCfg)
        {
            CheckType checkType = kvp.Value.CheckType;
            if (!this.m_helper.ContainsChecker((int) checkType))
            {
                UnityEngine.Debug.LogError($"没有定义检查方法的系统检查类型：{checkType}{(int)checkType}，请添加检查方法！");
            }
        }
    }

    //初始化解锁数据
    private void InitSystems()
    {
        //初始化系统解锁条件和系统触发器
        InitSystemDefines();
        InitAutoNotifyDatas();
    }

    //初始化解锁条件
    private void InitSystemDefines()
    {
        // Clearing is required because AddSystemDefine uses Dictionary.Add, which would throw on
        // the ids left from a previous run.
        m_sysDefineDic.Clear();
        foreach (KeyValuePair<SystemIDEnum, Data_SystemStatus> systemDataKvp in SystemCfgHelper.StatusCfg)
        {
            Data_SystemStatus data = systemDataKvp.Value;
            // Activity-only systems are skipped here and come only from the activity terrain list
            // below.
            if (SystemCfgHelper.IsOnlyUnlockInActTern(data.ID))
            {
                continue;
            }
            // Only four params rows are supplied, so a definition string can give params to at
            // most four leaves.
            int[][] allParams = new int[][] {data.Param0, data.Param1, data.Param2, data.Param3};
            AddSystemDefine(data.ID, data.SystemCfgString, allParams);
        }

        // If an id in this list was already added above, Dictionary.Add throws.
        var terrainActTernSystemList
            = ActivityTerrainCfgHelper.GetAllSystemDatasInTerrain(GameEntity.DataCtrl.TerrainData
               .CurrentActivityScene);
        foreach (KeyValuePair<SystemIDEnum, Data_ActTern_SystemStatus> dataKvp in terrainActTernSystemList)
        {
            Data_ActTern_SystemStatus data = dataKvp.Value;
            int[][] allParams = new int[][] {data.Param0, data.Param1, data.Param2, data.Param3};
            AddSystemDefine(data.SystemID, data.SystemCfgString, allParams);
        }
    }

    //系统触发器初始化
    private void InitAutoNotifyDatas()
    {
        m_sysNotifyDic.Clear();
        foreach (KeyValuePair<SystemIDEnum, SystemData> kvp in m_sysDefineDic)
        {
            InitAutoNotifyData(kvp.Key, kvp.Value);
        }
    }

    /// <summary>
    /// Systems that do not need auto-notify never enter the trigger table, so they unlock only
    /// through TryUnlockSystemByID or TryUnlockAnySystem.
    /// </summary>
    private void InitAutoNotifyData(SystemIDEnum sysId, SystemData sysData)
    {
        //检查该系统是否需要被自动触发检查
        if (SystemCfgHelper.NeedAutoNotify(sysId))
        {
            HashSet<CheckType> checkTypesSet = sysData.GetContainCheckTypes();
            foreach (var checkType in checkTypesSet)
            {
                if (!m_sysNotifyDic.ContainsKey(checkType))
                {
                    m_sysNotifyDic.Add(checkType, new List<SystemIDEnum>());
                }
                m_sysNotifyDic[checkType].Add(sysId);
            }
        }
    }

    public void TryUnlockAnySystem()
    {
        foreach (var sysId in m_sysDefineDic.Keys)
        {
            if (!IsSystemUnlock(sysId))
            {
                TryUnlockSystemByID(sysId, true);
            }
        }
    }

    private void UnlockSystem(SystemIDEnum system)
    {
        GameEntity.DataCtrl.SystemStatus.AddSystemToUnlockSet(system);
    }

    //添加解锁条件
    public void AddSystemDefine(SystemIDEnum id, string defineString, int[][] allParams)
    {
        SymbolLinkedNode res = null;
        // On a parse failure the id is left out of the table, so later checks for it log "not
        // found" and return false.
        if (SymbolParseHelper.TryParse(defineString, out res))
        {
            SystemData item = new SystemData(allParams, res);
            m_sysDefineDic.Add(id, item);
        }
        else
        {
            UnityEngine.Debug.LogError("解析失败，原系统配置数据为：" + defineString);
        }
    }

    //根据系统定义id获取解锁定义Data
    public SystemData GetSystemDataByID(SystemIDEnum id)
    {
        SystemData item;
        if (m_sysDefineDic.TryGetValue(id, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary>
    ///     检查某系统是否满足开放条件
    /// </summary>
    /// <param name="id">系统id</param>
    /// <returns></returns>
    private bool Check(SystemIDEnum id)
    {
        var data = GetSystemDataByID(id);
        if (data == null)
        {
            UnityEngine.Debug.LogError($"不存在的系统开放id：{id}（{(int)id}）,检查表内是否配置");
            return false;
        }

        return data.Check();
    }

    /// <summary>
    ///     按检查类型调用对应的检查方法
    /// </summary>
    /// <param name="type">检查类型</param>
    /// <param name="args">检查参数</param>
    /// <returns></returns>
    public bool CheckByType(CheckType type, params int[] args)
    {
        return m_helper.Check((int)type, args);
    }

    //根据类型条件进行解锁检查
    public void TryUnlockSystemByCheckTypes(CheckType[] checkTypes)
    {
        // Removes duplicates when one system is listed under several of the given types, such as a
        // system whose condition uses both CoinCountLess and CoinCountMore.
        HashSet<SystemIDEnum> list = new HashSet<SystemIDEnum>(); //用作过滤相同系统id
        foreach (CheckType type in checkTypes)
        {
            List<SystemIDEnum> types;
            if (!m_sysNotifyDic.TryGetValue(type, out types))
            {
                continue;
            }

            if (types.Count <= 0)
                continue;
            foreach (SystemIDEnum id in types)
            {
                // In an activity scene only activity-only systems are considered; outside one,
                // every registered system is.
                if (GameEntity.DataCtrl.TerrainData.IsInActivityScene
                    && !SystemCfgHelper.IsOnlyUnlockInActTern(id))
                {
                    continue;
                }
                // Already unlocked systems are skipped, so the event carries only new unlocks.
                if (GameEntity.DataCtrl.SystemStatus.IsSystemUnlock(id))
                {
                    continue;
                }
                if (Check(id))
                {
                    UnlockSystem(id);
                    list.Add(id);
                }
            }
        }

        if (list.Count > 0)
        {
            // One event carries every id unlocked here. SystemStatusEventCenter reacts to it by
            // re-running SystemUnlock checks, which lets dependent systems unlock in a chain. The
            // chain ends because unlocked systems are skipped.
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args1(GameEventDefines.Event_SystemStatus_Unlock, list.ToArray()));
        }
    }

    /// <summary>
    /// With isTriggerEvent false, the unlock is recorded without any event, so no dependent
    /// SystemUnlock checks follow from it.
    /// </summary>
    public void TryUnlockSystemByID(SystemIDEnum systemID, bool isTriggerEvent = true)
    {
        if (GameEntity.DataCtrl.SystemStatus.IsSystemUnlock(systemID))
        {
            return;
        }

        if (Check(systemID))
        {
            UnlockSystem(systemID);
            if (isTriggerEvent)
            {
                GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args1(GameEventDefines.Event_SystemStatus_Unlock, new[] {systemID}));
            }
        }
    }

    /// <summary>
    /// Binding an id again replaces the earlier element.
    /// </summary>
    public void BindUIElement2System(SystemIDEnum systemID, UIElement element)
    {
        if (m_sysUIElementDic.ContainsKey(systemID))
        {
            m_sysUIElementDic[systemID] = element;
            return;
        }
        m_sysUIElementDic.Add(systemID, element);
    }

    /// <summary>
    /// An unbound id logs an error and returns null.
    /// </summary>
    public UIElement GetElementBySystemId(SystemIDEnum systemID)
    {
        if (m_sysUIElementDic.ContainsKey(systemID))
        {
            return m_sysUIElementDic[systemID];
        }
        UnityEngine.Debug.LogError($"请为系统:{systemID}，添加目标位置！");
        return null;
    }
}
