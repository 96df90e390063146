/*
 * Wraps the saved DailyTaskData record: the point counters, completed-task IDs, and claimed daily
 * and weekly reward IDs. Points are added to the daily and weekly counts together, and
 * non-positive amounts are ignored. The add methods skip IDs already present, so an ID is stored
 * at most once when the lists are filled through them. The two reset methods each clear only their
 * own period, so weekly points keep growing across daily resets. BasePlayerDataServiceExtension
 * counts whole calendar days between the first login and this login.
 */
using System.Linq;
using Dortario.PB;
using ET;
using Google.Protobuf.WellKnownTypes;

public class DailyTaskDataService
{
    private DailyTaskData data;

    public DailyTaskDataService(DailyTaskData data)
    {
        this.data = data;
    }

    /// <summary>
    /// 增加每日活跃度
    /// </summary>
    /// <param name="addCount"></param>
    public void AddPointsCount(int addCount)
    {
        // Zero or negative amounts change nothing. Example: AddPointsCount(15) adds 15 to both the
        // daily and weekly counts.
        if (addCount <= 0)
        {
            return;
        }
        this.data.DailyPointsCount += addCount;
        this.data.WeeklyPointsCount += addCount;
    }

    /// <summary>
    /// 获取每日活跃度
    /// </summary>
    /// <returns></returns>
    public int GetDailyPointsCount()
    {
        return this.data.DailyPointsCount;
    }

    /// <summary>
    /// 获取每周活跃度
    /// </summary>
    /// <returns></returns>
    public int GetWeeklyPointsCount()
    {
        return this.data.WeeklyPointsCount;
    }

    /// <summary>
    /// 添加已完成任务
    /// </summary>
    /// <param name="taskId"></param>
    public void AddInDailyCompleteTasks(int taskId)
    {
        if (IsTaskComplete(taskId))
        {
            return;
        }
        this.data.DailyCompleteTasks.Add(taskId);
    }

    /// <summary>
    /// 任务是否已经完成
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public bool IsTaskComplete(int taskId)
    {
        return this.data.DailyCompleteTasks.Contains(taskId);
    }

    /// <summary>
    /// 添加已领取的每日奖励
    /// </summary>
    /// <param name="rewardId"></param>
    public void AddInGetDailyRewards(int rewardId)
    {
        if (IsGetDailyReward(rewardId))
        {
            return;
        }
        this.data.GetDailyRewards.Add(rewardId);
    }

    /// <summary>
    /// 是否已领取对应的每日奖励
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool IsGetDailyReward(int rewardId)
    {
        return this.data.GetDailyRewards.Contains(rewardId);
    }

    /// <summary>
    /// 添加已经领取的每周奖励
    /// </summary>
    /// <param name="rewardId"></param>
    public void AddInGetWeeklyRewards(int rewardId)
    {
        if (IsGetWeeklyReward(rewardId))
        {
            return;
        }
        this.data.GetWeeklyRewards.Add(rewardId);
    }

    /// <summary>
    /// 是否已领取对应的每周奖励
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool IsGetWeeklyReward(int rewardId)
    {
        return this.data.GetWeeklyRewards.Contains(rewardId);
    }

    /// <summary>
    /// 重置每日数据
    /// </summary>
    public void ResetDailyData()
    {
        this.data.DailyPointsCount = 0;
        // Completed tasks are tracked only per day; there is no weekly completed list.
        this.data.DailyCompleteTasks.Clear();
        this.data.GetDailyRewards.Clear();
    }

    /// <summary>
    /// 重置每周数据
    /// </summary>
    public void ResetWeeklyData()
    {
        this.data.WeeklyPointsCount = 0;
        this.data.GetWeeklyRewards.Clear();
    }

}

/// <summary>
/// BasePlayerData扩展类
/// </summary>
public static class BasePlayerDataServiceExtension
{
    public static int GetDaySinceFirstLogin(this BasePlayerDataService data)
    {
        // Comparing .Date values ignores time of day. Example: a first login at 23:50 and this
        // login at 00:10 the next day gives 1, and the same day gives 0.
        var endDate = data.ThisLoginTime.Date;
        var firstDate = data.FirstLoginTime.Date;
        var diff = endDate - firstDate;
        return diff.Days;
    }


}
