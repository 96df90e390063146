/*
 * Builds two lookup tables keyed by robot ID from a config array: the raw config and the rank info
 * derived from it by RobotCfgExtend.GetRobotInfoByCfg. Init must run before any lookup, and both
 * try-getters read only the rank-info table.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 世界Boss机器人配置
/// </summary>
public static class WorldBossRobotCfgHelper
{
    private static Dictionary<int, Data_WorldBoss_Robot> m_RobotCfgs = new Dictionary<int, Data_WorldBoss_Robot>();

    private static Dictionary<int, RankRobotInfo> m_RobotInfos = new Dictionary<int, RankRobotInfo>();

    public static void Init(Data_WorldBoss_Robot[] robotCfgs)
    {
        foreach (var robotCfg in robotCfgs)
        {
            // Dictionary.Add throws on a duplicate ID, and the tables are never cleared, so
            // calling Init twice with the same IDs fails partway.
            m_RobotCfgs.Add(robotCfg.ID, robotCfg);
            RankRobotInfo rankRobotInfo = RobotCfgExtend.GetRobotInfoByCfg(robotCfg);
            m_RobotInfos.Add(robotCfg.ID, rankRobotInfo);
        }
    }

    public static bool TryGetRobotInfo(int robotId, out RankRobotInfo info)
    {
        if (!m_RobotInfos.ContainsKey(robotId))
        {
            info = default(RankRobotInfo);
            return false;
        }

        info = m_RobotInfos[robotId];
        return true;
    }

    public static bool TryGetRobotBattleInfo(int robotId, out BattleInfo info)
    {
        if (!m_RobotInfos.ContainsKey(robotId))
        {
            info = default(BattleInfo);
            return false;
        }

        info = m_RobotInfos[robotId].BattleInfo;
        return true;
    }

    public static List<RankRobotInfo> GetAllRobotInfos()
    {
        return m_RobotInfos.Values.ToList();
    }
}
