/*
 * Runs the Thanksgiving event. A one-second timer compares server time against the times in
 * ActivityInfo and moves State through None, Open, CloseAndShow and Close. Reaching Close closes
 * the event window, banks unclaimed pass and lottery rewards into the end-reward map, and wipes
 * the event data. The pass code turns exp into levels, grants normal and VIP level rewards and
 * sells exp for diamonds. The task code registers statistic tasks with TaskCtrl, and their rewards
 * feed exp back into the pass. All progress is read and written through
 * GameEntity.DataCtrl.Thanksgiving, and other code learns of changes through named events.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using Crosstales;
using Random = UnityEngine.Random;
using System.Linq;

public class ThanksgivingCtrl : BaseCtrl
{
    /// <summary>
    /// Backing field for State; every change goes through the State setter so that the side effects
    /// and the event fire.
    /// </summary>
    private ThanksgivingState m_state;
    /// <summary>
    /// nameof makes the key equal to the constant's own name. Each new state timer first removes
    /// the one under this key, so only one runs at a time.
    /// </summary>
    private const string TK_ThanksgivingTimer = nameof(TK_ThanksgivingTimer);
    /// <summary>
    /// Makes onAfterGetActivityInfo run its setup once, even if it is called again.
    /// </summary>
    private bool m_isInit;
    /// <summary>
    /// Filled on first read of TaskCfgList and kept for the life of this controller.
    /// </summary>
    private List<Data_ThanksgivingPassTask> taskCfgList;

    public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ThanksgivingPassTask;
    public ActivityCommonTimeInfo ActivityInfo
    {
        // Looked up again on every access and may be null; the three time properties below then
        // return 0.
        get => GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.Thanksgiving);
    }
    public long ActivityStartTime
    {
        get => ActivityInfo == null ? 0 : ActivityInfo.StartTime;
    }
    public long ActivityEndTime
    {
        get => ActivityInfo == null ? 0 : ActivityInfo.KeepAt;
    }
    public long ActivityCloseTime
    {
        get => ActivityInfo == null ? 0 : ActivityInfo.ShowEndAt;
    }
    public ThanksgivingState State
    {
        get => m_state;
        private set
        {
            // Assigning the same state does nothing, so side effects and the event fire only on a
            // real transition.
            if (value != m_state)
            {
                // The field is written before onActivityStateChange runs, so the switch and the
                // timer setup read the new state.
                m_state = value;
                onActivityStateChange();
                GameEntity.EventCtrl.TriggerEvent("Thanksgiving_ActivityStateChange");
            }
        }
    }
    public bool IsSystemUnlock
    {
        get => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Thanksgiving);
    }
    public bool HaveRewardCanGet
    {
        get => GameEntity.DataCtrl.Thanksgiving.GetActivityEndRewards().Count > 0;
    }

    #region 活动
    public override void InitCtrl()
    {
        // State and timer are set up before the pass statistic tasks are registered.
        onAfterGetActivityInfo();
        InitPassTaskIds();
    }
    void onAfterGetActivityInfo()
    {
        if (!m_isInit)
        {
            m_isInit = true;
            initActivityState();
            checkIsActivityEnd();
        }
    }
    /// <summary>
    /// Checks the latest boundary first. For example, with StartTime 1000, KeepAt 2000, ShowEndAt
    /// 3000 and now 2500, the first test fails, the second passes, and the state is CloseAndShow.
    /// </summary>
    void initActivityState()
    {
        if (ActivityInfo == null)
        {
            State = ThanksgivingState.None;
        }
        else
        {
            long timeNow = GameEntity.DateTimeServer.TimeStamp;
            if (timeNow >= ActivityInfo.ShowEndAt)
            {
                State = ThanksgivingState.Close;
            }
            else if (timeNow >= ActivityInfo.KeepAt)
            {
                State = ThanksgivingState.CloseAndShow;
            }
            else if (timeNow >= ActivityInfo.StartTime)
            {
                State = ThanksgivingState.Open;
            }
            else
            {
                State = ThanksgivingState.None;
                // If m_state already holds None, the assignment above is a no-op and never reaches
                // onActivityStateChange, so the timer toward StartTime is started here directly.
                updateStateChangeTimer();
            }
        }
    }
    void onActivityStateChange()
    {
        switch (State)
        {
            case ThanksgivingState.None:
                break;
            case ThanksgivingState.Open:
                break;
            case ThanksgivingState.CloseAndShow:
                break;
            case ThanksgivingState.Close:
                GameEntity.UICtrl.CloseWindow<UIThanksgivingWindow>();
                // Must come before clearData: the unclaimed pass levels and lottery milestones are
                // read from the data that clearData then resets.
                updateActivityEndReward();
                clearData();
                break;
        }
        // Re-arms the poll for the boundary after the state just entered; for Close it returns
        // without a timer.
        updateStateChangeTimer();
    }
    void updateStateChangeTimer()
    {
        // With no state and no activity info there is no time to wait for.
        if (State == ThanksgivingState.None && ActivityInfo == null)
        {
            return;
        }
        long targetTime = 0;
        ThanksgivingState nextState = ThanksgivingState.None;
        switch (State)
        {
            case ThanksgivingState.None:
                targetTime = ActivityInfo.StartTime;
                nextState = ThanksgivingState.Open;
                break;
            case ThanksgivingState.Open:
                targetTime = ActivityInfo.KeepAt;
                nextState = ThanksgivingState.CloseAndShow;
                break;
            case ThanksgivingState.CloseAndShow:
                targetTime = ActivityInfo.ShowEndAt;
                nextState = ThanksgivingState.Close;
                break;
            case ThanksgivingState.Close:
                return;
            default:
                Debug.LogError($"感恩节活动不存在状态：{State}");
                break;
        }
        // Removing the old timer first keeps repeated calls from stacking timers under the same
        // key.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_ThanksgivingTimer, false);
        GameEntity.TimerCtrl.AddTimer(TK_ThanksgivingTimer, 1f, -1, () =>
        {
            // Uses a strict comparison, so with targetTime 1000 the change happens on the first
            // tick that reads 1001 or later. Setting State here re-enters updateStateChangeTimer,
            // which replaces this timer with one for the next boundary.
            if (GameEntity.DateTimeServer.TimeStamp > targetTime)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(TK_ThanksgivingTimer, false);
                State = nextState;
            }
            else
            {
                // Fires once per second while waiting so that countdown displays can refresh.
                GameEntity.EventCtrl.TriggerEvent("Thanksgiving_CountdownChange");
            }
        }, destroyOnSceneChange: false);
    }
    void checkIsActivityEnd()
    {
        // None covers both "no activity info" and "not started yet". In either case leftover
        // rewards are collected into the end-reward map and the event data is cleared. Close
        // already did this in the state setter.
        if (State == ThanksgivingState.None)
        {
            updateActivityEndReward();
            clearData();
        }
    }
    public void updateActivityEndReward()
    {
        // Runs only when no event is active or the event has fully closed, so rewards are not
        // banked while the pass can still be played.
        if (State == ThanksgivingState.None || State == ThanksgivingState.Close)
        {
            var passRewards = GetFinshPassRewardItem();
            var lotteryRewards = ThanksgivingCfgHelper.GetAllUnreceivedTotalRewardItem();
            int totalCount = 0;
            if (passRewards != null)
            {
                totalCount += passRewards.Length;
            }
            if (lotteryRewards != null)
            {
                totalCount += lotteryRewards.Length;
            }
            // Pass rewards come first in the array, followed by lottery rewards. When both are
            // null the array is empty, and SetActivityEndRewardMap then clears the stored map
            // instead of adding to it.
            var allRewards = new BaseRewardItem[totalCount];
            int index = 0;
            if (passRewards != null)
            {
                for (int i = 0; i < passRewards.Length; i++)
                {
                    allRewards[index++] = passRewards[i];
                }
            }
            if (lotteryRewards != null)
            {
                for (int i = 0; i < lotteryRewards.Length; i++)
                {
                    allRewards[index++] = lotteryRewards[i];
                }
            }
            GameEntity.DataCtrl.Thanksgiving.SetActivityEndRewardMap(allRewards);
        }
    }
    #endregion

    #region 福袋
    public bool IsShowLotteryRedDot()
    {
        int drawTimes = GameEntity.DataCtrl.Thanksgiving.TotalDrawTimes;
        // True when any cumulative-draw milestone has a TotalCount at or below the player's draw
        // count and is not yet marked received.
        return ThanksgivingCfgHelper.LotteryTotalItemDict.Values.Any(t => t.TotalCount <= drawTimes && !GameEntity.DataCtrl.Thanksgiving.GetTotalRewardState(t.Id));
    }
    #endregion

    #region 商店
    public bool IsShowPackRedDot()
    {
        // HaveBuyTime is true while the pack's buy count is still below its limit, so the dot
        // shows while either pack can still be bought.
        bool freePackNotFinish = GameEntity.DataCtrl.Thanksgiving.HaveBuyTime(StoreProductEnum.ws_thanksgiving_freepack_1);
        bool adPackNotFinish = GameEntity.DataCtrl.Thanksgiving.HaveBuyTime(StoreProductEnum.ws_thanksgiving_adpack_1);
        return freePackNotFinish || adPackNotFinish;
    }

    public void GetActivityEndReward()
    {
        // GetActivityEndRewards builds a new list, so clearing the map below does not empty what
        // the reward window shows.
        var rewards = GameEntity.DataCtrl.Thanksgiving.GetActivityEndRewards();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win =>
        {
            win.InitView(rewards.ToArray());
        });
        for (int i = 0; i < rewards.Count; i++)
        {
            // Grants each item without the fly animation, since the reward window presents them.
            rewards[i].RewardGet(false, 1);
        }
        GameEntity.DataCtrl.Thanksgiving.SetActivityEndRewardMap(null);
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_AcitivityEndRewardGet");
    }

    public void BuyThanksgivingPack(StoreProductEnum storeProduct)
    {
        // Maps the product to its paytag and then to the pack config, whose reward id and count
        // lists become the granted items.
        var packCfg = ThanksgivingCfgHelper.GetPackCfgByPaytag(StoreCfgHelper.GetProductPaytagByEnum(storeProduct));
        var rewards = BaseRewardItem.CreateByRewardIds(packCfg.RewardIds, packCfg.RewardNums);
        GameEntity.Store.PopCommonConfirmWindow(false, storeProduct, rewards.ToList());
        // Counted after the confirm window call, and this count is what HaveBuyTime compares
        // against the pack limit.
        GameEntity.DataCtrl.Thanksgiving.AddGiftBuyCount(packCfg.Id);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Thanksgiving_BuyPackSuccess", storeProduct.ToString()));
    }
    #endregion

    // 清除活动数据（活动结束）
    void clearData()
    {
        GameEntity.DataCtrl.Thanksgiving.ClearData();
        ResetPassTaskData();
    }

    #region 通行证
    public List<Data_ThanksgivingPassTask> TaskCfgList
    {
        get
        {
            if (taskCfgList == null)
            {
                // The helper is called only on the first read; later reads return the same list.
                taskCfgList = ThanksgivingCfgHelper.GetAllPassTaskCfgs();
            }
            return taskCfgList;
        }
    }
    public void AddPassExp(int addExp)
    {
        // AddExp ignores non-positive amounts and clamps the total, and the level check runs after
        // the exp change event.
        GameEntity.DataCtrl.Thanksgiving.AddExp(addExp);
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_PassExp_Change");
        CheckPassLevelChange();
    }

    /// <summary>
    /// Treats each LevelNeed as a cumulative threshold on AllExp. The scan starts at list position
    /// currentLevel-1 and counts consecutive entries already met. Example: LevelNeed 100, 250, 450,
    /// level 1 and 300 exp count two entries, so the level becomes 3.
    /// </summary>
    void CheckPassLevelChange()
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        int currentPassLevel = thanksgivingData.CurrentLevel;
        if (ThanksgivingCfgHelper.IsPassMaxLv(currentPassLevel))
        {
            return;
        }
        int getExp = thanksgivingData.AllExp;
        // A level of 0 or below starts the scan at the first entry.
        int lastPassLevelTemp = currentPassLevel - 1 <= 0 ? 0 : currentPassLevel - 1;
        var levelCfgs = ThanksgivingCfgHelper.GetAllPassLevelCfgs();
        int beyondLvCount = 0;
        for (int i = lastPassLevelTemp; i < levelCfgs.Count; i++)
        {
            if (getExp >= levelCfgs[i].LevelNeed)
            {
                beyondLvCount++;
            }
            else
            {
                break;
            }
        }
        if (beyondLvCount > 0)
        {
            // AddCurrentLevel clamps the result to the pass maximum level.
            thanksgivingData.AddCurrentLevel(beyondLvCount);
            GameEntity.EventCtrl.TriggerEvent("Thanksgiving_PassLevel_Change");
        }
    }
    public void GetPassNormalReward(int level, Vector3 startPos)
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        // Levels above the current one, and levels whose normal reward has already been claimed,
        // are ignored quietly.
        if (thanksgivingData.CurrentLevel < level)
        {
            return;
        }
        if (thanksgivingData.IsNormalGetReward(level))
        {
            return;
        }
        var passLevelCfg = ThanksgivingCfgHelper.GetPassLevelCfg(level);
        var reward = BaseRewardItem.CreateByRewardId(passLevelCfg.NormalReward, passLevelCfg.NormalRewardNums);
        reward.RewardGet(true, 1, startPos);
        // Recording the claim prevents the early return above from letting the same level be
        // claimed twice.
        thanksgivingData.AddInNormalRewardSet(level);
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_GetPassReward");
    }
    public void GetPassVipReward(int level, Vector3 startPos)
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        if (thanksgivingData.CurrentLevel < level || thanksgivingData.IsVipGetReward(level))
        {
            return;
        }

        var passLevelCfg = ThanksgivingCfgHelper.GetPassLevelCfg(level);
        var item = BaseRewardItem.CreateByRewardId(passLevelCfg.VIPReward, passLevelCfg.VIPRewardNums);
        // Pet rewards are set to the level of the player's current highest-level pet before they
        // are shown or granted.
        if (item is PetRewardItem pri)
        {
            pri.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
        }
        GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.thanksgivingpass, item);
        // Role pieces, tactical equipment and pets open their own showcase window and are granted
        // without the fly animation; everything else flies from startPos.
        if (item.RewardType == RewardTypeEnum.GameProps
            && GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.RolePiece)
        {
            GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
            {
                win.InitView(GamePropCfgHelper.GetPropParams(item.PropId)[0]);
            });
            item.RewardGet(false, 1);
        }
        else if (item.RewardType == RewardTypeEnum.TacticalEquip)
        {
            GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win =>
            {
                win.InitView(RewardCfgHelper.GetCfgByID(item.AwardPropId).PropId);
            });
            item.RewardGet(false, 1);
        }
        else if (item.RewardType == RewardTypeEnum.Pet)
        {
            var reward = RewardCfgHelper.GetCfgByID(item.AwardPropId);
            GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(win =>
            {
                // The pet box window takes its quality from the first entry of the reward config's
                // Params.
                win.InitView(reward.PropId, (EquipQuality)reward.Params[0], null);
            });
            item.RewardGet(false, 1);
        }
        else
        {
            item.RewardGet(true, 1, startPos);
        }
        // The claim is recorded only after the item has been granted.
        thanksgivingData.AddInVipRewardSet(level);
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_GetPassReward");
    }
    // 获取通行证已经可以领取的奖励
    public BaseRewardItem[] GetFinshPassRewardItem()
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        bool isVip = thanksgivingData.IsVip;
        int currentLevel = thanksgivingData.CurrentLevel;
        // Collects unclaimed rewards for every reached level, merging equal reward ids by adding
        // their counts. Returns null when nothing is left, which updateActivityEndReward handles.
        var propDic = new Dictionary<int, double>();
        void AddInPropDic(int propId, double propCount)
        {
            // Reward id 1012 is never added to the collection.
            if (propId == 1012)
            {
                return;
            }
            if (!propDic.ContainsKey(propId))
            {
                propDic.Add(propId, propCount);
            }
            else
            {
                propDic[propId] += propCount;
            }
        }

        var passLevelCfgs = ThanksgivingCfgHelper.GetAllPassLevelCfgs();
        for (int i = 0, len = passLevelCfgs.Count; i < len; i++)
        {
            var passLevelCfg = passLevelCfgs[i];
            if (currentLevel < passLevelCfg.PassLevel)
            {
                // Stops at the first config above the current level, so it expects configs in
                // ascending level order.
                break;
            }
            if (!thanksgivingData.IsNormalGetReward(passLevelCfg.PassLevel))
            {
                AddInPropDic(passLevelCfg.NormalReward, passLevelCfg.NormalRewardNums);
            }
            // VIP rewards are added only for VIP players.
            if (isVip && !thanksgivingData.IsVipGetReward(passLevelCfg.PassLevel))
            {
                AddInPropDic(passLevelCfg.VIPReward, passLevelCfg.VIPRewardNums);
            }
        }
        return propDic.Count > 0 ? BaseRewardItem.CreateByRewardIds(propDic.Keys, propDic.Values) : null;
    }

    /// <summary>
    /// Returns the exp still needed to pass the current level, which works out to
    /// LevelNeed(current) minus AllExp. Example: LevelNeed 100 and 250, level 2 and 180 exp give
    /// 250 - 100 - 80 = 70.
    /// </summary>
    public int GetNextPassLvNeedExp()
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        int currentLv = thanksgivingData.CurrentLevel;
        int allExp = thanksgivingData.AllExp;
        var levelCfg = ThanksgivingCfgHelper.GetPassLevelCfg(currentLv);
        // Returns 0 at the maximum level or when the level has no config.
        if (levelCfg == null || ThanksgivingCfgHelper.IsPassMaxLv(currentLv))
        {
            return 0;
        }
        if (currentLv == 1)
        {
            return levelCfg.LevelNeed - allExp;
        }
        var lastLvCfg = ThanksgivingCfgHelper.GetPassLevelCfg(currentLv - 1);
        int allNeedExp = allExp - lastLvCfg.LevelNeed;
        return levelCfg.LevelNeed - lastLvCfg.LevelNeed - allNeedExp;
    }
    public bool TryBuyPassExp()
    {
        if (ThanksgivingCfgHelper.IsPassMaxLv(GameEntity.DataCtrl.Thanksgiving.CurrentLevel))
        {
            return false;
        }
        int needExp = GetNextPassLvNeedExp();
        // The price is that gap times the per-exp diamond rate; for example, 70 exp at a rate of 2
        // costs 140.
        double needJade = needExp * ThanksgivingCfgHelper.Const.PassExpCostDiamond;
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needJade))
        {
            // Exp is added only if the diamonds were actually taken, and exactly enough is added
            // to pass the current level.
            AddPassExp(needExp);
            GameEntity.EventCtrl.TriggerEvent("Thanksgiving_Buy_PassExp");
            return true;
        }
        return false;
    }
    /// <summary>
    /// Adds up the VIP rewards of the current level and every later one, merging equal ids. Returns
    /// null when the level is 0 or below or there are no configs.
    /// </summary>
    public List<BaseRewardItem> GetFutureRewardAfterBuy()
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        var tempRewardMap = new Dictionary<int, double>();
        int currentLevel = thanksgivingData.CurrentLevel;
        var passLevelCfg = ThanksgivingCfgHelper.GetAllPassLevelCfgs();
        if (currentLevel <= 0 || passLevelCfg == null)
        {
            return null;
        }
        for (int i = currentLevel - 1; i < passLevelCfg.Count; i++)
        {
            var levelCfg = passLevelCfg[i];
            int vipRewardId = levelCfg.VIPReward;
            double vipRewardNum = levelCfg.VIPRewardNums;
            // A reward id of 0 means the level has no VIP reward, so it is skipped.
            if (vipRewardId != 0)
            {
                if (tempRewardMap.ContainsKey(vipRewardId))
                {
                    tempRewardMap[vipRewardId] += vipRewardNum;
                }
                else
                {
                    tempRewardMap[vipRewardId] = vipRewardNum;
                }
            }
        }
        var rewardList = new List<BaseRewardItem>();
        foreach (var reward in tempRewardMap)
        {
            rewardList.Add(BaseRewardItem.CreateByRewardId(reward.Key, reward.Value));
        }
        return rewardList;
    }
    /// <summary>
    /// Adds up the VIP rewards of levels 1 through the current level, the ones that buying VIP
    /// makes claimable at once.
    /// </summary>
    public List<BaseRewardItem> GetImmediateRewardAfterBuy()
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        var tempRewardMap = new Dictionary<int, double>();
        int currentLevel = thanksgivingData.CurrentLevel;
        var passLevelCfg = ThanksgivingCfgHelper.GetAllPassLevelCfgs();
        if (currentLevel <= 0 || passLevelCfg == null)
        {
            return null;
        }
        for (int i = 0; i < currentLevel; i++)
        {
            var levelCfg = passLevelCfg[i];
            int vipRewardId = levelCfg.VIPReward;
            double vipRewardNum = levelCfg.VIPRewardNums;
            if (vipRewardId != 0)
            {
                if (tempRewardMap.ContainsKey(vipRewardId))
                {
                    tempRewardMap[vipRewardId] += vipRewardNum;
                }
                else
                {
                    tempRewardMap[vipRewardId] = vipRewardNum;
                }
            }
        }
        var rewardList = new List<BaseRewardItem>();
        foreach (var reward in tempRewardMap)
        {
            rewardList.Add(BaseRewardItem.CreateByRewardId(reward.Key, reward.Value));
        }
        return rewardList;
    }
    public void BuyPassVip()
    {
        // VIP is set and the event is raised before the store confirm window opens.
        GameEntity.DataCtrl.Thanksgiving.IsVip = true;
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_BuyPassVip");
        GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_thanksgiving_pass);
    }

    public bool IsShowPassRedDot()
    {
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        bool isVip = thanksgivingData.IsVip;
        int currentLevel = thanksgivingData.CurrentLevel;
        var passLevelCfg = ThanksgivingCfgHelper.GetAllPassLevelCfgs();
        // Scans levels in ascending order; the first unclaimed normal reward, or VIP reward for a
        // VIP player, ends the scan with true.
        for (int i = 0, len = passLevelCfg.Count; i < len; i++)
        {
            var levelCfg = passLevelCfg[i];
            bool canGet = currentLevel >= levelCfg.PassLevel;
            if (!canGet)
            {
                // 当前等级之后所有等级都不能领取奖励了
                return false;
            }
            if (canGet && !thanksgivingData.IsNormalGetReward(levelCfg.PassLevel))
            {
                return true;
            }
            if (canGet && isVip && !thanksgivingData.IsVipGetReward(levelCfg.PassLevel))
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 通行证  数据统计任务相关

    /// <summary>
    /// 初始化任务ID集合，注意，这里不做任何数据清理的工作，上层调用自行处理
    /// </summary>
    public void InitPassTaskIds()
    {
        // Does nothing while the Thanksgiving system is locked.
        if (!IsSystemUnlock)
            return;

        //根据配置初始话活动任务列表
        foreach (var cfgItem in TaskCfgList)
        {
            AddTaskStatisticData(cfgItem);
        }
    }
    /// <summary>
    /// 删除任务及数据
    /// </summary>
    /// <param name="taskCfg"></param>
    private void ClearTaskStatisticDataAndTempData(Data_ThanksgivingPassTask taskCfg)
    {
        //删除任务
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskCfg));
    }
    /// <summary>
    /// 添加统计任务
    /// </summary>
    private void AddTaskStatisticData(Data_ThanksgivingPassTask taskCfg)
    {
        GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskCfg));
    }

    private static TaskCommonInfo GetTaskCommonInfo(Data_ThanksgivingPassTask taskCfg)
    {
        if (taskCfg == null)
        {
            // A null config yields info with id -1, an empty task type and null params.
            return new TaskCommonInfo(-1, "", null);
        }
        return new TaskCommonInfo(taskCfg.ID, taskCfg.TaskType, taskCfg.TaskParams);
    }
    /// <summary>
    /// 重置任务列表  情景：清理全部数据时会用到
    /// </summary>
    public void ResetPassTaskData()
    {
        //删除旧数据
        var taskList = ThanksgivingCfgHelper.GetAllPassTaskCfgs();
        // Reads the configs straight from the helper rather than the cached TaskCfgList. Each task
        // is removed, the claimed-task set is cleared, and then the tasks are registered again if
        // the system is unlocked.
        foreach (var taskCfg in taskList)
        {
            ClearTaskStatisticDataAndTempData(taskCfg);
        }
        GameEntity.DataCtrl.Thanksgiving.ClearPassTaskData();

        InitPassTaskIds();
    }

    public void CheckTask(TaskEnum taskType)
    {
        if (!IsSystemUnlock)
            return;

        // Any exception while scanning is logged, so it never reaches the caller.
        try
        {
            if (TaskCfgList.Count <= 0)
                return;

            bool needUpdate = false;
            for (int i = 0; i < TaskCfgList.Count; i++)
            {
                var taskItem = TaskCfgList[i];
                // Matches by comparing the enum name with the config's TaskType string, and raises
                // one update event no matter how many configs match.
                if (taskType.ToString() == taskItem.TaskType)
                {
                    needUpdate = true;
                    break;
                }
            }

            if (needUpdate)
            {
                GameEntity.EventCtrl.TriggerEvent("Thanksgiving_PassTask_Update");
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }
    /// <summary>
    /// 领取通行证任务奖励
    /// </summary>
    public void GetPassTaskReward(int taskId, Vector3 startPos)
    {
        var datThanksgiving = GameEntity.DataCtrl.Thanksgiving;

        // Already-claimed and unknown tasks return without granting anything.
        if (datThanksgiving.IsTaskGetReward(taskId))
        {
            return;
        }
        var taskItem = ThanksgivingCfgHelper.GetPassTaskCfg(taskId);
        if (taskItem == null)
        {
            return;
        }
        var rewards = BaseRewardItem.CreateByRewardIds(taskItem.TaskAwards, taskItem.TaskAwardNums);
        foreach (var reward in rewards)
        {
            reward.RewardGet(true, 1, startPos);
        }
        // The claim is recorded before the task's exp is added, and that exp may then raise the
        // pass level.
        datThanksgiving.AddInTaskRewardSet(taskId);
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_PassTask_GetReward");
        AddPassExp(taskItem.AddExp);
    }
    /// <summary>
    /// 任务红点
    /// </summary>
    /// <returns></returns>
    public bool IsShowTaskRedDot()
    {
        // Task dots show only while the event is Open, not during CloseAndShow.
        if (State != ThanksgivingState.Open)
        {
            return false;
        }
        var thanksgivingData = GameEntity.DataCtrl.Thanksgiving;
        int taskLen = TaskCfgList.Count;
        for (var i = 0; i < taskLen; i++)
        {
            var tempData = TaskCfgList[i];
            var isComplete = TaskCfgExtend.GetProgress(tempData, TaskSystemEnum.ThanksgivingPassTask).isComplete;
            if (isComplete && !thanksgivingData.IsTaskGetReward(tempData.ID))
            {
                return true;
            }
        }
        return false;
    }
    #endregion
}
