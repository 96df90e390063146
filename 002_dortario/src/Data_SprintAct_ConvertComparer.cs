/*
 * Orders sprint-activity exchange entries so that entries whose exchange limit is used up sort
 * after those still available. Used-up entries are ordered by ascending id, and two available
 * entries compare equal. Limit status combines the configured limit with the player's recorded
 * exchange count for the activity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Data_SprintAct_ConvertComparer : IComparer<Data_SprintAct_Convert>
{
    private SprintAct act;

    public Data_SprintAct_ConvertComparer(SprintAct act)
    {
        this.act = act;
    }
    
    public int Compare(Data_SprintAct_Convert left, Data_SprintAct_Convert right)
    {
        var lLimit = IsConverLimit(left);
        var rLimit = IsConverLimit(right);
        if (lLimit && !rLimit)
        {
            return 1;
        }
        if (!lLimit && rLimit)
        {
            return -1;
        }
        if (lLimit && rLimit)
        {
            return left.id - right.id;
        }
        return 0;
    }

    private bool IsConverLimit(Data_SprintAct_Convert convert)
    {
        var limitNum = SprintActCfgHelper.GetConvertLimitNum(act.ServerSprintActId, convert.id);
        // A limit of zero or less counts as no limit, so such entries stay among the available
        // ones.
        if (limitNum <= 0)
        {
            return false;
        }
        var convertCount = GameEntity.DataCtrl.SprintAct.GetConvertCount((int)act.activityId, convert.id);
        return convertCount >= limitNum;
    }
}
