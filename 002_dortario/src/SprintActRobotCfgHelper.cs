/*
 * Caches sprint-activity robot configs and the rank info built from each one, both keyed by robot
 * ID, for lookup after Init.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

internal static class SprintActRobotCfgHelper
{
	private static Dictionary<int, Data_SprintAct_Robot> m_RobotCfgs = new Dictionary<int, Data_SprintAct_Robot>();
	private static Dictionary<int, RankRobotInfo> m_RobotInfos = new Dictionary<int, RankRobotInfo>();

	/// <summary>
	/// Builds both caches in one pass; a repeated ID, or a second Init with the same data, throws
	/// from Dictionary.Add.
	/// </summary>
	public static void Init(Data_SprintAct_Robot[] robotCfgs)
	{
		foreach (var cfg in robotCfgs)
		{
			m_RobotCfgs.Add(cfg.ID, cfg);

			var info = cfg.GetRobotInfoByCfg();
			m_RobotInfos.Add(cfg.ID, info);
		}
	}

	public static Data_SprintAct_Robot GetRobotCfg(int robotId)
	{
		if (!m_RobotCfgs.TryGetValue(robotId, out var cfg))
		{
			return null;
		}

		return cfg;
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
		// Read from the cached rank info, so it matches what TryGetRobotInfo gives for the same
		// ID.
		info = m_RobotInfos[robotId].BattleInfo;
		return true;
	}

	/// <summary>
	/// 获取所有机器人数据
	/// </summary>
	public static List<RankRobotInfo> GetAllRobotInfos()
	{
		// Returns a new list on each call, ordered as the dictionary enumerates.
		return m_RobotInfos.Values.ToList();
	}
}
