/*
 * Wraps the protobuf ArenaTaskData list of claimed arena task IDs, answering completion queries
 * and clearing the list when the daily reset runs.
 */
using System.Linq;
using Dortario.PB;

public class ArenaTaskDataService
{
    private ArenaTaskData data;

    public ArenaTaskDataService(ArenaTaskData d)
    {
        data = d;
    }

    public bool IsTaskCompleted(int taskID)
    {
        return data.CompletedTasks.Contains(taskID);
    }

    public void CompleteTask(int taskID)
    {
        data.CompletedTasks.Add(taskID);
    }

    public int GetCompleteTaskCount()
    {
        return data.CompletedTasks.Count;
    }
    
    public int GetLastCompleteTaskID()
    {
        // Returns the most recently added ID, or 0 when no task is completed.
        return data.CompletedTasks.LastOrDefault();
    }

    /// <summary>
    /// 时间到达，清空所有任务的数据
    /// </summary>
    public void ClearCompletedData()
    {
        data.CompletedTasks.Clear();
    }
}
