/*
 * Keys role configs by RoleId at Init and turns a role id into its base equipment, text and art
 * paths. Every getter goes through GetRoleCfg, which logs a missing id, and then falls back to an
 * empty result: an empty dictionary or string, or BodyType.None.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

/// <summary>
///     角色配置表访问类
/// </summary>
public static class RoleCfgHelper
{
    private static Dictionary<int, Data_Role> m_RoleCfgs = new Dictionary<int, Data_Role>();

    public static void Init(Data_Role[] roleCfgs)
    {
        // Dictionary.Add throws on a duplicate RoleId.
        foreach (var cfg in roleCfgs) m_RoleCfgs.Add(cfg.RoleId, cfg);
    }

    /// <summary>
    ///     获取角色数据
    /// </summary>
    public static Data_Role GetRoleCfg(int RoleId)
    {
        if (!m_RoleCfgs.TryGetValue(RoleId, out var ret)) Debug.LogError($"不存在RoleId为{RoleId}的角色数据");
        return ret;
    }
    
    /// <summary>
    /// 角色基础换装
    /// </summary>
    public static Dictionary<EquipSlot, int> GetRoleBaseEquipSpine(int roleId)
    {
        // Builds a new dictionary holding only the base slots whose id is nonzero, so a slot with
        // 0 is absent rather than stored as 0.
        var equipSpineDic = new Dictionary<EquipSlot, int>();
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return equipSpineDic;
        }

        if (roleCfg.WeaponBase != 0)
        {
            equipSpineDic[EquipSlot.Weapon] = roleCfg.WeaponBase;
        }
        if (roleCfg.HelmetBase != 0)
        {
            equipSpineDic[EquipSlot.Helmet] = roleCfg.HelmetBase;
        }
        if (roleCfg.SuitBase != 0)
        {
            equipSpineDic[EquipSlot.Suit] = roleCfg.SuitBase;
        }

        return equipSpineDic;
    }
    
    /// <summary>
    /// Same filling as the other overload but reuses the caller's dictionary: it is cleared first,
    /// so an unknown role leaves it empty, and a null dictionary is left untouched.
    /// </summary>
    public static void GetRoleBaseEquipSpine(int roleId, ref Dictionary<EquipSlot, int> equipSpineDic)
    {
        if (equipSpineDic == null)
        {
            return;
        }
        equipSpineDic.Clear();
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
        {
            return;
        }

        if (roleCfg.WeaponBase != 0)
        {
            equipSpineDic[EquipSlot.Weapon] = roleCfg.WeaponBase;
        }
        if (roleCfg.HelmetBase != 0)
        {
            equipSpineDic[EquipSlot.Helmet] = roleCfg.HelmetBase;
        }
        if (roleCfg.SuitBase != 0)
        {
            equipSpineDic[EquipSlot.Suit] = roleCfg.SuitBase;
        }
    }

    /// <summary>
    /// 角色名称
    /// </summary>
    public static string GetRoleName(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
            return string.Empty;
        
        // Name is a language key resolved with ChineseSimplified passed explicitly.
        return GameEntity.LanguageCtrl.GetById(roleCfg.Name, Language.ChineseSimplified);
    }
    /// <summary>
    /// 角色描述
    /// </summary>
    public static string GetRoleDesc(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
            return string.Empty;
        
        // Same lookup as GetRoleName, using the Desc key.
        return GameEntity.LanguageCtrl.GetById(roleCfg.Desc, Language.ChineseSimplified);
    }
    /// <summary>
    /// 角色立绘
    /// </summary>
    public static string GetRolePicturePath(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
            return string.Empty;
        return roleCfg.PicturePath;
    }
    /// <summary>
    /// 角色头像
    /// </summary>
    public static string GetRoleAvatarPath(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
            return string.Empty;
        return roleCfg.AvatarPath;
    }

    /// <summary>
    /// 角色眼睛和皮肤颜色
    /// </summary>
    public static (string eye, string skin) GetRoleSkin(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        if (roleCfg == null)
            return (string.Empty,string.Empty);
        // Returns the raw Eye and Skin strings of the role; a missing role gives a pair of empty
        // strings.
        return (roleCfg.Eye,roleCfg.Skin);
    }

    public static BodyType GetRoleBodyType(int roleId)
    {
        var roleCfg = GetRoleCfg(roleId);
        return roleCfg == null ? BodyType.None : roleCfg.BodyType;
    }
}
