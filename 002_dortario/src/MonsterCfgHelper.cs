/*
 * Indexes monster configs by MonsterId in a static dictionary filled by Init, and every getter
 * goes through GetMonsterCfg, which logs and returns null for an unknown id. Except
 * GetAllMonsterCfg, each getter maps that null to a neutral fallback, such as Ground type, an
 * empty string, false or 0. Init uses Dictionary.Add, so a duplicate MonsterId, or calling Init
 * twice with the same data, throws.
 */
using System.Collections.Generic;
using Dortario.Game;
using UnityEngine;
using System.Linq;

public class MonsterCfgHelper
{
    private static readonly Dictionary<int, Data_Monster> m_DataMonsters = new Dictionary<int, Data_Monster>();

    public static void Init(Data_Monster[] dataMonsters)
    {
        foreach (var cfg in dataMonsters)
        {
            m_DataMonsters.Add(cfg.MonsterId, cfg);
        }
    }

    public static Data_Monster GetMonsterCfg(int monsterId)
    {
        if (m_DataMonsters.TryGetValue(monsterId, out var monsterCfg))
        {
            return monsterCfg;
        }

        Debug.LogError($"获取怪物配置失败，怪物Id：{monsterId}");
        return null;
    }

    public static List<Data_Monster> GetAllMonsterCfg()
    {
        // ToList builds a new list on each call, so changing it does not change the dictionary.
        return m_DataMonsters.Values.ToList();
    }

    public static MonsterType GetMonsterType(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return MonsterType.Ground;
        return monsterCfg.Type;
    }
    
    public static string GetMonsterName(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return string.Empty;

        return GameEntity.LanguageCtrl.GetById(monsterCfg.Name);
    }

    public static string GetMonsterDesc(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return string.Empty;

        return GameEntity.LanguageCtrl.GetById(monsterCfg.Desc);
    }

    public static string GetMonsterIconPath(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return string.Empty;

        return monsterCfg.IconPath;
    }

    public static bool IsMonsterFireBullet(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return false;

        // Any BulletId above 0 counts as firing; 0 or a negative value means no bullet.
        return monsterCfg.BulletId > 0;
    }

    public static int GetMonsterBulletId(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return 0;

        return monsterCfg.BulletId;
    }

    public static string GetMonsterAttackAnimName(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return string.Empty;

        // With two or more names, AttackAnimWeights picks an index that must be valid for
        // AttackAnimNames; with fewer, index 0 is read, so an empty names array throws.
        if (monsterCfg.AttackAnimNames.Length >= 2)
        {
            var animIndex = RandomUtils.GetRandomIndexOfWeights(monsterCfg.AttackAnimWeights);
            return monsterCfg.AttackAnimNames[animIndex];
        }
        else
        {
            return monsterCfg.AttackAnimNames[0];
        }
    }

    public static (string,string) GetMonsterSkeletonDataPathAndSkin(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return (string.Empty,string.Empty);

        // An unknown monster yields two empty strings.
        return (monsterCfg.SkeletonDataPath,monsterCfg.Skin);
    }

    public static string GetMonsterPrefabPath(int monsterId)
    {
        var monsterCfg = GetMonsterCfg(monsterId);
        if (monsterCfg == null)
            return string.Empty;

        return monsterCfg.PrefabPath;
    }
}
