/*
 * Maps each main-page tab to its config row, loaded once by Init, and decides whether a tab is
 * unlocked by checking the tab's system id with the system controller.
 */
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;

public static class MainTabCfgHelper
{
    private static Dictionary<MainTabEnum, Data_MainTab> m_MainTabCfgs = new Dictionary<MainTabEnum, Data_MainTab>();

    public static void Init(Data_MainTab[] mainTabCfgs)
    {
        foreach (var cfg in mainTabCfgs)
        {
            m_MainTabCfgs.Add(cfg.Tab, cfg);
        }
    }
    public static Data_MainTab GetTabCfg(MainTabEnum tab)
    {
        if (!m_MainTabCfgs.TryGetValue(tab, out var cfg))
        {
            Debug.LogError($"找不到Tab为{tab}的主页Tab配置");
        }
        return cfg;
    }

    public static SystemIDEnum GetTabSystemId(MainTabEnum tab)
    {
        var cfg = GetTabCfg(tab);
        if (cfg == null)
        {
            return SystemIDEnum.None;
        }
        return cfg.System;
    }

    /// <summary>
    /// A tab missing from config resolves to SystemIDEnum.None after an error log, and that value
    /// is checked like any other id.
    /// </summary>
    public static bool IsTabUnlock(MainTabEnum tab)
    {
        var sysId = GetTabSystemId(tab);
        return GameEntity.SystemCtrl.IsSystemUnlock(sysId);
    }
}
