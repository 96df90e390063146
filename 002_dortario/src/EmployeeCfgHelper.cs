/*
 * Maps employee ids to their config and combines it with role configs, terrain state and equipped
 * affix bonuses to give names, icons, colors, move speed, production time and capacity. Init must
 * fill the table before any lookup.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public static class EmployeeCfgHelper
{
    private static Dictionary<int, Data_Employee> m_EmployeeCfgs = new Dictionary<int, Data_Employee>();

    public static void Init(Data_Employee[] employeeCfgs)
    {
        foreach (var cfg in employeeCfgs)
        {
            m_EmployeeCfgs.Add(cfg.EmployeeId, cfg);
        }
    }

    public static Data_Employee GetEmployeeCfg(int employeeId)
    {
        // TryGetValue leaves cfg null when the id is missing, so the error is logged and null
        // returned.
        if (!m_EmployeeCfgs.TryGetValue(employeeId, out var cfg))
            Debug.LogError("Error cannot find employee cfg id:" + employeeId);
        return cfg;
    }
    public static string GetEmployeeName(int employeeId)
    {
        var cfg = GetEmployeeCfg(employeeId);
        if (cfg == null) return string.Empty;
        var roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        // The name is localized through Language.Default rather than the current language.
        return GameEntity.LanguageCtrl.GetById(roleCfg.Name, Language.Default);
    }
    public static float GetEmployeeMoveSpeed(int employeeId)
    {
        // Only employee id 0 gets the player move-speed affix; every employee gets the
        // all-move-speed affix.
        double playerAffixAdd =  employeeId==0 ? BlueprintCfgHelper.GetDressedAffixAddition(AffixType.PlayerMoveSpeedAdd) : 0;
        var propMulti = GameEntity.DataCtrl.TerrainData.GetEmployeeMaxMoveSpeedMultiplierAtCurrentTerrain()
            + playerAffixAdd
            + BlueprintCfgHelper.GetDressedAffixAddition(AffixType.AllMoveSpeedAdd);
        // Clamping to the range 1 to propMulti acts as max(propMulti, 1): a multiplier of 0.8
        // becomes 1 and 1.5 stays 1.5, so speed never drops below SpeedMan.
        return NormalCfgHelper.Data.SpeedMan * Mathf.Clamp((float)propMulti, 1f, (float)propMulti);
    }
    public static string GetEmployeeIconPath(int employeeId)
    {
        var cfg = GetEmployeeCfg(employeeId);
        if (cfg == null) return string.Empty;
        var roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        return roleCfg.AvatarPath;
    }
    public static int GetProductionEmployeeCapacity()
    {
        return NormalCfgHelper.Data.ProductionEmployeeCapacity + GameEntity.DataCtrl.TerrainData.GetEmployeeCapacityOffset();
    }
    public static float GetProductionDuration(int rawmaterialId)
    {
        float delt1Multi = GameEntity.DataCtrl.TerrainData.GetRawmaterialProductionDurationMultiplierAtCurrentTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene, rawmaterialId);
        // The same floor of 1 applies: with a base of 10 and a multiplier of 2 the duration is 5,
        // and a multiplier of 0.5 leaves it at 10.
        return NormalCfgHelper.Data.ProductionDuration / Mathf.Clamp(delt1Multi, 1f, delt1Multi);
    }
    public static (string eye, string skin) GetEyeAndSkinColor(int employeeId)
    {
        // This and the next getter do not null-check the employee config, so the id must be
        // configured.
        var roleCfg = RoleCfgHelper.GetRoleCfg(GetEmployeeCfg(employeeId).RoleId);
        return (roleCfg.Eye, roleCfg.Skin);
    }
    public static string GetSceneWorldPositionCode(int employeeId)
    {
        return GetEmployeeCfg(employeeId).SceneWorldPositionCode;
    }
}
