/*
 * Runs a time-limited New Year activity: it works out the activity state from server timestamps,
 * advances that state with a repeating timer, and serves the lottery, gift pack, pass and task
 * features. All saved progress is read and written through dataService, which InitCtrl assigns.
 * InitCtrl must therefore run before any other member, including the State setter. Moving into
 * None or Close banks unclaimed pass and lottery rewards, then wipes per-event progress.
 * GetActivityEndReward later pays out that bank. Most mutations raise a GameEventDefines event so
 * listeners can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;


public class NewYearCtrl : BaseCtrl
{
    /// <summary>
    /// The one key under which OnActivityStateChange removes and re-adds its timer, so each state
    /// change replaces the previous countdown.
    /// </summary>
    private const string NewYearActivityTimerKey = "NewYearActivityTimerKey";
    /// <summary>
    /// Null when the activity has no time info; the three timestamp properties below then read 0.
    /// </summary>
    private ActivityCommonTimeInfo activityInfo;
    private NewYearDataService dataService;
    
    public bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.NewYear);
    /// <summary>
    /// Start of play. Open lasts until EndTimestamp (KeepAt), CloseAndShow lasts until
    /// CloseTimestamp (ShowEndAt), and Close follows.
    /// </summary>
    public long StartTimestamp => activityInfo?.StartTime ?? 0;
    public long EndTimestamp => activityInfo?.KeepAt ?? 0;
    public long CloseTimestamp => activityInfo?.ShowEndAt ?? 0;
    /// <summary>
    /// Counts distinct banked reward ids, not the total of their amounts.
    /// </summary>
    public bool HaveRewardCanGet => dataService.ActivityEndRewardCount > 0;


    private NewYearState activityState;

    public NewYearState State
    {
        get => activityState;
        // Assigning the current value does nothing, so side effects run once per real change.
        // OnActivityStateChange runs before the event fires, so listeners already see the new
        // timer and any wiped data.
        private set
        {
            if (activityState == value)
                return;
            activityState = value;
            OnActivityStateChange();
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_ActivityStateChange);
        }
    }

    public override void InitCtrl()
    {
        // Must come first: the State assignments in InitActivityInfoAndState can reach
        // UpdateActivityEndReward and ClearData, which both use dataService.
        dataService = GameEntity.DataCtrl.NewYear;

        InitActivityInfoAndState();
        InitStatisticTaskData();
        // A level of 0 means the pass level was never set. Pass levels start at 1, as
        // ClearPassData also sets.
        if(dataService.CurrentLevel == 0)
        {
            dataService.CurrentLevel = 1;
        }
    }

    /// <summary>
    /// Checks boundaries from latest to earliest, so the first match wins. For example, with start
    /// 100, KeepAt 200, ShowEndAt 300 and now 250: 250 &lt; 300, 250 &gt;= 200, so the state is
    /// CloseAndShow. At exactly 200 the result is also CloseAndShow, because these checks use
    /// &gt;=.
    /// </summary>
    private void InitActivityInfoAndState()
    {
        activityInfo = GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.NewYear);
        if (this.activityInfo == null)
        {
            // With no info, OnActivityStateChange may still bank and wipe data, but it arms no
            // timer.
            State = NewYearState.None;
            return;
        }

        var currentTs = GameEntity.DateTimeServer.TimeStamp;
        if (currentTs >= CloseTimestamp)
        {
            State = NewYearState.Close;
            return;
        }

        if (currentTs >= EndTimestamp)
        {
            State = NewYearState.CloseAndShow;
            return;
        }

        if (currentTs >= StartTimestamp)
        {
            State = NewYearState.Open;
            return;
        }

        // This point is only reached before the start time. The None state set here can already
        // clear data through OnActivityStateChange; the two calls below repeat that
        // unconditionally, and OnActivityStateChange then arms the timer that opens the event.
        State = NewYearState.None;
        UpdateActivityEndReward();
        ClearData();
        OnActivityStateChange();
    }

    /// <summary>
    /// Arms a once-per-tick timer that moves None to Open, Open to CloseAndShow, and CloseAndShow to
    /// Close. Close arms nothing, and None arms only when activity info exists. Both settle rewards
    /// and wipe data, but only once the activity list has loaded.
    /// </summary>
    private void OnActivityStateChange()
    {
        var targetTime = 0L;
        var nextState = NewYearState.None;
        switch (this.State)
        {
            case NewYearState.Open:
                // Open waits for KeepAt and then moves to CloseAndShow.
                targetTime = activityInfo.KeepAt;
                nextState = NewYearState.CloseAndShow;
                break;
            case NewYearState.CloseAndShow:
                targetTime = activityInfo.ShowEndAt;
                nextState = NewYearState.Close;
                break;
            case NewYearState.Close:
            case NewYearState.None:
                if (GameEntity.Activity.IsActivityInfoGetSuccess)
                {
                    GameEntity.UICtrl.CloseWindow<UINewYearWindow>();
                    // Must run before ClearData, since it reads the level, exp, draw count and
                    // claimed sets that ClearData resets.
                    UpdateActivityEndReward();
                    ClearData();
                }

                if (State == NewYearState.None && activityInfo != null)
                {
                    targetTime = activityInfo.StartTime;
                    nextState = NewYearState.Open;
                    break;
                }

                // Close, and None without info, leave the method here without arming a timer. When
                // Close comes from the timer, that timer has already removed itself.
                return;
            default:
                Debug.LogError($"新年活动不存在状态：{State}");
                break;
        }

        // Drops any countdown left from an earlier state before the new one is added under the
        // same key.
        GameEntity.TimerCtrl.RemoveTimerByKey(NewYearActivityTimerKey, false);
        // The lambda captures targetTime and nextState, so each timer remembers the transition it
        // was armed for.
        GameEntity.TimerCtrl.AddTimer(NewYearActivityTimerKey, 1, -1, () =>
        {
            // Uses a strict >, unlike the >= used at init. With KeepAt 200, a tick at 200 only
            // raises the countdown event, and a tick at 201 switches state. The State assignment
            // re-enters OnActivityStateChange and arms the next timer, chaining
            // None→Open→CloseAndShow→Close.
            if (GameEntity.DateTimeServer.TimeStamp > targetTime)
            {
                // Removed before State changes, because that assignment adds a new timer under
                // this same key. Removing afterwards would delete the new one.
                GameEntity.TimerCtrl.RemoveTimerByKey(NewYearActivityTimerKey, false);
                State = nextState;
            }
            else
            {
                // Fires every tick until the target passes, which lets countdown displays update.
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_CountdownChange);
            }
        }, destroyOnSceneChange: false);
    }

    /// <summary>
    /// This only acts in the None and Close states. It rebuilds the banked end-of-event rewards
    /// from unclaimed pass levels and lottery milestones. The old bank is cleared first, then
    /// counts for the same reward id are summed. For example, two entries of id 5 with counts 3 and
    /// 2 store 5 → 5. A bank that is left while nothing was earned since the last wipe stays as it
    /// is, since the wiped pass would only give its first level again.
    /// </summary>
    private void UpdateActivityEndReward()
    {
        switch (State)
        {
            case NewYearState.None:
            case NewYearState.Close:
                if (dataService.ActivityEndRewardCount > 0 && dataService.AllExp == 0 && dataService.TotalDrawTimes == 0 && !dataService.IsVip)
                    break;
                var finishPassRewardItems = GetFinishPassRewardItem();
                var unreceivedLotteryTotalRewardItems = GetAllUnreceivedLotteryTotalRewardItem();
                List<BaseRewardItem> allRewardItems = new List<BaseRewardItem>();
                if(finishPassRewardItems != null)
                {
                    allRewardItems.AddRange(finishPassRewardItems);
                }

                if (unreceivedLotteryTotalRewardItems != null)
                {
                    allRewardItems.AddRange(unreceivedLotteryTotalRewardItems);
                }

                // Clearing before summing makes the bank a fresh total rather than adding onto
                // what was banked before.
                dataService.ClearActivityEndRewardData();
                foreach (var item in allRewardItems)
                {
                    // Count is cast to int, so a fractional amount is truncated.
                    dataService.SetActivityEndReward(item.RewardId, dataService.GetActivityEndRewardCount(item.RewardId) + (int)item.Count);
                }

                break;
        }
    }

    /// <summary>
    /// Turns each banked id into a reward item, with pets set to the current highest pet level. It
    /// opens the common reward window with the items, grants each with RewardGet(false), and then
    /// empties the bank so it cannot pay twice. An empty bank still opens the window, with no
    /// items.
    /// </summary>
    public void GetActivityEndReward()
    {
        var rewardItemList = new List<BaseRewardItem>();
        var rewards = dataService.GetAllActivityEndRewardId();
        foreach(var id in rewards)
        {
            var count = dataService.GetActivityEndRewardCount(id);
            var item = BaseRewardItem.CreateByRewardId(id, count);
            if(item is PetRewardItem petItem)
            {
                petItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }
            rewardItemList.Add(item);
        }

        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
        {
            win.InitView(rewardItemList.ToArray());
        });

        foreach (BaseRewardItem item in rewardItemList)
        {
            item.RewardGet(false);
        }

        dataService.ClearActivityEndRewardData();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_AcitivityEndRewardGet);
    }

    /// <summary>
    /// Wipes pass, task, lottery and pack progress, unregisters the statistic tasks and zeroes the
    /// ingot prop. It does not re-register tasks; only InitCtrl and ResetPassTaskData do that.
    /// </summary>
    private void ClearData()
    {
        dataService.ClearData();
        ClearStatisticTaskData();
        
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.NewYearIngot, 0, true);
    }

    #region 抽奖相关
    /// <summary>
    /// 获取抽奖总次数
    /// </summary>
    public int GetTotalDrawTimes()
    {
        return dataService.TotalDrawTimes;
    }
    
    /// <summary>
    /// 添加抽奖总次数
    /// </summary>
    public void AddTotalDrawTimes(int drawTimes)
    {
        // Zero or negative additions are logged and ignored, and no event fires.
        if(drawTimes <= 0)
        {
            Debug.LogError($"感恩节活动抽奖次数添加错误，添加的次数为{drawTimes}，应大于0");
            return;
        }

        // No upper bound is applied to the draw total.
        dataService.TotalDrawTimes += drawTimes;
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_LotteryDrawCountChanged);
    }
    
    /// <summary>
    /// 是否已经领取过抽奖总次数奖励
    /// </summary>
    public bool HasReceivedTotalReward(int rewardId)
    {
        return dataService.HasReceivedTotalReward(rewardId);
    }
    
    /// <summary>
    /// 添加已领取的抽奖总次数奖励
    /// </summary>
    public void AddReceivedTotalRewardId(int rewardId)
    {
        // Does not check that the milestone was reached, so callers must do so.
        dataService.AddReceivedTotalRewardId(rewardId);
    }
    
    /// <summary>
    /// 随机获取一个抽奖物品
    /// </summary>
    public Data_NewYearLotteryItem GetRandomLotteryItemConfig()
    {
        // The chosen weight index is shifted by one to form the config id, so index 0 maps to id
        // 1. For weights [5,3,2], an index of 1 yields id 2.
        var configId = RandomUtils.GetRandomIndexOfWeights(NewYearConfigHelper.GetAllLotteryWeight().ToArray()) + 1;
        return NewYearConfigHelper.GetLotteryConfigById(configId);
    }

    /// <summary>
    /// 是否显示抽奖红点
    /// </summary>
    public bool IsShowLotteryRedDot()
    {
        // The dot shows while any milestone is reached but unclaimed. The milestones here come
        // from NewYearConfigHelper.
        return NewYearConfigHelper.GetAllLotteryTotalConfigId().Any(
            id => dataService.TotalDrawTimes >= NewYearConfigHelper.GetLotteryTotalConfigById(id).TotalCount && !dataService.HasReceivedTotalReward(id));
    }
    
    /// <summary>
    /// 获取第一个未完成领取的奖励配置
    /// </summary>
    public Data_NewYearLotteryTotalItem GetFirstUnreceivedLotteryTotalItemConfig()
    {
        // Returns the first milestone, in config order, that is either still unreached or reached
        // but unclaimed. With milestones 10 and 20, 15 draws and 10 claimed, the result is the 20
        // config. It returns null once every milestone is claimed.
        var result = NewYearConfigHelper.GetAllLotteryTotalConfigId().Select(id =>
                (configId: id, config: NewYearConfigHelper.GetLotteryTotalConfigById(id)))
            .Where(a => dataService.TotalDrawTimes < a.config.TotalCount || !dataService.HasReceivedTotalReward(a.configId))
            .Select(a => a.config).FirstOrDefault();
        return result;
    }

    /// <summary>
    /// Gathers reward ids and amounts for milestones that are reached but unclaimed, in two
    /// parallel lists. It returns null when none qualify, and UpdateActivityEndReward checks for
    /// that null.
    /// </summary>
    public BaseRewardItem[] GetAllUnreceivedLotteryTotalRewardItem()
    {
        List<int> rewardIds = new();
        List<double> rewardCounts = new();
        foreach (var id in NewYearConfigHelper.GetAllLotteryTotalConfigId())
        {
            var config = NewYearConfigHelper.GetLotteryTotalConfigById(id);
            if (dataService.TotalDrawTimes >= config.TotalCount && !dataService.HasReceivedTotalReward(id))
            {
                rewardIds.Add(config.RewardId);
                rewardCounts.Add(config.RewardNumber);
            }
        }

        // Both lists grow together, so either count alone would decide this.
        if (rewardIds.Count <= 0 || rewardCounts.Count <= 0)
            return null;
        return BaseRewardItem.CreateByRewardIds(rewardIds, rewardCounts);
    }
    #endregion


    #region 礼包相关
    /// <summary>
    /// 获取礼包购买次数
    /// </summary>
    public int GetPackBuyCount(int packId)
    {
        return dataService.GetPackBuyCount(packId);
    }
    
    /// <summary>
    /// A zero or negative addCount is logged and ignored.
    /// </summary>
    public void AddPackBuyCount(int packId, int addCount = 1)
    {
        if (addCount <= 0)
        {
            Debug.LogError($"圣诞节活动礼包购买次数添加错误，添加的次数为{addCount}，应大于0");
            return;
        }
        dataService.SetPackBuyCount(packId, GetPackBuyCount(packId) + addCount);
    }
    
    /// <summary>
    /// 是否可以购买某个礼包
    /// </summary>
    public bool CanBuyPack(StoreProductEnum payTag)
    {
        // A pay tag with no pack config is logged and reported as not buyable.
        var config = NewYearConfigHelper.GetPackConfigByPayTag(payTag);
        if (config == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return false;
        }

        var buyCount = dataService.GetPackBuyCount(config.Id);
        var limitNum = config.LimitNum;

        // Buyable only while purchases stay below LimitNum, so a limit of 0 never allows a
        // purchase.
        return buyCount < limitNum;
    }
    
    /// <summary>
    /// 是否显示礼包红点
    /// </summary>
    public bool IsShowPackRedDot()
    {
        // The dot shows while either the free pack or the ad pack still has purchases left.
        bool showRedDot = CanBuyPack(StoreProductEnum.ws_newyear_freepack_1);
        bool showADRedDot = CanBuyPack(StoreProductEnum.ws_newyear_adpack_1);
        return showRedDot || showADRedDot;
    }

    /// <summary>
    /// Sets the free and ad pack counts back to 0, so both are buyable again up to their limits.
    /// Other packs keep their counts.
    /// </summary>
    public void ResetFreeAndADPackBuyCount()
    {
        int freeId = NewYearConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_newyear_freepack_1).Id;
        int adId = NewYearConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_newyear_adpack_1).Id;
        dataService.SetPackBuyCount(freeId, 0);
        dataService.SetPackBuyCount(adId, 0);
    }
    
    /// <summary>
    /// 购买礼包
    /// </summary>
    public void BuyPack(StoreProductEnum payTag)
    {
        var config = NewYearConfigHelper.GetPackConfigByPayTag(payTag);
        if (config == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return;
        }
        
        // LimitNum is not consulted here; CanBuyPack is the check for that.
        var rewardItemList = BaseRewardItem.CreateByRewardIds(config.RewardIds, config.RewardNums);

        GameEntity.Store.PopCommonConfirmWindow(false, payTag, rewardItemList.ToList());
        // The purchase count always rises by exactly one, and the pay tag's name travels with the
        // success event.
        dataService.SetPackBuyCount(config.Id, dataService.GetPackBuyCount(config.Id) + 1);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.NewYear_BuyPackSuccess, payTag.ToString()));
    }

    #endregion

    #region 通行证相关

    /// <summary>
    /// 是否购买Vip
    /// </summary>
    public bool IsVip()
    {
        return dataService.IsVip;
    }

    /// <summary>
    /// 设置是否购买Vip
    /// </summary>
    public void SetVip(bool isVip)
    {
        dataService.IsVip = isVip;
    }
    
    /// <summary>
    /// 获取通行证当前等级
    /// </summary>
    public int GetCurrentLevel()
    {
        return dataService.CurrentLevel;
    }
    
    /// <summary>
    /// 获取通行证累计经验
    /// </summary>
    public int GetAllExp()
    {
        return dataService.AllExp;
    }

    /// <summary>
    /// 增加当前等级
    /// </summary>
    /// <param name="addLevel">增加的等级</param>
    public void AddCurrentLevel(int addLevel)
    {
        if (addLevel <= 0)
        {
            Debug.LogError($"感恩节活动通行证等级添加错误，添加的等级为{addLevel}，应大于0");
            return;
        }
        // The result is clamped to 1..max pass level. For example, level 9 plus 3 with a max of 10
        // gives 10.
        dataService.CurrentLevel = Mathf.Clamp(dataService.CurrentLevel + addLevel, 1,
            NewYearConfigHelper.GetPassMaxLevel());
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_PassLevelChange);
    }
    
    /// <summary>
    /// 增加通行证经验（添加经验后检查是否有等级变化）
    /// </summary>
    public void AddAllExp(int addExp)
    {
        if (addExp <= 0)
        {
            Debug.LogError($"感恩节活动通行证经验添加错误，添加的经验为{addExp}，应大于0");
            return;
        }
        // Exp is clamped to 0..max pass exp. The level check that follows works from the stored
        // total, not from addExp.
        dataService.AllExp = Mathf.Clamp(dataService.AllExp + addExp,  0, NewYearConfigHelper.GetPassMaxExp());
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_PassExpChange);
        CheckPassLevelChange();
    }

    /// <summary>
    /// 是否已经领取过普通奖励
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool HasReceivedCommonReward(int rewardId)
    {
        return dataService.HasReceivedCommonReward(rewardId);
    }

    /// <summary>
    /// 增加已领取的普通奖励
    /// </summary>
    public void AddReceivedCommonRewardId(int rewardId)
    {
        dataService.AddReceivedCommonRewardId(rewardId);
    }

    /// <summary>
    /// 是否已经领取过Vip奖励
    /// </summary>
    public bool HasReceivedVipReward(int rewardId)
    {
        return dataService.HasReceivedVipReward(rewardId);
    }

    /// <summary>
    /// 增加已领取的Vip奖励
    /// </summary>
    public void AddReceivedVipRewardId(int rewardId)
    {
        dataService.AddReceivedVipRewardId(rewardId);
    }

    /// <summary>
    /// 检查通行证等级变化
    /// </summary>
    private void CheckPassLevelChange()
    {
        var curLv = dataService.CurrentLevel;
        if(curLv == NewYearConfigHelper.GetPassMaxLevel())
        {
            return;
        }
        
        var curExp = dataService.AllExp;
        // Keeps the start index at 0 when the level is 1 or below.
        var index = (curLv - 1) > 0 ? curLv - 1 : 0;
        var passIds = NewYearConfigHelper.GetAllPassConfigId();

        var addLv = 0;
        for(int i = index; i < passIds.Count; i++)
        {
            if(curExp < NewYearConfigHelper.GetPassConfigById(passIds[i]).LevelNeed)
            {
                break;
            }
            addLv++;
        }

        if (addLv <= 0)
            return;
        AddCurrentLevel(addLv);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_PassLevelChange);
    }

    /// <summary>
    /// 获取通行证普通奖励
    /// </summary>
    public void GetPassNormalReward(int level, Vector3 startPos)
    {
        // Does nothing when the level is not reached or the reward was already claimed. The level
        // doubles as the config id and as the claim key.
        if (dataService.CurrentLevel < level || dataService.HasReceivedCommonReward(level))
            return;
        var passConfig = NewYearConfigHelper.GetPassConfigById(level);
        var rewardItem = BaseRewardItem.CreateByRewardId(passConfig.NormalReward, passConfig.NormalRewardNums);
        // The reward is granted before the claim is recorded.
        rewardItem.RewardGet(true, 1, startPos);
        
        AddReceivedCommonRewardId(level);
        
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_GetPassReward);
    }
    
    /// <summary>
    /// 获取通行证付费奖励
    /// </summary>
    public void GetPassVipReward(int level, Vector3 startPos)
    {
        if (dataService.CurrentLevel < level || dataService.HasReceivedVipReward(level))
            return;
        var passConfig = NewYearConfigHelper.GetPassConfigById(level);
        var rewardItem = BaseRewardItem.CreateByRewardId(passConfig.VIPReward, passConfig.VIPRewardNums);
        if(rewardItem is PetRewardItem petItem)
        {
            petItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
        }
        
        // Tracked for every VIP reward, whatever its type.
        GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.newyearpass, rewardItem);

        // Role-piece props, tactical equipment and pets each open their own window and are granted
        // with RewardGet(false). Every other type is granted with RewardGet(true, 1, startPos).
        if(rewardItem.RewardType == RewardTypeEnum.GameProps && GamePropCfgHelper.GetPropType(rewardItem.PropId) == GamePropsTypeEnum.RolePiece)
        {
            //展示披风奖励类型
            GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) =>
            {
                win.InitView(GamePropCfgHelper.GetPropParams(rewardItem.PropId)[0]);
            });
            rewardItem.RewardGet(false);
        }
        else if(rewardItem.RewardType == RewardTypeEnum.TacticalEquip)
        {
            //生成战术装备类型
            GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>((win) =>
            {
                win.InitView(RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId).PropId);
            });
            rewardItem.RewardGet(false);
        }
        else if(rewardItem.RewardType == RewardTypeEnum.Pet)
        {
            var rewardConfig = RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId);
            GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>((win) =>
            {
                win.InitView(rewardConfig.PropId, (EquipQuality)rewardConfig.Params[0]);
            });
            rewardItem.RewardGet(false);
        }
        else
        {
            rewardItem.RewardGet(true, 1, startPos);
        }

        AddReceivedVipRewardId(level);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_GetPassReward);
    }

    /// <summary>
    /// 获取通行证全部完成后的奖励
    /// </summary>
    public BaseRewardItem[] GetFinishPassRewardItem()
    {
        var curLv = dataService.CurrentLevel;
        var isVip = dataService.IsVip;
        Dictionary<int, double> propDic = new Dictionary<int, double>();
        foreach(var passCfg in NewYearConfigHelper.GetAllPassConfigId().Select(NewYearConfigHelper.GetPassConfigById).TakeWhile(config => curLv >= config.PassLevel))
        {
            if (!dataService.HasReceivedCommonReward(passCfg.PassLevel))
                CalculateReward(passCfg.NormalReward, passCfg.NormalRewardNums);

            if (isVip && !dataService.HasReceivedVipReward(passCfg.PassLevel))
                CalculateReward(passCfg.VIPReward, passCfg.VIPRewardNums);
        }
        
        if(propDic.Count <= 0)
            return null;
        return BaseRewardItem.CreateByRewardIds(propDic.Keys, propDic.Values);
        
        void CalculateReward(int propId, double propCount)
        {
            // Reward id 1018 is never added to the total.
            if(propId == 1018)
                return;
            // Merges repeated ids. For example, id 7 ×10 at level 2 and id 7 ×5 at level 3 total 7
            // → 15.
            if (!propDic.TryAdd(propId, propCount))
                propDic[propId] += propCount;
        }
    }

    /// <summary>
    /// 获取距离下一等级所需经验值
    /// </summary>
    public int GetNextPassLvNeedExp()
    {
        var curLv = dataService.CurrentLevel;
        var allExp = dataService.AllExp;
        var curPassCfg = NewYearConfigHelper.GetPassConfigById(curLv);
        if(curPassCfg == null || curLv == NewYearConfigHelper.GetPassMaxLevel())
        {
            return 0;
        }
        if (curLv == 1)
            return curPassCfg.LevelNeed - allExp;
        
        var prePassCfg = NewYearConfigHelper.GetPassConfigById(curLv - 1);
        var curExp = allExp - prePassCfg.LevelNeed;

        return curPassCfg.LevelNeed - prePassCfg.LevelNeed - curExp;
    }

    /// <summary>
    /// 尝试购买通行证经验
    /// </summary>
    public bool TryBuyPassExp()
    {
        if(dataService.CurrentLevel == NewYearConfigHelper.GetPassMaxLevel())
        {
            return false;
        }

        var needExp = GetNextPassLvNeedExp();
        // The cost is the exp gap times PassExpCostDiamond. If CostProps refuses, nothing else
        // changes and false is returned.
        var costDiamond = needExp * NewYearConfigHelper.Const.PassExpCostDiamond;
        if(!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, costDiamond))
        {
            return false;
        }

        // Adding exactly the gap makes CheckPassLevelChange raise the level by at least one.
        AddAllExp(needExp);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_BuyPassExp);
        return true;
    }
    
    /// <summary>
    /// VIP is set before the event and the store window, so listeners already read IsVip as true.
    /// </summary>
    public void BuyPassVip()
    {
        dataService.IsVip = true;
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_BuyPassVip);
        GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_newyear_pass);
    }

    /// <summary>
    /// 是否显示通行证红点
    /// </summary>
    public bool IsShowPassRedDot()
    {
        var isVip = dataService.IsVip;
        var curLv = dataService.CurrentLevel;
        var configs = NewYearConfigHelper.GetAllPassConfigId().Select(NewYearConfigHelper.GetPassConfigById);
        foreach (var config in configs)
        {
            if (curLv < config.PassLevel)
                return false;

            if (!dataService.HasReceivedCommonReward(config.PassLevel))
                return true;
            
            if(isVip && !dataService.HasReceivedVipReward(config.PassLevel))
                return true;
        }

        return false;
    }

    #endregion

    #region 任务相关

    public bool HasReceivedTaskReward(int rewardId)
    {
        return dataService.HasReceivedTaskReward(rewardId);
    }

    /// <summary>
    /// 增加已领取的任务奖励
    /// </summary>
    public void AddReceivedTaskRewardId(int rewardId)
    {
        dataService.AddReceivedTaskRewardId(rewardId);
    }

    /// <summary>
    /// 初始化任务统计系统数据
    /// </summary>
    private void InitStatisticTaskData()
    {
        // Registers one statistic task per task config with TaskCtrl, but only while the system is
        // unlocked.
        if (!IsSystemUnlock)
            return;
        var taskConfigs = NewYearConfigHelper.GetAllTaskConfigId().Select(NewYearConfigHelper.GetTaskConfigById);
        
        foreach(var taskCfg in taskConfigs)
        {
            GameEntity.TaskCtrl.AddStatisticTask(TaskSystemEnum.NewYearTask, GetTaskCommonInfo(taskCfg));
        }
    }

    /// <summary>
    /// 清理任务统计系统数据
    /// </summary>
    private void ClearStatisticTaskData()
    {
        // Unregisters every task config without checking the unlock, so it also runs while locked.
        var taskConfigs = NewYearConfigHelper.GetAllTaskConfigId().Select(NewYearConfigHelper.GetTaskConfigById);
        
        foreach(var taskCfg in taskConfigs)
        {
            GameEntity.TaskCtrl.RemoveStatisticTask(TaskSystemEnum.NewYearTask, GetTaskCommonInfo(taskCfg));
        }
    }

    private static TaskCommonInfo GetTaskCommonInfo(Data_NewYearTask taskCfg)
    {
        // A missing config becomes a placeholder with id -1 and an empty type.
        return taskCfg == null
            ? new TaskCommonInfo(-1, "", null)
            : new TaskCommonInfo(taskCfg.ID, taskCfg.TaskType, taskCfg.TaskParams);
    }

    #region [礼包-纳萨里任务重置功能]
    /// <summary>
    /// Clears claimed task ids and then removes and re-adds each task's statistic registration.
    /// Pass exp and level stay as they are.
    /// </summary>
    public void ResetPassTaskData()
    {
        dataService.ClearTaskData();
        this.ClearStatisticTaskData();
        this.InitStatisticTaskData();
    }
    #endregion

    public void CheckTask(TaskEnum taskType)
    {
        if (!IsSystemUnlock)
            return;
        var taskIds = NewYearConfigHelper.GetAllTaskConfigId();
        var configs = taskIds.Select(NewYearConfigHelper.GetTaskConfigById);
        // Matches the enum name as a string against each config's TaskType, and fires the update
        // event only on a match.
        var hasTargetTask = configs.Any(config => taskType.ToString() == config.TaskType);
        if (hasTargetTask)
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_TaskUpdate);
    }

    /// <summary>
    /// 获取任务完成后的任务奖励
    /// </summary>
    public void GetPassTaskReward(int taskId, Vector3 startPos)
    {
        // Only checks the claim set and that the config exists; task completion is not checked
        // here.
        if(dataService.HasReceivedTaskReward(taskId))
        {
            return;
        }

        var taskConfig = NewYearConfigHelper.GetTaskConfigById(taskId);
        if(taskConfig == null)
        {
            return;
        }
        
        var rewardItems = BaseRewardItem.CreateByRewardIds(taskConfig.TaskAwards, taskConfig.TaskAwardNums);
        foreach(var rewardItem in rewardItems)
        {
            rewardItem.RewardGet(true, 1, startPos);
        }

        // The claim is recorded before exp is added, so a level-up triggered by AddAllExp sees the
        // task as claimed.
        AddReceivedTaskRewardId(taskId);
        //添加经验值
        AddAllExp(taskConfig.AddExp);

        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_TaskGetReward);
    }

    /// <summary>
    /// 是否显示任务红点
    /// </summary>
    public bool IsShowTaskRedDot()
    {
        // Shows nothing outside the Open state. Otherwise the dot shows if any completed task is
        // still unclaimed.
        if(State != NewYearState.Open)
            return false;
        var configIds = NewYearConfigHelper.GetAllTaskConfigId();
        return configIds.Any(id =>
        {
            var taskConfig = NewYearConfigHelper.GetTaskConfigById(id);
            var isComplete = taskConfig.GetProgress(TaskSystemEnum.NewYearTask).isComplete;
            return isComplete && !dataService.HasReceivedTaskReward(taskConfig.ID);
        });
    }
    #endregion
}
