/*
 * Rolls manager piece rewards when the prop is created. Epic managers from the prop's first
 * parameter list are always candidates, while non-epic ones are cut to the prefix whose devices
 * are unlocked in the current scene and placed in front; the candidates are then narrowed to six
 * random unique ones. When an epic candidate remains, each draw first picks the non-epic or epic
 * group by the third parameter's two weights, then a manager by weight. Count changes draw more or
 * drop the newest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 生成的随机管理器碎片的随机道具
/// </summary>
public class RandomManagerPieceDetail : BasePropDetail
{
    //可获取的管理器列表和掉落概率
    private List<int> canGetMangerList = new List<int>();
    /// <summary>
    /// Weights at the same positions as canGetMangerList; both lists are filled and replaced
    /// together.
    /// </summary>
    private List<int> canGetManagerProbability = new List<int>();
    private List<int> managerPiecePropIds = new List<int>();

    /// <summary>
    /// Read-only view of the drawn ids, which grows and shrinks with OnAddCount.
    /// </summary>
    public IReadOnlyList<int> ManagerPiecePropIds => managerPiecePropIds;

    protected override void OnCreate()
    {
        InitCanGetManagerId();
        InitManager();
    }

    private void InitManager()
    {
        InitCanGetList();

        CalcReward((int)m_count);
    }

    private void CalcReward(int count)
    {
        var managers = canGetMangerList;
        var probabilityList = canGetManagerProbability;

        // Checked on the narrowed list, so if the six-pick drops every epic manager, draws fall
        // back to plain weighted drawing.
        var hasEpicManager = HasEpicManager();

        if (hasEpicManager)//如果有史诗
        {
            // 1) 先把列表一分为二：非史诗 vs 史诗
            var normalManagers = new List<int>();
            var normalProbability = new List<int>();
            var epicManagers = new List<int>();
            var epicProbability = new List<int>();

            for (int i = 0; i < managers.Count; i++)
            {
                int mgrId = managers[i];
                if (ManagerCfgHelper.GetMgrQuality(mgrId) != Dortario.PB.EquipQuality.Epic1)
                {
                    normalManagers.Add(mgrId);
                    normalProbability.Add(probabilityList[i]);
                }
                else
                {
                    epicManagers.Add(mgrId);
                    epicProbability.Add(probabilityList[i]);
                }
            }
            var rewardParams = GamePropCfgHelper.GetPropParams3(m_propID);
            // 2) 按配置的概率随机
            for (int i = 0; i < count; i++)
            {
                // 2.1) 决定这一次要走哪条列表
                int roll = UnityEngine.Random.Range(1, rewardParams[0] + rewardParams[1] + 1);
                if (roll <= rewardParams[0])
                {
                    // 非史诗
                    int idx = RandomUtils.GetRandomIndexOfWeights(normalProbability.ToArray());
                    managerPiecePropIds.Add(normalManagers[idx]);
                }
                else
                {
                    // 史诗
                    int idx = RandomUtils.GetRandomIndexOfWeights(epicProbability.ToArray());
                    managerPiecePropIds.Add(epicManagers[idx]);
                }
            }
        }
        else
        {
            // 原有逻辑：纯按权重抽
            for (int i = 0; i < count; i++)
            {
                // Without epic candidates, draws use the weights over the whole narrowed list.
                int randomIndex = RandomUtils.GetRandomIndexOfWeights(probabilityList.ToArray());
                managerPiecePropIds.Add(managers[randomIndex]);
            }
        }
    }

    /// <summary>
    /// True when any current candidate has Epic1 quality.
    /// </summary>
    bool HasEpicManager()
    {
        for (int i = 0; i < canGetMangerList.Count; i++)
        {
            if (ManagerCfgHelper.GetMgrQuality(canGetMangerList[i]) == Dortario.PB.EquipQuality.Epic1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 可以随机获得的管理器
    /// </summary>
    private void InitCanGetManagerId()
    {
        int[] managerIds = GamePropCfgHelper.GetPropParams(m_propID);
        int[] managerIdProbability = GamePropCfgHelper.GetPropParams2(m_propID);
        int currentScene = GameEntity.DataCtrl.TerrainData.CurrentScene;

        int lastUnlockedIndex = 0;
        int unlockedCount = 0;

        var onyyEpic = new List<int>();
        var onyyEpicProbability = new List<int>();

        // Epic managers go straight into the candidates; all others are collected in onyyEpic with
        // their weights for the unlock check.
        for (int i = 0; i < managerIds.Length; i++)
        {
            var quality = ManagerCfgHelper.GetMgrQuality(managerIds[i]);
            if (quality == Dortario.PB.EquipQuality.Epic1)
            {
                canGetMangerList.Add(managerIds[i]);
                canGetManagerProbability.Add(managerIdProbability[i]);
            }
            else
            {
                onyyEpic.Add(managerIds[i]);
                onyyEpicProbability.Add(managerIdProbability[i]);
            }
        }

        unlockedCount = 0;
        for (int i = 0; i < onyyEpic.Count; i++)
        {
            // The walk stops at the first non-epic manager whose device is locked in the current
            // scene.
            if (!GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(currentScene, ManagerCfgHelper.GetDeviceId(onyyEpic[i])))
            {
                lastUnlockedIndex = i;
                break;
            }
            unlockedCount++;
        }

        // Non-epic [N1, N2, N3] with N3 locked and epic [E1] give candidates [N1, N2, E1]; with
        // all unlocked every non-epic manager is kept, and an empty non-epic list gives -1 and
        // inserts none.
        if (unlockedCount >= onyyEpic.Count)
        {
            lastUnlockedIndex = onyyEpic.Count - 1;
        }
        else
        {
            // A stop index above 0 steps back to the last unlocked manager; a stop at 0 keeps
            // manager 0.
            if (lastUnlockedIndex <= managerIds.Length - 1 && lastUnlockedIndex > 0)
                lastUnlockedIndex--;

            lastUnlockedIndex = (lastUnlockedIndex >= onyyEpic.Count - 1) ? onyyEpic.Count - 1 : lastUnlockedIndex;
        }

        // 可以添加的
        for (var i = 0; i <= lastUnlockedIndex; i++)
        {
            // Non-epic entries are put in front of the epic ones, each with the weight configured
            // for that manager.
            canGetMangerList.Insert(i, onyyEpic[i]);
            canGetManagerProbability.Insert(i, onyyEpicProbability[i]);
        }
    }

    /// <summary>
    /// 初始化列表
    /// 抽取6个 不能重复
    /// </summary>
    private void InitCanGetList()
    {
        // Picks up to six unique positions and keeps only those entries with their weights; each
        // positive count change narrows again from the current lists.
        var randomItem = GameEntity.SlotMachine.GetRandomUniqueElements(canGetMangerList, 6);

        List<int> tempCanGetList = new List<int>();
        List<int> tempProbabilityList = new List<int>();
        for (int i = 0; i < randomItem.Count; i++)
        {
            int index = randomItem[i];
            tempCanGetList.Add(canGetMangerList[index]);
            tempProbabilityList.Add(canGetManagerProbability[index]);
        }
        canGetMangerList = tempCanGetList;
        canGetManagerProbability = tempProbabilityList;
    }

    /// <summary>
    /// 获得随机结果
    /// </summary>
    /// <returns></returns>
    public BasePropDetail[] GetDrawResults()
    {
        return managerPiecePropIds.Select(item => BasePropDetail.Create(item, 1)).ToArray();
    }

    protected override void OnAddCount(double count)
    {
        // Fractional counts truncate; positive ones re-narrow and draw that many, negative ones
        // drop the newest draws until none are left.
        int addCount = (int)count;
        if (addCount > 0)
        {
            InitCanGetList();
            CalcReward(addCount);
        }
        else if (addCount < 0)
        {
            for (int i = 0; i < -addCount && managerPiecePropIds.Count > 0; i++)
            {
                managerPiecePropIds.RemoveAt(managerPiecePropIds.Count - 1);
            }
        }
    }

    protected override void OnMultiplyCount(double times)
    {
        // Ignores times and draws or drops the gap between m_count and the pieces held.
        int addCount = (int)(m_count - managerPiecePropIds.Count);
        OnAddCount(addCount);
    }
}
