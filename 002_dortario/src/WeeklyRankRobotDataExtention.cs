/*
 * Converts robot entries between the protobuf record and the WeeklyRankRobotInfo struct in both
 * directions, field by field. The record keeps score types as ints and times as Timestamps, while
 * the struct uses enums and DateTime. Times are converted to UTC before becoming Timestamps and
 * come back as local time.
 */
using Google.Protobuf.WellKnownTypes;
using Dortario.PB;

public static class WeeklyRankRobotDataExtention
{
    public static WeeklyRankRobotInfo ToRobotInfo(this WeeklyRankRobotData data)
    {
        return new WeeklyRankRobotInfo()
        {
            ID = data.ID,
            Name = data.Name,
            BaseScore = data.BaseScore,
            ChaseScore = data.ChaseScore,
            Terrain = data.Terrain,
            ScoreNextRefreshTime = data.ScoreNextRefreshTime.ToLocalDateTime(),
            TypeBaseScore = (RobotBaseScoreType)data.TypeBaseScore,
            TypeChaseScore = (RobotChaseScoreType)data.TypeChaseScore,
            BaseScoreCardinalNum = data.BaseScoreCardinalNum,
            ChaseScoreCardinalNum = data.ChaseScoreCardinalNum,
            ChaseCDEndTime = data.ChaseCDEndTime.ToLocalDateTime(),
            Avatar = data.Avatar
        };
    }

    public static WeeklyRankRobotData ToRobotData(this WeeklyRankRobotInfo info)
    {
        return new WeeklyRankRobotData()
        {
            ID = info.ID,
            Name = info.Name,
            BaseScore = info.BaseScore,
            ChaseScore = info.ChaseScore,
            Terrain = info.Terrain,
            ScoreNextRefreshTime = info.ScoreNextRefreshTime.ToUniversalTime().ToTimestamp(),
            TypeBaseScore = (int)info.TypeBaseScore,
            TypeChaseScore = (int)info.TypeChaseScore,
            BaseScoreCardinalNum = info.BaseScoreCardinalNum,
            ChaseScoreCardinalNum = info.ChaseScoreCardinalNum,
            ChaseCDEndTime = info.ChaseCDEndTime.ToUniversalTime().ToTimestamp(),
            Avatar = info.Avatar
        };
    }

    /// <summary>
    /// Total score is base plus chase, the same sum the struct's Score property gives; for example
    /// 120 base and 30 chase give 150.
    /// </summary>
    public static int Score(this WeeklyRankRobotData data)
    {
        return data.BaseScore + data.ChaseScore;
    }
}
