/*
 * Builds and pays out idle battle income. A timer set to the AFK interval drives CheckAddReward,
 * which adds one tick of rewards to the stored income data and removes the timer once stored gear
 * material reaches a cap derived from the highest passed level. GetReward grants the store, clears
 * it and restarts the timer. Each tick grants the level config's fixed props and rolls blueprints
 * and random props by percent, with offline ticks scaled down. A diamond purchase rolls a batch of
 * ticks into two pending fields, which GetDiamondReward grants and clears before counting the
 * purchase.
 */
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 自动关卡离线收益
/// </summary>
public class BattleAFKIncomeCtrl : BaseCtrl
{
    /// <summary>
    /// Key under which the single income timer is registered, checked and removed; AddRewardTimer
    /// and CheckAddReward rely on it naming the same timer.
    /// </summary>
    private const string BattleAFKIncomeCtrlTimer = "BattleAFKIncomeCtrlTimer";

    /// <summary>
    /// 判断能否使用钻石
    /// </summary>
    /// <returns></returns>
    public bool CanUseDiamond()
    {
        // With a limit of 3, use counts 0, 1 and 2 pass. The count rises only in GetDiamondReward,
        // and CostDiamondCalcReward uses it as the index into the price table.
        return GameEntity.DataCtrl.BattleAFKIncome.GetUseDiamondCount()
            < BattleAFKIncomeCfgHelper.GetCostDiamondLimit();
    }

    /// <summary>
    /// 判断能否领取
    /// </summary>
    /// <returns></returns>
    public bool CanGetReward()
    {
        return GameEntity.DataCtrl.BattleAFKIncome.GetAllBlueprints().Count > 0
            || GameEntity.DataCtrl.BattleAFKIncome.GetAllProps().Count > 0;
    }

    /// <summary>
    /// 获取当前积累的收益是否已满
    /// </summary>
    /// <returns></returns>
    public bool IsFull()
    {
        // Only the stored gear material count is compared, so other props and blueprints never
        // make the store full. A capacity of 0 makes this true for any non-negative count.
        return GameEntity.DataCtrl.BattleAFKIncome.GetGearMaterial1Count() 
            >= GetMaxCapacity();
    }

    /// <summary>
    /// 获取收益最大存储量
    /// </summary>
    /// <returns></returns>
    public double GetMaxCapacity()
    {
        var (chapterId, levelId) = BattleCfgHelper.GetPassedHighestChapterAndLv();
        var cfg = BattleAFKIncomeCfgHelper.GetAFKIncomeCfg(chapterId, levelId);
        // With no config for the highest passed level, or no fixed props below, the capacity is 0.
        if (cfg == null) return 0;
        // Ticks that fit into the time limit plus the coach's extra minutes, by integer division:
        // a limit of 480, 120 extra and a 10-minute interval give 60 ticks.
        int lastTimes = (BattleAFKIncomeCfgHelper.GetAFKTimeLimit() + GameEntity.Coach.GetAddBattleIncomeMinutese()) / BattleAFKIncomeCfgHelper.GetAFKTime();
        if (cfg.PropNums.Length > 0)
        {
            // The cap is the tick count times the first fixed prop's per-tick amount: 60 ticks at
            // 5 give 300.
            return lastTimes * cfg.PropNums[0];
        }

        return 0;
    }

    /// <summary>
    /// 得到要展示的奖励内容
    /// </summary>
    /// <returns></returns>
    public (PrintInfoWithCount[], BaseRewardItem[]) GetShowReward()
    {
        // Reads the store without changing it; blueprints are grouped into counted entries, and
        // prop ids and amounts are paired by position.
        List<PrintInfo> prints = GameEntity.DataCtrl.BattleAFKIncome.GetAllBlueprints();
        MapField<int, double> props = GameEntity.DataCtrl.BattleAFKIncome.GetAllProps();

        List<PrintInfoWithCount> printInfoWithCounts = PrintInfoExtend.GetPrintInfoWithCountList(prints);

        int[] rewardIds = props.Keys.ToArray();
        double[] rewardNums = props.Values.ToArray();
        BaseRewardItem[] showItems = BaseRewardItem.CreateByRewardIds(rewardIds, rewardNums);

        return (
            printInfoWithCounts.ToArray(),
            showItems
            );
    }

