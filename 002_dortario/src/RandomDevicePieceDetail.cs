/*
 * Rolls device piece rewards when the prop is created. Candidates are the piece ids in the prop's
 * first parameter list, weighted by the second, cut to the prefix whose devices are unlocked in
 * the current scene and then narrowed to three random unique entries. m_count pieces are drawn by
 * weight into devicePiecePropIds, and count changes draw more or drop the newest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 生成的随机设备碎片道具
/// 生成道具的时候就需要初始化
/// </summary>
public class RandomDevicePieceDetail : BasePropDetail
{
    private List<int> devicePiecePropIds = new List<int>();

    // 非唯一
    private List<int> canGetDeviceList = new List<int>();
    /// <summary>
    /// Weights at the same positions as canGetDeviceList; both lists are replaced together.
    /// </summary>
    private List<int> canGetDeviceProbability = new List<int>();

    protected override void OnCreate()
    {
        InitCanGetDeviceId();

        InitDevice();
    }

    private void InitDevice()
    {
        InitCanGetList();

        var devices = canGetDeviceList;
        var probabilityList = canGetDeviceProbability;

        for (int i = 0; i < m_count; i++)
        {
            int randomIndex = RandomUtils.GetRandomIndexOfWeights(probabilityList.ToArray());
            devicePiecePropIds.Add(devices[randomIndex]);
        }
    }

    /// <summary>
    /// 可以随机获得的设备id
    /// </summary>
    private void InitCanGetDeviceId()
    {
        int[] pieceIds = GamePropCfgHelper.GetPropParams(m_propID);
        int[] pieceIdProbability = GamePropCfgHelper.GetPropParams2(m_propID);
        int currentScene = GameEntity.DataCtrl.TerrainData.CurrentScene;

        int lastUnlockedIndex = 0;
        int unlockedCount = 0;

        for (int i = 0; i < pieceIds.Length; i++)
        {
            // A piece's device id is the first parameter of the piece prop itself; the walk stops
            // at the first locked device.
            if (!GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(currentScene, GamePropCfgHelper.GetPropParams(pieceIds[i])[0]))
            {
                lastUnlockedIndex = i;
                break;
            }
            unlockedCount++;
        }

        if (unlockedCount >= pieceIds.Length)
        {
            // With every device unlocked all pieces are candidates; an empty parameter list gives
            // -1 and no candidates.
            lastUnlockedIndex = pieceIds.Length - 1;
        }
        else
        {
            // If pieces 0 to 2 are unlocked and piece 3 is locked, the stop index 3 becomes 2 and
            // pieces 0 to 2 are candidates; if piece 0 is locked the index stays 0 and piece 0 is
            // kept.
            if (lastUnlockedIndex <= pieceIds.Length - 1 && lastUnlockedIndex > 0)
                lastUnlockedIndex--;

            lastUnlockedIndex = (lastUnlockedIndex >= pieceIds.Length - 1) ? pieceIds.Length - 1 : lastUnlockedIndex;
        }

        // 可以添加的
        for (int i = 0; i <= lastUnlockedIndex; i++)
        {
            canGetDeviceList.Add(pieceIds[i]);
            canGetDeviceProbability.Add(pieceIdProbability[i]);
        }
    }

    /// <summary>
    /// 初始化列表
    /// </summary>
    private void InitCanGetList()
    {
        // The returned values are used as positions into the current lists, which are replaced by
        // those entries; later calls narrow again from the already narrowed lists.
        List<int> randomIndex = GameEntity.SlotMachine.GetRandomUniqueElements(canGetDeviceList, 3);
        //更新掉落列表
        List<int> tempCandEevices = new List<int>();
        List<int> tempProbabilityList = new List<int>();
        for (int i = 0; i < randomIndex.Count; i++)
        {
            int index = randomIndex[i];
            tempCandEevices.Add(canGetDeviceList[index]);
            tempProbabilityList.Add(canGetDeviceProbability[index]);
        }
        canGetDeviceList = tempCandEevices;
        canGetDeviceProbability = tempProbabilityList;
    }

    /// <summary>
    /// 获得随机结果
    /// </summary>
    /// <returns></returns>
    public BasePropDetail[] GetDrawResults()
    {
        return devicePiecePropIds.Select(item => BasePropDetail.Create(item, 1)).ToArray();
    }

    protected override void OnAddCount(double count)
    {
        // Fractional counts are truncated: 2.7 re-narrows the candidates and adds two draws.
        int addCount = (int)count;
        if (addCount > 0)
        {
            InitCanGetList();
            var devices = canGetDeviceList;
            var probabilityList = canGetDeviceProbability;

            for (int i = 0; i < addCount; i++)
            {
                int randomIndex = RandomUtils.GetRandomIndexOfWeights(probabilityList.ToArray());
                devicePiecePropIds.Add(devices[randomIndex]);
            }
        }
        else if (addCount < 0)
        {
            // Negative counts drop the newest draws, stopping when none are left.
            for (int i = 0; i < -addCount && devicePiecePropIds.Count > 0; i++)
            {
                devicePiecePropIds.RemoveAt(devicePiecePropIds.Count - 1);
            }
        }
    }

    protected override void OnMultiplyCount(double times)
    {
        // Ignores times and draws or drops the gap between m_count and the pieces held: 6 against
        // 2 held draws 4 more.
        int addCount = (int)(m_count - devicePiecePropIds.Count);
        OnAddCount(addCount);
    }
}
