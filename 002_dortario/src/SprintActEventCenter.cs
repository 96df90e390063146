/*
 * Turns game-wide events into sprint activity updates by calling GameEntity.SprintActCtrl.
 * Reward-claim and task-change events recompute the rank activity's reward flag and may clear or
 * reset its data. Star upgrades, diamond spending and ad views feed prop drops with sources 1, 2
 * and 3. Exploration, gear building, tactical draws and pet bone spending add rank score.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class SprintActEventCenter : MonoEventBinder
{
    /// <summary>
    /// 领取了任务奖励后，检测完成情况
    /// </summary>
    [EventBinding("SprintAct_Task_GetReward")]
    [EventBinding("SprintAct_Circle_GetReward")]
    void OnGetReward(BaseEventArgs args)
    {
        // The args are cast with as and used at once, so these events must carry a single int
        // activity id.
        var actId = (args as EventArgsOne<int>).param1;
        
        GameEntity.SprintActCtrl.TryGetSprintAct((ActivityIdEnum)actId, out var sprintAct);
        if(sprintAct == null)
            return;

        // A stored season id that differs from ServerSeasonId means the player is still in an
        // earlier season. Once nothing is left to claim, the data is cleared and the current
        // season and sprint ids are taken over.
        var inLastCircle = GameEntity.DataCtrl.SprintAct.GetSeasonId(actId) != sprintAct.ServerSeasonId;
        var hasReward = sprintAct.IsCanGetReward();
        if (inLastCircle && !hasReward)
        {
            sprintAct.ClearSprintActData();
            sprintAct.UpdateCurSeasonIdAndSprintId();
        }
    }
    
    [EventBinding("SprintAct_Task_UpdateChange")]
    [EventBinding("SprintAct_Task_GetReward")]
    [EventBinding("SprintAct_Circle_GetReward")]
    void OnTaskDone(BaseEventArgs args)
    {
        GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out var sprintAct);
        if(sprintAct == null)
            return;
        
        // Recomputed on every task change and claim. Writing it through SetHasReward raises
        // SprintAct_HasSeasonReward_Change, and TryResetSprintAct is attempted only when nothing
        // is left to claim.
        bool hasReward = sprintAct.IsCanGetReward();
        GameEntity.DataCtrl.SprintAct.SetHasReward((int)ActivityIdEnum.SprintAct_Rank, hasReward);
        
        if (!hasReward)
        {
            sprintAct.TryResetSprintAct();
        }
    }

    /// <summary>
    /// 监听星级增减
    /// </summary>
    [EventBinding("Event_OnUpgradeStar")]
    void OnNeedCheckProp4Star(BaseEventArgs args)
    {
        if (args is EventArgsThree<PropsIdEnum, double, Vector2> eventArgs)
        {
            // Star upgrades inside an activity scene give no drop. Otherwise value 1 stands for
            // one upgrade's worth of StarUpGetNum.
            if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
                return;
            GameEntity.SprintActCtrl.CheckGetProp(1, 1, InputUtility.PointerUIWorldPos);
        }
    }

    /// <summary>
    /// 监听钻石
    /// </summary>
    [EventBinding("Event_Diamond_Change")]
    void OnConsumeDiamond(BaseEventArgs args)
    {
        if (args is EventArgsTwo<bool, double> eventArgs)
        {
            bool isAdd = eventArgs.param1;
            double changeDiamond = eventArgs.param2;
            // Only spending counts: the amount spent becomes the drop multiplier, and gains give
            // nothing.
            if (isAdd)
                return;
            GameEntity.SprintActCtrl.CheckGetProp(2, changeDiamond, InputUtility.PointerUIWorldPos);
        }
    }
    
    /// <summary>
    /// 监听看广告成功
    /// </summary>
    [EventBinding("AD_UseSkipADTicket")]
    [EventBinding("Event_AD_Watch_Success")]
    private void OnWatchADSuccess(BaseEventArgs args)
    {
        GameEntity.SprintActCtrl.CheckGetProp(3, 1, InputUtility.PointerUIWorldPos);
    }

    /// <summary>
    /// 探索结束后，增加冲刺活动积分
    /// </summary>
    [EventBinding("Loot_LootEnd")]
    void OnExploreOneTime(BaseEventArgs args)
    {
        GameEntity.SprintActCtrl.CheckAddScore(TaskEnum.dig_treasure_n_times);
    }
    
    /// <summary>
    /// 建造机关成功后，增加冲刺活动积分
    /// </summary>
    [EventBinding("Blueprint_Gear_Build")]
    void OnGearBuildOneTime(BaseEventArgs args)
    {
        GameEntity.SprintActCtrl.CheckAddScore(TaskEnum.gear_build);
    }
    
    /// <summary>
    /// 抽到点券后，增加冲刺活动积分
    /// </summary>
    [EventBinding("Tactical_Draw_End")]
    void OnGetTactical(BaseEventArgs args)
    {
        if (args is EventArgsTwo<int, bool> eventArgs)
        {
            var count = eventArgs.param1;
            // count becomes baseNum, so score scales with the number of draws; zero or fewer add
            // nothing.
            if (count > 0)
            {
                GameEntity.SprintActCtrl.CheckAddScore(TaskEnum.get_tactical_n_times, count);
            }
        }
    }
    
    /// <summary>
    /// 监听骨灰
    /// </summary>
    [EventBinding("Event_PetBone_Change")]
    void OnConsumePetBone(BaseEventArgs args)
    {
        if (args is EventArgsTwo<bool, double> eventArgs)
        {
            var isAdd = eventArgs.param1;
            var addCount = eventArgs.param2;
            if (!isAdd)
            {
                if (addCount > 0)
                {
                    // The spent amount is truncated to int, so 2.7 bones spent counts as 2.
                    GameEntity.SprintActCtrl.CheckAddScore(TaskEnum.cost_petbone, (int)addCount);
                }
            }
        }
    }
}
