/*
 * Registers and removes statistic tasks in the task data layer and forwards prop-gain counts to
 * it. A task is stored under a key built from its type config and its parameters. Adding and
 * removing apply the same filters: a positive id, an existing type config marked IsRealityTask,
 * and a non-empty key. A task rejected by one is therefore rejected by the other.
 */
using Dortario.Framework;
using Dortario.PB;
using System.Threading.Tasks;

namespace Dortario.Game
{
    /// <summary>
    /// 用于保存统计任务时的存储类
    /// </summary>
    public struct TaskCommonInfo
    {
        public int taskID;
        public string taskType;
        /// <summary>
        /// Parameters passed to the key builder; the array reference is stored, not copied.
        /// </summary>
        public double[] paramArr; 

        public TaskCommonInfo(int id, string type, double[] p)
        {
            taskID = id;
            taskType = type;
            paramArr = p;
        }
    }

    public class TaskCtrl : BaseCtrl
    {
        /// <summary>
        /// IsValidTaskID checks only against -1, while add and remove reject every id of 0 or
        /// below.
        /// </summary>
        public const int INVALID_TASKID = -1;

        /// <summary>
        /// 任务ID是否有效
        /// </summary>
        public bool IsValidTaskID(int taskID)
        {
            return taskID != INVALID_TASKID;
        }

        #region 开始统计任务
        /// <summary>
        /// 添加一项统计任务
        /// </summary>
        public void AddStatisticTask(TaskSystemEnum sysType, TaskCommonInfo taskInfo)
        {
            // Zero and negative ids, including INVALID_TASKID, are ignored.
            if (taskInfo.taskID <= 0)
            {
                return;
            }

            Data_TaskType typeCfg = TaskCfgHelper.GetTaskTypeCfg(taskInfo.taskType);
            if (typeCfg == null || !typeCfg.IsRealityTask)
                return;

            // Removal must rebuild the same key from the same type and parameters to find the
            // entry that was added.
            string keyID = TaskCfgHelper.GetStatisticKeyIDByTask(typeCfg.TaskType, taskInfo.paramArr);
            if (string.IsNullOrEmpty(keyID))
                return;

            GameEntity.DataCtrl.Task.AddStatisticTask(sysType, keyID, taskInfo);
        }

        /// <summary>
        /// 移除一项统计任务
        /// </summary>
        public void RemoveStatisticTask(TaskSystemEnum sysType, TaskCommonInfo taskInfo)
        {
            if (taskInfo.taskID <= 0)
            {
                return;
            }

            Data_TaskType typeCfg = TaskCfgHelper.GetTaskTypeCfg(taskInfo.taskType);
            if (typeCfg == null || !typeCfg.IsRealityTask)
                return;

            string keyID = TaskCfgHelper.GetStatisticKeyIDByTask(typeCfg.TaskType, taskInfo.paramArr);
            if (string.IsNullOrEmpty(keyID))
                return;

            // Removal passes only the id under the key, not the whole task info.
            GameEntity.DataCtrl.Task.RemoveStatisticTask(sysType, keyID, taskInfo.taskID);
        }
        #endregion 开始统计任务

        /// <summary>
        /// 获得-道具类型的任务统计接口
        /// </summary>
        public void StatisticGainProps(string keyID, bool isGain, double count)
        {
            // keyID, isGain and count are forwarded unchanged, with no check here.
            GameEntity.DataCtrl.Task.StatisticTaskDataChange(keyID, isGain, count);
        }
    }
}
