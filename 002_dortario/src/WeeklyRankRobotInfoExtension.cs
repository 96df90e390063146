/*
 * Treats an entry whose ID is 0 as the player rather than a robot.
 */
using UnityEngine;

public static class WeeklyRankRobotInfoExtension
{
    public static bool IsPlayer(this WeeklyRankRobotInfo info)
    {
        return info.ID == 0;
    }
}
