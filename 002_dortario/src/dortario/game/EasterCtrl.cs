/*
 * Runs the Easter event. It reads the event's time window from the activity service, then drives a
 * None, Open, Keep, Close, End state machine with a single polling timer that re-registers itself
 * on each state change. On a new season, or when Close is reached, it adds up the pass and draw
 * rewards earned but not claimed into a stored total that the player can claim later, then wipes
 * the season data. It also fronts the data service for limited packs, the level pass, the egg draw
 * and the statistic tasks, and it raises a game event after each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 复活节活动控制器
    /// </summary>
    public partial class EasterCtrl : BaseCtrl
    {
        /// <summary>
        /// Every state's polling timer is registered under this one key, so removing it by key
        /// stops whichever countdown is running.
        /// </summary>
        private const string EasterActivityTimerKey = "EasterActivityTimerKey";

        /// <summary>
        /// Null when the activity service has no Easter entry, in which case every timestamp
        /// property below reads 0.
        /// </summary>
        private ActivityCommonTimeInfo activityInfo;
        private EasterDataService dataService;
        /// <summary>
        /// Backing field for State; assign through the property so the setter's side effects run.
        /// </summary>
        private EasterState state;

        /// <summary>
        /// Boundary for None to Open, both at start-up and in the running timer.
        /// </summary>
        public long OpenTimestamp => activityInfo?.StartTime ?? 0L;
        /// <summary>
        /// Boundary for Open to Keep.
        /// </summary>
        public long KeepTimestamp => activityInfo?.KeepAt ?? 0L;
        /// <summary>
        /// Boundary for Keep to Close; once server time reaches it, start-up goes straight to
        /// Close.
        /// </summary>
        public long CloseTimestamp => activityInfo?.ShowEndAt ?? 0L;
        /// <summary>
        /// Boundary for Close to End; reaching End triggers a refetch of the activity info.
        /// </summary>
        public long EndTimestamp => activityInfo?.CdEndAt ?? 0L;

        //是否有累积奖励
        public bool HasTotalReward => dataService.GetTotalRewardIdCount() > 0;

        public EasterState State
        {
            get => state;
            // Setting the state, even to the same value, schedules the timer for the next state
            // and then broadcasts Easter_StateChanged.
            private set
            {
                state = value;
                OnStateChange();
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_StateChanged);
            }
        }

        /// <summary>
        /// The data service must be set before InitActivityInfoAndState, which reads and writes it.
        /// </summary>
        public override void InitCtrl()
        {
            dataService = GameEntity.DataCtrl.Easter;
            InitActivityInfoAndState();

            AddStatisticTaskData();
        }

        /// <summary>
        /// Fetches the time info, handles a season change, then picks the state from server time.
        /// Checks run from the latest boundary down, so with Open=100, Keep=200, Close=300 a time
        /// of 250 gives Keep and 50 gives None.
        /// </summary>
        private void InitActivityInfoAndState()
        {
            activityInfo =
                GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.Easter);
            if (activityInfo == null)
            {
                // Without activity info no state is set, so no timer is registered and State keeps
                // its default value.
                return;
            }

            //更改赛季状态
            if (activityInfo.SeasonId != dataService.CurrentSeasonId)
            {
                // An existing stored total is kept as it is; it is only rebuilt from unclaimed
                // rewards when none is stored, so it is not overwritten before the player claims
                // it.
                if (dataService.GetTotalRewardIdCount() == 0)
                {
                    UpdateTotalReward();
                }
                // ClearData sets the season id to -1, and the next line then writes the new season
                // id.
                ClearData();
            }
            dataService.CurrentSeasonId = activityInfo.SeasonId;

            //初始化状态
            var timestamp = GameEntity.DateTimeServer.TimeStamp;

            // Uses >= here, but the timer uses a strict >, so a state found at start-up and one
            // reached by the timer can differ by a tick at the exact boundary.
            if (timestamp >= CloseTimestamp)
            {
                State = EasterState.Close;
                return;
            }

            if (timestamp >= KeepTimestamp)
            {
                State = EasterState.Keep;
                return;
            }

            if (timestamp >= OpenTimestamp)
            {
                State = EasterState.Open;
                return;
            }

            State = EasterState.None;
        }

        private void OnStateChange()
        {
            // These defaults stay in effect for an unknown state, which still gets a timer.
            var nextTimeStamp = 0L;
            var nextState = EasterState.None;
            switch (State)
            {
                case EasterState.None:
                    nextTimeStamp = OpenTimestamp;
                    nextState = EasterState.Open;
                    break;
                case EasterState.Open:
                    nextTimeStamp = KeepTimestamp;
                    nextState = EasterState.Keep;
                    break;
                case EasterState.Keep:
                    nextTimeStamp = CloseTimestamp;
                    nextState = EasterState.Close;
                    break;
                // Entering Close keeps any unclaimed pass and draw rewards as the stored total
                // before the season data is wiped, but only when no total is stored yet.
                case EasterState.Close:
                    nextTimeStamp = EndTimestamp;
                    nextState = EasterState.End;
                    if (dataService.GetTotalRewardIdCount() == 0)
                    {
                        UpdateTotalReward();
                        ClearData();
                    }
                    break;
                case EasterState.End:
                    // End schedules no timer; it refetches activity info, and
                    // InitActivityInfoAndState then picks a new state.
                    UpdateActivityInfoAndState().Coroutine();
                    return;
                default:
                    Debug.LogError($"复活节活动不存在状态：{State}");
                    break;
            }

            // The callback polls server time. Until the boundary is passed it only raises a
            // countdown event for the UI. Once past, it removes its own key before setting the new
            // state, because that setter registers the next timer under the same key.
            GameEntity.TimerCtrl.AddTimer(EasterActivityTimerKey, 1, -1, () =>
            {
                if (GameEntity.DateTimeServer.TimeStamp > nextTimeStamp)
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(EasterActivityTimerKey);
                    State = nextState;
                    return;
                }

                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_CountDownChanged);
            }, destroyOnSceneChange: false);
        }

        /// <summary>
        /// Fire-and-forget through Coroutine(), so callers are not blocked during the delay.
        /// </summary>
        private async ETTask UpdateActivityInfoAndState()
        {
            // 延迟3秒后重新请求服务器，确保服务器已返回活动信息
            await Awaiters.Seconds(3f);
            await GameEntity.Activity.GetAllActivityInfo();
            // If the server now reports a new season id, this call runs the season-change branch;
            // otherwise it works out the state again from the new timestamps.
            InitActivityInfoAndState();
        }

        //更新累积奖励
        private void UpdateTotalReward()
        {
            // 获取已完成但未领取的通行证奖励
            var finishPassRewardArray = GetFinishPassRewardItem() ?? Array.Empty<BaseRewardItem>();

            // 获取已抽取抽奖但未领取的抽奖奖励
            var unclaimedDrawRewardArray = GetUnclaimedDrawRewardArray() ?? Array.Empty<BaseRewardItem>();

            // 合并两个奖励数组，按 rewardId 累加 count
            var mergedDict = finishPassRewardArray.Concat(unclaimedDrawRewardArray)
                .GroupBy(x => x.RewardId)
                .ToDictionary(g => g.Key, g => g.Sum(x => (int)x.Count));

            // The stored total is replaced, not added to, so call this only when no stored total
            // should be kept.
            dataService.ClearTotalRewardData();

            // With pass rewards {5:2} and draw rewards {5:3, 7:1}, the merged totals are {5:5,
            // 7:1}. Counts are cast to int before summing, so a fraction such as 1.5 becomes 1.
            foreach (var reward in mergedDict)
            {
                dataService.SetTotalReward(reward.Key, reward.Value);
            }
        }

        #region 累积奖励相关

        //领取累积奖励
        public void ClaimTotalReward()
        {
            // The items are all built before any is granted, so the same list can be shown in the
            // reward window after the stored data is cleared.
            var rewardItemList = new List<BaseRewardItem>();
            var totalRewardIds = dataService.GetAllTotalRewardId();
            foreach (var rewardId in totalRewardIds)
            {
                var rewardCount = dataService.GetTotalRewardCountById(rewardId);
                var rewardItem = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);
                // Pet rewards take the level of the player's highest-level pet, the same rule used
                // when claiming a pass reward.
                if (rewardItem is PetRewardItem petRewardItem)
                {
                    petRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
                }
                rewardItemList.Add(rewardItem);
            }

            foreach (var rewardItem in rewardItemList)
            {
                rewardItem.RewardGet();
            }

            // Cleared after granting, so HasTotalReward is false by the time the event below
            // fires.
            dataService.ClearTotalRewardData();

            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(
                (win => { win.InitView(rewardItemList.ToArray()); }));
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_TotalRewardChanged);
        }

        #endregion

        #region 活动数据重置

        //清空除了累积奖励外的数据
        private void ClearData()
        {
            // -1 does not match any real season id, so the next InitActivityInfoAndState call will
            // treat the season as changed.
            dataService.CurrentSeasonId = -1;

            //清除通行证数据
            dataService.ClearPassData();

            //清除任务数据
            dataService.ClearTaskData();

            //清除抽奖数据
            dataService.ClearSpinData();

            //清除礼包数据
            dataService.ClearPackData();

            //清除统计任务数据
            ClearStatisticTaskData();

            //清除玩家复活节槌子道具
            GameEntity.BackpackCtrl.SetProp(PropsIdEnum.EasterMallet, 0);
        }

        #endregion

        #region 限定礼包相关

        //通过礼包id获取礼包当天的购买次数
        public int GetPackBuyCount(int packId)
        {
            return dataService.GetPackBuyCountById(packId);
        }

        //添加礼包当天的购买次数
        public void AddPackBuyCount(int packId, int addCount = 1)
        {
            // Zero or negative amounts are logged and ignored, so the count never goes down
            // through this method; ResetFreeAndADPackBuyCount sets counts directly.
            if (addCount <= 0)
            {
                Debug.LogError($"复活节活动礼包购买次数添加错误，添加的次数为{addCount}，应大于0");
                return;
            }

            // Read, add, write: with a stored count of 2 and addCount 1, the stored count becomes
            // 3.
            dataService.SetPackBuyCount(packId, GetPackBuyCount(packId) + addCount);
        }

        //是否能购买该礼包
        public bool CanBuyPack(StoreProductEnum payTag)
        {
            // Packs are looked up by store tag, but buy counts are stored by config Id.
            var packConfig = EasterConfigHelper.GetPackConfigByPayTag(payTag);
            if (packConfig == null)
            {
                Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
                return false;
            }

            var limitCount = packConfig.LimitNum;
            // Strictly less than: with LimitNum 1 a pack can be bought at count 0 but not at count
            // 1, and with LimitNum 0 it can never be bought.
            return dataService.GetPackBuyCountById(packConfig.Id) < limitCount;
        }

        //是否显示礼包按钮红点
        public bool IsShowPackRedDot()
        {
            // The dot shows while either the free pack or the ad pack still has buys left today.
            var isFreePackRedDot = CanBuyPack(StoreProductEnum.ws_easter_freepack_1);
            var isAdPackRedDot = CanBuyPack(StoreProductEnum.ws_easter_adpack_1);
            return isFreePackRedDot || isAdPackRedDot;
        }

        //重置免费礼包和激励视频礼包当天购买次数
        public void ResetFreeAndADPackBuyCount()
        {
            // Unlike CanBuyPack, the config result is used without a null check.
            var freePackId = EasterConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_easter_freepack_1).Id;
            var adPackId = EasterConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_easter_adpack_1).Id;
            // Only these two packs are reset; paid pack counts are left as they are.
            dataService.SetPackBuyCount(freePackId, 0);
            dataService.SetPackBuyCount(adPackId, 0);
        }

        //购买礼包
        public void BuyPack(StoreProductEnum payTag)
        {
            var packConfig = EasterConfigHelper.GetPackConfigByPayTag(payTag);
            if (packConfig == null)
            {
                Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
                return;
            }

            // The buy count goes up before the confirmation window opens, using the config Id, not
            // the store tag.
            AddPackBuyCount(packConfig.Id);

            // 弹出商品购买确认奖励界面
            GameEntity.Store.PopCommonConfirmWindow(false, payTag,
                BaseRewardItem.CreateByRewardIds(packConfig.RewardIds, packConfig.RewardNums).ToList());

            // The event carries the store tag as a string so listeners can tell which pack was
            // bought.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Easter_BuyPackSuccess, payTag.ToString()));
        }

        #endregion

        #region 通行证相关

        //获取是否付费
        public bool IsVip()
        {
            return dataService.IsVip;
        }

        //获取通行证当前等级
        public int GetCurrentLevel()
        {
            return dataService.CurrentLevel;
        }

        //获取通行证总经验
        public int GetAllExp()
        {
            return dataService.AllExp;
        }

        //添加通行证当前等级
        public void AddCurrentLevel(int addLevel)
        {
            if (addLevel <= 0)
            {
                Debug.LogError($"感恩节活动通行证等级添加错误，添加的等级为{addLevel}，应大于0");
                return;
            }

            // The result is clamped to between 1 and the maximum pass level, so adding 5 at level
            // 18 of 20 gives 20.
            dataService.CurrentLevel =
                Mathf.Clamp(dataService.CurrentLevel + addLevel, 1, EasterConfigHelper.GetPassMaxLevel());
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_PassLevelChanged);
        }

        //添加通行证经验
        //经验会在达到通行证等级时自动增加等级
        public void AddAllExp(int addExp)
        {
            // Zero or negative experience is rejected here, which also makes GetPassTaskReward
            // grant no experience for a task whose AddExp is 0.
            if (addExp <= 0)
            {
                Debug.LogError($"感恩节活动通行证经验添加错误，添加的经验为{addExp}，应大于0");
                return;
            }

            //限制最小为0，限制最大不能超过通行证最高等级的经验
            dataService.AllExp =
                Mathf.Clamp(dataService.AllExp + addExp, 0, EasterConfigHelper.GetPassMaxExp());

            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_PassExpChanged);

            //如果此时为通行证最高等级，则不需要再添加等级
            if (dataService.CurrentLevel == EasterConfigHelper.GetPassMaxLevel())
            {
                // At the maximum level the experience is still stored; only the level check is
                // skipped.
                return;
            }

            //当添加的经验使得突破了当前等级，则自动增加等级
            var passConfigIdList = EasterConfigHelper.GetAllPassConfigId();
            // With ExpToNextLevel of 100, 250 and 450 for levels 1 to 3, at level 1 with AllExp
            // now 300: index 0 passes (300>=100), index 1 passes (300>=250), index 2 stops
            // (300<450). That adds 2 levels and gives level 3.
            var addLevelCount = 0;
            //index在配置id中对应的实际意义：0表示等级1，1表示等级2，...，以此类推
            for (var index = Math.Max(0, dataService.CurrentLevel - 1); index < passConfigIdList.Count; index++)
            {
                var id = passConfigIdList[index];
                var passConfig = EasterConfigHelper.GetPassConfigById(id);
                //当玩家经验值小于当前等级经验值时，则终止循环
                if (dataService.AllExp < passConfig.ExpToNextLevel)
                {
                    break;
                }

                addLevelCount++;
            }

            if (addLevelCount > 0)
            {
                // AddCurrentLevel clamps to the maximum level and raises the level-changed event
                // after the experience event above.
                AddCurrentLevel(addLevelCount);
            }
        }

        //判断是否已领取通行证
        public bool HasClaimedReward(int rewardId, bool isPremium)
        {
            // Free and premium claims are tracked separately, so one level can be claimed once on
            // each track.
            if (!isPremium)
            {
                return dataService.HasClaimedCommonReward(rewardId);
            }

            return dataService.HasClaimedVipReward(rewardId);
        }

        //添加已领取通行证等级
        public void AddClaimedRewardId(int rewardId, bool isPremium)
        {
            if (isPremium)
            {
                dataService.AddClaimedVipRewardId(rewardId);
            }
            else
            {
                dataService.AddClaimedCommonRewardId(rewardId);
            }
        }

        //领取通行证奖励
        public void ClaimReward(int level, Transform startTransform, bool isPremium)
        {
            //如果等级大于当前等级，则不能领取
            var levelConfig = EasterConfigHelper.GetPassConfigById(level);
            var rewardItem = isPremium
                ? BaseRewardItem.CreateByRewardId(levelConfig.VIPRewardID, levelConfig.VIPRewardCount)
                : BaseRewardItem.CreateByRewardId(levelConfig.NormalRewardID, levelConfig.NormalRewardCount);
            //常规获取条件
            var normalCondition = isPremium
                ? dataService.IsVip && !dataService.HasClaimedVipReward(level)
                : !dataService.HasClaimedCommonReward(level);
            // A level that is locked or not claimable, including a premium reward without VIP, is
            // not granted; the item's OnClick is run at the start transform instead.
            if (level > dataService.CurrentLevel || !normalCondition)
            {
                rewardItem.OnClick(startTransform);
                return;
            }

            if (rewardItem is PetRewardItem petRewardItem)
            {
                petRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }

            // 不同奖励类型可获取的界面不同
            switch (rewardItem.RewardType)
            {
                // Only role-piece props open the skin award window, shown with the first of the
                // prop's params; other props fall through to the default case.
                case RewardTypeEnum.GameProps
                    when GamePropCfgHelper.GetPropType(rewardItem.PropId) == GamePropsTypeEnum.RolePiece:
                    GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                    {
                        win.InitView(GamePropCfgHelper.GetPropParams(rewardItem.PropId)[0]);
                    });
                    rewardItem.RewardGet();
                    break;
                case RewardTypeEnum.TacticalEquip:
                    GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win =>
                    {
                        win.InitView(RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId).PropId);
                    });
                    rewardItem.RewardGet();
                    break;
                case RewardTypeEnum.Pet:
                    var rewardConfig = RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId);
                    GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(
                        (win) => { win.InitView(rewardConfig.PropId, (EquipQuality)rewardConfig.Params[0]); });
                    rewardItem.RewardGet();
                    break;
                case RewardTypeEnum.Coach:
                case RewardTypeEnum.Effect:
                case RewardTypeEnum.Blueprint:
                case RewardTypeEnum.GameAuthority:
                case RewardTypeEnum.Avatar:
                default:
                    // Other reward types are granted with the overload that takes a start
                    // position, 1d and true, and open no dedicated window.
                    rewardItem.RewardGet(true, 1d, startTransform.position);
                    break;
            }

            // This is recorded after granting, so a second call for the same level and track will
            // go down the OnClick path.
            AddClaimedRewardId(level, isPremium);
            //皮肤获取埋点
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.easterpass, rewardItem);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_PassRewardChanged);
        }

        //尝试购买下一级的通行证经验
        public bool TryBuyPassExp()
        {
            // At the maximum level nothing is bought and no diamonds are spent.
            if (dataService.CurrentLevel == EasterConfigHelper.GetPassMaxLevel())
            {
                return false;
            }

            var nextLvNeedExp = GetNextPassLvNeedExp();
            // The cost is linear: 70 missing experience at a cost of 2 per point comes to 140
            // diamonds.
            var needDiamond = nextLvNeedExp * EasterConfigHelper.Const.PassExpCostDiamond;
            // CostProps returning false is treated as not spent, so experience is only added after
            // a successful spend.
            if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needDiamond))
            {
                return false;
            }

            AddAllExp(nextLvNeedExp);
            return true;
        }

        //获取下一级通行证需要的经验（实际获取的经验数大于等于需求的经验数量）
        public int GetNextPassLvNeedExp()
        {
            // The config is looked up before the maximum-level check, so the current level must
            // have a config even at the maximum.
            var currentPassLevelConfig = EasterConfigHelper.GetPassConfigById(dataService.CurrentLevel);
            if (dataService.CurrentLevel == EasterConfigHelper.GetPassMaxLevel())
            {
                return 0;
            }
            else if (dataService.CurrentLevel == 1)
            {
                return currentPassLevelConfig.ExpToNextLevel - dataService.AllExp;
            }
            else
            {
                var lastPassLevelConfig = EasterConfigHelper.GetPassConfigById(dataService.CurrentLevel - 1);
                //玩家当前等级多出去的经验数
                var exceedExpCount = dataService.AllExp - lastPassLevelConfig.ExpToNextLevel;
                // This works out to current ExpToNextLevel minus AllExp. At level 2 with
                // thresholds 100 and 250 and AllExp 180: exceed=80, so 250-100-80=70, which is
                // 250-180.
                return currentPassLevelConfig.ExpToNextLevel - lastPassLevelConfig.ExpToNextLevel - exceedExpCount;
            }
        }

        //购买通行证
        public void BuyPassVip()
        {
            // Only the flag is set here; premium rewards for levels already reached become
            // claimable through ClaimReward.
            dataService.IsVip = true;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_PassVipStateChanged);

            // 弹出商品购买确认奖励界面
            GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_easter_pass, null);
        }

        //获取是否显示红点
        //只检测已解锁的，不检测未解锁的
        public bool IsShowPassRedDot()
        {
            var allEasterPassIds = EasterConfigHelper.GetAllPassConfigId();
            var passConfigs = allEasterPassIds.Select(EasterConfigHelper.GetPassConfigById);
            // Configs are read in id order, and the first locked level ends the scan with false,
            // so this assumes the ids are ordered by level.
            foreach (var config in passConfigs)
            {
                //未解锁的等级不检测
                if (dataService.CurrentLevel < config.Level)
                {
                    return false;
                }

                //已解锁的等级，如果未领取则返回true
                if (!dataService.HasClaimedCommonReward(config.Level))
                {
                    return true;
                }

                // Premium rewards count only when the player has VIP.
                if (dataService.IsVip && !dataService.HasClaimedVipReward(config.Level))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region 抽奖相关

        //获取已完成但未领取的通行证奖励
        private BaseRewardItem[] GetFinishPassRewardItem()
        {
            // TakeWhile stops at the first level above the current one, so only unlocked levels
            // are counted, in config order.
            var passConfigList = EasterConfigHelper.GetAllPassConfigId()
                .Select(EasterConfigHelper.GetPassConfigById)
                .TakeWhile(config => dataService.CurrentLevel >= config.Level);

            var propDict = new Dictionary<int, double>();
            void AddRewardToDict(int propId, double propCount)
            {
                // This one prop id is always left out of the gathered rewards.
                if (propId == 1028)
                {
                    return;
                }

                // Rewards with the same prop id are summed: two levels each giving 50 of prop 3
                // add up to a single entry of 100.
                if (!propDict.TryAdd(propId, propCount))
                {
                    propDict[propId] += propCount;
                }
            }

            foreach (var config in passConfigList)
            {
                if (!dataService.HasClaimedCommonReward(config.Level))
                {
                    AddRewardToDict(config.NormalRewardID, config.NormalRewardCount);
                }

                if (dataService.IsVip && !dataService.HasClaimedVipReward(config.Level))
                {
                    AddRewardToDict(config.VIPRewardID, config.VIPRewardCount);
                }
            }

            // Null instead of an empty array; UpdateTotalReward treats null as empty.
            return propDict.Count <= 0
                ? null
                : BaseRewardItem.CreateByRewardIds(propDict.Keys, propDict.Values);
        }

        //是否已领取抽奖累积奖励
        public bool HasClaimedDrawReward(int rewardId)
        {
            return dataService.HasClaimedDrawReward(rewardId);
        }

        //添加累积抽奖次数
        public void AddTotalDrawTimes(int drawTimes)
        {
            if (drawTimes <= 0)
            {
                Debug.LogError($"复活节活动抽奖次数添加错误，添加的次数为{drawTimes}，应大于0");
                return;
            }

            // Accumulates with no upper limit; milestones reached are found later by comparing
            // this count with each TotalCount.
            dataService.DrawCount += drawTimes;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_LotteryDrawCountChanged);
        }

        public int GetTotalDrawTimes()
        {
            return dataService.DrawCount;
        }

        //是否显示抽奖红点（判断是否有累积奖励可以领取）
        public bool IsShowLotteryRedDot()
        {
            // The dot shows if any milestone is reached and not yet claimed.
            return EasterConfigHelper.EasterSpinCumRewards.Any(t =>
                dataService.DrawCount >= t.TotalCount && !dataService.HasClaimedDrawReward(t.Id));
        }

        //领取抽奖累积奖励
        public void AddClaimedDrawRewardId(int rewardId)
        {
            dataService.AddClaimedDrawRewardId(rewardId);
        }

        //随机获取一个奖励
        public Data_EasterSpin GetRandomEggReward()
        {
            var weightList = new List<int>();
            foreach (var easterSpin in EasterConfigHelper.AllEasterSpinEggs)
            {
                weightList.Add(easterSpin.RewardWeight);
            }

            //自动加1是因为配置的Id为1、2、3...，是从1开始的，而EasterConfigHelper.GetSpinEggById里面是以0为索引的，因此需要加1
            return EasterConfigHelper.GetSpinEggById(RandomUtils.GetRandomIndexOfWeights(weightList.ToArray()) + 1);
        }

        //十连抽
        public List<Data_EasterSpin> GetTenRandomEggRewards()
        {
            var rewards = new List<Data_EasterSpin>();
            // Ten independent weighted draws, so the same egg can appear more than once.
            for (var i = 0; i < 10; i++)
            {
                rewards.Add(GetRandomEggReward());
            }

            return rewards;
        }

        private BaseRewardItem[] GetUnclaimedDrawRewardArray()
        {
            var rewardIdList = new List<int>();
            var rewardCountList = new List<double>();

            foreach (var configId in EasterConfigHelper.AllEasterSpinCumRewardIds)
            {
                var spinCumReward = EasterConfigHelper.GetSpinCumRewardById(configId);
                // A milestone counts once DrawCount reaches its TotalCount and it has not been
                // claimed: with DrawCount 25 and thresholds 10, 20 and 30, only the first two can
                // qualify.
                if (dataService.DrawCount >= spinCumReward.TotalCount &&
                    !dataService.HasClaimedDrawReward(configId))
                {
                    rewardIdList.Add(spinCumReward.RewardId);
                    rewardCountList.Add(spinCumReward.RewardNumber);
                }
            }

            // Null when nothing qualifies, which UpdateTotalReward treats as an empty array.
            if (rewardIdList.Count <= 0 || rewardCountList.Count <= 0)
            {
                return null;
            }

            return BaseRewardItem.CreateByRewardIds(rewardIdList, rewardCountList);
        }

        //获取第一个未达成或未领取的抽奖累积奖励配置
        public Data_EasterSpinCumReward GetFirstAvailableCumRewardItemConfig()
        {
            // Returns the first milestone that is either not reached yet or reached but not
            // claimed, and null when every milestone is reached and claimed.
            return EasterConfigHelper.AllEasterSpinCumRewardIds
                .Select(configId => (configId, config: EasterConfigHelper.GetSpinCumRewardById(configId)))
                .Where(pair => dataService.DrawCount < pair.config.TotalCount ||
                               !dataService.HasClaimedDrawReward(pair.configId))
                .Select(pair => pair.config)
                .FirstOrDefault();
        }

        #endregion

        #region 任务相关

        //获取任务奖励是否已领取
        public bool HasClaimedTaskReward(int taskId)
        {
            return dataService.HasClaimedTaskReward(taskId);
        }

        //添加已领取任务奖励
        public void AddClaimedTaskRewardId(int taskId)
        {
            dataService.AddClaimedTaskRewardId(taskId);
        }

        //检查任务
        public void CheckTask(TaskEnum taskType)
        {
            // Skipped while the Easter system is locked, so no task-state event is raised.
            if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Easter))
            {
                return;
            }

            var allEasterPassIds = EasterConfigHelper.GetAllTaskConfigId();
            var configs = allEasterPassIds.Select(EasterConfigHelper.GetTaskConfigById);
            //判断任务类型是否存在于配置中
            var exist = configs.Any(config => taskType.ToString() == config.TaskType);
            if (exist)
            {
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_TaskStateChanged);
            }
        }

        //领取任务奖励
        public void GetPassTaskReward(int taskId, Vector3 startPosition)
        {
            //如果已领取则不执行
            if (dataService.HasClaimedTaskReward(taskId))
            {
                // The claim check runs first, so repeated taps grant the reward only once.
                return;
            }

            var taskConfig = EasterConfigHelper.GetTaskConfigById(taskId);
            if (taskConfig == null)
            {
                return;
            }

            // Reward ids and counts are paired from two parallel config arrays.
            var rewardItemArray = BaseRewardItem.CreateByRewardIds(taskConfig.TaskAwards, taskConfig.TaskAwardNums);
            foreach (var rewardItem in rewardItemArray)
            {
                rewardItem.RewardGet(true, 1d, startPosition);
            }

            // Order matters: the claim is recorded, then experience is added, which may raise the
            // pass level, and then the task reward event fires.
            AddClaimedTaskRewardId(taskId);
            AddAllExp(taskConfig.AddExp);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Easter_TaskRewardChanged);
        }

        //将通过配置表生成的活动统计任务数据添加到统计任务控制器中
        public void AddStatisticTaskData()
        {
            // Nothing is registered while Easter is locked.
            if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Easter))
            {
                return;
            }

            var configs = EasterConfigHelper.GetAllTaskConfigId().Select(EasterConfigHelper.GetTaskConfigById);
            foreach (var config in configs)
            {
                GameEntity.TaskCtrl.AddStatisticTask(TaskSystemEnum.EasterTask,
                    new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
            }
        }

        //将通过配置表生成的活动统计任务数据从统计任务控制器中移除
        public void ClearStatisticTaskData()
        {
            var configs = EasterConfigHelper.GetAllTaskConfigId().Select(EasterConfigHelper.GetTaskConfigById);
            foreach (var config in configs)
            {
                // The same config values are used to build a TaskCommonInfo for removal as were
                // used to register it.
                GameEntity.TaskCtrl.RemoveStatisticTask(TaskSystemEnum.EasterTask,
                    new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
            }
        }

        //重置每日任务数据
        public void ResetStatisticTaskData()
        {
            // Clearing the stored claims and then removing and re-adding the statistic tasks
            // starts every Easter task over. The re-add step still checks the system unlock.
            dataService.ClearTaskData();
            ClearStatisticTaskData();
            AddStatisticTaskData();
        }

        //是否显示任务界面红点
        public bool IsShowTaskRedDot()
        {
            // Task rewards are only flagged while the event is Open, not during Keep or Close.
            if (State != EasterState.Open)
            {
                return false;
            }

            var taskIds = EasterConfigHelper.GetAllTaskConfigId();
            foreach (var id in taskIds)
            {
                var config = EasterConfigHelper.GetTaskConfigById(id);
                var progress = config.GetProgress(TaskSystemEnum.EasterTask);
                // The progress shown by the dot comes from the task controller's statistics, while
                // the claim state comes from the data service.
                if (progress.isComplete && !dataService.HasClaimedTaskReward(config.ID))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
