using System;
using Dortario.PB;

/// <summary>
/// 周周乐机器人信息结构体
/// </summary>
public struct WeeklyRankRobotInfo
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;

    /// <summary>
    /// 名字
    /// </summary>
    public string Name;
    
    /// <summary>
    /// 当前基础积分
    /// </summary>
    public int BaseScore;
    
    /// <summary>
    /// 当前追加积分
    /// </summary>
    public int ChaseScore;

    /// <summary>
    /// 地形
    /// </summary>
    public int Terrain;

    /// <summary>
    /// 积分下次刷新时间
    /// </summary>
    public DateTime ScoreNextRefreshTime;

    /// <summary>
    /// 刷新的基础积分类型
    /// </summary>
    public RobotBaseScoreType TypeBaseScore;

    /// <summary>
    /// 刷新的追加积分类型
    /// </summary>
    public RobotChaseScoreType TypeChaseScore;

    /// <summary>
    /// 基础积分基数
    /// </summary>
    public int BaseScoreCardinalNum;

    /// <summary>
    /// 追加积分基数
    /// </summary>
    public int ChaseScoreCardinalNum;

    /// <summary>
    /// 下次刷新追加积分时间
    /// </summary>
    public DateTime ChaseCDEndTime;

    /// <summary>
    /// 头像
    /// </summary>
    public int Avatar;

    /// <summary>
    /// 总积分
    /// </summary>
    public int Score => BaseScore + ChaseScore;
}
