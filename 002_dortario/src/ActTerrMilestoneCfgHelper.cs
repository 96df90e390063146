/*
 * Groups activity-terrain milestone rows by milestone id and answers questions about the current
 * terrain's milestones: phase configs, the highest phase, merged rewards, the skin index and
 * progress within the current phase. Init must fill the static map before any getter runs. Most
 * getters resolve the milestone id from the current terrain's config through
 * ActivityTerrainCfgHelper. GetCurrentPhaseProgress also reads the milestone score and current
 * phase from game state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
///运营沙盘里程碑配置帮助类
/// </summary>
public class ActTerrMilestoneCfgHelper: MonoBehaviour
{
    /// <summary>
    /// Appends each row to its milestone id's list in array order. Phase progress later indexes
    /// these lists by position, so the order must follow phase order, with phase 1 first. Calling
    /// Init again appends a second copy of every row.
    /// </summary>
    public static void Init(Data_ActMilestone[] milestoneCfgs) 
    {
        foreach (var item in milestoneCfgs)
        {
            if (!m_actTerrMilestoneDic.ContainsKey(item.ActMilestoneID))
            {
                m_actTerrMilestoneDic.Add(item.ActMilestoneID, new List<Data_ActMilestone>());
            }
            m_actTerrMilestoneDic[item.ActMilestoneID].Add(item);
        }
    }

    private static int getCurTerrainMilestoneId()
    {
        var actTernCfg = ActivityTerrainCfgHelper.GetActivityTerrainCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        return actTernCfg.ActMilestoneID;
    }
    
    /// <summary>
    /// A negative id means the current terrain's milestone id. The stored list itself is returned,
    /// not a copy, so any change a caller makes to it alters the shared map. An unknown id logs an
    /// error and returns null.
    /// </summary>
    public static List<Data_ActMilestone> GetActMilestoneCfgList(int milestoneId = -1)
    {
        if(milestoneId < 0)
        {
            milestoneId = getCurTerrainMilestoneId();
        }
        if (!m_actTerrMilestoneDic.ContainsKey(milestoneId))
        {
            Debug.LogError(string.Format("里程碑id={0}的配置不存在！", milestoneId));
            return null;
        }
        return m_actTerrMilestoneDic[milestoneId];
    }

    public static Data_ActMilestone GetActMilestoneCfgByPhase(int phase)
    {
        // Searches the current terrain's list for the first row with a matching Phase.
        // FirstOrDefault returns null when no row matches.
        return GetActMilestoneCfgList().FirstOrDefault(c => c.Phase == phase);
    }

    public static double GetTargetScoreByPhase(int phase)
    {
        return GetActMilestoneCfgByPhase(phase).Target;
    }

    public static int GetMaxPhase()
    {
        // Returns the largest Phase value in the list, not the number of rows.
        return GetActMilestoneCfgList().Max(cfg => cfg.Phase);
    }

    /// <summary>
    /// Unlike the milestone getters, the default terrain here comes from TerrainData.CurrentScene.
    /// That terrain's config supplies the milestone id whose rows are summed.
    /// </summary>
    public static BaseRewardItem[] GetMilestoneRewardDic(int terrainId = -1)
    {
        if(terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }

        var rewardDic = new Dictionary<int, double>();
        // Rows that share a PropId are merged into one reward. For example, two milestones giving
        // prop 5 with counts 10 and 20 become a single entry of 30.
        foreach (var milestoneCfg in GetActMilestoneCfgList(ActivityTerrainCfgHelper.GetActivityTerrainCfg(terrainId).ActMilestoneID))
        {
            if (rewardDic.ContainsKey(milestoneCfg.PropId))
            {
                rewardDic[milestoneCfg.PropId] += milestoneCfg.PropCount;
            }
            else
            {
                // The merged rewards are then sorted by rank: blueprints 0, role pieces 1, premium
                // tickets 2, common tickets 3, and everything else 4. Within the same rank, role
                // pieces are ordered by quality, highest first. All other items tie at
                // EquipQuality.None.
                rewardDic[milestoneCfg.PropId] = milestoneCfg.PropCount;
            }
        }

        // 返回前对这些进行排序
        // 1. 优先级：道具类型 -> 蓝图 -> 角色碎片 -> 战靴通行证 ->战靴 -> 其他
        // 2. 如果优先级1一致，角色碎片->道具品质
        return rewardDic.Select(item => BaseRewardItem.CreateByRewardId(item.Key, item.Value)).OrderBy(item => item.RewardType == RewardTypeEnum.Blueprint ? 0 : GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.RolePiece ? 1 : GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.SupervisorPremiumTicket ? 2 : GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.SupervisorCommonTicket ? 3 : 4).ThenByDescending(item => GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.RolePiece ? item.Quality : EquipQuality.None).ToArray();
    }

    /// <summary>
    /// 获取当前的里程碑的皮肤index，用于找到对应的外观图
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentSkinIndex()
    {
        // Looks up the current phase's config and returns its SkinIndex.
        return GetActMilestoneCfgByPhase(GameEntity.ActivityTerrain.GetCurPhase()).SkinIndex;
    }

    /// <summary>
    /// 获取当前阶段进度
    /// </summary>
    /// <returns></returns>
    public static float GetCurrentPhaseProgress()
    {
        double curScore = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;

        // These positional lookups assume the list holds phases 1..n in order, so phase p is at
        // index p-1.
        var milestones = GetActMilestoneCfgList();
        int curPhase = GameEntity.ActivityTerrain.GetCurPhase();

        // 处理最高进度的情况
        if (curPhase == GetMaxPhase())
        {
            // At the top phase, progress is the fraction of the final phase reached, capped at 1.
            double target = milestones.Last().Target;
            // With a single milestone there is no previous target, so the lower bound is 0.
            // Example with targets 100, 250, 500 and a score of 400: (400-250)/(500-250) = 0.6.
            double prevTarget = milestones.Count > 1 ? milestones[milestones.Count - 2].Target : 0;
            return (float)(curScore >= target ? 1.0 : (curScore - prevTarget) / (target - prevTarget));
        }

        // 处理第一阶段的情况
        if (curPhase == 1)
        {
            // Phase 1 starts from zero, so progress is the score over the first target. For
            // example, a score of 50 against a target of 100 gives 0.5.
            return (float)(curScore / milestones.First().Target);
        }

        // 处理其他阶段的情况
        double lastTarget = milestones.ElementAt(curPhase - 2).Target;
        // Progress for a middle phase is measured from the previous phase's target. Example with
        // targets 100, 250, 500, phase 2 and a score of 175: (175-100)/(250-100) = 0.5.
        double currentPhaseTotal = milestones.ElementAt(curPhase - 1).Target - lastTarget;
        return (float)((curScore - lastTarget) / currentPhaseTotal);
    }

    #region Private

    /// <summary>
    /// 运营沙盘里程碑Map
    /// </summary>
    private static Dictionary<int, List<Data_ActMilestone>> m_actTerrMilestoneDic = new Dictionary<int, List<Data_ActMilestone>>();

    #endregion
}
