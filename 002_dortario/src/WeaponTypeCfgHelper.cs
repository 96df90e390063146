/*
 * Stores weapon type configs by WeaponType and derives attack animation and attack audio from
 * them. When config is missing, these fall back to Idle and -1.
 */
using System.Collections.Generic;


public class WeaponTypeCfgHelper
{
    #region 武器类型
    static Dictionary<WeaponType, Data_WeaponType> m_WeaponTypeCfgs = new(); // WeaponType -> Data_WeaponType

    public static void Init(Data_WeaponType[] weaponTypeCfgs)
    {
        foreach (var cfg in weaponTypeCfgs)
        {
            m_WeaponTypeCfgs.Add(cfg.Weapon, cfg);
        }
    }

    public static Data_WeaponType GetWeaponTypeCfg(WeaponType weapon)
    {
        // TryGetValue leaves cfg null on a miss, so the error is logged and null is returned.
        if (!m_WeaponTypeCfgs.TryGetValue(weapon, out var cfg))
        {
            UnityEngine.Debug.LogError($"找不到WeaponType为{weapon}的武器类型配置");
        }
        return cfg;
    }

    public static CharacterAnim GetAnim_Atk(WeaponType weapon)
    {
        var cfg = GetWeaponTypeCfg(weapon);
        if (cfg == null)
        {
            // Idle keeps the character animating when no config exists.
            return CharacterAnim.Idle;
        }
        return cfg.Anim_Atk;
    }

    public static int GetAudioID_Atk(WeaponType weapon)
    {
        var cfg = GetWeaponTypeCfg(weapon);
        if (cfg == null)
        {
            return -1;
        }
        return cfg.AudioID_Atk;
    }
    #endregion}
}