    /// <summary>
    /// 领取道具
    /// </summary>
    public void GetReward()
    {
        //图纸
        List<PrintInfo> prints = GameEntity.DataCtrl.BattleAFKIncome.GetAllBlueprints();
        //道具
        MapField<int, double> props = GameEntity.DataCtrl.BattleAFKIncome.GetAllProps();

        //添加图纸
        GameEntity.Blueprint.AddBlueprints(prints);

        int[] addPropsIds = props.Keys.ToArray();
        double[] addPropsNums = props.Values.ToArray();
        //添加道具
        BaseRewardItem[] items = BaseRewardItem.CreateByRewardIds(addPropsIds, addPropsNums);
        foreach (var item in items)
        {
            item.RewardGet();
        }

        // The store is emptied only after its blueprints and props have been granted.
        GameEntity.DataCtrl.BattleAFKIncome.ResetRewardData();

        // CheckAddReward may have removed the timer when the store filled; restarting it here
        // resumes income after a claim.
        AddRewardTimer();
        //图标的显示
        GameEntity.EventCtrl.TriggerEvent("Event_AFKIncome_OnPropGet");
    }

    public void AddRewardTimer()
    {
        // Only one income timer may exist; calls while it runs do nothing and do not restart its
        // interval.
        if (GameEntity.TimerCtrl.ExistTimer(BattleAFKIncomeCtrlTimer))
            return;

        // The AFK time is in minutes: 10 gives 600 seconds.
        int seconds = BattleAFKIncomeCfgHelper.GetAFKTime() * 60;
        GameEntity.TimerCtrl
                .AddTimer(BattleAFKIncomeCtrlTimer, seconds, -1, CheckAddReward);
    }

