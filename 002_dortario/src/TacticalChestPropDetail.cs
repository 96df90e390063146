/*
 * Describes the contents of a rune chest prop. On the first GetRewardItem call it rolls runes from
 * the chest config once per prop count, adds fixed props from the weekly-rank or the normal table
 * scaled by the count, and keeps the list for later calls.
 */
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 符文Chest的详情
/// </summary>
public class TacticalChestPropDetail : BasePropDetail
{
    /// <summary>
    /// Guards the one-time build, so later calls return the same rolled rewards.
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

        InitTacRewardItems();
        InitPropRewardItems();
        isInit = true;
    }

    private void InitTacRewardItems()
    {
        Data_RuneBoxDetail cfg = GamePropCfgHelper.GetRuneBoxCfgByPropId(PropID);

        Dictionary<TacticalInfo, int> rewards = new Dictionary<TacticalInfo, int>();
        // Every chest unit rolls each config row by its percent; a paying row adds runeNum random
        // runes of that row's quality, merged by equal TacticalInfo keys.
        for (int i = 0; i < PropCount; i++)
        {
            //根据宝箱表的百分比随机
            for (int j = 0; j < cfg.Probability.Length; j++)
            {
                int[] chanceList = new int[] { cfg.Probability[j], 100 - cfg.Probability[j] };

                int randomIndex = RandomUtils.GetRandomIndexOfWeights(chanceList);
                if (randomIndex == 0)
                {
                    int runeNum = cfg.RuneNums[j];
                    EquipQuality quality = cfg.Qualitys[j];

                    for (int k = 0; k < runeNum; k++)
                    {
                        TacticalInfo info = TacticalCfgHelper.GetRandomTactical(quality);
                        if (rewards.ContainsKey(info))
                        {
                            rewards[info]++;
                        }
                        else
                        {
                            rewards[info] = 1;
                        }
                    }
                }
            }
        }

        foreach (var reward in rewards)
        {
            rewardItems.Add(BaseRewardItem.CreateByTacticalInfo(reward.Key, reward.Value));
        }
    }

    private void InitPropRewardItems()
    {
        Data_RuneBoxDetail cfg = GamePropCfgHelper.GetRuneBoxCfgByPropId(PropID);

        BaseRewardItem[] propRewardItems = null;
        // The table is picked by the weekly rank state at the first GetRewardItem call.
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
            // Config amounts are per chest, so each is multiplied by the chest count.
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
