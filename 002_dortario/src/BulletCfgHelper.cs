/*
 * Holds bullet table rows in a static dictionary keyed by BulletId. Init fills it, and
 * GetBulletCfg reads it, logging an error and returning null for unknown ids. GetBulletPrefabPath
 * turns that null into an empty string.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BulletCfgHelper
{
    public static void Init(Data_Bullet[] bulletCfgs)
    {
        foreach (var bulletCfg in bulletCfgs)
        {
            // Add throws on a duplicate BulletId, and so does a second Init with the same rows.
            m_BulletCfgs.Add(bulletCfg.BulletId, bulletCfg);
        }
    }

    /// <summary>
    /// 通过BulletId获取子弹表信息
    /// </summary>
    /// <param name="bulletId"></param>
    public static Data_Bullet GetBulletCfg(int bulletId)
    {
        if (m_BulletCfgs.ContainsKey(bulletId))
        {
            return m_BulletCfgs[bulletId];
        }
        else
        {
            Debug.LogError($"没有BulletId为{bulletId}的子弹表数据");
            return null;
        }
    }


    /// <summary>
    /// 通过子弹id获取预制体路径
    /// </summary>
    /// <param name="bulletId"></param>
    public static string GetBulletPrefabPath(int bulletId)
    {
        Data_Bullet bulletCfg = GetBulletCfg(bulletId);
        if (bulletCfg == null)
            return string.Empty;
        return bulletCfg.PrefabPath;
    }

    static readonly Dictionary<int, Data_Bullet> m_BulletCfgs = new();
}
