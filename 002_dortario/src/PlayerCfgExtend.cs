/*
 * Extension methods give a player-role row the name, description, picture, avatar, eye-and-skin
 * pair and body type of the role it references. Each call does its own lookup by RoleId through
 * RoleCfgHelper.GetRoleCfg.
 */
using Dortario.Framework;

public static class PlayerCfgExtend
{
    public static string Name(this Data_Player_Role cfg)
    {
        Data_Role roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        return roleCfg.Name;
    }

    public static string Desc(this Data_Player_Role cfg)
    {
        Data_Role roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        return roleCfg.Desc;
    }

    public static string PicturePath(this Data_Player_Role cfg)
    {
        Data_Role roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        return roleCfg.PicturePath;
    }

    public static string AvatarPath(this Data_Player_Role cfg)
    {
        Data_Role roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        return roleCfg.AvatarPath;
    }

    public static (string eye, string skin) Skin(this Data_Player_Role cfg)
    {
        Data_Role roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        // The tuple puts the eye value first and the skin value second.
        return (roleCfg.Eye, roleCfg.Skin);
    }

    public static BodyType BodyType(this Data_Player_Role cfg)
    {
        Data_Role roleCfg = RoleCfgHelper.GetRoleCfg(cfg.RoleId);
        return roleCfg.BodyType;
    }
}
