/*
 * Indexes system status rows by system id and system define rows by check type. It also collects
 * the ids of systems flagged to unlock only in activity terrain. Init must run once before any
 * lookup, because every insert uses Add: a repeated key or a second run throws. Each getter logs
 * an error on an unknown key and returns a fallback value (-1, false, an empty string, null or
 * ("", 0)) instead of throwing.
 */
using Dortario.PB;
using System.Collections.Generic;

public static class SystemCfgHelper
{
    public static Dictionary<SystemIDEnum, Data_SystemStatus> StatusCfg = new();
    public static Dictionary<CheckType, Data_SystemDefine> DefineCfg = new();
    /// <summary>
    /// Filled in the order the status rows arrive, holding only ids whose row has
    /// IsOnlyUnlockInActTern set.
    /// </summary>
    public static List<SystemIDEnum> ActTerrainSystem = new();

    public static void Init(Data_SystemStatus[] statusCfg, Data_SystemDefine[] defineCfg)
    {
        foreach (var item in statusCfg)
        {
            StatusCfg.Add(item.ID, item);
            if(item.IsOnlyUnlockInActTern)
            {
                ActTerrainSystem.Add(item.ID);
            }
        }
        foreach(var item in defineCfg)
        {
            DefineCfg.Add(item.CheckType, item);
        }
    }

    public static int GetDefineMaxParamCount(CheckType type)
    {
        if (DefineCfg.TryGetValue(type, out var defineCfg))
        {
            return defineCfg.ParamCount;
        }
        else
        {
            UnityEngine.Debug.LogError($"没有定义的类型：{type}");
            return -1;
        }
    }

    /// <summary>
    /// 获得是否需要自动提醒
    /// </summary>
    /// <returns></returns>
    public static bool NeedAutoNotify(SystemIDEnum id)
    {
        if (StatusCfg.TryGetValue(id, out var define))
        {
            return define.AutoEventCheck;
        }
        else
        {
            UnityEngine.Debug.LogError($"没有定义的系统定义ID：{id}");
            return false;
        }
    }
    

    /// <summary>
    /// Returns the lock tip together with the param count. An unknown type gives an empty string
    /// and 0, whereas GetDefineMaxParamCount gives -1 for the same case.
    /// </summary>
    public static (string, int) GetSystemLockTips(CheckType id)
    {
        if (DefineCfg.TryGetValue(id, out var define))
        {
            return (define.LockTip, define.ParamCount);
        }
        else
        {
            UnityEngine.Debug.LogError($"没有定义的系统定义ID：{id}");
            return ("", 0);
        }
    }

    public static Data_SystemStatus GetSystemCfg(SystemIDEnum id)
    {
        if (StatusCfg.TryGetValue(id, out var cfg))
        {
            // The value is already in cfg from TryGetValue; this second indexer lookup returns the
            // same row.
            return StatusCfg[id];
        }
        else
        {
            UnityEngine.Debug.LogError($"没有定义的系统定义ID：{id}");
            return null;
        }
    }

    public static bool IsOnlyUnlockInActTern(SystemIDEnum id)
    {
        if (StatusCfg.TryGetValue(id, out var cfg))
        {
            return cfg.IsOnlyUnlockInActTern;
        }
        else
        {
            UnityEngine.Debug.LogError($"没有定义的系统定义ID：{id}");
            return false;
        }
    }

    public static string GetSystemName(SystemIDEnum id)
    {
        if (StatusCfg.TryGetValue(id, out var cfg))
        {
            // SystemName holds a language id, which is resolved to display text through the
            // language controller.
            return GameEntity.LanguageCtrl.GetById(cfg.SystemName);
        }
        else
        {
            UnityEngine.Debug.LogError($"没有定义的系统定义ID：{id}");
            return string.Empty;
        }
    }
}
