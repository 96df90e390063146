/*
 * Loads the arena robot and robot-name tables into static caches and serves lookups from them.
 * Init fills three dictionaries keyed by config ID and a flat list of names. Each robot's
 * RankRobotInfo is built once at load time through GetRobotInfoByCfg, so later queries return the
 * stored object instead of rebuilding it. Init must run before any getter, and calling it a second
 * time throws on the repeated IDs.
 */
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 竞技场机器人表工具类
/// </summary>
public static class ArenaRobotCfgHelper
{
    private static Dictionary<int, Data_Arena_Robot> m_RobotCfgs = new Dictionary<int, Data_Arena_Robot>();
    private static Dictionary<int, Data_Arena_Robot_Name> m_RobotNameCfgs = new Dictionary<int, Data_Arena_Robot_Name>();
    private static Dictionary<int, RankRobotInfo> m_RobotInfos = new Dictionary<int, RankRobotInfo>();
    private static List<string> m_Names = new List<string>();

    public static void Init(Data_Arena_Robot[] robotCfgs, Data_Arena_Robot_Name[] robotNameCfgs)
    {
        // Dictionary.Add throws on a repeated key, so robot IDs in the table must be unique; the
        // same holds for name IDs in the loop below.
        foreach (var cfg in robotCfgs)
        {
            m_RobotCfgs.Add(cfg.ID, cfg);
            var robotInfo = cfg.GetRobotInfoByCfg();
            m_RobotInfos.Add(cfg.ID, robotInfo);
        }

        foreach (var cfg in robotNameCfgs)
        {
            m_RobotNameCfgs.Add(cfg.ID, cfg);
            // Names keep table order and are not deduplicated, so a name listed under two IDs
            // enters the random pool twice.
            m_Names.Add(cfg.Name);
        }
    }

    /// <summary>
    /// 随机返回一个名字
    /// </summary>
    public static string GetRandomName()
    {
        return RandomUtils.GetRandomInList(m_Names);
    }


    /// <summary>
    /// 随机返回不重复的名字
    /// </summary>
    /// <param name="count">数量</param>
    public static string[] GetRandomNames(int count)
    {
        return RandomUtils.GetRandomInList(m_Names, count);
    }

    public static Data_Arena_Robot GetRobotCfg(int robotId)
    {
        // An unknown ID returns null without logging anything.
        if (!m_RobotCfgs.TryGetValue(robotId, out var cfg))
        {
            return null;
        }

        return cfg;
    }

    /// <summary>
    /// 尝试获得竞技场机器人信息
    /// 当Id非法时，会返回false
    /// </summary>
    public static bool TryGetRobotInfo(int robotId, out RankRobotInfo info)
    {
        // An unknown ID gives false and a default info, and nothing is logged.
        if (!m_RobotInfos.ContainsKey(robotId))
        {
            info = default;
            return false;
        }

        info = m_RobotInfos[robotId];
        return true;
    }

    /// <summary>
    /// 尝试获得竞技场机器人的战斗信息
    /// 当Id非法时，会返回false
    /// </summary>
    public static bool TryGetRobotBattleInfo(int robotId, out BattleInfo info)
    {
        if (!m_RobotInfos.ContainsKey(robotId))
        {
            info = default;
            return false;
        }

        // Only the BattleInfo part of the RankRobotInfo cached at Init is handed out.
        info = m_RobotInfos[robotId].BattleInfo;
        return true;
    }

    /// <summary>
    /// 获取所有机器人信息
    /// </summary>
    public static List<RankRobotInfo> GetAllRobotInfos()
    {
        // A new list is built on each call, so adding or removing entries leaves the cache
        // unchanged; the order follows the dictionary.
        return m_RobotInfos.Values.ToList();
    }
}
