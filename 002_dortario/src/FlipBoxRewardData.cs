/*
 * Sums reward amounts per prop for one flip-box round and copies each added amount into the
 * flip-box data cache. The constructor clears that cache, so each new instance starts a fresh
 * round. The totals can then be doubled, read per prop, tested for any positive amount or cleared.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlipBoxRewardData
{
    private Dictionary<PropsIdEnum, double> datas = new();
    
    public FlipBoxRewardData()
    {
        GameEntity.DataCtrl.FlipBox.ClearCurrentRewardCache();
    }
    public void Add(PropsIdEnum prop, double num)
    {
        // Each prop is converted through BasePropDetail first, so the stored key and amount may
        // differ from what the caller passed. The cache receives the converted values.
        var detail = BasePropDetail.Create((int)prop, num);
        prop = (PropsIdEnum)detail.AwardPropID;
        num = detail.AwardPropCount;
        
        
        if (!datas.ContainsKey(prop))
        {
            datas.Add(prop, 0);
        }
        
        datas[prop] += num;
        
        GameEntity.DataCtrl.FlipBox.CacheCurrentReward((int)prop, num);
    }

    public void DoubleRewards()
    {
        // The keys are copied to a list first so the loop is not enumerating the same dictionary
        // it writes to.
        foreach (var key in datas.Keys.ToList())
        {
            datas[key] *= 2;
        }
    }

    public double GetRewardCount(PropsIdEnum propsId)
    {
        if (datas.ContainsKey(propsId))
        {
            return datas[propsId];
        }
        return 0;
    }

    public bool HasAnyReward()
    {
        foreach (var count in datas.Values)
        {
            if (count > 0)
            {
                return true;
            }
        }
        return false;
    }
    
    public Dictionary<PropsIdEnum, double> GetSortDataDic()
    {
        //基本不处理，返回默认
        return datas;
    }
    public void Clear()
    {
        datas.Clear();
    }
}
