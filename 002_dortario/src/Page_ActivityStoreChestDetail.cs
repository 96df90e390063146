/*
 * Rolls the contents of one operation box when the detail is created. The box id is the prop's
 * first parameter, and rewards are rolled in a fixed order: upgrade prop, currency props, device
 * pieces, manager pieces, epic manager pieces, weekly rank points. Device and manager pieces are
 * limited to entries up to the player's unlock progress in the current scene. Every reward goes
 * through AddInListInfo, which merges entries with the same prop id. PropCount is not used, so the
 * result is one box's worth of rewards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// A prop id and count pair. It is a value type, so changes made to a copy must be written back.
/// </summary>
public struct OperationInfo
{
    public PropsIdEnum propId;
    public int count;

    public OperationInfo(PropsIdEnum propId, int count)
    {
        this.propId = propId;
        this.count = count;
    }

    public void AddCount(int count)
    {
        this.count += count;
    }
}

public class ActivityStoreChestDetail : BasePropDetail
{
    /// <summary>
    /// The upper bound for Random.Range(0, RandomValue), whose integer results run from 0 to 10000.
    /// </summary>
    private const int RandomValue = 10001;
    public List<OperationInfo> listInfo = new List<OperationInfo>();
    public int BoxId { get; private set; }

    /// <summary>
    /// Rewards are rolled once here. Reading listInfo later does not reroll.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        BoxId = GamePropCfgHelper.GetPropParams(PropID)[0];
        CalcBoxReward();
    }

    private void CalcBoxReward()
    {
        // A missing box config leaves listInfo empty.
        var boxCfg = GamePropCfgHelper.GetOperationBoxCfg(BoxId);
        if (boxCfg == null)
        {
            return;
        }
        // 活动道具
        CalcUpgradePropReward(boxCfg);
        // 货币道具
        CalcCoinPropReard(boxCfg);
        // 装备
        CalcDeviceReward(boxCfg);
        // 员工
        CalcDeviceManagerReward(boxCfg);
        // 史诗以上员工
        CalcEpicManager(boxCfg);
        // 巅峰积分
        AddInListInfo(new OperationInfo(PropsIdEnum.WeeklyRankPoint, (int)boxCfg.RewardIds_WeeklyRank[0]));
    }

    // 计算操作箱中的活动道具奖励
    private void CalcUpgradePropReward(Data_OperationBox cfg)
    {
        if (cfg.UpgradePropId <= 0) return;
        // The integer Random.Range excludes its max, so adding 1 makes the range inclusive. For
        // example, [2, 5] yields 2 to 5.
        var itemNum = Random.Range(cfg.UpgradeItemRange[0], cfg.UpgradeItemRange[1]+1);
        AddInListInfo(new OperationInfo((PropsIdEnum)cfg.UpgradePropId, itemNum));
    }

    // 计算操作箱中的货币道具奖励
    private void CalcCoinPropReard(Data_OperationBox cfg)
    {
        // Coin ids and amounts are paired by index.
        if (cfg.CoinPropIds.Length == 0) return;
        for (var i = 0; i < cfg.CoinPropIds.Length; i++)
        {
            AddInListInfo(new OperationInfo((PropsIdEnum)cfg.CoinPropIds[i], cfg.CoinNums[i]));
        }
    }

    // 计算操作箱中的员工碎片道具奖励
    private void CalcDeviceManagerReward(Data_OperationBox cfg)
    {
        CalcDeviceManagerReward(cfg.RareManagerNum, cfg.ManagerIds, cfg.ManagerProbability);
    }

    private void CalcDeviceManagerReward(float[] rareManagerNum, int[] managerIds, int[] managerProbability)
    {
        if (managerIds == null || managerIds.Length == 0) return;

        int rewardCount = GetRewardCount(rareManagerNum);
        int deviceId = 0;
        int sceneId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // Picks the highest eligible entry. If the last device is unlocked, every entry is
        // eligible. Otherwise the first locked device is found and the index steps back one,
        // floored at 0. For example, with devices 0 and 1 unlocked and 2 locked, the first locked
        // index is 2, so entries 0 and 1 are eligible.
        int index = 0;
        // 获取碎片确切设备id
        // 如果已解锁最后一个设备，则最后一个碎片必然能获取到
        if (GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(sceneId,
                ManagerCfgHelper.GetDeviceId(managerIds[managerIds.Length - 1])))
        {
            index = managerIds.Length - 1;
        }
        else
        {
            for (var i = 0; i < managerIds.Length; i++)
            {
                deviceId = ManagerCfgHelper.GetDeviceId(managerIds[i]);
                // 第一个未解锁的设备
                if (!GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(sceneId, deviceId))
                {
                    index = i;
                    break;
                }
            }

            // 减去一个未解锁的设备，才能确定真正获取的碎片设备
            if (index > 0)
            {
                index--;
            }
        }

        // 最多到最后一个设备
        index = Mathf.Min(index, managerIds.Length - 1);

        // Only the weights of entries 0 to index are kept, so each draw can land only on eligible
        // entries.
        var newProbability = GetNewProbability(managerProbability, index);
        for (; rewardCount > 0; rewardCount--)
        {
            int offset = RandomUtils.GetRandomIndexOfWeights(newProbability);
            AddInListInfo(new OperationInfo((PropsIdEnum)managerIds[offset],1));
        }
    }

    // 计算操作箱中的超凡员工碎片道具奖励
    private void CalcEpicManager(Data_OperationBox cfg)
    {
        var managerIds = cfg.EpicManagerIds;
        if (managerIds == null || managerIds.Length == 0) return;
        // Epic managers skip the unlock check, and every configured entry is eligible.
        int rewardCount = GetRewardCount(cfg.EpicRareManagerNum);
        var managerProbability = cfg.EpicManagerProbability;
        var newProbability = GetNewProbability(managerProbability, managerIds.Length - 1);
        for (; rewardCount > 0; rewardCount--)
        {
            int offset = RandomUtils.GetRandomIndexOfWeights(newProbability);
            AddInListInfo(new OperationInfo((PropsIdEnum)cfg.EpicManagerIds[offset],1));
        }
    }

    private int GetRewardCount(float[] managerNum)
    {
        // managerNum[0] is the number of attempts, truncated to int. managerNum[1] is the
        // per-attempt success fraction.
        int num = (int)managerNum[0];
        int rewardCount = 0;
        for (; num > 0; num--)
        {
            // Success means the roll is at most 10001 × p. For example, p = 0.5 gives a threshold
            // of 5000.5, so rolls 0 to 5000 succeed, 5001 of 10001 outcomes.
            if (Random.Range(0, RandomValue) <= RandomValue * managerNum[1])
            {
                rewardCount += 1;
            }
        }

        return rewardCount;
    }

    /// <summary>
    /// Copies the first index + 1 weights. For example, [50, 30, 20] with index 1 gives [50, 30].
    /// If the source is shorter, the remaining weights stay 0.
    /// </summary>
    private int[] GetNewProbability(int[] probability, int index)
    {
        int[] probabilityArray = new int[index + 1];
        for (int i = 0; i < probability.Length; i++)
        {
            probabilityArray[i] = probability[i];
            if (i >= index)
            {
                break;
            }
        }

        return probabilityArray;
    }

    // 计算操作箱中的装备碎片道具奖励
    private void CalcDeviceReward(Data_OperationBox cfg)
    {
        float[] deviceNum = cfg.DeviceNum;
        int[] deviceIds = cfg.DeviceIds;
        if (deviceIds == null || deviceIds.Length == 0) return;
        // DeviceIds is used for the unlock check, and the parallel PropDeviceIds gives the prop
        // awarded at the same index.
        int[] devicePropIds = cfg.PropDeviceIds;
        int[] deviceProbability = cfg.DeviceProbability;
        int rewardCount = GetRewardCount(deviceNum);
        int sceneId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // Same eligibility rule as for managers, but the unlock check is made on the device ids
        // directly.
        int index = 0;
        // 获取碎片确切设备id
        // 如果已解锁最后一个设备，则最后一个碎片必然能获取到
        if (GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(sceneId, deviceIds[deviceIds.Length - 1]))
        {
            index = deviceIds.Length - 1;
        }
        else
        {
            for (var i = 0; i < deviceIds.Length; i++)
            {
                // 第一个未解锁的设备
                if (!GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(sceneId, deviceIds[i]))
                {
                    index = i;
                    break;
                }
            }

            // 减去一个未解锁的设备，才能确定真正获取的碎片设备
            if (index > 0)
            {
                index--;
            }
        }

        // 最多到最后一个设备
        index = Mathf.Min(index, deviceIds.Length - 1);
        var newProbability = GetNewProbability(deviceProbability, index);
        for (; rewardCount > 0; rewardCount--)
        {
            var deviceIndex = RandomUtils.GetRandomIndexOfWeights(newProbability);
            // The drawn index selects from PropDeviceIds, not DeviceIds.
            AddInListInfo(new OperationInfo((PropsIdEnum)devicePropIds[deviceIndex], 1));
        }
    }

    /// <summary>
    /// Adds the count to an existing entry with the same prop id, or appends a new entry, so each
    /// prop appears once.
    /// </summary>
    private void AddInListInfo(OperationInfo info)
    {
        OperationInfo preInfo = default;
        for (var i = 0; i < listInfo.Count; i++)
        {
            preInfo = listInfo[i];
            if (preInfo.propId == info.propId)
            {
                preInfo.AddCount(info.count);
                // preInfo is a struct copy, so without this write-back the added count would be
                // lost.
                listInfo[i] = preInfo;
                return;
            }
        }

        listInfo.Add(info);
    }
}
