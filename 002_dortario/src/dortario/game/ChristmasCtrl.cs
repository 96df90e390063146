/*
 * Runs a seasonal holiday activity on the client. It derives a state (None, Open, CloseAndShow,
 * Close) from three server timestamps and keeps one repeating timer that moves the state forward.
 * When the state reaches Close or None after activity info has loaded, it closes the activity
 * window, stores the leftover end rewards and wipes saved activity data. The feature sections
 * (lottery red dot, packs, a level pass with exp, rewards and statistic tasks, invite code rewards
 * from web requests, and a tree fed by personal and server candies) share the
 * GameEntity.DataCtrl.Christmas store and tell the UI about changes through GameEntity.EventCtrl
 * events. InitCtrl runs the setup chain in a fixed order before registering pass tasks. Claim
 * methods mostly follow one order: check the claimed flag and the config, check the threshold,
 * grant the items, record the claim, then fire an event.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using UnityEngine;

namespace Dortario.Game
{
    public class ChristmasCtrl : BaseCtrl
    {
        /// <summary>
        /// Backing field for State. It is written only by the State setter, so every real change
        /// goes through the side effects there.
        /// </summary>
        private ChristmasState m_state;
        /// <summary>
        /// Key for the single countdown timer. updateStateChangeTimer removes any timer under this
        /// key before adding one, so at most one countdown runs at a time.
        /// </summary>
        private const string TK_ChristmasTimer = "TK_ChristmasTimer";

        #region 活动-通用逻辑

        /// <summary>
        /// 服务器活动信息
        /// </summary>
        public ActivityCommonTimeInfo ActivityInfo =>
            GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.Christmas);

        /// <summary>
        /// These return 0 without activity info. ActivityEndTime maps to KeepAt and
        /// ActivityCloseTime to ShowEndAt; StartTime, KeepAt and ShowEndAt are the three boundaries
        /// read by initActivityState and updateStateChangeTimer.
        /// </summary>
        public long ActivityStartTime => ActivityInfo != null ? ActivityInfo.StartTime : 0;
        public long ActivityEndTime => ActivityInfo != null ? ActivityInfo.KeepAt : 0;
        public long ActivityCloseTime => ActivityInfo != null ? ActivityInfo.ShowEndAt : 0;

        /// <summary>
        /// The setter acts only when the value really changes. It assigns first, then runs
        /// onActivityStateChange, which may close the window, compute rewards, wipe data and
        /// restart the timer, and only after that broadcasts Christmas_ActivityStateChange.
        /// Assigning the same value again does nothing, so listeners never get a duplicate event.
        /// </summary>
        public ChristmasState State
        {
            get { return m_state; }
            private set
            {
                if (value != m_state)
                {
                    m_state = value;
                    onActivityStateChange();
                    GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_ActivityStateChange);
                }
            }
        }

        /// <summary>
        /// 活动是否开启（进行中）
        /// </summary>
        public bool IsOpen => State == ChristmasState.Open;

        /// <summary>
        /// 系统是否解锁
        /// </summary>
        public bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Christmas);

        /// <summary>
        /// True while the stored end-reward list is non-empty. checkIsActivityEnd uses it so that
        /// rewards already waiting to be claimed are not recomputed.
        /// </summary>
        public bool HaveRewardCanGet => GameEntity.DataCtrl.Christmas.GetActivityEndRewards().Count > 0;

        /// <summary>
        /// Activity setup runs first, then pass tasks are registered. InitPassTaskIds registers
        /// nothing while the system is locked.
        /// </summary>
        public override void InitCtrl()
        {
            onAfterGetActivityInfo();
            InitPassTaskIds();
        }

        /// <summary>
        /// UpdateSeasonInfo comes first so a previous season's data is wiped before anything reads
        /// it. initActivityState must come next because checkIsActivityEnd, UpdateServerProgress
        /// and TryRequestAllInviteInfo all branch on State.
        /// </summary>
        void onAfterGetActivityInfo()
        {
            UpdateSeasonInfo();
            initActivityState();
            checkIsActivityEnd();
            UpdateServerProgress();
            TryRequestAllInviteInfo();
        }

        /// <summary>
        /// 初始化活动状态
        /// </summary>
        void initActivityState()
        {
            // Without activity info the state is None and no countdown is started, because there
            // is no boundary to count toward.
            if (ActivityInfo == null)
            {
                State = ChristmasState.None;
                return;
            }

            // The boundaries are checked from the latest to the earliest, and each one is
            // inclusive. Example: StartTime 100, KeepAt 200, ShowEndAt 300 and a timestamp of 250
            // fail the first test and pass the second, so the state becomes CloseAndShow.
            var timeStamp = GameEntity.DateTimeServer.TimeStamp;
            if (timeStamp >= ActivityInfo.ShowEndAt)
            {
                State = ChristmasState.Close;
            }
            else if (timeStamp >= ActivityInfo.KeepAt)
            {
                State = ChristmasState.CloseAndShow;
            }
            else if (timeStamp >= ActivityInfo.StartTime)
            {
                State = ChristmasState.Open;
            }
            else
            {
                // If State is already None the setter does nothing and would not start the timer,
                // so the countdown toward StartTime is started here directly. In the other
                // branches the setter's onActivityStateChange starts it.
                State = ChristmasState.None;
                updateStateChangeTimer();
            }
        }

        /// <summary>
        /// 更新赛季信息
        /// </summary>
        void UpdateSeasonInfo()
        {
            // With no activity info the stored season id is left untouched.
            if (ActivityInfo == null)
            {
                return;
            }

            // A season id that differs from the stored one replaces it and wipes the activity data
            // and pass tasks, so progress never carries into a new season.
            if (ActivityInfo.SeasonId != GameEntity.DataCtrl.Christmas.CurSeasonId)
            {
                GameEntity.DataCtrl.Christmas.CurSeasonId = ActivityInfo.SeasonId;
                clearData();
            }
        }

        /// <summary>
        /// 活动状态改变
        /// </summary>
        void onActivityStateChange()
        {
            // The closing side effects run only once activity info has been fetched successfully.
            // Inside them the order matters: end rewards are computed from the current data before
            // clearData wipes it, otherwise nothing would be left to compute from.
            if (State is ChristmasState.Close or ChristmasState.None)
            {
                if (GameEntity.Activity.IsActivityInfoGetSuccess)
                {
                    GameEntity.UICtrl.CloseWindow<UIChristmasWindow>();
                    updateActivityEndReward();
                    clearData();
                }
            }

            // Every state change restarts the countdown for the new state. For Close,
            // updateStateChangeTimer adds no timer.
            updateStateChangeTimer();
        }

        /// <summary>
        /// 状态改变计时器
        /// </summary>
        void updateStateChangeTimer()
        {
            // Without activity info None has no next state, so no countdown timer is set up.
            if (State == ChristmasState.None && ActivityInfo == null) return;

            // The lambda below captures these two locals, so each timer instance keeps the target
            // time and next state that were chosen when it was created.
            var targetTime = 0L;
            var nextState = ChristmasState.None;
            // Each state counts toward its next boundary: None goes to Open at StartTime, Open to
            // CloseAndShow at KeepAt, and CloseAndShow to Close at ShowEndAt. Close is final and
            // leaves before any timer is touched.
            switch (State)
            {
                case ChristmasState.None:
                    targetTime = ActivityInfo.StartTime;
                    nextState = ChristmasState.Open;
                    break;
                case ChristmasState.Open:
                    targetTime = ActivityInfo.KeepAt;
                    nextState = ChristmasState.CloseAndShow;
                    break;
                case ChristmasState.CloseAndShow:
                    targetTime = ActivityInfo.ShowEndAt;
                    nextState = ChristmasState.Close;
                    break;
                case ChristmasState.Close:
                    return;
                default:
                    Debug.LogError($"圣诞节活动不存在状态：{State}");
                    break;
            }

            // The old timer is removed before the new one is added under the same key. The timer
            // ticks every 1f and is created with destroyOnSceneChange set to false.
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_ChristmasTimer);
            GameEntity.TimerCtrl.AddTimer(TK_ChristmasTimer, 1f, -1, () =>
            {
                // The switch happens only once the timestamp is strictly past the target, one tick
                // later than the inclusive checks in initActivityState. Example: with a target of
                // 200, a tick at 200 only fires the countdown event and a tick at 201 switches.
                // The timer is removed before State is assigned, so no stale timer is left behind
                // when the next state adds none.
                if (GameEntity.DateTimeServer.TimeStamp > targetTime)
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_ChristmasTimer);
                    State = nextState;
                }
                else
                {
                    GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_CountdownChange);
                }
            }, destroyOnSceneChange: false);
        }

        /// <summary>
        /// 检查活动是否已经结束
        /// </summary>
        void checkIsActivityEnd()
        {
            // 活动已经展定结束，要求玩家领取展示后的奖励
            // Close computed them and cleared data in the state change, so only None does it here,
            // and not again over rewards already stored.
            if (State is ChristmasState.None && !HaveRewardCanGet)
            {
                updateActivityEndReward();
            }
        }

        /// <summary>
        /// 更新活动结束后的奖励
        /// </summary>
        public void updateActivityEndReward()
        {
            // Only Close and None store end rewards. Leftover pass rewards come first, then the
            // items from ChristmasCfgHelper.GetAllUnreceivedTotalRewardItem; either source may be
            // null. Example: 3 pass items and 2 other items give a 5-slot array with the pass
            // items at indexes 0 to 2. If both sources are null, an empty array is stored.
            if (State is ChristmasState.Close or ChristmasState.None)
            {
                BaseRewardItem[] passRewardAry = GetFinshPassRewardItem();
                BaseRewardItem[] totalRewardAry = ChristmasCfgHelper.GetAllUnreceivedTotalRewardItem();
                int totalRewardsLen = 0;
                if (passRewardAry != null) { totalRewardsLen += passRewardAry.Length; }
                if (totalRewardAry != null) { totalRewardsLen += totalRewardAry.Length; }

                // index runs across both copy loops, so the second source is written directly
                // after the first.
                var totalRewards = new BaseRewardItem[totalRewardsLen];
                int index = 0;
                if (passRewardAry != null)
                {
                    for (int i = 0; i < passRewardAry.Length; i++)
                    {
                        totalRewards[index++] = passRewardAry[i];
                    }
                }
                if (totalRewardAry != null)
                {
                    for (int i = 0; i < totalRewardAry.Length; i++)
                    {
                        totalRewards[index++] = totalRewardAry[i];
                    }
                }

                GameEntity.DataCtrl.Christmas.SetActivityEndRewardMap(totalRewards);
            }
        }
        #endregion

        #region 活动-抽抽乐

        public bool IsShowLotteryRedDot()
        {
            // Shows the dot when any cumulative draw milestone has been reached and not yet
            // claimed. Example: with 10 draws and milestones at 5 and 20, only the milestone at 5
            // qualifies, and the dot shows if it is unclaimed.
            var drawTimes = GameEntity.DataCtrl.Christmas.TotalDrawTimes;
            return ChristmasCfgHelper.LotteryTotalItemDict.Values.Any(t =>
                t.TotalCount <= drawTimes && !GameEntity.DataCtrl.Christmas.GetTotalRewardState(t.Id));
        }
        #endregion

        #region 购买礼包

        /// <summary>
        /// 红点：是否显示礼包购买红点
        /// </summary>
        public bool IsShowPackRedDot()
        {
            // The dot shows when HaveBuyTime returns true for either the free pack product or the
            // ad pack product.
            var haveBuyFreeTime = GameEntity.DataCtrl.Christmas.HaveBuyTime(StoreProductEnum.ws_christmas_freepack_1);
            var haveBuyAdTime = GameEntity.DataCtrl.Christmas.HaveBuyTime(StoreProductEnum.ws_christmas_adpack_1);
            return haveBuyFreeTime || haveBuyAdTime;
        }
        #endregion

        /// <summary>
        /// 领取活动结束的奖励通用接口
        /// </summary>
        public void GetActivityEndReward()
        {
            // The window is opened with the stored list, each item is granted without a fly
            // animation and reported to event tracking, and then the stored rewards are set to
            // null. clearData also resets the pass tasks, and the final event lets the UI refresh.
            List<BaseRewardItem> itemList = GameEntity.DataCtrl.Christmas.GetActivityEndRewards();
            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
            {
                win.InitView(itemList.ToArray());
            });
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].RewardGet(false, 1);
                GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.christmaspass, itemList[i]);
            }

            GameEntity.DataCtrl.Christmas.SetActivityEndRewardMap(null);
            clearData();
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_AcitivityEndRewardGet);
        }

        #region 活动-购买礼包

        public void BuyChristmasPack(StoreProductEnum storeProduct)
        {
            // The product enum is turned into a paytag, which selects the pack config; that
            // config's ids and counts build the rewards shown in the store confirm window. The buy
            // count is then raised for the pack id, and the success event carries the product name
            // as a string.
            Data_ChristmasPack christmasPack = ChristmasCfgHelper.GetPackCfgByPaytag(StoreCfgHelper.GetProductPaytagByEnum(storeProduct));
            BaseRewardItem[] rewardItems = BaseRewardItem.CreateByRewardIds(christmasPack.RewardIds, christmasPack.RewardNums);
            GameEntity.Store.PopCommonConfirmWindow(false, storeProduct, rewardItems.ToList());
            GameEntity.DataCtrl.Christmas.AddGiftBuyCount(christmasPack.Id);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Christmas_BuyPackSuccess, storeProduct.ToString()));
        }
        #endregion

        /// <summary>
        /// 清理数据
        /// </summary>
        private void clearData()
        {
            // Wipes the stored activity data and then resets pass tasks, which removes every
            // statistic task and registers them again while the system is unlocked.
            GameEntity.DataCtrl.Christmas.ClearData();
            ResetPassTaskData();
        }

        #region 活动-许愿树

        #region 邀请-邀请数奖励

        public void GetInviteLink()
        {
        }

        /// <summary>
        /// 领取邀请新玩家数量奖励
        /// </summary>
        /// <param name="_rewardId">奖励Id</param>
        /// <param name="_startPos">飞行起始位置</param>
        public void GetInviteNewReward(int _rewardId, Vector3 _startPos)
        {
            // Guards run in order: already claimed, missing config, invite info not fetched yet
            // (shows tip UISetting_29), then too few invited new users. Example: a tier with
            // InviteCount 3 and NewUserUseCount 2 logs a warning and grants nothing. The id is
            // recorded only after all items are granted.
            var dataTreeInvite = GameEntity.DataCtrl.Christmas;
            if (dataTreeInvite.IsInviteNewRewardGet(_rewardId))
            {
                Debug.LogWarning($"邀请奖励{_rewardId}已经领取过了");
                return;
            }

            var cfg = ChristmasCfgHelper.GetTreeInviteCfg(_rewardId);
            if (cfg == null)
            {
                Debug.LogError($"找不到邀请奖励配置{_rewardId}");
                return;
            }

            if (!cacheUserRedeemCodeInfo.InitSuccess)
            {
                GameEntity.TipCtrl.Tip("UISetting_29");
                return;
            }

            var newUserUseCount = cacheUserRedeemCodeInfo.NewUserUseCount;
            if (newUserUseCount < cfg.InviteCount)
            {
                Debug.LogWarning($"邀请数量不足，当前数量{newUserUseCount}，需要数量{cfg.InviteCount}");
                return;
            }

            var rewardItems = BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);
            foreach (var baseRewardItem in rewardItems)
            {
                baseRewardItem.RewardGet(true, 1, _startPos);
            }

            dataTreeInvite.AddInviteNewRewardGet(_rewardId);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreeInviteNewRewardGet);
        }

        // 领取新玩家邀请的奖励
        public void GetInviteAward(Vector3 _startPos)
        {
            // Nothing happens until invite info has been fetched and GetAwardCount is positive.
            // The reward id comes from TreeConst.InviteRewardID and the amount equals awardCount.
            if (!cacheUserRedeemCodeInfo.InitSuccess) { return; }

            var awardCount = cacheUserRedeemCodeInfo.GetAwardCount();
            if (awardCount <= 0) { return; }

            var rewardItem = BaseRewardItem.CreateByRewardId(ChristmasCfgHelper.TreeConst.InviteRewardID, awardCount);
            rewardItem.RewardGet(true, 1, _startPos);

            // The pending amounts are recorded per redeem code, which is what
            // RequestRedeemCodeInfo subtracts on its next fetch. ClearWaitAwardCount then empties
            // the cached pending counts so an immediate second call grants nothing.
            GameEntity.DataCtrl.Christmas.AddInviteCodeRewardGet(cacheUserRedeemCodeInfo.TodayRedeemCode, cacheUserRedeemCodeInfo.TodayWaitAwardCount);
            GameEntity.DataCtrl.Christmas.AddInviteCodeRewardGet(cacheUserRedeemCodeInfo.YesterdayRedeemCode, cacheUserRedeemCodeInfo.YesterdayWaitAwardCount);
            cacheUserRedeemCodeInfo.ClearWaitAwardCount();
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreeInviteAwardGet);
        }

        /// <summary>
        /// 是否显示邀请奖励的红点
        /// </summary>
        /// <returns>true --  显示红点， false -- 不显示红点</returns>
        public bool IsShowInviteRewardRedDot()
        {
            // The dot shows only while Open and after invite info has loaded. It returns true at
            // the first tier whose InviteCount is reached and whose Lv is not recorded as claimed.
            if (!IsOpen) { return false; }
            if (!cacheUserRedeemCodeInfo.InitSuccess) { return false; }

            var newUserUseCount = cacheUserRedeemCodeInfo.NewUserUseCount;
            var cfgs = ChristmasCfgHelper.GetAllTreeInviteCfgs();
            for (int i = 0; i < cfgs.Count; i++)
            {
                var cfg = cfgs[i];
                if (newUserUseCount >= cfg.InviteCount && !GameEntity.DataCtrl.Christmas.IsInviteNewRewardGet(cfg.Lv))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region 邀请-邀请信息更新

        /// <summary>
        /// Replaced as a whole on each successful redeem code fetch. lastReqTime holds the
        /// timestamp of the last successful fetch and throttles the next one.
        /// </summary>
        private UserRedeemCodeInfo cacheUserRedeemCodeInfo;
        private long lastReqTime;

        private void TryRequestAllInviteInfo()
        {
            // The three requests are started without being awaited and only while Open, so they
            // can finish in any order, each firing its own update.
            if (IsOpen)
            {
                GetOtherUserDetail().Coroutine();
                RequestRedeemCodeInfo().Coroutine();
                RequestUseCodeInfo().Coroutine();
            }
        }

        public async ETTask<UserRedeemCodeInfo> RequestRedeemCodeInfo()
        {
            // A new fetch happens only when at least 600 timestamp units have passed since the
            // last success. lastReqTime starts at 0, so the first call fetches. A failure logs the
            // error and leaves lastReqTime unchanged, so the next call tries again, and the method
            // returns whatever info is already cached.
            if (GameEntity.DateTimeServer.TimeStamp - lastReqTime >= 600)
            {
                var (isOk, ret, err) = await GameEntity.WebRequest.RequestGetShareRedeemCode(ShareType.Christmas);
                if (isOk)
                {
                    lastReqTime = GameEntity.DateTimeServer.TimeStamp;
                    string todayShareCode = "";
                    string yesterdayShareCode = "";
                    int todayInviteCount = 0;
                    int todayInviteLimit = 0;
                    int todayWaitAwardCount = 0;
                    int yesterdayInviteCount = 0;
                    int yesterdayWaitAwardCount = 0;
                    if (ret.RedeemCodes.Count > 0)
                    {
                        var codeList = new List<ShareRedeemCodeItem>(ret.RedeemCodes);
                        // The codes are sorted newest first by CreateTime. Index 0 is treated as
                        // today's code and index 1 as yesterday's; older codes are ignored.
                        codeList.Sort((a, b) => b.CreateTime.CompareTo(a.CreateTime));
                        var shareCode0 = codeList[0];
                        todayShareCode = shareCode0.RedeemCode;
                        todayInviteLimit = ChristmasCfgHelper.TreeConst.InviteLimitDaily;
                        // The use count is capped at the daily limit, and the pending amount is
                        // the capped count minus the amount already claimed on that code, never
                        // below 0. Example: limit 5, UseCount 7 and 3 claimed give
                        // TodayInviteCount 5 and TodayWaitAwardCount 2.
                        todayInviteCount = Math.Min((int)shareCode0.UseCount, todayInviteLimit);
                        var geAwardCount0 = GameEntity.DataCtrl.Christmas.GetInviteCodeRewardGet(shareCode0.RedeemCode);
                        todayWaitAwardCount = Math.Max(todayInviteCount - geAwardCount0, 0);
                        if (codeList.Count > 1)
                        {
                            // Yesterday gets the same cap and subtraction. TodayInviteLimit is set
                            // only when at least one code exists and otherwise stays 0.
                            yesterdayInviteCount = Math.Min((int)codeList[1].UseCount, ChristmasCfgHelper.TreeConst.InviteLimitDaily);
                            var getAwardCount1 = GameEntity.DataCtrl.Christmas.GetInviteCodeRewardGet(codeList[1].RedeemCode);
                            yesterdayWaitAwardCount = Math.Max(yesterdayInviteCount - getAwardCount1, 0);
                            yesterdayShareCode = codeList[1].RedeemCode;
                        }
                    }

                    // The new cache object is fully built before it is assigned, so readers see
                    // either the old info or the new info, never a half-filled one.
                    cacheUserRedeemCodeInfo = new UserRedeemCodeInfo
                    {
                        InitSuccess = true,
                        NewUserUseCount = (int)ret.NewUserUseCount,
                        TodayRedeemCode = todayShareCode,
                        TodayInviteCount = todayInviteCount,
                        TodayInviteLimit = todayInviteLimit, // 今日邀请上限
                        TodayWaitAwardCount = todayWaitAwardCount, // 今日待领取邀请奖励数量
                        YesterdayRedeemCode = yesterdayShareCode,
                        YesterdayInviteCount = yesterdayInviteCount,
                        YesterdayWaitAwardCount = yesterdayWaitAwardCount
                    };

                    GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreeInviteInfoUpdate);
                }
                else
                {
                    Debug.LogError($"获取分享兑换码失败: {err}");
                }
            }

            return cacheUserRedeemCodeInfo;
        }

        /// <summary>
        /// Cached period use counts. isInitUseCodeInfo marks that a fetch has succeeded, and
        /// resetTime is the server timestamp from which the cache counts as expired.
        /// </summary>
        private bool isInitUseCodeInfo;
        private int useCount;
        private int useCountLimit;
        private long resetTime;

        public async ETTask<(int, int)> RequestUseCodeInfo()
        {
            // A fetch happens when nothing is cached yet or when the reset time has been reached.
            // On failure it returns (0, 0) and leaves the old cache and flag as they were.
            if (!isInitUseCodeInfo || GameEntity.DateTimeServer.TimeStamp >= resetTime)
            {
                var (isOk, ret, err) = await GameEntity.WebRequest.RequestGetShareRedeemCodeUseCountPeriod(ShareType.Christmas);
                if (!isOk)
                {
                    Debug.LogError($"获取分享兑换码使用次数失败: {err}");
                    return (0, 0);
                }

                useCount = (int)ret.UseCount;
                useCountLimit = (int)ret.UseCountLimit;
                resetTime = ret.ResetTime;
                isInitUseCodeInfo = true;
            }

            return (useCount, useCountLimit);
        }

        #endregion

        #endregion

        #region 活动-通行证系统

        /// <summary>
        /// Key under which every pass task is registered with and removed from TaskCtrl.
        /// </summary>
        public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ChristmasPassTask;
        private List<Data_ChristmasPassTask> taskCfgList;

        /// <summary>
        /// Loaded from config once, on first access, and reused afterward. ResetPassTaskData reads
        /// the configs directly instead of this cached list.
        /// </summary>
        public List<Data_ChristmasPassTask> TaskCfgList
        {
            get
            {
                taskCfgList ??= ChristmasCfgHelper.GetAllPassTaskCfgs();
                return taskCfgList;
            }
        }

        /// <summary>
        /// 增加经验
        /// </summary>
        /// <param name="addExp"></param>
        public void AddPassExp(int addExp)
        {
            // 最高等级时，经验值也会继续增加
            GameEntity.DataCtrl.Christmas.AddExp(addExp);
            // The exp event fires before the level check, so listeners see the new exp first;
            // CheckPassLevelChange may then fire a separate level event.
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_PassExp_Change);
            CheckPassLevelChange();
        }

        /// <summary>
        /// 检查并处理通行证等级变化
        /// </summary>
        private void CheckPassLevelChange()
        {
            // AllExp is cumulative, and each config's LevelNeed is compared with it directly. At
            // max level this returns early, so exp keeps growing while the level stays the same.
            var dataChristmas = GameEntity.DataCtrl.Christmas;
            var currLv = dataChristmas.CurrentLevel;
            if (ChristmasCfgHelper.IsPassMaxLv(currLv))
            {
                return; // 已经是最高等级时，不再增加等级
            }

            int myAllExp = dataChristmas.AllExp;
            // 开始检测等级提升
            int lvStartIndex = currLv - 1 <= 0 ? 0 : currLv - 1;
            List<Data_ChristmasPassLevel> ls = ChristmasCfgHelper.GetAllPassLevelCfgs();
            int addLvCount = 0;
            // The scan counts consecutive configs, starting at index currLv - 1 (floored at 0),
            // whose LevelNeed is at most AllExp, and stops at the first one not met. Example:
            // LevelNeed 100, 250, 450 at indexes 0 to 2, level 1 and AllExp 300 count indexes 0
            // and 1 and stop at 2, so the level rises by 2.
            for (int i = lvStartIndex; i < ls.Count; i++)
            {
                if (myAllExp < ls[i].LevelNeed) { break; }
                addLvCount += 1;
            }

            // The level and its event change only when at least one level was gained.
            if (addLvCount > 0)
            {
                dataChristmas.AddCurrentLevel(addLvCount);
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_PassLevel_Change);
            }
        }

        /// <summary>
        /// 领取通行证普通奖励
        /// </summary>
        /// <param name="startPos">飞行动画开始位置</param>
        public void GetPassNormalReward(int level, Vector3 startPos)
        {
            // The reward is granted only when the level has been reached and its normal reward is
            // not yet claimed. It flies from startPos, the claim is recorded, and the grant is
            // reported to event tracking with the christmaspass method.
            var christmas = GameEntity.DataCtrl.Christmas;
            if (christmas.CurrentLevel < level) { return; }
            if (christmas.IsNormalGetReward(level)) { return; }
            var cfg = ChristmasCfgHelper.GetPassLevelCfg(level);
            var rewardItem = BaseRewardItem.CreateByRewardId(cfg.NormalReward, cfg.NormalRewardNums);
            rewardItem.RewardGet(true, 1, startPos);
            christmas.AddInNormalRewardSet(level);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_GetPassReward);
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.christmaspass, rewardItem);
        }

        /// <summary>
        /// 领取通行证VIP奖励
        /// </summary>
        /// <param name="startPos">飞行动画开始位置</param>
        public void GetPassVipReward(int level, Vector3 startPos)
        {
            var christmas = GameEntity.DataCtrl.Christmas;
            if (christmas.CurrentLevel < level) { return; }
            if (christmas.IsVipGetReward(level)) { return; }
            var cfg = ChristmasCfgHelper.GetPassLevelCfg(level);
            // The level of the current highest-level pet is set on a pet reward item before any
            // branching, so every path grants it with that level.
            var rewardItem = BaseRewardItem.CreateByRewardId(cfg.VIPReward, cfg.VIPRewardNums);
            // 如果是宠物则传入最高的宠物等级
            if (rewardItem is PetRewardItem petRewardItem)
            {
                var pet = GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet();
                petRewardItem.SetPetLv(pet);
            }

            // Role pieces, tactical equipment and pets each open their own showcase window and are
            // granted without a fly animation. Every other reward flies from startPos. The role
            // piece window shows the first entry of the prop's params, and the pet window takes
            // its quality from the reward config's Params[0].
            if (rewardItem.RewardType == RewardTypeEnum.GameProps && GamePropCfgHelper.GetPropType(rewardItem.PropId) == GamePropsTypeEnum.RolePiece)
            {
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                {
                    win.InitView(GamePropCfgHelper.GetPropParams(rewardItem.PropId)[0]);
                });
                rewardItem.RewardGet(false, 1);
            }
            else if (rewardItem.RewardType == RewardTypeEnum.TacticalEquip)
            {
                GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win =>
                {
                    int propId = RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId).PropId;
                    win.InitView(propId);
                });
                rewardItem.RewardGet(false, 1);
            }
            else if (rewardItem.RewardType == RewardTypeEnum.Pet)
            {
                var rewardConfig = RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId);
                GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(win =>
                {
                    win.InitView(rewardConfig.PropId, (EquipQuality)rewardConfig.Params[0]);
                });
                rewardItem.RewardGet(false, 1);
            }
            else
            {
                rewardItem.RewardGet(true, 1, startPos);
            }

            // The VIP claim is recorded after the reward is granted in every branch, then the
            // shared pass reward event fires and the grant is reported to tracking.
            christmas.AddInVipRewardSet(level);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_GetPassReward);
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.christmaspass, rewardItem);
        }

        /// <summary>
        /// 获取通行证活动结束后的奖励
        /// </summary>
        public BaseRewardItem[] GetFinshPassRewardItem()
        {
            // Sums every unclaimed normal reward, plus every unclaimed VIP reward when VIP was
            // bought, for all reached levels, and merges equal prop ids. The loop stops at the
            // first config above the current level, so configs are read in the order the helper
            // returns them. Example: level 3 with unclaimed normal rewards of prop 5 x10 at levels
            // 2 and 3 gives {5: 20}. It returns null when nothing is left.
            var dataChristmasPass = GameEntity.DataCtrl.Christmas;
            var isVipPass = dataChristmasPass.IsVip;
            var currLv = dataChristmasPass.CurrentLevel;

            Dictionary<int, double> propDic = new Dictionary<int, double>();

            void AddInPropDic(int propId, double propCount)
            {
                // Entries with prop id 1013 are never added to the leftover rewards.
                if (propId == 1013)
                {
                    return;
                }
                if (!propDic.ContainsKey(propId))
                {
                    propDic.Add(propId, propCount);
                    return;
                }

                propDic[propId] += propCount;
            }

            // 所有玩法当前等级的普通奖励
            List<Data_ChristmasPassLevel> passRewards = ChristmasCfgHelper.GetAllPassLevelCfgs();
            for (int i = 0, length = passRewards.Count; i < length; i++)
            {
                Data_ChristmasPassLevel passCfg = passRewards[i];
                if (currLv < passCfg.PassLevel)
                {
                    break;
                }

                if (!dataChristmasPass.IsNormalGetReward(passCfg.PassLevel))
                {
                    AddInPropDic(passCfg.NormalReward, passCfg.NormalRewardNums);
                }

                if (isVipPass && !dataChristmasPass.IsVipGetReward(passCfg.PassLevel))
                {
                    AddInPropDic(passCfg.VIPReward, passCfg.VIPRewardNums);
                }
            }

            if (propDic.Count > 0)
            {
                return BaseRewardItem.CreateByRewardIds(propDic.Keys, propDic.Values);
            }

            return null;
        }

        /// <summary>
        /// 获取下一级所需的经验
        /// </summary>
        /// <returns></returns>
        public int GetNextPassLvNeedExp()
        {
            // Returns 0 at max level or when the current level has no config. At level 1 the
            // result is LevelNeed minus total exp. Above level 1 it is the exp span of the level
            // minus the exp already earned inside it. Example: previous LevelNeed 100, this
            // LevelNeed 250 and 180 exp give an in-level exp of 80 and a span of 150, so 70 are
            // needed.
            var christmasData = GameEntity.DataCtrl.Christmas;
            var currLv = christmasData.CurrentLevel;
            var haveExp = christmasData.AllExp;

            var thisCfg = ChristmasCfgHelper.GetPassLevelCfg(currLv);
            if (thisCfg == null || ChristmasCfgHelper.IsPassMaxLv(currLv))
            {
                return 0;
            }

            if (currLv == 1) return thisCfg.LevelNeed - haveExp;

            // 普通情况，不是第一级
            var lastLvCfg = ChristmasCfgHelper.GetPassLevelCfg(currLv - 1);
            var levelExp = haveExp - lastLvCfg.LevelNeed;
            return thisCfg.LevelNeed - lastLvCfg.LevelNeed - levelExp;
        }

        public bool TryBuyPassExp()
        {
            if (ChristmasCfgHelper.IsPassMaxLv(GameEntity.DataCtrl.Christmas.CurrentLevel))
            {
                return false;
            }
            var needExp = GetNextPassLvNeedExp();
            // The diamond cost is the missing exp times PassExpCostDiamond. Example: 70 exp at 2
            // diamonds each cost 140. Exp is added, and the level checked, only when CostProps
            // succeeds; otherwise the method returns false and changes nothing.
            var needDiamond = needExp * ChristmasCfgHelper.Const.PassExpCostDiamond;
            if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needDiamond))
            {
                AddPassExp(needExp);
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_Buy_PassExp);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取购买通行证vip后，会获得的未来奖励（包含vip等级已经领取的部分）
        /// </summary>
        public List<BaseRewardItem> GetFutureRewardAfterBuy()
        {
            // Adds up the VIP rewards from index currLv - 1 to the last config, so the current
            // level counts as future. Ids of 0 are skipped and equal ids are merged. Example:
            // level 4 of 10 reads indexes 3 to 9. It returns null when the level is below 1 or the
            // config list is null, and an empty list when no VIP rewards are found.
            var dataChristmasPass = GameEntity.DataCtrl.Christmas;
            Dictionary<int, double> propDic = new Dictionary<int, double>();

            var currLv = dataChristmasPass.CurrentLevel;
            // 所有活动当前等级的vip奖励
            List<Data_ChristmasPassLevel> passLevelCfgs = ChristmasCfgHelper.GetAllPassLevelCfgs();
            if (currLv <= 0 || passLevelCfgs == null) return null;
            // 处理vip奖励
            for (int i = currLv - 1; i < passLevelCfgs.Count; i++)
            {
                var thisLvCfg = passLevelCfgs[i];
                var vipRewardId = thisLvCfg.VIPReward;
                var vipRewardNums = thisLvCfg.VIPRewardNums;
                if (vipRewardId == 0) continue;
                if (propDic.ContainsKey(vipRewardId))
                    propDic[vipRewardId] += vipRewardNums;
                else
                    propDic[vipRewardId] = vipRewardNums;
            }

            var rewardItems = new List<BaseRewardItem>();
            foreach (var propPair in propDic)
            {
                rewardItems.Add(BaseRewardItem.CreateByRewardId(propPair.Key, propPair.Value));
            }

            return rewardItems;
        }

        /// <summary>
        /// 获取购买通行证vip后，会立即获得的奖励（根据当前等级，包含vip等级已经领取的部分）
        /// </summary>
        public List<BaseRewardItem> GetImmediateRewardAfterBuy()
        {
            // Adds up the VIP rewards at indexes 0 to currLv - 1, so the levels up to and
            // including the current one. The current level's index also appears in
            // GetFutureRewardAfterBuy. Ids of 0 are skipped and equal ids are merged.
            var dataChristmasPass = GameEntity.DataCtrl.Christmas;
            Dictionary<int, double> propDic = new Dictionary<int, double>();

            var currLv = dataChristmasPass.CurrentLevel;
            // 所有活动当前等级的vip奖励
            List<Data_ChristmasPassLevel> passLevelCfgs = ChristmasCfgHelper.GetAllPassLevelCfgs();
            if (currLv <= 0 || passLevelCfgs == null) return null;
            // 处理vip奖励
            for (int i = 0; i < currLv; i++)
            {
                var thisLvCfg = passLevelCfgs[i];
                var vipRewardId = thisLvCfg.VIPReward;
                var vipRewardNums = thisLvCfg.VIPRewardNums;
                if (vipRewardId == 0) continue;
                if (propDic.ContainsKey(vipRewardId))
                    propDic[vipRewardId] += vipRewardNums;
                else
                    propDic[vipRewardId] = vipRewardNums;
            }

            var rewardItems = new List<BaseRewardItem>();
            foreach (var propPair in propDic)
            {
                rewardItems.Add(BaseRewardItem.CreateByRewardId(propPair.Key, propPair.Value));
            }

            return rewardItems;
        }

        public void BuyPassVip()
        {
            // IsVip is set before the event and the confirm window, so listeners and the window
            // already see the pass as VIP.
            GameEntity.DataCtrl.Christmas.IsVip = true;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_BuyPassVip);
            GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_christmas_pass, null);
        }

        public bool IsShowPassRedDot()
        {
            // Walks the configs in order and returns false at the first one above the current
            // level. It returns true at the first reached level with an unclaimed normal reward,
            // or an unclaimed VIP reward when VIP was bought.
            var dataChristmasPass = GameEntity.DataCtrl.Christmas;
            var isVipPass = dataChristmasPass.IsVip;
            var currLv = dataChristmasPass.CurrentLevel;
            List<Data_ChristmasPassLevel> passLevelCfgs = ChristmasCfgHelper.GetAllPassLevelCfgs();
            for (int i = 0, length = passLevelCfgs.Count; i < length; i++)
            {
                var passLvCfg = passLevelCfgs[i];
                var isReach = currLv >= passLvCfg.PassLevel;
                if (!isReach) { return false; }
                if (isReach && !dataChristmasPass.IsNormalGetReward(passLvCfg.PassLevel))
                {
                    return true;
                }

                if (isReach && isVipPass && !dataChristmasPass.IsVipGetReward(passLvCfg.PassLevel))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Registers one statistic task per cached task config under TASK_SYSTEM. When the system
        /// is locked nothing is registered, both here and when called from ResetPassTaskData.
        /// </summary>
        public void InitPassTaskIds()
        {
            if (!IsSystemUnlock) return;

            foreach (var taskCfg in TaskCfgList)
            {
                AddTaskStatisticData(taskCfg);
            }
        }

        private void ClearTaskStatisticDataAndTempData(Data_ChristmasPassTask taskCfg)
        {
            GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskCfg));
        }

        private void AddTaskStatisticData(Data_ChristmasPassTask taskCfg)
        {
            GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskCfg));
        }

        /// <summary>
        /// A null config maps to TaskCommonInfo(-1, "", null) instead of throwing; otherwise the
        /// config's id, type string and params are used.
        /// </summary>
        private static TaskCommonInfo GetTaskCommonInfo(Data_ChristmasPassTask taskCfg)
        {
            if (taskCfg == null)
            {
                return new TaskCommonInfo(-1, "", null);
            }
            else
            {
                return new TaskCommonInfo(taskCfg.ID, taskCfg.TaskType, taskCfg.TaskParams);
            }
        }

        /// <summary>
        /// Every config's statistic task is removed and the stored task data is cleared before the
        /// tasks are registered again, so task progress starts over while the registrations stay in
        /// place when unlocked.
        /// </summary>
        public void ResetPassTaskData()
        {
            var taskCfgs = ChristmasCfgHelper.GetAllPassTaskCfgs();
            foreach (var taskCfg in taskCfgs)
            {
                ClearTaskStatisticDataAndTempData(taskCfg);
            }

            GameEntity.DataCtrl.Christmas.ClearPassTaskData();
            InitPassTaskIds();
        }

        /// <summary>
        /// Fires Christmas_PassTask_Update when any config's TaskType string equals the enum's
        /// name. Example: a TaskEnum value named X matches a config whose TaskType is "X". Any
        /// exception in the scan is logged and not rethrown.
        /// </summary>
        public void CheckTask(TaskEnum taskType)
        {
            if (!IsSystemUnlock) return;
            try
            {
                if (TaskCfgList.Count <= 0)
                {
                    return;
                }

                var hasTask = false;
                for (int i = 0; i < TaskCfgList.Count; i++)
                {
                    var taskCfg = TaskCfgList[i];
                    if (taskType.ToString() == taskCfg.TaskType)
                    {
                        hasTask = true;
                        break;
                    }
                }

                if (hasTask)
                {
                    GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_PassTask_Update);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        public void GetPassTaskReward(int taskId, Vector3 startPos)
        {
            var christmas = GameEntity.DataCtrl.Christmas;
            // Only the claimed flag and the config are checked here. The task id is recorded
            // before the pass exp is added, and the exp comes last, so a level-up event may follow
            // the task reward event.
            if (christmas.IsTaskGetReward(taskId)) { return; }

            var cfg = ChristmasCfgHelper.GetPassTaskCfg(taskId);
            if (cfg == null) { return; }
            var rewardItemAry = BaseRewardItem.CreateByRewardIds(cfg.TaskAwards, cfg.TaskAwardNums);
            foreach (var rewardItem in rewardItemAry)
            {
                rewardItem.RewardGet(true, 1, startPos);
            }

            christmas.AddInTaskRewardSet(taskId);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_PassTask_GetReward);

            AddPassExp(cfg.AddExp);
        }

        public bool IsShowTaskRedDot()
        {
            // The dot shows only while Open, and only for a task that is complete and not yet
            // claimed.
            if (State != ChristmasState.Open) { return false; }

            var christmas = GameEntity.DataCtrl.Christmas;
            for (int i = 0, len = TaskCfgList.Count; i < len; i++)
            {
                var oneCfg = TaskCfgList[i];
                var haveFinish = oneCfg.GetProgress(TaskSystemEnum.ChristmasPassTask).isComplete;
                if (!haveFinish) { continue; }

                var haveGetReward = christmas.IsTaskGetReward(oneCfg.ID);
                if (haveFinish && !haveGetReward)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region 活动-许愿树[装扮]

        /// <summary>
        /// 领取圣诞树上的圣诞礼盒
        /// 【提示：这个功能只有许愿树的红点需要排除，且做在奖励领取那里！】
        /// </summary>
        public void ClaimChristmasBox()
        {
            // The claimed flag is set before any item is granted. Items are granted without a fly
            // animation, and the common reward window shows them afterward.
            if (!ChristmasCfgHelper.IsShowChristmasBox()) { return; }
            GameEntity.DataCtrl.Christmas.IsBoxClaimed = true;
            var rewardItems = BaseRewardItem.CreateByRewardIds(ChristmasCfgHelper.TreeConst.BoxRewardIds,
                ChristmasCfgHelper.TreeConst.BoxRewardNums);
            for (int i = 0; i < rewardItems.Length; i++)
            {
                rewardItems[i].RewardGet(false);
            }

            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) => { win.InitView(rewardItems); });
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_BoxClaimed);
        }

        /// <summary>
        /// Filled once by GetOtherUserDetail and never cleared in this class.
        /// </summary>
        private List<UserInfo> otherUserDetailList = new List<UserInfo>();

        /// <summary>
        /// 获取其他玩家详情
        /// </summary>
        /// <returns></returns>
        public async ETTask<List<UserInfo>> GetOtherUserDetail()
        {
            // A request is sent only while the list is empty. The list is checked again after the
            // await because another call may have filled it meanwhile, which keeps entries from
            // being added twice. On failure it returns null instead of the list.
            if (otherUserDetailList.Count <= 0)
            {
                var (isOk, ret, err) = await GameEntity.WebRequest.RequestGetOtherUserDetail(4, true);
                if (!isOk)
                {
                    Debug.LogError($"获取其他玩家详情失败: {err.ToStringShort()}");
                    return null;
                }

                if (otherUserDetailList.Count <= 0)
                {
                    otherUserDetailList.AddRange(ret.Data);
                }
            }

            return otherUserDetailList;
        }

        /// <summary>
        /// 提交个人圣诞糖果
        /// 【从背包中扣除圣诞糖果】
        /// </summary>
        /// <param name="_addNum">增加数量</param>
        public void CommitPersonalCandies(double _addNum)
        {
            // Non-positive amounts are ignored. Candies must first be taken from the backpack;
            // then the personal total and the server total both rise by the same amount. Example:
            // committing 30 adds 30 to each.
            if (_addNum <= 0) { return; }
            if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.ChristmasCandies, _addNum))
            {
                Debug.LogWarning($"个人圣诞糖果数量不足，需要数量{_addNum}");
                return;
            }

            GameEntity.DataCtrl.Christmas.AddPersonalCandies(_addNum);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreePersonalCandiesChanged);

            //触发服务器进度改变
            AddServerCandies(_addNum);
        }

        /// <summary>
        /// 领取个人装扮奖励
        /// </summary>
        /// <param name="lv">奖励等级</param>
        /// <param name="_startPos">飞行起始位置</param>
        public void GetPersonalReward(int lv, Vector3 _startPos)
        {
            // Claims are tracked by level. The reward needs the personal candy total to reach the
            // tier's CandyCount. Example: CandyCount 100 with 80 candies logs a warning and grants
            // nothing.
            var dataTreeChange = GameEntity.DataCtrl.Christmas;
            if (dataTreeChange.IsPersonalRewardGet(lv))
            {
                Debug.LogWarning($"个人装扮奖励{lv}已经领取过了");
                return;
            }

            var cfg = ChristmasCfgHelper.GetTreePersonalCfg(lv);
            if (cfg == null)
            {
                Debug.LogError($"找不到个人装扮奖励配置{lv}");
                return;
            }


            double personalCandiesNum = dataTreeChange.PersonalCandiesNum;
            if (personalCandiesNum < cfg.CandyCount)
            {
                Debug.LogWarning($"个人圣诞糖果数量不足，当前数量{personalCandiesNum}，需要数量{cfg.CandyCount}");
                return;
            }

            var rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
            rewardItem.RewardGet(true, 1, _startPos);
            dataTreeChange.AddPersonalRewardGet(lv);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreePersonalRewardGet);
        }

        /// <summary>
        /// 是否显示个人装扮奖励的红点
        /// </summary>
        /// <returns>true --  显示红点， false -- 不显示红点</returns>
        public bool IsShowPersonalRewardRedDot()
        {
            // The personal dot can show during Open and CloseAndShow, unlike the invite dot, which
            // needs Open.
            if (State != ChristmasState.Open && State != ChristmasState.CloseAndShow) { return false; }

            var personalCandyNum = GameEntity.DataCtrl.Christmas.PersonalCandiesNum;
            var cfgs = ChristmasCfgHelper.GetAllTreePersonalCfgs();
            for (int i = 0; i < cfgs.Count; i++)
            {
                var cfg = cfgs[i];
                if (personalCandyNum >= cfg.CandyCount && !GameEntity.DataCtrl.Christmas.IsPersonalRewardGet(cfg.Lv))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取所有还未领取的个人装扮奖励
        /// </summary>
        /// <returns>key -- 奖励ID，value -- 奖励数量</returns>
        public (List<int>, List<double>) GetAllPersonalLeftAward()
        {
            // Returns two parallel lists, id and amount at the same index, for reached but
            // unclaimed personal tiers, merging equal reward ids. Example: two tiers with reward 7
            // x5 and 7 x3 give ids [7] and amounts [8]. With nothing left, both lists are empty,
            // never null.
            List<int> rewardIds = new List<int>();
            List<double> rewardNums = new List<double>();
            var personalCandyNum = GameEntity.DataCtrl.Christmas.PersonalCandiesNum;
            var cfgs = ChristmasCfgHelper.GetAllTreePersonalCfgs();
            for (int i = 0; i < cfgs.Count; i++)
            {
                var cfg = cfgs[i];
                if (personalCandyNum >= cfg.CandyCount && !GameEntity.DataCtrl.Christmas.IsPersonalRewardGet(cfg.Lv))
                {
                    var rewardId = cfg.RewardId;
                    var rewardNum = cfg.RewardNum;
                    var index = rewardIds.FindIndex(x => x == rewardId);
                    if (index < 0)
                    {
                        rewardIds.Add(rewardId);
                        rewardNums.Add(rewardNum);
                    }
                    else
                    {
                        rewardNums[index] += rewardNum;
                    }
                }
            }

            return (rewardIds, rewardNums);
        }

        #endregion

        #region 活动-许愿树[服务器槽]

        /// <summary>
        /// 拉取一次服务器进度
        /// </summary>
        public void UpdateServerProgress()
        {
            // Only while Open. Time since StartTime is counted in steps of 60*30 timestamp units,
            // clamped between 0 and the max progress level, and looked up in the server progress
            // config. Example: 4000 units elapsed gives step 2. The stored server candies are
            // raised to the larger of their current value and that config value, never lowered.
            if (!IsOpen) { return; }
            var nowServerCandyNum = GameEntity.DataCtrl.Christmas.ServerCandiesNum;
            var startRewardForeCandyNum = ChristmasCfgHelper.GetTreeServerProgress(Math.Clamp((int)((GameEntity.DateTimeServer.TimeStamp - ActivityStartTime) / (60 * 30)), 0, ChristmasCfgHelper.GetTreeServerProgressMaxLv()));

            var targetNum = Math.Max(nowServerCandyNum, startRewardForeCandyNum);
            AddServerCandiesToTarget(targetNum);
        }

        /// <summary>
        /// 增加圣诞树服务器槽数量
        /// </summary>
        /// <param name="_addNum">增加数量</param>
        public void AddServerCandies(double _addNum)
        {
            // Non-positive amounts are ignored, so the candy count can only grow here.
            if (_addNum <= 0) { return; }
            GameEntity.DataCtrl.Christmas.AddServerCandiesNum(_addNum);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreeServerCandiesChanged);
        }

        public void AddServerCandiesToTarget(double _targetNum)
        {
            // Only ever raises the total. Example: a current total of 500 and a target of 650 adds
            // 150; a target of 400 adds nothing.
            var nowServerCandyNum = GameEntity.DataCtrl.Christmas.ServerCandiesNum;
            if (nowServerCandyNum >= _targetNum) return;
            AddServerCandies(_targetNum - nowServerCandyNum);
        }

        /// <summary>
        /// 领取服务器装扮奖励
        /// </summary>
        /// <param name="_rewardId">奖励Id</param>
        /// <param name="_startPos">飞行起始位置</param>
        public void GetServerReward(int _rewardId, Vector3 _startPos)
        {
            var dataTreeChange = GameEntity.DataCtrl.Christmas;
            if (dataTreeChange.IsServerRewardGet(_rewardId))
            {
                Debug.LogWarning($"服务器装扮奖励{_rewardId}已经领取过了");
                return;
            }

            var cfg = ChristmasCfgHelper.GetTreeServerCfg(_rewardId);
            if (cfg == null)
            {
                Debug.LogError($"找不到服务器装扮奖励配置{_rewardId}");
                return;
            }

            // Server rewards are gated by the tree level that GetServerTreeLevel derives, not by
            // comparing candies directly, and claims are tracked by the reward id passed in.
            int currentTreeLevel = dataTreeChange.GetServerTreeLevel();
            if (currentTreeLevel < cfg.Lv)
            {
                Debug.LogWarning($"服务器装扮等级不足，当前等级{currentTreeLevel}，需要等级{cfg.Lv}");
                return;
            }

            var rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
            rewardItem.RewardGet(true, 1, _startPos);
            dataTreeChange.AddServerRewardGet(_rewardId);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreeServerRewardGet);
        }

        /// <summary>
        /// 获取所有还未领取的服务器装扮奖励
        /// </summary>
        /// <returns>key -- 奖励ID，value -- 奖励数量</returns>
        public (List<int>, List<double>) GetAllServerLeftAward()
        {
            // Same merge as the personal version, but driven by the server candy total, with
            // claims checked by each config's Lv.
            List<int> rewardIds = new List<int>();
            List<double> rewardNums = new List<double>();
            var serverCandiesNum = GameEntity.DataCtrl.Christmas.ServerCandiesNum;
            var cfgs = ChristmasCfgHelper.GetAllTreeServerCfgs();
            for (int i = 0; i < cfgs.Count; i++)
            {
                var cfg = cfgs[i];
                if (serverCandiesNum >= cfg.CandyCount && !GameEntity.DataCtrl.Christmas.IsServerRewardGet(cfg.Lv))
                {
                    var rewardId = cfg.RewardId;
                    var rewardNum = cfg.RewardNum;
                    var index = rewardIds.FindIndex(x => x == rewardId);
                    if (index < 0)
                    {
                        rewardIds.Add(rewardId);
                        rewardNums.Add(rewardNum);
                    }
                    else
                    {
                        rewardNums[index] += rewardNum;
                    }
                }
            }

            return (rewardIds, rewardNums);
        }

        /// <summary>
        /// 是否显示服务器装扮奖励的红点
        /// </summary>
        /// <returns>true --  显示红点， false -- 不显示红点</returns>
        public bool IsShowServerRewardRedDot()
        {
            // The server dot follows the same state window as the personal dot: Open or
            // CloseAndShow.
            if (State != ChristmasState.Open && State != ChristmasState.CloseAndShow) { return false; }
            var serverCandyNum = GameEntity.DataCtrl.Christmas.ServerCandiesNum;
            var cfgs = ChristmasCfgHelper.GetAllTreeServerCfgs();
            for (int i = 0; i < cfgs.Count; i++)
            {
                var cfg = cfgs[i];
                if (serverCandyNum >= cfg.CandyCount && !GameEntity.DataCtrl.Christmas.IsServerRewardGet(cfg.Lv))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 活动-许愿树[合集操作]
        /// <summary>
        /// 设置能否显示【红点】
        /// </summary>
        /// <returns></returns>
        public bool IsShowTreeRedDot()
        {
            // Combines the three tree dots. During CloseAndShow only the personal and server dots
            // can be true, because the invite dot needs Open.
            return IsShowPersonalRewardRedDot() || IsShowServerRewardRedDot() || IsShowInviteRewardRedDot();
        }

        public (List<int>, List<double>) GetChristmasTreeLeftAwardInfo()
        {

            // Personal entries are copied first in their own order, then server entries are merged
            // in by id. Example: personal [7: 8] and server [7: 2, 9: 1] give [7: 10, 9: 1].
            var (personalRewardIds, personalRewardCounts) = GetAllPersonalLeftAward();
            var (serverRewardIds, serverRewardCounts) = GetAllServerLeftAward();

            var rewardIdList = new List<int>();
            var rewardCountList = new List<double>();
            
            rewardIdList.AddRange(personalRewardIds);
            rewardCountList.AddRange(personalRewardCounts);

            for (int i = 0; i < serverRewardIds.Count; i++)
            {
                var rewardId = serverRewardIds[i];
                var rewardCount = serverRewardCounts[i];
                
                var index = rewardIdList.FindIndex(x => x == rewardId);
                if (index < 0)
                {
                    rewardIdList.Add(rewardId);
                    rewardCountList.Add(rewardCount);
                }
                else
                {
                    rewardCountList[index] += rewardCount;
                }
            }

            return (rewardIdList, rewardCountList);
        }

        /// <summary>
        /// 查看是否存在未领取的奖励
        /// </summary>
        /// <returns></returns>
        public bool HasChristmasTreeLeftAward()
        {
            // Returns false once the bulk claim has run; otherwise it is true when the merged
            // lists are non-empty.
            if (GameEntity.DataCtrl.Christmas.IsAllLeftRewardClaimed) 
                return false;
            var (rewardIdList, rewardCountList) = GetChristmasTreeLeftAwardInfo();
            
            return rewardIdList is { Count: > 0 } && rewardCountList is { Count: > 0 };
        }
        
        public void GetChristmasTreeLeftAward()
        {
            if (GameEntity.DataCtrl.Christmas.IsAllLeftRewardClaimed)
                return;
            // The flag is set before the rewards are computed and granted, so a second call
            // returns at once. The individual personal and server claim records are left as they
            // are, which is why HasChristmasTreeLeftAward checks this flag first.
            GameEntity.DataCtrl.Christmas.IsAllLeftRewardClaimed = true;
            var (rewardIdList, rewardCountList) = GetChristmasTreeLeftAwardInfo();
            var rewardItems = BaseRewardItem.CreateByRewardIds(rewardIdList, rewardCountList);
            for (int i = 0; i < rewardItems.Length; i++)
            {
                rewardItems[i].RewardGet(false);
            }

            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) => { win.InitView(rewardItems); });
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Christmas_TreeLeftAwardGet);
        }
        #endregion
    }
}
