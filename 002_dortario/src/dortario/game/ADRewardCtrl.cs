/*
 * Runs the reward-ad prompts: a general bubble ad that moves between cooling, idle and playing on
 * a one-second repeating timer, and a separate gold (investor) bubble driven by two one-shot
 * timers, first a countdown and then a show window. InitCtrl starts these timers and restores the
 * extra-diamond, online-revenue and goblin timers from saved data in GameEntity.DataCtrl. When the
 * player watches an ad, WatchAdAndGetReward plays the reward animations or raises events for that
 * ad type, records the watch, and closes the matching bubble so its next cooldown begins. State is
 * shared through private fields (bubble state, current and previous bubble type, second counters)
 * and through timers in TimerCtrl that are looked up by string key.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class ADRewardCtrl : BaseCtrl
    {
        /// <summary>
        /// Seconds of cooling left for the general bubble. Each BubbleUpdateTimer tick lowers it by
        /// one, and InitBubbleAd and OnBubbleShowTimeEnd reset it from config.
        /// </summary>
        private int bubbleCD;
        /// <summary>
        /// Seconds left in the Playing state. TryPlayBubbleAd sets it from config and
        /// UpdateBubbleAd counts it down.
        /// </summary>
        private int bulletShowTimer;
        /// <summary>
        /// Length in seconds of the next GoldBubbleCDTimer. CheckGoldBubbleAdCDTimer copies it from
        /// the config cd of InvestVideoType, and the GM path sets it to 0 so the gold bubble shows
        /// at once.
        /// </summary>
        private int goldBubbleCD;

        /// <summary>
        /// Keys for TimerCtrl. The class checks and removes its timers only through these strings,
        /// so renaming one changes every lookup of that timer.
        /// </summary>
        private const string BubbleUpdateTimer = "BubbleUpdateTimer";
        private const string GoldBubbleCDTimer = "GoldBubbleCDTimer";
        private const string GoldBubbleShowTimer = "GoldBubbleShowTimer";
        /// <summary>
        /// Positions in the two-entry weight array built in GetExtraDiamondPopUpRandomResult: entry
        /// 0 holds the pop-up weight and entry 1 holds the remainder.
        /// </summary>
        private const int extraDiamondPopUpIndex = 0;
        private const int extraDiamondNotPopUpIndex = 1;
        private const string ExtraDiamondTimer = "ExtraDiamondTimer";
        private const string OnlineRevenueCDTimer = "OnlineRevenueCDTimer";
        private const string TK_ActGoblinRefresher = "TK_ActGoblinRefresher";

        /// <summary>
        /// Holds the type on show while Playing and None otherwise. lastBubbleType is removed from
        /// the next pick when more than one ad is ready, so the same bubble does not appear twice
        /// in a row.
        /// </summary>
        private ETVideoType currentBubbleType;
        private ETVideoType lastBubbleType;
        private ETBubbleADState bubbleADState;
        /// <summary>
        /// Decided again each time the gold bubble appears and held fixed for that show, so a UI
        /// reading InvestorHasDiamond sees one value for the whole show.
        /// </summary>
        private bool investorHasDiamond;

        public bool InvestorHasDiamond => investorHasDiamond;

        //能否获取定投额外钻石还要判断金币广告是否在活动中
        private bool IsInAct => GameEntity.Terrain.IsActivityTerrain;

        /// <summary>
        /// On activity terrain the gold bubble uses invest_cash_1, otherwise invest_cash. Both this
        /// property and InvestorSystem read IsInAct at each call, so they follow a terrain change
        /// without being reset.
        /// </summary>
        private ETVideoType InvestVideoType
        {
            get
            {
                if (!IsInAct) return ETVideoType.invest_cash;
                return ETVideoType.invest_cash_1;
            }
        }

        private SystemIDEnum InvestorSystem
        {
            get
            {
                if (!IsInAct) return SystemIDEnum.AdCoin;
                return SystemIDEnum.ActInvestor;
            }
        }

        /// <summary>
        /// CheckBubbleAdTimer may start the gold countdown, and InitBubbleAd starts the general
        /// ticker. CalRevenueTime runs before CheckOnlineRevenueTimer so the ticker check reads the
        /// corrected end time.
        /// </summary>
        public override void InitCtrl()
        {
            CheckBubbleAdTimer();
            InitBubbleAd();
            ResetExtraDiamondPopUpCountOrOpenTimer();
            CalRevenueTime();
            CheckOnlineRevenueTimer();
            RegisterActGoblinTK();
        }

        public void InitBubbleAd()
        {
            bubbleADState = ETBubbleADState.Cooling;
            //设置冷却时间
            bubbleCD = AdsCfgHelper.GetBubbleCDSeconds();
            // The per-second tickers in this class use a repeat count of -1 and are removed by key
            // in code, while the one-shot countdowns use 1. This ticker is asked not to be
            // destroyed on scene change.
            GameEntity.TimerCtrl.AddTimer(BubbleUpdateTimer, 1, -1, UpdateBubbleAd, destroyOnSceneChange: false);
        }

        /// <summary>
        /// One tick of the general bubble state machine. Example: with bubbleCD 3, three Cooling
        /// ticks take it to 0 and switch to Idle, and the fourth tick tries to play. While no ad is
        /// ready the state stays Idle and every later tick tries again.
        /// </summary>
        public void UpdateBubbleAd()
        {
            switch (bubbleADState)
            {
                case ETBubbleADState.Idle:
                    //如果播出需要条件倒计时则一直为冷却状态
                    TryPlayBubbleAd();
                    return;
                case ETBubbleADState.Playing:
                    // When the show counter reaches 0, OnBubbleShowTimeEnd stores the next show
                    // time for that type and returns the machine to Cooling.
                    bulletShowTimer--;
                    if (bulletShowTimer <= 0)
                    {
                        OnBubbleShowTimeEnd();
                    }

                    break;
                case ETBubbleADState.Cooling:
                    bubbleCD--;
                    if (bubbleCD <= 0)
                    {
                        bubbleADState = ETBubbleADState.Idle;
                    }

                    break;
            }
        }

        /// <summary>
        /// Only checks the gold bubble. The general bubble gets its timer from InitBubbleAd.
        /// </summary>
        public void CheckBubbleAdTimer()
        {
            CheckGoldBubbleAdCDTimer();
        }

        /// <summary>
        /// Picks a ready ad by weight. If the pick returns None the state stays Idle. On success it
        /// raises AD_BubbleAdTrigger with the type as an int and the show duration in seconds.
        /// </summary>
        private void TryPlayBubbleAd()
        {
            if (bubbleADState != ETBubbleADState.Idle)
            {
                return;
            }

            var type = GetRandomBubbleAdByWeight();

            if (type != ETVideoType.None)
            {
                currentBubbleType = type;
                bubbleADState = ETBubbleADState.Playing;
                //设置播出时间
                bulletShowTimer = AdsCfgHelper.GetBubbleDurationSeconds();
                GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("AD_BubbleAdTrigger", (int)currentBubbleType, bulletShowTimer));
            }
        }

        /// <summary>
        /// 气泡一个广告播出时间到了
        /// </summary>
        private void OnBubbleShowTimeEnd()
        {
            // Called both when the show time runs out and after a watch, so a watched ad also gets
            // a cooldown. The cd is the second item of GetAdShowInfo and becomes a per-type next
            // show time that IsBubbleAdReady checks later. None is skipped because it has no
            // config.
            if (currentBubbleType != ETVideoType.None)
            {
                var (_, cd) = AdsCfgHelper.GetAdShowInfo(currentBubbleType);
                GameEntity.DataCtrl.ADReward.AddBubbleNextShowTime(currentBubbleType, cd);
            }

            // Remembered so GetReadyBubbleAds can leave this type out of the next pick.
            lastBubbleType = currentBubbleType;
            currentBubbleType = ETVideoType.None;
            bubbleCD = AdsCfgHelper.GetBubbleCDSeconds();
            bubbleADState = ETBubbleADState.Cooling;
        }

        #region 金币广告

        /// <summary>
        /// Returns early while either gold timer is still running, which stops a second countdown
        /// being stacked on one in progress. Otherwise it reads the show permission and cd for the
        /// current investor type and starts a countdown only if showing is allowed and the system
        /// is unlocked. If not, no gold timer exists until a later call starts one.
        /// </summary>
        public void CheckGoldBubbleAdCDTimer()
        {
            var timerCtrl = GameEntity.TimerCtrl;
            var goldCDTimer = timerCtrl.GetTimer(GoldBubbleCDTimer);
            var goldShowTimer = timerCtrl.GetTimer(GoldBubbleShowTimer);
            //这两个定时器在进行中时,不应检测动态定投
            if ((goldCDTimer != null && goldCDTimer.m_isComplete == false) ||
                (goldShowTimer != null && goldShowTimer.m_isComplete == false)) return;
            var (isCanShow, calendarCD) = AdsCfgHelper.GetAdShowInfo(InvestVideoType);
            goldBubbleCD = calendarCD;

            if (isCanShow && GameEntity.SystemCtrl.IsSystemUnlock(InvestorSystem))
            {
                StartGoldBubbleAdCountDown();
            }
        }

        private void StartGoldBubbleAdCountDown()
        {
            // One-shot countdown of goldBubbleCD seconds that ends in OnGoldBubbleCountDownEnd.
            GameEntity.TimerCtrl.AddTimer(GoldBubbleCDTimer, goldBubbleCD, 1, OnGoldBubbleCountDownEnd, destroyOnSceneChange: false);
        }

        private void OnGoldBubbleCountDownEnd()
        {
            var duration = AdsCfgHelper.GetBubbleDurationSeconds();
            // If ActInvestor is still locked on activity terrain when the countdown ends, the show
            // is skipped and end handling runs at once. That handling calls
            // CheckGoldBubbleAdCDTimer again, which starts no countdown while the system stays
            // locked.
            if (IsInAct && !GameEntity.SystemCtrl.IsSystemUnlock(InvestorSystem))
            {
                OnGoldBubbleShowTimeEnd();
                return;
            }
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SpecialNPC);
            investorHasDiamond = AdsCfgHelper.CanInvestorAdditiveDiamond();
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("AD_GoldBubbleAdTrigger", duration));
            // The show window lasts the same configured duration as the general bubble and ends in
            // OnGoldBubbleShowTimeEnd.
            GameEntity.TimerCtrl.AddTimer(GoldBubbleShowTimer, duration, 1, OnGoldBubbleShowTimeEnd, destroyOnSceneChange: false);
        }

        /// <summary>
        /// Reached when the show timer expires or after a gold ad is watched. Removing a
        /// still-running show timer lets CheckGoldBubbleAdCDTimer find no active gold timer, so it
        /// can schedule the next countdown.
        /// </summary>
        public void OnGoldBubbleShowTimeEnd()
        {
            var timerCtrl = GameEntity.TimerCtrl;
            if (timerCtrl.ExistTimer(GoldBubbleShowTimer))
                timerCtrl.RemoveTimerByKey(GoldBubbleShowTimer);
            GameEntity.EventCtrl.TriggerEvent("AD_GoldBubbleTimeEnd");
            CheckGoldBubbleAdCDTimer();
        }

        /// <summary>
        /// Clears both gold timers and starts a fixed 10-second countdown, skipping the configured
        /// cd and the show permission check. This AddTimer call leaves out destroyOnSceneChange, so
        /// the TimerCtrl default applies.
        /// </summary>
        public void OnActInvestorUnlock()
        {
            var timerCtrl = GameEntity.TimerCtrl;
            if (timerCtrl.ExistTimer(GoldBubbleShowTimer))
                timerCtrl.RemoveTimerByKey(GoldBubbleShowTimer);
            if (timerCtrl.ExistTimer(GoldBubbleCDTimer))
                timerCtrl.RemoveTimerByKey(GoldBubbleCDTimer);
            GameEntity.TimerCtrl.AddTimer(GoldBubbleCDTimer, 10, 1, OnGoldBubbleCountDownEnd);
        }
        #endregion

        #region 通用动态定投

        /// <summary>
        /// Index before the stored current index, wrapping to the end. Example with a group of 4:
        /// current 0 gives 3, and current 2 gives 1. With an empty group and current 0 the result
        /// is -1.
        /// </summary>
        public int GetBeforeShowBubbleIndex()
        {
            var group = AdsCfgHelper.GetBubbleRoundGroup();
            var currentIndex = GameEntity.DataCtrl.ADReward.GetCurrShowBubbleIndex();
            int lastIndex;
            if (currentIndex == 0)
            {
                lastIndex = group.Length - 1;
            }
            else
            {
                lastIndex = currentIndex - 1;
            }

            return lastIndex;
        }

        /// <summary>
        /// Checks at most group.Length entries, starting after the current index and wrapping, so
        /// the current index is checked last. Example with length 3 and current 2: it checks 0,
        /// then 1, then 2. It returns the first entry within its count limit and with its system
        /// unlocked, or -1 if no entry qualifies.
        /// </summary>
        public int GetNextShowBubbleIndex()
        {
            var currentIndex = GameEntity.DataCtrl.ADReward.GetCurrShowBubbleIndex();
            var group = AdsCfgHelper.GetBubbleRoundGroup();
            var index = currentIndex;
            for (var i = 0; i < group.Length; i++)
            {
                index++;
                if (index == group.Length)
                {
                    index = 0;
                }
                var adData = AdsCfgHelper.GetAdCfg((ETVideoType)group[index]);
                //广告未解锁或者广告次数达到上限继续循环
                if (AdsCfgHelper.IsAdCountInLimit((ETVideoType)group[index]) && GameEntity.SystemCtrl.IsSystemUnlock(adData.SystemType))
                {
                    // Employee ads are passed over while extra-employee time remains, the same
                    // rule IsBubbleAdReady applies.
                    if (group[index] == (int)ETVideoType.employee &&
                        GameEntity.DataCtrl.TerrainData.GetExtraEmployeeRemainingTime() > 0)
                    {
                        continue;
                    }

                    return index;
                }
            }

            return -1;
        }

        #endregion

        #region 观看广告获得奖励前的表现效果及数据更新
        /// <summary>
        /// 观看广告
        /// </summary>
        public void WatchAdAndGetReward(ETVideoType type, Vector3 animStartPos)
        {
            // Stops at a missing config before any reward, counting or bubble closing takes place.
            var adCfg = AdsCfgHelper.GetAdCfg(type);
            if (adCfg == null)
            {
                UnityEngine.Debug.LogError($"[{nameof(ADRewardCtrl)}] WatchAdAndGetReward,不存在{type}类型的广告配置");
                return;
            }

            switch (type)
            {
                case ETVideoType.invest_cash:
                    GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Coin, animStartPos,
                        AdsCfgHelper.GetInvestCashCount());
                    // The watch count is recorded only after this switch, so previous count + 1 is
                    // this watch. Example: 4 earlier watches make 5 % 5 == 0, and a diamond bonus
                    // plays. The two investor cases pass different flags to the count query.
                    if ((GameEntity.DataCtrl.ADReward.GetThisRoundWatchGoldAdCount(false) + 1) % 5 == 0)
                    {
                        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, animStartPos,
                            AdsCfgHelper.GetWatchGoldAdCanReceiveGemCount());
                    }

                    GameEntity.WeeklyRank.AddScore_Player(NormalCfgHelper.Data.WeeklyRankPointFromInvestor);
                    GameEntity.EventCtrl.TriggerEvent("Event_Watch_InvestorAd");
                    break;
                case ETVideoType.invest_cash_1:
                    // The reward is the larger of 3 × activity device upgrade cost × Buff9 effect
                    // and per-minute auto profit × Buff9 effect × RewardParam[1]. Example: cost
                    // 100, effect 1.2, profit 50 and param 10 give d1 = 360 and d2 = 600, so 600
                    // is shown. The prop id comes from RewardParam[0].
                    var d1 = GameEntity.Device.GetActDeviceUpgradeCost() *
                             TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff9) * 3;
                    var d2 = GameEntity.Device.GetAutoProfitPerMinuteSum() *
                             TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff9) *
                             adCfg.RewardParam[1];
                    var count = d2 > d1 ? d2 : d1;
                    GameEntity.FlyAnim.PlayPropFly(
                        (PropsIdEnum)(int)adCfg.RewardParam[0], animStartPos, count);
                    if ((GameEntity.DataCtrl.ADReward.GetThisRoundWatchGoldAdCount(true) + 1) % 5 == 0)
                    {
                        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, animStartPos,
                            AdsCfgHelper.GetWatchGoldAdCanReceiveGemCount());
                    }

                    GameEntity.WeeklyRank.AddScore_Player(NormalCfgHelper.Data.WeeklyRankPointFromInvestor);
                    GameEntity.EventCtrl.TriggerEvent("Event_Watch_InvestorAd");
                    break;
                case ETVideoType.gem:
                case ETVideoType.shovel:
                case ETVideoType.ticket:
                    // For these types RewardParam[0] is the prop id and RewardParam[1] is the
                    // count.
                    GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)(int)adCfg.RewardParam[0], animStartPos,
                        adCfg.RewardParam[1]);
                    break;
                case ETVideoType.speed:
                    // Both parameters go to AD_EmployeeSpeedUp as doubles. This class grants no
                    // prop for this type.
                    GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("AD_EmployeeSpeedUp",
                        (double)adCfg.RewardParam[0], (double)adCfg.RewardParam[1]));
                    break;
                case ETVideoType.employee:
                    GameEntity.EventCtrl.TriggerEvent(
                        EventArgsPool.Args1("GetExtraEmployee", adCfg.RewardParam[0]));
                    break;
                case ETVideoType.ws_supervisor_adpack_2:
                {
                    // The reward item is built from a reward id and an amount. The animation count
                    // is raised to at least 1.
                    var reward = BaseRewardItem.CreateByRewardId((int)adCfg.RewardParam[0], adCfg.RewardParam[1]);
                    GameEntity.FlyAnim.PlayPropFly(reward.AwardPropId, animStartPos, System.Math.Max(1, reward.AwardPropCount));
                    break;
                }
                case ETVideoType.ws_supervisor_adpack_3:
                {
                    var reward = BaseRewardItem.CreateByRewardId((int)adCfg.RewardParam[0], adCfg.RewardParam[1]);
                    GameEntity.FlyAnim.PlayPropFly(reward.AwardPropId, animStartPos, System.Math.Max(1, reward.AwardPropCount));
                    break;
                }
            }


            // Runs after the reward switch, so the modulo checks above see the count from before
            // this watch.
            AddWatchAdCount(type);
            #region 关闭广告气泡，增加下一次出现时间
            // Investor types close the gold bubble and reschedule it. Every other type runs
            // OnBubbleShowTimeEnd, which resets the cooldown and sets Cooling even if no general
            // bubble was playing.
            if (type == ETVideoType.invest_cash || type == ETVideoType.invest_cash_1)
            {
                OnGoldBubbleShowTimeEnd();
            }
            else
            {
                OnBubbleShowTimeEnd();
            }

            #endregion


            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("AD_WatchBubbleAdCountAdd", (int)type));
        }

        private void AddWatchAdCount(ETVideoType type)
        {
            GameEntity.DataCtrl.ADReward.AddTodayWatchBubbleAdCount(type);
        }

        /// <summary>
        /// Adds the diamonds straight to the backpack and increments a stored counter, with no
        /// animation.
        /// </summary>
        public void ReplenishDiamond(double count)
        {
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, count);
            GameEntity.DataCtrl.ADReward.AddReplenishDiamondCount();
        }

        #endregion

        #region 定投额外钻石

        /// <summary>
        /// After a successful roll it opens the window. The first pop-up in a cycle stamps the
        /// cycle start time, the count is incremented, and then the reset timer for the cycle is
        /// made sure to be running.
        /// </summary>
        public void ShowExtraDiamond()
        {
            if (!GetExtraDiamondPopUpRandomResult())
            {
                return;
            }
            GameEntity.UICtrl.OpenWindow<UIExtraDiamondWindow>();
            var dataService = GameEntity.DataCtrl.ADReward;
            if (dataService.GetExtraDiamondPopUpCount() == 0)
            {
                dataService.SetExtraDiamondFirstPopUpTimeStamp();
            }
            dataService.AddExtraDiamondPopUpCount();
            ResetExtraDiamondPopUpCountOrOpenTimer();
        }

        /// <summary>
        /// 额外钻石弹窗概率 为true才可进行弹出逻辑
        /// </summary>
        private bool GetExtraDiamondPopUpRandomResult()
        {
            if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ExtraDiamond))
            {
                return false;
            }
            // Only the second item of the limit info is used, as the most pop-ups allowed per
            // cycle.
            var maxCount = AdsCfgHelper.GetExtraPopUpCountLimitInfo().Item2;
            if (GameEntity.DataCtrl.ADReward.GetExtraDiamondPopUpCount() >= maxCount)
            {
                return false;
            }

            // Turns the probability into whole-percent weights. Example: 0.3 gives [30, 70], so
            // index 0 comes up 30 times in 100. The cast truncates, so 0.305 also gives 30.
            var yesPopUpProbability = (int)(AdsCfgHelper.GetExtraDiamondPopUpProbability() * 100);
            var popUpWeights = new[] { yesPopUpProbability, 100 - yesPopUpProbability };
            return RandomUtils.GetRandomIndexOfWeights(popUpWeights) == extraDiamondPopUpIndex;
        }

        /// <summary>
        /// Does nothing while the pop-up count is 0. If no window time remains, the count is reset
        /// at once. Otherwise it starts a one-shot timer, unless one already exists, and that timer
        /// resets the count when it ends.
        /// </summary>
        private void ResetExtraDiamondPopUpCountOrOpenTimer()
        {
            var dataService = GameEntity.DataCtrl.ADReward;
            if (dataService.GetExtraDiamondPopUpCount() == 0)
            {
                return;
            }

            var timerCtrl = GameEntity.TimerCtrl;
            var cdSec = AdsCfgHelper.GetExtraDiamondLeftTimeSeconds();
            if (cdSec == 0)
            {
                dataService.ResetExtraDiamondPopUpCount();
                return;
            }

            if (!timerCtrl.ExistTimer(ExtraDiamondTimer))
            {
                timerCtrl.AddTimer(ExtraDiamondTimer, cdSec, 1, OnExtraDiamondCDEnd, destroyOnSceneChange: false);
            }
        }

        private void OnExtraDiamondCDEnd()
        {
            var timerCtrl = GameEntity.TimerCtrl;
            if (timerCtrl.ExistTimer(ExtraDiamondTimer))
                timerCtrl.RemoveTimerByKey(ExtraDiamondTimer);
            var dataService = GameEntity.DataCtrl.ADReward;
            dataService.ResetExtraDiamondPopUpCount();
        }

        public void ReceiveExtraDiamond(Vector2 animStartPos)
        {
            GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, animStartPos, AdsCfgHelper.GetExtraDiamondCount());
        }

        #endregion

        #region 在线收益
        
        /// <summary>
        /// A saved end time more than 30 minutes past now is passed to FixRevenueTime. This must
        /// run before CheckOnlineRevenueTimer reads the end time.
        /// </summary>
        private void CalRevenueTime()
        {
            var onlineRevenueEndTime = GameEntity.DataCtrl.ADReward.GetOnlineRevenueEndTime();
            if (onlineRevenueEndTime > GameEntity.DateTime.Now.AddMinutes(30d))
            {
                GameEntity.DataCtrl.ADReward.FixRevenueTime();
            }
        }

        /// <summary>
        /// Starts a per-second ticker only while the stored state says online revenue is open.
        /// </summary>
        public void CheckOnlineRevenueTimer()
        {
            var dataService = GameEntity.DataCtrl.ADReward;
            if (dataService.IsOpenningOnlineRevenue())
            {
                var leftSec = dataService.GetOnlineRevenueCountDownTimeSpan().TotalSeconds;
                GameEntity.TimerCtrl.AddTimer(OnlineRevenueCDTimer, 1, -1,
                    OnlineRevenueCDUpdate, destroyOnSceneChange: false);
            }
        }

        /// <summary>
        /// Raises an update event every second. Once the data reports online revenue closed, it
        /// removes its own ticker and raises AD_OnlineRevenueOver once.
        /// </summary>
        private void OnlineRevenueCDUpdate()
        {
            if (!GameEntity.DataCtrl.ADReward.IsOpenningOnlineRevenue())
            {
                var timerCtrl = GameEntity.TimerCtrl;
                if (timerCtrl.ExistTimer(OnlineRevenueCDTimer))
                    timerCtrl.RemoveTimerByKey(OnlineRevenueCDTimer);
                GameEntity.EventCtrl.TriggerEvent("AD_OnlineRevenueOver");
                return;
            }
            GameEntity.EventCtrl.TriggerEvent("AD_OnlineRevenueCDUpdate");
        }

        public void OpenOnlineRevenue()
        {
            // Updates the data first, so the check below sees revenue as open and starts the
            // ticker.
            GameEntity.DataCtrl.ADReward.OpenOnlineRevenue();
            GameEntity.EventCtrl.TriggerEvent("AD_OnlineRevenueOpen");
            CheckOnlineRevenueTimer();
        }

        #endregion

        #region 哥布林
        /// <summary>
        /// 每次启动游戏，确保哥布林TK的刷新
        /// </summary>
        public void RegisterActGoblinTK()
        {
            //检测广告哥布林确定地形的情况下的刷新
            var endTime = ProtobufExtension.ToLocalDateTime(GameEntity.DataCtrl.AdData.LastWatchUpgradePropTime).AddSeconds(AdsCfgHelper.Const.AdGoblinCD);
            // The cooldown ends AdGoblinCD seconds after the last stored watch time, converted to
            // local time.
            var nowTime = GameEntity.DateTime.Now;
            //没有cd剩余的话，不注册timer，否则会刷红点，注册好后可以更新后续看到广告哥布林后的红点刷新
            if (endTime > nowTime && !GameEntity.TimerCtrl.ExistTimer(TK_ActGoblinRefresher))
            {

                // Registered only while cooldown remains and no ticker already exists, so a
                // restart does not add a second one.
                GameEntity.TimerCtrl.AddTimer(TK_ActGoblinRefresher, 1,-1, ActGoblinTimerCB, destroyOnSceneChange: false);
            }

        }

        /// <summary>
        /// Off activity terrain the tick does nothing and the timer keeps running. While cooldown
        /// remains it raises a refresh event each second. After cooldown it raises
        /// AD_ActGoblinCDEnd once and removes itself.
        /// </summary>
        private void ActGoblinTimerCB()
        {
            if (!GameEntity.Terrain.IsActivityTerrain)
            {
                return;
            }

            var endTime = ProtobufExtension.ToLocalDateTime(GameEntity.DataCtrl.AdData.LastWatchUpgradePropTime).AddSeconds(AdsCfgHelper.Const.AdGoblinCD);
            var nowTime = GameEntity.DateTime.Now;
            if (endTime > nowTime)
            {
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("AD_ActGoblinRefresher"));
            }
            else
            {
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("AD_ActGoblinCDEnd"));
                //播了一次cd后，冷却时间结束，清除本timer
                if (GameEntity.TimerCtrl.ExistTimer(TK_ActGoblinRefresher))
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActGoblinRefresher);
                }
            }
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// Returns None when nothing is ready, and returns a single ready ad without drawing. A
        /// missing config or a negative PlayWeight counts as weight 0. An index outside the list
        /// from the weighted draw also gives None.
        /// </summary>
        private ETVideoType GetRandomBubbleAdByWeight()
        {
            var readyAds = GetReadyBubbleAds();
            if (readyAds == null || readyAds.Count == 0)
            {
                return ETVideoType.None;
            }

            if (readyAds.Count == 1)
            {
                return readyAds[0];
            }

            var weights = new int[readyAds.Count];
            for (var i = 0; i < readyAds.Count; i++)
            {
                var data = AdsCfgHelper.GetAdCfg(readyAds[i]);
                weights[i] = data == null ? 0 : data.PlayWeight;
                if (data != null && data.PlayWeight < 0)
                {
                    weights[i] = 0;
                }
            }

            var index = RandomUtils.GetRandomIndexOfWeights(weights);
            if (index < 0 || index >= readyAds.Count)
            {
                return ETVideoType.None;
            }
            return readyAds[index];
        }

        
        /// <summary>
        /// Checks run in order: count limit, config present, system unlocked, no active extra
        /// employee for employee ads, then the per-type next show time stored by
        /// OnBubbleShowTimeEnd, compared as a long timestamp.
        /// </summary>
        private bool IsBubbleAdReady(ETVideoType type)
        {
            //次数达上限
            if (!AdsCfgHelper.IsAdCountInLimit(type))
            {
                return false;
            }

            //未解锁
            var config = AdsCfgHelper.GetAdCfg(type);
            if (config == null)
            {
                return false;
            }

            if (!GameEntity.SystemCtrl.IsSystemUnlock(config.SystemType))
            {
                return false;
            }

            //额外员工
            if (type == ETVideoType.employee && GameEntity.DataCtrl.TerrainData.GetExtraEmployeeRemainingTime() > 0)
            {
                return false;
            }

            //下一次出现时间
            var currentTIme = TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
            if (currentTIme < GameEntity.DataCtrl.ADReward.GetBubbleNextShowTime(type))
            {
                return false;
            }

            return true;
        }

        private List<ETVideoType> GetReadyBubbleAds()
        {
            var readyAds = new List<ETVideoType>();
            var adsType = AdsCfgHelper.GetBubbleRoundGroup();
            foreach (var type in adsType)
            {
                var realType = (ETVideoType)type;
                if (IsBubbleAdReady(realType))
                {
                    readyAds.Add(realType);
                }
            }

            // Dropping lastBubbleType only when more than one ad is ready keeps a lone ready ad on
            // offer even if it was shown last.
            if (readyAds.Count > 1)
            {
                for (var i = 0; i < readyAds.Count; i++)
                {
                    if (readyAds[i] == lastBubbleType)
                    {
                        readyAds.RemoveAt(i);
                    }
                }
            }

            return readyAds;
        }

        /// <summary>
        /// Stores now + cd seconds as the next show time for type. The cd is read from the config
        /// of currentBubbleType.
        /// </summary>
        public void AddBubbleNextShowTime(ETVideoType type)
        {
            var (_, cd) = AdsCfgHelper.GetAdShowInfo(currentBubbleType);
            double nextShowTime = TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now.AddSeconds(+cd));
            GameEntity.DataCtrl.ADReward.SetBubbleNextShowTime(type, nextShowTime);
        }
        #endregion

        #region Debug Only GM

        /// <summary>
        /// Works on a copy of the round group with 1 appended, so index group.Length reaches that
        /// extra entry, and any entry equal to 1 takes the gold path: both gold timers are cleared
        /// and a zero-second countdown starts. Any other index ends the current bubble and forces
        /// Idle, so the next tick draws a type by weight rather than by index. An index out of
        /// range throws from the list indexer.
        /// </summary>
        public void GMShowAdBubble(int index)
        {
            var timerCtrl = GameEntity.TimerCtrl;
            var group = AdsCfgHelper.GetBubbleRoundGroup().ToList();
            group.Add(1);
            if (group[index] == 1)
            {
                if (timerCtrl.ExistTimer(GoldBubbleCDTimer))
                    timerCtrl.RemoveTimerByKey(GoldBubbleCDTimer);
                if (timerCtrl.ExistTimer(GoldBubbleShowTimer))
                    timerCtrl.RemoveTimerByKey(GoldBubbleShowTimer);
                goldBubbleCD = 0;
                StartGoldBubbleAdCountDown();
                return;
            }

            OnBubbleShowTimeEnd();
            bubbleADState = ETBubbleADState.Idle;
        }

        #endregion
    }
}
