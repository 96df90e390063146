/*
 * Runs the Hallowmas event as a state machine that moves from None to Open to CloseAndShow to
 * Close at the activity's StartTime, KeepAt and ShowEndAt. A single keyed timer drives it, and the
 * state setter re-arms that timer after each change. On entering Close, or on starting up in None,
 * the code snapshots unclaimed pass rewards and cumulative lottery rewards into the data service
 * before clearing event data, and GetActivityEndReward later grants that snapshot. Pass exp,
 * level-ups and per-level normal and VIP claims go through HallowmasDataService, and pass tasks
 * are registered with TaskCtrl so they can be tracked and reset. The red-dot queries read the same
 * data without changing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;
using Random = UnityEngine.Random;

namespace Dortario.Game
{
    public class HallowmasCtrl : BaseCtrl
    {
        /// <summary>
        /// 活动信息
        /// </summary>
        public ActivityCommonTimeInfo ActivityInfo => GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.Hallowmas);

        /// <summary>
        /// All three times read 0 when there is no activity info. KeepAt is the boundary from Open
        /// to CloseAndShow, and ShowEndAt the boundary from CloseAndShow to Close, as
        /// initActivityState and the timer use them.
        /// </summary>
        public long ActivityStartTime => ActivityInfo?.StartTime ?? 0;
        public long ActivityEndTime => ActivityInfo?.KeepAt ?? 0;
        public long ActivityCloseTime => ActivityInfo?.ShowEndAt ?? 0;
        
        /// <summary>
        /// 控制活动窗口状态
        /// 因为有两个入口所以需要状态来控制活动窗口的开启与关闭
        /// </summary>
        private HallowmasState m_state;
        public HallowmasState State
        {
            get => m_state;
            // Assigning the current value does nothing. A real change first runs
            // onActivityStateChange, which may clear data and re-arms the timer, and only then
            // raises Hallowmas_ActivityStateChange, so listeners see the data after the change.
            private set
            {
                if (value == m_state)
                {
                    return;
                }
        
                m_state = value;
                onActivityStateChange();
                // 状态改变事件
                GameEntity.EventCtrl.TriggerEvent("Hallowmas_ActivityStateChange");
            }
        }

        /// <summary>
        /// One key for the transition timer, so updateStateChangeTimer can remove the previous
        /// timer before adding the next and only one runs at a time.
        /// </summary>
        private const string TK_HallowmasTimer = "TK_HallowmasTimer";
        


        /// <summary>
        /// 系统是否开启
        /// </summary>
        public bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Hallowmas);
        
        /// <summary>
        /// 以下为奖励相关逻辑-------------------------------------------------------------
        /// </summary>
        public bool HaveRewardCanGet => GameEntity.DataCtrl.Hallowmas.GetActivityEndRewards().Count > 0;
        
        #region  override--------------------------------------------------------
        
        /// <summary>
        /// 以下为逻辑代码-------------------------------------------------------------
        /// </summary>
        public override void InitCtrl()
        {
            // State setup runs first. When it ends in Close or None, clearData resets pass task
            // data and re-registers the tasks before InitPassTaskIds runs here.
            onAfterGetActivityInfo();
            InitPassTaskIds();
        }
        bool m_isInit;
        private void onAfterGetActivityInfo()
        {
            // m_isInit makes this run once per controller, so repeated calls never re-evaluate the
            // state or clear data a second time.
            if (m_isInit)
            {
                return;
            }

            m_isInit = true;
            initActivityState();
            checkIsActivityEnd();
        }

        private void initActivityState()
        {
            if (ActivityInfo == null)
            {
                State = HallowmasState.None;
                return;
            }
            
            long currentTime = GameEntity.DateTimeServer.TimeStamp;
            // Boundaries are checked from the latest down, so the first match wins. With StartTime
            // 100, KeepAt 200, ShowEndAt 300 and time 250, the first test fails and the second
            // gives CloseAndShow. These tests use >=, while the timer uses >.
            if (currentTime >= ActivityInfo.ShowEndAt)
            {
                State = HallowmasState.Close;
            }
            else if (currentTime >= ActivityInfo.KeepAt)
            {
                State = HallowmasState.CloseAndShow;
            }
            else if (currentTime >= ActivityInfo.StartTime)
            {
                State = HallowmasState.Open;
            }
            else
            {
                // Before StartTime the state stays None until the timer opens it.
                State = HallowmasState.None;
                // Called directly because the setter only reacts to a change: if m_state already
                // equals None, the assignment above arms nothing. When the assignment did change
                // the state, the timer is armed twice, and the remove-before-add in
                // updateStateChangeTimer keeps only one.
                updateStateChangeTimer();
            }
        }
        
        
        /// <summary>
        /// 判断活动状态
        /// 状态变化时判断是否需要重置数据
        /// </summary>
        private void onActivityStateChange()
        {
            // Open and CloseAndShow need no work beyond re-arming the timer below.
            switch (State)
            {
                case HallowmasState.Open:
                    break;
                case HallowmasState.CloseAndShow:
                    break;
                case HallowmasState.Close:
                    // Close order matters. The window closes, then leftover rewards are
                    // snapshotted while pass levels and claim sets still hold their values, and
                    // only after that does clearData wipe them.
                    GameEntity.UICtrl.CloseWindow<UIHallowmasWindow>();
                    updateActivityEndReward();
                    clearData();
                    break;
            }

            // Re-arms for the next boundary. For Close it returns without adding a timer, and any
            // timer that led here was already removed by its own callback.
            updateStateChangeTimer();
        }

        /// <summary>
        /// 更新状态转变定时器
        /// </summary>
        private void updateStateChangeTimer()
        {
            // With no activity info there is no StartTime to wait for, so None stays None and no
            // timer is added.
            if (State == HallowmasState.None && ActivityInfo == null)
            {
                return;
            }
            
            // The timer callback below captures targetTime and nextState, so each armed timer
            // waits for its own boundary.
            long targetTime = 0;
            HallowmasState nextState = HallowmasState.None;
            switch (State)
            {
                case HallowmasState.None:
                    targetTime = ActivityInfo.StartTime;
                    nextState = HallowmasState.Open;
                    break;
                case HallowmasState.Open:
                    targetTime = ActivityInfo.KeepAt;
                    nextState = HallowmasState.CloseAndShow;
                    break;
                case HallowmasState.CloseAndShow:
                    targetTime = ActivityInfo.ShowEndAt;
                    nextState = HallowmasState.Close;
                    break;
                case HallowmasState.Close:
                    // 关闭状态不再检查计时器
                    return;
                default:
                    Debug.LogError($"万圣节活动不存在状态：{State}");
                    break;
            }
            // Removing first keeps at most one timer under the key, even when this runs twice for
            // the same state.
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_HallowmasTimer, false);
            GameEntity.TimerCtrl.AddTimer(TK_HallowmasTimer, 1, -1, () =>
            {
                // The test is strictly greater, so the switch happens on the first tick after the
                // boundary: with target 200 and timestamps 199, 200, 201, it switches at 201.
                // Until then each tick raises Hallowmas_CountdownChange.
                if (GameEntity.DateTimeServer.TimeStamp > targetTime)
                {
                    // The timer is removed before State is set because the setter re-arms a new
                    // timer under the same key. In the reverse order this line would remove that
                    // new timer and stall the state machine.
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_HallowmasTimer, false);
                    State = nextState;
                }
                else
                {
                    GameEntity.EventCtrl.TriggerEvent("Hallowmas_CountdownChange");
                }
            }, destroyOnSceneChange: false);
        }

        /// <summary>
        /// 检查活动是否已经结束->检查活动结束奖励
        /// </summary>
        private void checkIsActivityEnd()
        {
            // None also triggers the snapshot and clear, so a player logging in before or without
            // the event gets leftovers collected and data reset. Close did both in the state change.
            if (State == HallowmasState.None)
            {
                updateActivityEndReward();
                clearData();
            }
        }

        /// <summary>
        /// 活动过期短时刷新活动结束奖励
        /// </summary>
        public void updateActivityEndReward()
        {
            // Only None and Close collect leftovers, so in Open or CloseAndShow the call does
            // nothing.
            if (State == HallowmasState.None || State == HallowmasState.Close)
            {
                // PASS剩余奖励
                BaseRewardItem[] passRewardItem = GetFinshPassRewardItem();
                
                // 累计奖励剩余
                BaseRewardItem[] totalRewardItem = HallowmasCfgHelper.GetAllUnreceivedTotalRewardItem();
                
                // Either source may be null. The lengths of the non-null sources size one array,
                // pass items first: 3 pass items and 2 cumulative items give 5.
                int nullLength = 0;
                if (passRewardItem != null) nullLength += passRewardItem.Length;
                if (totalRewardItem != null) nullLength += totalRewardItem.Length;

                BaseRewardItem[] itemList = new BaseRewardItem[nullLength];

                int itemListIdx = 0;
                if (passRewardItem != null)
                {
                    for (int i = 0; i < passRewardItem.Length; i++)
                    {
                        itemList[itemListIdx++] = passRewardItem[i];
                    }
                }
                
                if (totalRewardItem != null)
                {
                    for (int i = 0; i < totalRewardItem.Length; i++)
                    {
                        itemList[itemListIdx++] = totalRewardItem[i];
                    }
                }

                // A non-empty array is added onto the stored map. An empty one, when nothing is
                // left over, clears the map instead.
                GameEntity.DataCtrl.Hallowmas.SetActivityEndRewardMap(itemList);
            }
        }
        #endregion  override End---------------------------------------------
        
        #region Lottery---------------------
        /// <summary>
        /// 抽奖累计次数奖励是否有可领取奖励
        /// </summary>
        public bool IsShowLotteryRedDot()
        {
            // True when any cumulative milestone has a TotalCount at or below the draw total and
            // is not yet marked received. With 12 draws and an unclaimed 10-draw milestone, this
            // gives true.
            int drawTimes = GameEntity.DataCtrl.Hallowmas.TotalDrawTimes;
            return HallowmasCfgHelper.LotteryTotalItemDict.Values.Any(t =>
                t.TotalCount <= drawTimes&& !GameEntity.DataCtrl.Hallowmas.GetTotalRewardState(t.Id));
        }
        
        #endregion
        #region 礼包---------------------
        /// <summary>
        /// 礼包是否有可以购买的
        /// </summary>
        public bool IsShowPackRedDot()
        {
            // The red dot shows while either the free pack or the ad pack still has purchases left
            // under its limit.
            bool isFreePackCanBuy = GameEntity.DataCtrl.Hallowmas.HaveBuyTime(StoreProductEnum.ws_hallowmas_freepack_1);
            bool isAdPackCanBuy = GameEntity.DataCtrl.Hallowmas.HaveBuyTime(StoreProductEnum.ws_hallowmas_adpack_1);
            
            return isFreePackCanBuy || isAdPackCanBuy;
        }
        #endregion
        #region 活动结束奖励元素飞出

        public void GetActivityEndReward()
        {
            // The list is built fresh from the stored map, so clearing the map below does not
            // empty what the reward window is given.
            List<BaseRewardItem> itemList = GameEntity.DataCtrl.Hallowmas.GetActivityEndRewards();
            
            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win =>
            {
                win.InitView(itemList.ToArray());
            });

            for (int i = 0; i < itemList.Count; i++)
            {
                // Every stored item is granted, and then the map is cleared with null, so
                // HaveRewardCanGet turns false and a second call grants nothing.
                itemList[i].RewardGet(false);
            }
            GameEntity.DataCtrl.Hallowmas.SetActivityEndRewardMap(null);
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_AcitivityEndRewardGet");
        }
        #endregion
        #region 购买礼包
        
        /// <summary>
        /// 购买礼包
        /// </summary>
        /// <param name="storeProduct"></param>
        public void BuyHallowmasPack(StoreProductEnum storeProduct)
        {
            // The pack config is found through the product's paytag, and the confirm window's
            // rewards come from the config's parallel RewardIds and RewardNums arrays.
            Data_HallowmasPack packCfg = HallowmasCfgHelper.GetPackCfgByPaytag(StoreCfgHelper.GetProductPaytagByEnum(storeProduct));
            BaseRewardItem[] reward = BaseRewardItem.CreateByRewardIds(packCfg.RewardIds, packCfg.RewardNums);
            
            GameEntity.Store.PopCommonConfirmWindow(false, storeProduct, reward.ToList());
            // The purchase count is raised by one per call, and HaveBuyTime compares it against
            // the pack's limit.
            GameEntity.DataCtrl.Hallowmas.AddGiftBuyCount(packCfg.Id);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Hallowmas_BuyPackSuccess", storeProduct.ToString()));
        }
        #endregion
        #region data
        /// <summary>
        /// 清理数据
        /// </summary>
        private void clearData()
        {
            GameEntity.DataCtrl.Hallowmas.ClearData();
            ResetPassTaskData(); //清理通行证任务数据
        }
        #endregion
        #region PASS
        #region 变量

        /// <summary>
        /// 通行证任务系统
        /// </summary>
        public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.HallowmasPassTask;
        
        private List<Data_HallowPassTask> taskCfgList;
        /// <summary>
        /// Loaded on first use and cached for the controller's lifetime, while ResetPassTaskData
        /// reads the configs directly instead of this cache.
        /// </summary>
        public List<Data_HallowPassTask> TaskCfgList => taskCfgList ??= HallowmasCfgHelper.GetAllPassTaskCfgs();
        #endregion
        
        #region 逻辑

        #region 通行证数据
        /// <summary>
        /// 增加通行证经验
        /// </summary>
        public void AddPassExp(int addExp)
        {
            // AddExp ignores amounts of 0 or less and clamps to the max exp. The level check runs
            // after the exp event.
            GameEntity.DataCtrl.Hallowmas.AddExp(addExp);
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_PassExp_Change");
            CheckPassLevelChange(); //检查通行证等级
        }

        private void CheckPassLevelChange()
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;

            int currentLv = data.CurrentLevel;
            if (HallowmasCfgHelper.IsPassMaxLv(currentLv))
            {
                return;
            }

            int allExp = data.AllExp;
            // Index currentLv - 1 is read as the current level's entry, whose LevelNeed is the
            // total exp needed to leave that level. Level 0 maps to index 0.
            int nextLvIdx = currentLv - 1 <= 0 ? 0 : currentLv - 1;
            
            List<Data_HallowmasPassLevel> passLvCfgList = HallowmasCfgHelper.GetAllPassLevelCfgs();
            int addLv = 0;
            // Counts consecutive entries whose LevelNeed the total exp reaches and stops at the
            // first miss. With LevelNeed 100, 250, 450, level 2 and 500 exp, indexes 1 and 2 pass,
            // so two levels are added, and AddCurrentLevel then clamps the result to the max
            // level.
            for (int i = nextLvIdx; i < passLvCfgList.Count; i++)
            {
                if (allExp < passLvCfgList[i].LevelNeed)
                {
                    break;
                }
                ++addLv;
            }

            if (addLv > 0)
            {
                data.AddCurrentLevel(addLv);
                GameEntity.EventCtrl.TriggerEvent("Hallowmas_PassLevel_Change");
            }
        }
        #endregion
        #region 通行证奖励
        /// <summary>
        /// 领取普通免费通行证奖励
        /// </summary>
        /// <param name="level"></param>
        public void GetPassNormalReward(int level, Vector3 startPos)
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;
            // Refuses levels not yet reached and levels already claimed, so repeated taps grant
            // nothing.
            if (data.CurrentLevel < level || data.IsNormalGetReward(level))
            {
                return;
            }

            Data_HallowmasPassLevel currentLvCfg = HallowmasCfgHelper.GetPassLevelCfg(level);
            // The reward flies from startPos, and the level is marked as claimed only after the
            // grant.
            BaseRewardItem.CreateByRewardId(currentLvCfg.NormalReward, currentLvCfg.NormalRewardNums).RewardGet(true, 1, startPos);
            data.AddInNormalRewardSet(level);
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_GetPassReward");
        }
        
        /// <summary>
        /// 领取VIP通行证奖励
        /// </summary>
        /// <param name="level"></param>
        public void GetPassVipReward(int level, Vector3 startPos)
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;
            // Same guards as the normal reward, checked against the VIP claim set.
            if (data.CurrentLevel < level || data.IsVipGetReward(level))
            {
                return;
            }

            Data_HallowmasPassLevel currentLvCfg = HallowmasCfgHelper.GetPassLevelCfg(level);

            BaseRewardItem vipRewardItem = BaseRewardItem.CreateByRewardId(currentLvCfg.VIPReward, currentLvCfg.VIPRewardNums);
            // A pet reward gets its level from Pet.GetCurrentMaxLvPet() before the grant, as
            // GetActivityEndRewards also does.
            if (vipRewardItem is PetRewardItem petRewardItem)
            {
                petRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }
             
            vipRewardItem.RewardGet(true, 1, startPos);
            data.AddInVipRewardSet(level);
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_GetPassReward");
        }

        /// <summary>
        /// 获取完成时可领取的奖励信息
        /// </summary>
        /// <returns></returns>
        public BaseRewardItem [] GetFinshPassRewardItem()
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;
            bool isVip = data.IsVip;
            int currentLevel = data.CurrentLevel;

            // Merges the unclaimed rewards of every reached level by prop id. An unclaimed 10 of
            // one prop at levels 1 and 2 gives a single entry of 20.
            Dictionary<int, double> propDic = new Dictionary<int, double>();
            void AddInPropDic(int propId, double propCount)
            {
                // Candies are never summed. ClearData, which runs right after this snapshot, also
                // sets the Candies prop to 0.
                if (propId == (int)PropsIdEnum.Candies) return;
                if (!propDic.ContainsKey(propId))
                {
                    propDic.Add(propId, propCount);
                }
                else
                {
                    propDic[propId] += propCount;
                }
            }

            List<Data_HallowmasPassLevel> passLvCfgList = HallowmasCfgHelper.GetAllPassLevelCfgs();
            foreach (Data_HallowmasPassLevel passLvCfg in passLvCfgList)
            {
                // Stops at the first level above the current one, which relies on the configs
                // being walked in ascending level order.
                if (currentLevel < passLvCfg.PassLevel) break;

                // 判断领取状态
                if (!data.IsNormalGetReward(passLvCfg.PassLevel))
                {
                    AddInPropDic(passLvCfg.NormalReward, passLvCfg.NormalRewardNums);
                }
                // A VIP reward counts only if the pass is VIP and that level's VIP reward is still
                // unclaimed.
                if (isVip && !data.IsVipGetReward(passLvCfg.PassLevel))
                {
                    AddInPropDic(passLvCfg.VIPReward, passLvCfg.VIPRewardNums);
                }
            }

            if (propDic.Count > 0)
            {
                return BaseRewardItem.CreateByRewardIds(propDic.Keys, propDic.Values);
            }

            // Returns null rather than an empty array when nothing is left, and
            // updateActivityEndReward handles both cases.
            return null;
        }
        #endregion
        
        #region 购买等级
        /// <summary>
        /// 获取升下级需要的糖果数量
        /// </summary>
        public int GetNextPassLvNeedExp()
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;
            int currentLv = data.CurrentLevel;
            int allExp = data.AllExp;
            
            Data_HallowmasPassLevel currentLvCfg = HallowmasCfgHelper.GetPassLevelCfg(currentLv);
            // Returns 0 at the max level or when the level has no config. TryBuyPassExp also
            // checks the max level before pricing.
            if (currentLvCfg == null || HallowmasCfgHelper.IsPassMaxLv(currentLv))
            {
                // 没有找到等级配置
                return 0;
            }
            // Level 1 has no previous threshold, so LevelNeed 100 with 40 exp leaves 60.
            if (currentLv == 1)
            {
                return currentLvCfg.LevelNeed - allExp;
            }
            
            Data_HallowmasPassLevel lastLvCfg = HallowmasCfgHelper.GetPassLevelCfg(currentLv - 1);
            // LevelNeed is cumulative, so exp inside the level is total exp minus the previous
            // threshold. With LevelNeed 100 and 250, level 2 and 180 exp, that is 80, and the
            // result is 250 - 100 - 80 = 70.
            int exp = allExp - lastLvCfg.LevelNeed;

            return currentLvCfg.LevelNeed - lastLvCfg.LevelNeed - exp;
        }

        /// <summary>
        /// 尝试兑换等级使用的钻石
        /// </summary>
        /// <returns>结果 true成功/false失败</returns>
        public bool TryBuyPassExp()
        {
            if (HallowmasCfgHelper.IsPassMaxLv(GameEntity.DataCtrl.Hallowmas.CurrentLevel))
            {
                return false;
            }
            
            int needExp = GetNextPassLvNeedExp();
            // The price is the missing exp times PassExpCostDiamond: 70 exp at 2 diamonds each
            // costs 140.
            int useDiamond = needExp * HallowmasCfgHelper.Const.PassExpCostDiamond;

            // Exp is added only when CostProps reports success. The amount reaches the next
            // threshold, so the level check in AddPassExp raises the level by at least one.
            if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, useDiamond))
            {
                AddPassExp(needExp);
                GameEntity.EventCtrl.TriggerEvent("Hallowmas_Buy_PassExp");
                return true;
            }
            return false;
        }
        #endregion

        #region VIP
        /// <summary>
        /// 计算BUFF购买后的未来可获取PASS奖励
        /// </summary>
        /// <returns></returns>
        public List<BaseRewardItem> GetFutureRewardAfterBuy()
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;

            Dictionary<int, double> props = new Dictionary<int, double>();
            int currentLevel = data.CurrentLevel;
            
            List<Data_HallowmasPassLevel> passLevelCfgs = HallowmasCfgHelper.GetAllPassLevelCfgs();
            
            if (currentLevel <= 0 || passLevelCfgs == null)
            {
                return null;
            }
            
            // Starts at index currentLevel - 1, so the current level and every level above it are
            // summed, and entries with VIPReward 0 are skipped. The VIP claim set is not
            // consulted.
            for (int i = currentLevel - 1; i < passLevelCfgs.Count; i++)
            {
                Data_HallowmasPassLevel currentLvCfg = passLevelCfgs[i];
                int id = currentLvCfg.VIPReward;
                double count = currentLvCfg.VIPRewardNums;
                if (id != 0)
                {
                    if (props.ContainsKey(id))
                    {
                        props[id] += count;
                    }
                    else
                    {
                        props[id] = count;
                    }
                }
            }
            
            List<BaseRewardItem> rewards = new List<BaseRewardItem>();
            foreach (var kvp in props)
            {
                rewards.Add(BaseRewardItem.CreateByRewardId(kvp.Key, kvp.Value));
            }

            return rewards;
        }

        /// <summary>
        /// 计算BUFF购买后的立即可获取的PASS奖励
        /// </summary>
        /// <returns></returns>
        public List<BaseRewardItem> GetImmediateRewardAfterBuy()
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;

            Dictionary<int, double> props = new Dictionary<int, double>();
            int currentLevel = data.CurrentLevel;
            
            List<Data_HallowmasPassLevel> passLevelCfgs = HallowmasCfgHelper.GetAllPassLevelCfgs();
            
            if (currentLevel <= 0 || passLevelCfgs == null)
            {
                return null;
            }
            
            // Sums indexes 0 through currentLevel - 1, that is levels 1 through the current one,
            // so the current level is also counted in GetFutureRewardAfterBuy.
            for (int i = 0; i < currentLevel; i++)
            {
                Data_HallowmasPassLevel currentLvCfg = passLevelCfgs[i];
                int id = currentLvCfg.VIPReward;
                double count = currentLvCfg.VIPRewardNums;
                if (id != 0)
                {
                    if (props.ContainsKey(id))
                    {
                        props[id] += count;
                    }
                    else
                    {
                        props[id] = count;
                    }
                }
            }
            
            List<BaseRewardItem> rewards = new List<BaseRewardItem>();
            foreach (var kvp in props)
            {
                rewards.Add(BaseRewardItem.CreateByRewardId(kvp.Key, kvp.Value));
            }

            return rewards;
        }
        
        public void BuyPassVip()
        {
            // The VIP flag and its event come before the confirm window, which is passed null for
            // its reward list.
            GameEntity.DataCtrl.Hallowmas.IsVip = true;
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_BuyPassVip");
            GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_hallowmas_pass, null);
        }

        #endregion
        #region 红点逻辑
        /// <summary>
        /// 通行证是否显示红点
        /// </summary>
        /// <returns></returns>
        public bool IsShowPassRedDot()
        {
            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;
            
            bool isVip = data.IsVip;
            int currentLevel = data.CurrentLevel;
            List<Data_HallowmasPassLevel> passLevelList = HallowmasCfgHelper.GetAllPassLevelCfgs();
            // Walks levels in order and returns at the first answer. It gives false on reaching a
            // level above the current one, and true at the first reached level with an unclaimed
            // normal reward, or an unclaimed VIP reward when the pass is VIP.
            foreach (Data_HallowmasPassLevel passLevelCfg in passLevelList)
            {
                if (currentLevel < passLevelCfg.PassLevel)
                {
                    // 后续无可领取奖励
                    return false;
                }

                bool allGet = currentLevel >= passLevelCfg.PassLevel;
                if (allGet && !data.IsNormalGetReward(passLevelCfg.PassLevel))
                {
                    // 未领取
                    return true;
                }

                if (allGet && isVip && !data.IsVipGetReward(passLevelCfg.PassLevel))
                {
                    // 未领取
                    return true;
                }
            }
                    
            // Reached only when every configured level is at or below the current level and all of
            // their rewards are claimed.
            return false;
        }
        #endregion
        #endregion
        #endregion
        
        #region 任务系统

        /// <summary>
        /// 初始化通行证任务
        /// </summary>
        public void InitPassTaskIds()
        {
            // Nothing is registered while the system is locked, and ResetPassTaskData goes through
            // this check as well, so a reset while locked leaves no tasks registered.
            if (!IsSystemUnlock)
            {
                return;
            }
            foreach (Data_HallowPassTask taskCfg in TaskCfgList)
            {
                AddTaskStatisticData(taskCfg);
            }
        }

        /// <summary>
        /// 根据指定的TaskId注销统计数据， 清除缓存数据
        /// </summary>
        private void ClearTaskStatisticDataAndTempData(Data_HallowPassTask taskCfg)
        {
            GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskCfg));
        }

        /// <summary>
        /// 根据指定的TaskId注册统计数据
        /// </summary>
        private void AddTaskStatisticData(Data_HallowPassTask taskCfg)
        {
            GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskCfg));
        }

        /// <summary>
        /// 解析出统计id及统计数组
        /// 为了兼容List字段的解析，统计key只能为int型
        /// </summary>
        private static TaskCommonInfo GetTaskCommonInfo(Data_HallowPassTask taskCfg)
        {
            // A null config yields id -1 with an empty type and null params.
            if (taskCfg == null)
            {
                return new TaskCommonInfo(-1, "", null);
            }

            return new TaskCommonInfo(taskCfg.ID, taskCfg.TaskType, taskCfg.TaskParams);
        }

        /// <summary>
        /// 重置通行证任务数据
        /// </summary>
        public void ResetPassTaskData()
        {
            // Every config is unregistered, the claimed-task set is cleared, and then the tasks
            // are registered again, so the registrations are rebuilt from the config list.
            List<Data_HallowPassTask> taskCfgs = HallowmasCfgHelper.GetAllPassTaskCfgs();
            foreach (Data_HallowPassTask taskCfg in taskCfgs)
            {
                ClearTaskStatisticDataAndTempData(taskCfg);
            }

            GameEntity.DataCtrl.Hallowmas.ClearPassTaskData();
            InitPassTaskIds();
        }
        /// <summary>
        /// 检查对应任务
        /// </summary>
        /// <param name="taskType"></param>
        public void CheckTask( TaskEnum taskType)
        {
            if (!IsSystemUnlock)
            {
                return;
            }

            // Any exception from the config list or from event listeners is logged here and not
            // passed on to the caller.
            try
            {
                if (TaskCfgList.Count <= 0)
                {
                    return;
                }

                // 查找任务中是否有该类型任务
                bool hasTask = false;
                for (int i = 0; i < TaskCfgList.Count; i++)
                {
                    var taskCfg = TaskCfgList[i];
                    // Compares the enum's name with the config's TaskType string. One matching
                    // task is enough to raise the update event.
                    if(taskType.ToString() == taskCfg.TaskType)
                    {
                        hasTask = true;
                        break;
                    }
                }

                // 有任务才进行后续检查
                if (hasTask)
                {
                    GameEntity.EventCtrl.TriggerEvent("Hallowmas_PassTask_Update");
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }
        
        public void GetPassTaskReward(int taskId, Vector3 startPos)
        {
            var data = GameEntity.DataCtrl.Hallowmas;
            // Tasks already claimed and ids without a config return with nothing granted.
            if (data.IsTaskGetReward(taskId))
            {
                return;
            }

            var config = HallowmasCfgHelper.GetPassTaskCfg(taskId);
            if (config == null)
            {
                return;
            }

            var rewards = BaseRewardItem.CreateByRewardIds(config.TaskAwards, config.TaskAwardNums);
            foreach (var reward in rewards)
            {
                reward.RewardGet(true, 1, startPos);
            }

            // The task is marked as claimed before its exp is added, and AddPassExp ignores an
            // AddExp of 0 or less.
            data.AddInTaskRewardSet(taskId);
            GameEntity.EventCtrl.TriggerEvent("Hallowmas_PassTask_GetReward");
            AddPassExp(config.AddExp);
        }
        
         /// <summary>
        /// 通行证任务是否有领取的
        /// </summary>
        public bool IsShowTaskRedDot()
        {
            // Task red dots show only while the activity is Open, even if completed tasks are
            // still unclaimed during CloseAndShow.
            if (State != HallowmasState.Open)
            {
                return false;
            }

            HallowmasDataService data = GameEntity.DataCtrl.Hallowmas;

            int taskCount = TaskCfgList.Count;
            for (int i = 0; i < taskCount; i++)
            {
                Data_HallowPassTask taskCfg = TaskCfgList[i];
                // Progress is requested under HallowmasPassTask, the same system as TASK_SYSTEM
                // used for registration.
                if (taskCfg.GetProgress(TaskSystemEnum.HallowmasPassTask).isComplete && !data.IsTaskGetReward(taskCfg.ID))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
