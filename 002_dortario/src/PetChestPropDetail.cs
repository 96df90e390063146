/*
 * Describes the contents of a pet chest prop. Rewards are built on the first GetRewardItem call
 * and kept in rewardItems: pets are rolled from the chest config once per prop count, and fixed
 * props come from the weekly-rank or the normal table, scaled by the count.
 */
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 幻兽宝箱的详情
/// </summary>
public class PetChestPropDetail : BasePropDetail
{
    /// <summary>
    /// Set once both reward parts are built, so later GetRewardItem calls return the same rolled
    /// result.
    /// </summary>
    private bool isInit = false;

    public List<BaseRewardItem> rewardItems = new List<BaseRewardItem>();
    /// <summary>
    /// 宝箱Id
    /// </summary>
    public int ChestID { get; private set; }

    protected override void OnCreate()
    {
        isInit = false;
        ChestID = GamePropCfgHelper.GetPropParams(PropID)[0];
    }

    private void Init()
    {
        if (isInit) return;

        InitPetRewardItems();
        InitPropRewardItems();
        isInit = true;
    }

    private void InitPetRewardItems()
    {
        Data_PetBoxDetail cfg = GamePropCfgHelper.GetPetBoxCfgByPropId(PropID);

        Dictionary<PetInfo, int> rewards = new Dictionary<PetInfo, int>();
        // Each chest unit rolls every config row once; a paying row adds petNum random pets of
        // that row's quality.
        for (int i = 0; i < PropCount; i++)
        {
            //根据宝箱表的百分比随机
            for (int j = 0; j < cfg.Probability.Length; j++)
            {
                int[] chanceList = new int[] { cfg.Probability[j], 100 - cfg.Probability[j] };

                int randomIndex = RandomUtils.GetRandomIndexOfWeights(chanceList);
                if (randomIndex == 0)
                {
                    int petNum = cfg.PetNums[j];
                    EquipQuality quality = cfg.Qualitys[j];

                    for (int k = 0; k < petNum; k++)
                    {
                        PetInfo newPet = PetCfgHelper.GetRandomPet(quality);
                        // Pets with a non-positive id are dropped; equal PetInfo keys are merged
                        // into one item with a count.
                        if (newPet.PetId > 0)
                        {
                            if (rewards.ContainsKey(newPet))
                            {
                                rewards[newPet]++;
                            }
                            else
                            {
                                rewards[newPet] = 1;
                            }
                        }
                    }
                }
            }
        }

        foreach (var reward in rewards)
        {
            rewardItems.Add(BaseRewardItem.CreateByPetInfo(reward.Key, reward.Value));
        }
    }

    private void InitPropRewardItems()
    {
        Data_PetBoxDetail cfg = GamePropCfgHelper.GetPetBoxCfgByPropId(PropID);

        BaseRewardItem[] propRewardItems = null;
        // The table is chosen by the weekly rank state at the first GetRewardItem call, not at
        // creation.
        if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.InProgress)
        {
            propRewardItems = BaseRewardItem.CreateByRewardIds(cfg.RewardIds_WeeklyRank, cfg.RewardNums_WeeklyRank);
        }
        else
        {
            propRewardItems = BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);
        }

        for (int i = 0; i < propRewardItems.Length; i++)
        {
            // Config amounts are per chest, so each item's count is multiplied by the chest count.
            propRewardItems[i].MultiplyCount(PropCount);
        }
        rewardItems.AddRange(propRewardItems);
    }

    public BaseRewardItem[] GetRewardItem()
    {
        Init();

        return rewardItems.ToArray();
    }
}
