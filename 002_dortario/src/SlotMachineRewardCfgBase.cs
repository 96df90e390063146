/*
 * Holds slot machine reward configs by reward type, draws a weighted random reward, and builds the
 * three reel icons shown for it. InitArray must run after rewardDic is filled, since
 * RandomRewardType reads only the parallel arrays that InitArray builds. GetDesigns looks up the
 * reward's main icon and, based on how many reels should show it, fills the other reels from the
 * icon pool in the slot machine data.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

public class SlotMachineRewardCfgBase
{
    /// <summary>
    /// This array runs parallel to the ratio array below: the type at index i has the weight at
    /// index i.
    /// </summary>
    public SlotMachineRewardType[] slotMachineRewards;
    public int[] slotMahcineRewardRatios;
    public Dictionary<SlotMachineRewardType, Data_SlotMachineReward> rewardDic = new Dictionary<SlotMachineRewardType, Data_SlotMachineReward>();

    /// <summary>
    /// Copies the dictionary into the two arrays in enumeration order; entries added to rewardDic
    /// later are not drawn until this runs again.
    /// </summary>
    public void InitArray()
    {
        int count = rewardDic.Count;
        slotMachineRewards = new SlotMachineRewardType[count];
        slotMahcineRewardRatios = new int[count];
        int i = 0;
        foreach (KeyValuePair<SlotMachineRewardType,Data_SlotMachineReward> pair in rewardDic)
        {
            slotMachineRewards[i] = pair.Key;
            slotMahcineRewardRatios[i] = pair.Value.RewardRatio;
            i++;
        }
    }
    
    public Data_SlotMachineReward GetRewardCfg(SlotMachineRewardType rewardType)
    {
        if (rewardDic.TryGetValue(rewardType, out Data_SlotMachineReward cfg))
        {
            return cfg;
        }

        UnityEngine.Debug.LogError(string.Format("获取老虎机奖励配置出错,SlotMachineRewardType:{0}", rewardType));
        return null;
    }

    public SlotMachineRewardType RandomRewardType()
    {
        // Before InitArray runs, or when the dictionary is empty, the draw logs an error and
        // yields None.
        if (slotMachineRewards == null || slotMahcineRewardRatios == null ||
            slotMachineRewards.Length == 0 || slotMahcineRewardRatios.Length == 0)
        {
            UnityEngine.Debug.LogError("数据校验出错！");
            return SlotMachineRewardType.None;
        }
        // The index chosen over the ratio array maps back to the reward type at the same position.
        int selectIndex = RandomUtils.GetRandomIndexOfWeights(slotMahcineRewardRatios);
        return slotMachineRewards[selectIndex];
    }

    /// <summary>
    /// Returns three icon ids for the reels: all different, or one, two or three matching the
    /// reward's main icon; unknown types return null.
    /// </summary>
    public int[] GetDesigns(SlotMachineRewardType rewardType)
    {
        // The main icon id is read before the switch, so every case, including Differ, needs a
        // config entry for its type.
        int mainDesignId = GetRewardCfg(rewardType).DesignId;
        int[] finalDesignIds = null;
        switch (rewardType)
        {
            case SlotMachineRewardType.Differ:
                finalDesignIds = RandomDiffer();
                break;
            case SlotMachineRewardType.Upgeade1Design:
            case SlotMachineRewardType.Manager1Design:
            case SlotMachineRewardType.Device1Design:
                finalDesignIds = Random1Design(mainDesignId);
                break;
            case SlotMachineRewardType.Manager2Design:
            case SlotMachineRewardType.Device2Design:
            case SlotMachineRewardType.Coin2Design:
            case SlotMachineRewardType.Upgrade2Design:
                finalDesignIds = Random2Design(mainDesignId);
                break;
            case SlotMachineRewardType.Manager3Design:
            case SlotMachineRewardType.Device3Design:
            case SlotMachineRewardType.Coin3Design:
            case SlotMachineRewardType.Upgrade3Design:
                finalDesignIds = new[] { mainDesignId, mainDesignId, mainDesignId };
                break;
            default:
                UnityEngine.Debug.LogError("请补充花色组合！");
                break;
        }
        return finalDesignIds;
    }
    
    private int[] RandomDiffer()
    {
        // Copies the icon pool into a new list on each call, so removals in the helpers below
        // leave the slot machine data unchanged.
        var designPool = GameEntity.SlotMachine.GetSlotMachineData().IconShow.ToList();
        //随机三个不同的花色
        var idxList = GameEntity.SlotMachine.GetRandomUniqueElements(designPool, 3);
        // The returned values are used as indices into the pool, and the result's length follows
        // their count.
        int[] finalDesignIds = new int[idxList.Count];
        for (int i = 0; i < idxList.Count; i++)
        {
            finalDesignIds[i] = designPool[idxList[i]];
        }
        return finalDesignIds;
    }

    /// <summary>
    /// The main icon on one random reel and two other different icons on the rest.
    /// </summary>
    private int[] Random1Design(int mainDesignId)
    {
        var designPool = GameEntity.SlotMachine.GetSlotMachineData().IconShow.ToList();
        // Removing the main icon keeps the two other reels from showing it; List.Remove drops only
        // the first occurrence.
        designPool.Remove(mainDesignId);
        var idxList = GameEntity.SlotMachine.GetRandomUniqueElements(designPool, 2);
        var finalDesignIds = new List<int> { designPool[idxList[0]], designPool[idxList[1]] };
        // Integer Random.Range excludes 3, so the main icon is inserted at position 0, 1 or 2; for
        // example, 1 with others {A, B} gives {A, main, B}.
        finalDesignIds.Insert(UnityEngine.Random.Range(0, 3), mainDesignId);
        return finalDesignIds.ToArray();
    }

    private int[] Random2Design(int mainDesignId)
    {
        var designPool = GameEntity.SlotMachine.GetSlotMachineData().IconShow.ToList();
        // Integer Random.Range gives 0, 1 or 2, and the value chooses which reel gets the other
        // icon: reel 2, 1 or 0 respectively.
        int mainDesignCount = UnityEngine.Random.Range(0, 3);

        //把主图标去除
        designPool.Remove(mainDesignId);
        //紧接着随机一个额外图标
        int otherDesignId = UnityEngine.Random.Range(0, designPool.Count);
        // otherDesignId is an index into the pool after the main icon's removal, so the odd reel
        // shows a different icon unless the pool repeats the main id.
        int[] finalDesignIds = new int[3];
        switch (mainDesignCount)
        {
            case 0:
                finalDesignIds[0] = mainDesignId;
                finalDesignIds[1] = mainDesignId;
                finalDesignIds[2] = designPool[otherDesignId];
                break;
            case 1:
                finalDesignIds[0] = mainDesignId;
                finalDesignIds[1] = designPool[otherDesignId];
                finalDesignIds[2] = mainDesignId;
                break;
            case 2:
                finalDesignIds[0] = designPool[otherDesignId];
                finalDesignIds[1] = mainDesignId;
                finalDesignIds[2] = mainDesignId;
                break;
            default:
                UnityEngine.Debug.LogError("请补充花色组合！");
                finalDesignIds = null;
                break;
        }
        return finalDesignIds;
    }
}
