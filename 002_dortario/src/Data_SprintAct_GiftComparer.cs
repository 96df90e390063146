/*
 * Orders sprint-activity gifts so sold-out gifts sort after buyable ones; sold-out gifts are
 * ordered by ascending Id and buyable gifts compare equal. A gift is sold out when its limit type
 * is not Infinite and its bought count has reached its configured limit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Data_SprintAct_GiftComparer : IComparer<Data_SprintAct_Gift>
{
    private SprintAct act;

    public Data_SprintAct_GiftComparer(SprintAct act)
    {
        this.act = act;
    }
    
    public int Compare(Data_SprintAct_Gift left, Data_SprintAct_Gift right)
    {
        var lLimit = IsGiftLimit(left);
        var rLimit = IsGiftLimit(right);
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
            // The Id difference gives the order; for example, Ids 3 and 7 return -4, so gift 3
            // comes first.
            return left.Id - right.Id;
        }
        return 0;
    }
    
    private bool IsGiftLimit(Data_SprintAct_Gift gift)
    {
        if (gift.SprintActLimitType == SprintActLimitType.Infinite)
        {
            return false;
        }
        var buyNum = SprintActCfgHelper.GetGiftBuyNum(act, gift.Id);
        var limitNum = SprintActCfgHelper.GetGiftLimitNum(act, gift.Id);
        var isLimit = buyNum >= limitNum;
        return isLimit;
    }
}
