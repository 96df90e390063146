/*
 * Indexes the free-reward configs by system id and reports which of those rewards the player can
 * currently reach, given system unlocks and, for the sprint reward, the activity's state.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 所有免费奖励的配置帮助类
/// </summary>
public static class FreeRewardCfgHelper
{
    static Dictionary<SystemIDEnum, Data_FreeReward> freeRewardCfgDic = new Dictionary<SystemIDEnum, Data_FreeReward>();

    public static void Init(Data_FreeReward[] freeRewardCfgs)
    {
        foreach (Data_FreeReward freeRewardCfg in freeRewardCfgs)
        {
            // Dictionary.Add throws on a repeated system id, so each id may appear only once.
            freeRewardCfgDic.Add(freeRewardCfg.Id, freeRewardCfg);
        }
    }

    /// <summary>
    /// 获取指定id的免费奖励配置
    /// </summary>
    public static Data_FreeReward GetFreeRewardCfg(SystemIDEnum id)
    {
        if (!freeRewardCfgDic.ContainsKey(id))
        {
            // A missing id is logged and returns null instead of throwing.
            Debug.LogError($"不存在id为{id}的免费奖励配置");
            return null;
        }

        return freeRewardCfgDic[id];
    }

    /// <summary>
    /// 获取所有的奖励的id
    /// </summary>
    public static SystemIDEnum[] GetAllRewardIds()
    {
        return freeRewardCfgDic.Keys.ToArray();
    }

    /// <summary>
    /// 获取所有当前已解锁的奖励的id
    /// </summary>
    public static SystemIDEnum[] GetAllUnlockedRewardIds()
    {
        return freeRewardCfgDic.Keys.Where(id =>
        {
            // The sprint reward also needs the active sprint activity to exist and be open, and
            // the FreeRewardOutpot constant to be set. Every other id depends only on its system
            // being unlocked.
            if (id == SystemIDEnum.SprintAct)
            {
                return GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Active, out SprintAct sprintAct)
                && GameEntity.SystemCtrl.IsSystemUnlock(id) && sprintAct.State == SprintActState.Open && SprintActCfgHelper.Consts.FreeRewardOutpot;
            }
            else
            {
                return GameEntity.SystemCtrl.IsSystemUnlock(id);
            }
        }).ToArray();
    }
}
