/*
 * Extension methods that get a pet's name, icon and skeleton data through its MonsterId, so
 * unknown ids get MonsterCfgHelper's empty-string fallbacks.
 */
using Dortario.PB;
using UnityEngine;

public static class PetCfgExtend
{
    public static string Name(this Data_Pet cfg)
    {
        return MonsterCfgHelper.GetMonsterName(cfg.MonsterId);
    }

    public static string IconPath(this Data_Pet cfg)
    {
        return MonsterCfgHelper.GetMonsterIconPath(cfg.MonsterId);
    }

    public static (string, string) SkeletonAssetPathAndSkin(this Data_Pet cfg)
    {
        return MonsterCfgHelper.GetMonsterSkeletonDataPathAndSkin(cfg.MonsterId);
    }
}