    void CheckAddReward()
    {
        AddRewardByTimes(1);
        //图标的显示
        GameEntity.EventCtrl.TriggerEvent("Event_AFKIncome_OnAddTime");
        // Checked after the tick, so the tick that reaches capacity is kept and the timer is
        // removed until GetReward restarts it.
        if (IsFull())
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(BattleAFKIncomeCtrlTimer);
        }
    }

    public void CostDiamondCalcReward()
    {
        // Keeps the use count below the limit before it indexes costNum.
        if (!CanUseDiamond())
            return;

        int hasCostedDiamondCount = GameEntity.DataCtrl.BattleAFKIncome.GetUseDiamondCount();
        int[] costNum = BattleAFKIncomeCfgHelper.CostDiamindNums();
        // Without enough diamonds nothing is charged or rolled. The use count is not raised here,
        // so calls before GetDiamondReward pay the same tier price and add to the pending rewards.
        if (GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, costNum[hasCostedDiamondCount]))
        {
            GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, costNum[hasCostedDiamondCount]);
            //时间倍率tag4 补充的时长（分钟）
            int times = BattleAFKIncomeCfgHelper.GetCostDiamondTime() / BattleAFKIncomeCfgHelper.GetAFKTime();
            CostDiamondAddRewardByTimes(times);
        }
    }

    /// <summary>
    /// Rolls ticks without the fullness check or offline scaling, sums props per id across ticks,
    /// gathers blueprints into one list, and appends the result to the pending diamond fields
    /// rather than the stored income.
    /// </summary>
    private void CostDiamondAddRewardByTimes(int times)
    {
        List<PrintInfo> costDiamondListInfo = new List<PrintInfo>();
        Dictionary<int, double> costdiamondListItem = new Dictionary<int, double>();
        //根据关卡获取行数
        var (chapterId, levelId) = BattleCfgHelper.GetPassedHighestChapterAndLv();
        var cfg = BattleAFKIncomeCfgHelper.GetAFKIncomeCfg(chapterId, levelId);
        if (cfg == null) return;
        for (int i = 0; i < times; i++)
        {
            //计算图标
            List<BaseRewardItem> baseRewardItems = CalcFixedReward(cfg);
            costDiamondListInfo.AddRange(CalcBuleprintReward(cfg));
            //计算随机道具
            baseRewardItems.AddRange(CalcRandomProp(cfg));
            //合并计算
            foreach (var item in baseRewardItems)
            {
                // A prop at 5 per tick over 12 ticks becomes one entry of 60.
                if (costdiamondListItem.ContainsKey(item.AwardPropId))
                {
                    costdiamondListItem[item.AwardPropId] += item.AwardPropCount;
                }
                else
                {
                    costdiamondListItem.Add(item.AwardPropId, item.AwardPropCount);
                }
            }
            baseRewardItems.Clear();
        }

        // New blueprints are added to any earlier pending blueprints, as pending items below are
        // added on top, not replaced.
        this.costDiamondListInfo.AddRange(PrintInfoExtend.GetPrintInfoWithCountList(costDiamondListInfo));

        foreach (var item in costdiamondListItem)
        {
            // Ids already pending from an earlier purchase stay as separate items.
            this.costDiamondListItem.Add(BaseRewardItem.CreateByRewardId(item.Key, item.Value));
        }
    }

    //将累计的奖励道具
    List<PrintInfoWithCount> costDiamondListInfo = new List<PrintInfoWithCount>();
    /// <summary>
    /// Pending diamond rewards, filled by CostDiamondAddRewardByTimes and emptied by
    /// GetDiamondReward, held apart from the stored idle income.
    /// </summary>
    List<BaseRewardItem> costDiamondListItem = new List<BaseRewardItem>();
    public (PrintInfoWithCount[], BaseRewardItem[]) GetShowRewardInCostDimaond()
    {
        return (costDiamondListInfo.ToArray(), costDiamondListItem.ToArray());
    }

    /// <summary>
    /// Counts the diamond use only after granting and clearing, which moves the next purchase to
    /// the next price tier.
    /// </summary>
    public void GetDiamondReward()
    {
        //图纸
        GameEntity.Blueprint.AddBlueprints(costDiamondListInfo);
        //道具
        foreach (var item in costDiamondListItem)
        {
            item.RewardGet();
        }
        costDiamondListInfo.Clear();
        costDiamondListItem.Clear();
        GameEntity.DataCtrl.BattleAFKIncome.AddUseDiamondCount();

        //图标的显示
        GameEntity.EventCtrl.TriggerEvent("Event_AFKIncome_OnCostDiamondGet");

    }

    /// <summary>
    /// Each tick gets its index so offline rolls can be spaced; the event fires once, even if every
    /// tick was skipped as full.
    /// </summary>
    public void AddRewardByTimes(int times, bool isOffline = false)
    {
        //根据离线时间计算增加过次
        for (int i = 0; i < times; i++)
        {
            //每次计算一次
            AddRewardOnCountdown(i, isOffline);
        }

        //图标的显示
        GameEntity.EventCtrl.TriggerEvent("Event_AFKIncome_OnPropAdd");

    }

    /// <summary>
    /// Fullness is checked before adding, so the tick that crosses the cap still adds its full
    /// amount.
    /// </summary>
    void AddRewardOnCountdown(int index, bool isOffline = false)
    {
        if (IsFull())
        {
            return;
        }

        //根据关卡获取行数
        var (chapterId, levelId) = BattleCfgHelper.GetPassedHighestChapterAndLv();
        var cfg = BattleAFKIncomeCfgHelper.GetAFKIncomeCfg(chapterId, levelId);

        void AddBlueprintAndRandomProp()
        {
            //这段防止属性播放中 但是时间倍率已经刷新图纸会出现问题
            List<PrintInfo> printIofs = CalcBuleprintReward(cfg);
            for (int i = 0; i < printIofs.Count; i++)
            {
                GameEntity.DataCtrl.BattleAFKIncome.AddBlueprint(printIofs[i]);
            }

            List<BaseRewardItem> randomRewardItem = CalcRandomProp(cfg);
            for (int i = 0; i < randomRewardItem.Count; i++)
            {
                var item = randomRewardItem[i];
                GameEntity.DataCtrl.BattleAFKIncome.AddProp(item.AwardPropId, item.AwardPropCount);
            }
        }

        //计算图标
        List<BaseRewardItem> fixedRewardItem = CalcFixedReward(cfg);
        double value = 0.0;
        for (int i = 0; i < fixedRewardItem.Count; i++)
        {
            var item = fixedRewardItem[i];
            value = item.AwardPropCount; 
            // Offline amounts are scaled and rounded up: 7 at an attenuation of 0.5 gives 4.
            value = isOffline ? Math.Ceiling(value * BattleAFKIncomeCfgHelper.GetOfflineAttenuation()) : value;
            GameEntity.DataCtrl.BattleAFKIncome.AddProp(item.AwardPropId, value);
        }

        if (!isOffline)
        {
            AddBlueprintAndRandomProp();
            return;
        }

        // Index 0 always qualifies, so with an interval of 3 over 7 offline ticks, ticks 0, 3 and
        // 6 roll, while fixed props were added on all 7.
        if (index % BattleAFKIncomeCfgHelper.GetOfflineBuleprintInterval() == 0)
        {
            AddBlueprintAndRandomProp();
        }
    }

    /// <summary>
    /// 计算固定道具
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public List<BaseRewardItem> CalcFixedReward(Data_AFK_BattleIncome cfg)
    {
        int[] addPropsIds = cfg.PropIds;
        double[] addPropsNums = cfg.PropNums;
        //添加道具
        return BaseRewardItem.CreateByRewardIds(addPropsIds, addPropsNums).ToList();
    }

    /// <summary>
    /// Position of the paying weight in each two-entry weight array below.
    /// </summary>
    const int rewardIndex = 0;
    const int notRewardIndex = 1;
    /// <summary>
    /// 计算图纸奖励
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public List<PrintInfo> CalcBuleprintReward(Data_AFK_BattleIncome cfg)
    {
        List<PrintInfo> prints = new List<PrintInfo>();
        //道具和图纸都是这个
        for (int i = 0; i < cfg.BlueprintProbability.Length; i++)
        {
            // Weights are the row's percent and its remainder, e.g. 30 against 70; index 0 means
            // the row pays.
            int[] chanceList = new int[] { cfg.BlueprintProbability[i], 100 - cfg.BlueprintProbability[i] };
            var randomIndex = RandomUtils.GetRandomIndexOfWeights(chanceList);
            if (randomIndex == rewardIndex)
            {
                double num = cfg.BlueprintNums[i];
                EquipQuality quality = cfg.Qualitys[i];

                // The count is a double and the loop runs while j is below it, so 2.5 gives three
                // blueprints.
                for (int j = 0; j < num; j++)
                {
                    // Normal1 uses GetRandomRandomPrint, every other quality GetRandomDirPrint.
                    if (quality != EquipQuality.Normal1)
                    {
                        prints.Add(BlueprintCfgHelper.GetRandomDirPrint(quality));
                    }
                    else
                    {
                        prints.Add(BlueprintCfgHelper.GetRandomRandomPrint(quality));
                    }
                }
            }
        }
        return prints;
    }

    /// <summary>
    /// 计算随机道具
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public List<BaseRewardItem> CalcRandomProp(Data_AFK_BattleIncome cfg)
    {
        List<BaseRewardItem> items = new List<BaseRewardItem>();
        // Same per-row roll as blueprints; rows with the same id stay separate items.
        for (int i = 0; i < cfg.PropsProbability.Length; i++)
        {
            int[] chanceList = new int[] { cfg.PropsProbability[i], 100 - cfg.PropsProbability[i] };
            var randomIndex = RandomUtils.GetRandomIndexOfWeights(chanceList);
            if (randomIndex == rewardIndex)
            {
                double num = cfg.RandomPropNums[i];
                items.Add(BaseRewardItem.CreateByRewardId(cfg.RandomPropIds[i], num));
            }
        }
        return items;
    }
}
