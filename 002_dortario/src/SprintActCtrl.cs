/*
 * Keeps one SprintAct object for each activity id that SprintActCfgHelper lists, and routes
 * game-wide requests to those objects. InitCtrl first makes sure the persisted data service holds
 * an info entry for every id, then creates the matching SprintAct objects, so later lookups
 * through TryGetSprintAct find both. Prop drops go through the SprintAct_Active activity. Ranking,
 * tasks, circle rewards and score go through the SprintAct_Rank activity held in rankActivity.
 * Persistent counters live in GameEntity.DataCtrl.SprintAct, and this class decides when to change
 * them and when to fire events such as SprintAct_Convert_Success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Google.Protobuf.Collections;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class SprintActCtrl : BaseCtrl
{
    /// <summary>
    /// Runtime activity objects keyed by activity id. They are added in InitSpintActs and not
    /// removed in this class, so a missing key means the id was not in
    /// SprintActCfgHelper.SprintActEnums at init.
    /// </summary>
    private Dictionary<ActivityIdEnum, SprintAct> sprintActDic = new Dictionary<ActivityIdEnum, SprintAct>();

    public override void InitCtrl()
    {
        InitSpintActs();
    }

    /// <summary>
    /// 初始化冲刺活动
    /// </summary>
    private void InitSpintActs()
    {
        // Both checks are guarded, so calling this again adds nothing for ids already present;
        // saved data from an earlier session is kept and only missing ids get fresh info.
        foreach (ActivityIdEnum activityIdEnum in SprintActCfgHelper.SprintActEnums)
        {
            // 本地活动数据没有的话就重新加一个新的初始数据
            if (!GameEntity.DataCtrl.SprintAct.HasSprintActInfoInMap((int)activityIdEnum))
            {
                var info = new SprintActInfo();
                // A fresh activity starts at circle 1, the same value that ResetData in the data
                // service restores.
                info.CurrentCircleId = 1;
                GameEntity.DataCtrl.SprintAct.AddSprintActInfo((int)activityIdEnum, info);
            }

            // 如果管理的ctrl类里没有这个活动 就创建一个
            if (!sprintActDic.ContainsKey(activityIdEnum))
            {
                sprintActDic.Add(activityIdEnum, new SprintAct(activityIdEnum));
            }
        }
    }

    /// <summary>
    /// 获取当前开放活动中结束时间最短的活动
    /// </summary>
    public bool TryGetMinEndTimeBySprintAct(out SprintAct sprintAct)
    {
        // Linear scan over open activities that keeps the one with the smallest SeasonEndTime;
        // with end times 300 and 120 the second wins. On a tie the first one met in dictionary
        // order is kept, and when none is open the result is null and the method returns false.
        sprintAct = null;
        foreach (var act in sprintActDic.Values)
        {
            if (act.State == SprintActState.Open)
            {
                if (sprintAct == null)
                {
                    sprintAct = act;
                }
                else
                {
                    if (act.SeasonEndTime < sprintAct.SeasonEndTime)
                    {
                        sprintAct = act;
                    }
                }
            }
        }
        
        return sprintAct != null;
    }

    public bool TryGetSprintAct(ActivityIdEnum activityIdEnum, out SprintAct sprintAct)
    {
        // On a miss sprintAct is left null, which some callers such as SprintActEventCenter check
        // instead of the return value.
        if (sprintActDic.TryGetValue(activityIdEnum, out sprintAct))
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// 转换道具
    /// </summary>
    public bool TryConvertSprintActProp(SprintAct sprintAct, int itemId)
    {
        // The convert config is looked up by the server-side activity id plus the item. Props are
        // spent first, and rewards are granted only when CostProps reports success, so a failed
        // cost grants and counts nothing.
        var rewardCfg = SprintActCfgHelper.GetConvertCfg(sprintAct.ServerSprintActId, itemId);
        if (GameEntity.BackpackCtrl.CostProps(rewardCfg.PropId, rewardCfg.CostNum))
        {
            var rewards = BaseRewardItem.CreateByRewardIds(rewardCfg.RewardIds, rewardCfg.RewardNums);
            foreach (var reward in rewards)
            {
                // Rewards of prop 302 are also reported to event tracking before they are granted.
                if (reward.AwardPropId == 302)
                {
                    GameEntity.EventTrackCtrl.Event_gem_getgold(ETGetGoldType.gem_get4, reward.AwardPropCount, "");
                }
                reward.RewardGet(false, 1, default, default);
            }
            
            // The conversion count is stored under the activity's own id, not the server id, and
            // grows by exactly one per successful conversion however many rewards were granted.
            GameEntity.DataCtrl.SprintAct.AddConvertCount((int)sprintAct.activityId, itemId, 1);
            GameEntity.EventCtrl.TriggerEvent("SprintAct_Convert_Success");
            return true;
        }

        return false;
    }

    public ActivityIdEnum buyActCache { get; set; }
    /// <summary>
    /// 获得道具增加领取量
    /// </summary>
    public void CheckGetProp(int source, double value, Vector3 startPos)
    {
        //排除条件
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SprintAct))
            return;
        // Prop drops are only computed for the SprintAct_Active activity, and only once the
        // SprintAct system is unlocked.
        if (!TryGetSprintAct(ActivityIdEnum.SprintAct_Active, out SprintAct sprintAct))
            return;
        
        CheckGetProp(sprintAct, source, value, startPos);
    }

    private void CheckGetProp(SprintAct sprintAct, int source, double value, Vector3 startPos)
    {
        // source selects the drop rule: 1 for star upgrades, 2 for diamonds spent and 3 for ads
        // watched, as SprintActEventCenter passes them. Any other value grants nothing.
        if (sprintAct.State != SprintActState.Open)
            return;
            
        var actCfg = SprintActCfgHelper.GetSprintActCfg(sprintAct.ServerSprintActId);
        // Each branch needs its global switch in Consts and a positive rate in the activity
        // config. The amount granted is rate times value; for example, CostDimaondGetNum 2 with 50
        // diamonds spent gives 100 of PropId. The early returns mean a call grants at most once.
        if (source == 1 && SprintActCfgHelper.Consts.UpStarOutput && actCfg.StarUpGetNum > 0)
        {
            BaseRewardItem.CreateByRewardId(actCfg.PropId, actCfg.StarUpGetNum * value)
                .RewardGet(true, 1, startPos, default);
            return;
        }

        if (source == 2 && SprintActCfgHelper.Consts.ConsumeDiamondOutput && actCfg.CostDimaondGetNum > 0)
        {
            BaseRewardItem.CreateByRewardId(actCfg.PropId, actCfg.CostDimaondGetNum * value)
                .RewardGet(true, 1, startPos, default);
            return;
        }

        if (source == 3 && SprintActCfgHelper.Consts.WatchADOutput && actCfg.WatchADGetNum > 0)
        {
            BaseRewardItem.CreateByRewardId(actCfg.PropId, actCfg.WatchADGetNum * value)
                .RewardGet(true, 1, startPos, default);
            return;
        }
    }

    public async ETTask RequestSprintActRank()
    {
        // When the rank activity is missing, the task completes without sending any request.
        if(TryGetSprintAct(rankActivity,out SprintAct sprintAct))
        {
            await sprintAct.RequestSprintActRank();
        }
    }
    /// <summary>
    /// Every rank, task, circle and score call below targets this single activity id.
    /// </summary>
    ActivityIdEnum rankActivity = ActivityIdEnum.SprintAct_Rank;
    public List<(MapField<int, EquipSlotData>, int, bool)> GetRankTop3Info()
    {
        // The rank activity's top-three list is returned as held by the activity; when the
        // activity is missing, an error is logged and null is returned.
        if (TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            return sprintAct.Top3RankExtraInfoList;
        }

        Debug.LogError("获取冲刺活动错误！");
        return null;
    }

    public RankInfoData GetRankInfoData()
    {
        if (TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            return sprintAct.rankInfo;
        }
        Debug.LogError("获取冲刺活动错误！");
        return null;
    }

    /// <summary>
    /// 检测刚刚发生的获取任务
    /// </summary>
    /// <param name="taskType"></param>
    public void CheckTask(TaskEnum taskType)
    {
        // Task and circle actions are forwarded to the rank activity and silently skipped when it
        // is missing, while the getters below log an error in that case.
        if (TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            sprintAct.CheckTask(taskType);
        }
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    public void TryGetTaskReward(int taskId)
    {
        if (TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            sprintAct.TryGetTaskReward(taskId);
        }
    }

    /// <summary>
    /// 领取大循环奖励
    /// </summary>
    public void TryGetCircleReward()
    {
        if (TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            sprintAct.TryGetCircleReward();
        }
    }
    
    /// <summary>
    /// 获取当前任务列表
    /// </summary>
    public int[] GetCurrentTasks()
    {
        if(TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            return sprintAct.GetCurTasks();
        }
        Debug.LogError("获取冲刺活动错误！");
        return null;
    }
    
    /// <summary>
    /// 获取排序好的当前任务列表
    /// </summary>
    public List<int> GetSortedCurrentTasks()
    {
        // Tasks are sorted by whether their reward was already taken. OrderBy puts false before
        // true and is stable, so unclaimed tasks come first in their original order; for example,
        // [5 claimed, 7, 9] becomes [7, 9, 5].
        var tasks = GetCurrentTasks();
        return tasks.OrderBy(x => GetRewardOrder(x)).ToList();
        bool GetRewardOrder(int taskId)
        {
            return GameEntity.DataCtrl.SprintAct.TaskIsGetReward((int)ActivityIdEnum.SprintAct_Rank, taskId);
        }
    }

    /// <summary>
    /// 当前循环任务是否全部完成
    /// </summary>
    /// <returns></returns>
    public bool CircleTasksIsAllGetReward()
    {
        if(TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            return sprintAct.CircleTasksIsAllGetReward();
        }
        Debug.LogError("获取冲刺活动错误！");
        return false;
    }

    public bool IsMaxCircle()
    {
        if(TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            return sprintAct.IsMaxCircle();
        }
        Debug.LogError("获取冲刺活动错误！");
        return false;
    }

    public bool IsCanGetReward()
    {
        if(TryGetSprintAct(rankActivity, out SprintAct sprintAct))
        {
            return sprintAct.IsCanGetReward();
        }
        Debug.LogError("获取冲刺活动错误！");
        return false;
    }

    /// <summary>
    /// 增加积分
    /// </summary>
    /// <param name="taskType"></param>
    public void CheckAddScore(TaskEnum taskType, int baseNum = 1)
    {
        // Score is added only while the rank activity is open and its current task set contains
        // this task type, so events of other types are ignored.
        if (!TryGetSprintAct(rankActivity, out var act) || act.State != SprintActState.Open)
            return;
        
        if (!act.IsCurTaskContainsType(taskType))
            return;
        
        // Each listed type adds baseNum times its rate from Consts; for example, three tactical
        // draws with GetTacticalAddScore 10 add 30. Types not listed add nothing.
        switch (taskType)
        {
            case TaskEnum.dig_treasure_n_times :
                GameEntity.DataCtrl.SprintAct.AddRankScore((int) ActivityIdEnum.SprintAct_Rank,
                    baseNum * SprintActCfgHelper.Consts.ExploreAddScore);
                break;
            case TaskEnum.gear_build :
                GameEntity.DataCtrl.SprintAct.AddRankScore((int) ActivityIdEnum.SprintAct_Rank,
                    baseNum * SprintActCfgHelper.Consts.GearBuildAddScore);
                break;
            case TaskEnum.get_tactical_n_times :
                GameEntity.DataCtrl.SprintAct.AddRankScore((int) ActivityIdEnum.SprintAct_Rank,
                    baseNum * SprintActCfgHelper.Consts.GetTacticalAddScore);
                break;
            case TaskEnum.cost_petbone :
                GameEntity.DataCtrl.SprintAct.AddRankScore((int) ActivityIdEnum.SprintAct_Rank,
                    baseNum * SprintActCfgHelper.Consts.CostPetboneAddScore);
                break;
        }
    }
}
