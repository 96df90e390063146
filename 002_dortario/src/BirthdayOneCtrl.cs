/*
 * Runs one timed event for the player and the rewards inside it, keeping all progress in a shared
 * data service. InitCtrl loads the event's time window and picks a state (None, Open, Keep, Close
 * or End). Each state change starts a one-second timer that moves the state on when its deadline
 * passes, so the states run as a chain. When a new season starts, or the event closes, the pass
 * and draw rewards that were earned but not claimed are summed into a separate total-reward pool,
 * and the season's data is wiped. The rest serves the UI: pass level and experience, draw
 * thresholds, purchase counters, daily sign-in, personal and global candy goals, a one-time
 * leftover payout, and tasks, each with red-dot checks and change events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime.Tasks;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Random = System.Random;

public class BirthdayOneCtrl : BaseCtrl
{
    /// <summary>
    /// Time window for this event from the activity service; stays null if there is none, and then
    /// every timestamp property below reads 0.
    /// </summary>
    private ActivityCommonTimeInfo activityInfo;
    /// <summary>
    /// Persistent store for all event progress; assigned once in InitCtrl, and every method that
    /// reads it depends on that having run.
    /// </summary>
    private BirthdayOneDataService dataService;
    
    public long OpenTimestamp => activityInfo?.StartTime ?? 0;
    
    private const string BirthdayOneActivityTimerKey = "BirthdayOneActivityTimerKey";
    
    // 每次参加完活动会延迟，保留一段时间活动界面（期间不能再参与活动，但能领取奖励）。
    public long KeepTimestamp => activityInfo?.KeepAt ?? 0;
    
    // 不再显示活动界面
    public long CloseTimestamp => activityInfo?.ShowEndAt ?? 0;
    
    // 活动结束，但是还可以领取保留界面期间的通行证奖励
    public long EndTimestamp => activityInfo?.CdEndAt ?? 0;

    /// <summary>
    /// True while summed rewards from an ended season or a closed event are still waiting to be
    /// claimed through ClaimTotalReward.
    /// </summary>
    public bool HasTotalReward => dataService.GetTotalRewardIdCount() > 0;

    /// <summary>
    /// Backing field; UpdateGlobalProgress reads it directly, while other methods use the property.
    /// </summary>
    private BirthdayOneState state;

    public BirthdayOneState State
    {
        get => state;
        // Setting the state (even to the same value) reschedules the transition timer through
        // OnStateChange before listeners hear the change, so handlers already see the countdown
        // for the new state.
        private set
        {
            state = value;

            OnStateChange();
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_StateChanged);
        }
    }

    /// <summary>
    /// Order matters: the data service must be bound before the state is resolved, because a season
    /// change may clear data; UpdateGlobalProgress runs last because it only acts once the state is
    /// Open.
    /// </summary>
    public override void InitCtrl()
    {
        dataService = GameEntity.DataCtrl.BirthdayOne;

        InitActivityInfoAndState();
        InitSign();
        AddStatisticTaskData();
        UpdateGlobalProgress();
    }

    /// <summary>
    /// Also runs again after End through ReqActivity. With no activity info it returns early and
    /// leaves State and its timer as they were.
    /// </summary>
    private void InitActivityInfoAndState()
    {
        activityInfo = GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.BirthdayOne);
        if (activityInfo == null)
        {
            return;
        }
        
        // A new season id means the stored progress belongs to an earlier run. Unclaimed rewards
        // are first carried into the total pool, unless a pool is already waiting, and then
        // everything is cleared.
        if (activityInfo.SeasonId != dataService.CurrentSeasonId)
        {
            if (dataService.GetTotalRewardIdCount() == 0)
            {
                UpdateTotalReward();
            }
            ClearData();
        }
        
        // Overwrites the -1 that ClearData writes, so the season is marked as current from here
        // on.
        dataService.CurrentSeasonId = activityInfo.SeasonId;

        var timestamp = GameEntity.DateTimeServer.TimeStamp;

        // Checked from the latest deadline to the earliest. With Open=100, Keep=200 and Close=300,
        // a timestamp of 250 fails the Close check and passes the Keep check, so the state is
        // Keep; 50 matches none and gives None.
        if (timestamp >= CloseTimestamp)
        {
            State = BirthdayOneState.Close;
        }
        else if (timestamp >= KeepTimestamp)
        {
            State = BirthdayOneState.Keep;
        }
        else if (timestamp >= OpenTimestamp)
        {
            State = BirthdayOneState.Open;
        }
        else
        {
            State = BirthdayOneState.None;
        }
    }

    /// <summary>
    /// Maps the current state to the next one and its deadline: None waits for Open, Open for Keep,
    /// Keep for Close, and Close for End. Every state but End then installs the shared polling
    /// timer.
    /// </summary>
    private void OnStateChange()
    {
        long nextTimeStamp = 0;
        BirthdayOneState nextState = BirthdayOneState.None;

        switch (State)
        {
            case BirthdayOneState.None:
                nextTimeStamp = OpenTimestamp;
                nextState = BirthdayOneState.Open;
                break;
            case BirthdayOneState.Open:
                nextTimeStamp = KeepTimestamp;
                nextState = BirthdayOneState.Keep;
                break;
            case BirthdayOneState.Keep:
                nextTimeStamp = CloseTimestamp;
                nextState = BirthdayOneState.Close;
                break;
            // Close waits for EndTimestamp; in the meantime the UI can still hand out rewards from
            // the total pool.
            case BirthdayOneState.Close:
                nextTimeStamp = EndTimestamp;
                nextState = BirthdayOneState.End;
                //无论如何，活动关闭后，要清除当前活动数据
                if (dataService.GetTotalRewardIdCount() == 0)
                {
                    UpdateTotalReward();
                    ClearData();
                }
                break;
            // End installs no timer and stops the chain; ReqActivity restarts it by reloading the
            // activity and resolving the state again.
            case BirthdayOneState.End:
                //活动结束后，重新请求活动信息并刷新状态
                ReqActivity().Coroutine();
                return;
            default:
                Debug.LogError($"周年庆活动不存在状态：{State}");
                break;
        }

        // Ticks once a second under a fixed key. The test uses a strict greater-than, so the
        // switch happens on the first tick after the deadline. Setting State calls this method
        // again, which installs the timer for the next step.
        GameEntity.TimerCtrl.AddTimer(BirthdayOneActivityTimerKey, 1f, -1, () =>
        {
            if (GameEntity.DateTimeServer.TimeStamp > nextTimeStamp)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(BirthdayOneActivityTimerKey);

                State = nextState;
            }
            else
            {
                // Before the deadline each tick only raises a countdown event so open views can
                // redraw the time left.
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_CountDownChanged);
            }
        }, "Default", 0f, destroyOnSceneChange: false);
    }

    /// <summary>
    /// Waits three seconds, fetches all activity info, then resolves the state from the new data,
    /// which may start a new season.
    /// </summary>
    private async ETTask ReqActivity()
    {
        await Awaiters.Seconds(3f);
        await GameEntity.Activity.GetAllActivityInfo();
        InitActivityInfoAndState();
    }
    
    /// <summary>
    /// Builds the total pool from pass rewards and draw rewards that were reached but not claimed.
    /// Either source can be null when empty, so both fall back to empty arrays.
    /// </summary>
    private void UpdateTotalReward()
    {
        var passItems = GetFinishPassRewardItem() ?? Array.Empty<BaseRewardItem>();   // 通行证奖励
        var drawItems = GetUnclaimedDrawRewardArray() ?? Array.Empty<BaseRewardItem>();   // 积分礼池奖励

        // 合并并按 rewardId 聚合求和
        var aggregated = passItems.Concat(drawItems)
            .GroupBy(x => x.RewardId)
            .ToDictionary(
                g => g.Key,                  // RewardId
                g => g.Sum(x => (int)x.Count)     // 总数量
            );

        // 清空之前的总奖励
        dataService.ClearTotalRewardData();
    
        // 将聚合后的奖励存储到数据服务中
        foreach (var kv in aggregated)
        {
            // Same-id entries were summed above: pass giving id 5 x10 and draw giving id 5 x3
            // stores id 5 = 13. Counts are cast to int, so any fraction is cut off.
            dataService.SetTotalReward(kv.Key, kv.Value);   // key=RewardId，value=总数量
        }
    }
    
    // 领取总奖励
    public void ClaimTotalReward()
    {
        // 转为BaseRewardItem直接在下一页展示，然后发放奖励
        var rewardItemList = new List<BaseRewardItem>();
        
        // Turns each stored id and count back into a reward item. Pet rewards take the player's
        // current highest pet level.
        foreach (var id in dataService.GetAllTotalRewardId())
        {
            var count = dataService.GetTotalRewardCountById(id);
            var rewardItem = BaseRewardItem.CreateByRewardId(id, count);
            if (rewardItem is PetRewardItem petRewardItem)
            {
                petRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }
            rewardItemList.Add(rewardItem);
        }

        foreach (var baseRewardItem in rewardItemList)
        {
            // Grants every item with no fly animation, because the common reward window opened
            // below shows them all at once.
            baseRewardItem.RewardGet(false);
        }
        
        // The pool is emptied after granting, so HasTotalReward turns false and the next
        // carry-over may rebuild it.
        dataService.ClearTotalRewardData();

        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win => win.InitView(rewardItemList.ToArray()));
        
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_TotalRewardChanged);
    }

    /// <summary>
    /// Wipes one season: the season id becomes -1, each sub-feature's data is cleared, task
    /// tracking is unregistered, and the event cake prop is set to zero. The total pool is left
    /// alone.
    /// </summary>
    private void ClearData()
    {
        dataService.CurrentSeasonId = -1;
        dataService.ClearPassData();
        dataService.ClearTaskData();
        dataService.ClearLotteryData();
        dataService.ClearPackData();
        dataService.ClearSubmitData();
        dataService.CleanSignInData();
        ClearStatisticTaskData();
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.BirthdayOneCake, 0);
    }

    #region 积分礼池：抽奖相关方法

    public int GetTotalDrawTimes()
    {
        return dataService.DrawCount;
    }
    
    /// <summary>
    /// 添加抽奖次数
    /// </summary>
    public void AddTotalDrawTimes(int drawTimes)
    {
        // Counts of zero or less are rejected and logged, so DrawCount can only go up here.
        if (drawTimes <= 0)
        {
            Debug.LogError($"感恩节活动抽奖次数添加错误，添加的次数为{drawTimes}，应大于0");
            return;
        }
        
        dataService.DrawCount += drawTimes;
        
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_LotteryDrawCountChanged);
    }
    
    /// <summary>
    /// 是否已经领取过积分礼池奖励
    /// </summary>
    public bool HasClaimedDrawReward(int rewardId)
    {
        return dataService.HasClaimedDrawReward(rewardId);
    }
    
    /// <summary>
    /// 添加已领取过的积分礼池奖励Id
    /// </summary>
    public void AddClaimedDrawRewardId(int rewardId)
    {
        dataService.AddClaimedDrawRewardId(rewardId);
    }
    
    /// <summary>
    /// 随机获取抽奖道具配置
    /// </summary>
    public Data_BirthdayOneLotteryItem GetRandomLotteryItemConfig()
    {
        // Picks an index by weight, then adds one to get the config id; this relies on lottery
        // item ids starting at 1 and following the order of the weight list.
        var weights = BirthdayOneConfigHelper.GetAllLotteryWeight();
        var index = RandomUtils.GetRandomIndexOfWeights(weights.ToArray()) + 1;
        return BirthdayOneConfigHelper.GetLotteryItemConfigById(index);
    }

    /// <summary>
    /// 是否满足领取积分礼池任意一个奖励的条件
    /// </summary>
    public bool IsShowLotteryRedDot()
    {
        // 判断是否有任意一个奖励可以领取
        var rewardConfigs = BirthdayOneConfigHelper.GetAllLotteryRewardConfigId()
            .Select(BirthdayOneConfigHelper.GetLotteryRewardConfigById);
        // Lit when the draw count has reached any reward's TotalCount and that reward has not been
        // claimed.
        return rewardConfigs.Any(t => dataService.DrawCount >= t.TotalCount && !dataService.HasClaimedDrawReward(t.Id));
    }
    
    /// <summary>
    /// 获取第一个可领取的积分礼池奖励（剩余积分不够的会返回第一个积分足够但未领取的）
    /// </summary>
    public Data_BirthdayOneLotteryReward GetFirstAvailableLotteryRewardItemConfig()
    {
        // Goes through reward configs in config order and keeps one if the draw count is still
        // below its TotalCount or it is still unclaimed; FirstOrDefault returns the first kept
        // config, or null if none is kept.
        var rewardConfigs = BirthdayOneConfigHelper.GetAllLotteryRewardConfigId()
            .Select(configId => new
            {
                configId,
                config = BirthdayOneConfigHelper.GetLotteryRewardConfigById(configId)
            })
            .Where(a => dataService.DrawCount < a.config.TotalCount || !dataService.HasClaimedDrawReward(a.configId))
            .Select(a => a.config);

        // 👇 按配置顺序遍历，取第一个满足条件的
        return rewardConfigs.FirstOrDefault();
    }

    // 获取未领取的积分奖励
    private BaseRewardItem[] GetUnclaimedDrawRewardArray()
    {
        var propIds  = new List<int>();
        var propNums = new List<double>();

        foreach (var id in BirthdayOneConfigHelper.GetAllLotteryRewardConfigId())
        {
            var cfg = BirthdayOneConfigHelper.GetLotteryRewardConfigById(id);

            // Same rule as the lottery red dot: the threshold is reached and the reward is
            // unclaimed.
            if (dataService.DrawCount >= cfg.TotalCount && !dataService.HasClaimedDrawReward(id))
            {
                propIds.Add(cfg.RewardId);
                propNums.Add((double)cfg.RewardNumber);
            }
        }

        // Returns null rather than an empty array when nothing is owed; UpdateTotalReward turns
        // that null into an empty sequence.
        if (propIds.Count <= 0 || propNums.Count <= 0)
        {
            return null;
        }
        
        return BaseRewardItem.CreateByRewardIds(propIds, propNums);
    }

    #endregion

    #region 限时礼包：购买相关的方法

    /// <summary>
    /// 获取礼包已购买次数
    /// </summary>
    public int GetPackBuyCount(int packId)
    {
        return dataService.GetPackBuyCountById(packId);
    }
    
    /// <summary>
    /// 添加礼包购买次数
    /// </summary>
    public void AddPackBuyCount(int packId, int addCount = 1)
    {
        // Rejects non-positive increments. The new count is the stored count plus addCount, and no
        // upper limit is applied here.
        if (addCount <= 0)
        {
            Debug.LogError($"圣诞节活动礼包购买次数添加错误，添加的次数为{addCount}，应大于0");
            return;
        }
        
        dataService.SetPackBuyCount(packId, GetPackBuyCount(packId) + addCount);
    }
    
    /// <summary>
    /// 是否礼包能被购买（仅仅是购买次数的判断）
    /// </summary>
    public bool CanBuyPack(StoreProductEnum payTag)
    {
        var packConfig = BirthdayOneConfigHelper.GetPackConfigByPayTag(payTag);
        // An unknown pay tag counts as not buyable and is logged.
        if (packConfig == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return false;
        }
        var packLimit = packConfig.LimitNum;
        // Buyable while the purchase count is strictly below LimitNum: with LimitNum 2, counts 0
        // and 1 are buyable and 2 is not.
        return dataService.GetPackBuyCountById(packConfig.Id) < packLimit;
    }

    /// <summary>
    /// 是否显示限时礼包红点
    /// </summary>
    public bool IsShowPackRedDot()
    {
        // Only the free and ad packs light the red dot; packs under other pay tags are not checked
        // here.
        bool hasFreePackCount = CanBuyPack(StoreProductEnum.ws_birthdayone_freepack_1);
        bool hasADPackCount = CanBuyPack(StoreProductEnum.ws_birthdayone_adpack_1);
        return hasFreePackCount || hasADPackCount;
    }

    /// <summary>
    /// Puts only the free and ad pack counters back to zero; other pack counters keep their values.
    /// </summary>
    public void ResetFreeAndADPackBuyCount()
    {
        var freePackConfig = BirthdayOneConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_birthdayone_freepack_1);
        var adPackConfig = BirthdayOneConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_birthdayone_adpack_1);
        dataService.SetPackBuyCount(freePackConfig.Id, 0);
        dataService.SetPackBuyCount(adPackConfig.Id, 0);
    }

    /// <summary>
    /// 购买礼包
    /// </summary>
    public void BuyPack(StoreProductEnum payTag)
    {
        var regularPackConfig = BirthdayOneConfigHelper.GetPackConfigByPayTag(payTag);
        if (regularPackConfig == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return;
        }

        // The purchase count goes up by one before the confirm window opens; the pack limit is not
        // checked in this method.
        AddPackBuyCount(regularPackConfig.Id);
        GameEntity.Store.PopCommonConfirmWindow(false, payTag, 
            BaseRewardItem.CreateByRewardIds(regularPackConfig.RewardIds, regularPackConfig.RewardNums).ToList());
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.BirthdayOne_BuyPackSuccess, payTag.ToString()));
    }

    #endregion

    #region 圣诞节通行证 : 购买、领取奖励相关的方法

    /// <summary>
    /// 是否为高级通行证用户
    /// </summary>
    public bool IsVip()
    {
        return dataService.IsVip;
    }

    /// <summary>
    /// 获取当前通行证等级
    /// </summary>
    public int GetCurrentLevel()
    {
        return dataService.CurrentLevel;
    }

    /// <summary>
    /// 获取通行证总经验
    /// </summary>
    public int GetAllExp()
    {
        return dataService.AllExp;
    }

    /// <summary>
    /// 添加通行证等级
    /// </summary>
    public void AddCurrentLevel(int addLevel)
    {
        if (addLevel <= 0)
        {
            Debug.LogError($"感恩节活动通行证等级添加错误，添加的等级为{addLevel}，应大于0");
            return;
        }
        
        // The result is clamped to the range 1 to the maximum pass level, so a large addLevel
        // stops at the top.
        dataService.CurrentLevel = Mathf.Clamp(dataService.CurrentLevel + addLevel, 1, BirthdayOneConfigHelper.GetPassMaxLevel());

        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_PassLevelChanged);
    }

    /// <summary>
    /// 添加通行证总经验
    /// </summary>
    public void AddAllExp(int addExp)
    {
        if (addExp <= 0)
        {
            Debug.LogError($"感恩节活动通行证经验添加错误，添加的经验为{addExp}，应大于0");
            return;
        }
        
        // Total experience is clamped to the range 0 to the maximum pass experience; the
        // experience event fires before any level-up.
        dataService.AllExp = Mathf.Clamp(dataService.AllExp + addExp, 0, BirthdayOneConfigHelper.GetPassMaxExp());
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_PassExpChanged);
        
        // 根据经验，刷新等级
        if (dataService.CurrentLevel == BirthdayOneConfigHelper.GetPassMaxLevel())
        {
            return;
        }

        var configIds = BirthdayOneConfigHelper.GetAllPassConfigId();
        int levelUpCount = 0;
        // Starts at the config of the current level (list index level - 1) and counts how many
        // configs in a row have ExpToNextLevel no greater than the total. Example: level 2 with
        // thresholds 10, 25, 45, 70 and 50 exp passes 25 and 45 and stops at 70, so two levels are
        // added, giving level 4.
        for (int i = Math.Max(0, dataService.CurrentLevel - 1); i < configIds.Count; i++)
        {
            var levelConfig = BirthdayOneConfigHelper.GetPassConfigById(configIds[i]);
            if (dataService.AllExp >= levelConfig.ExpToNextLevel)
            {
                levelUpCount++;
            }
            else
            {
                break;
            }
        }

        if (levelUpCount > 0)
        {
            AddCurrentLevel(levelUpCount);
        }
    }

    /// <summary>
    /// 是否已经被领取的等级奖励
    /// </summary>
    public bool HasClaimedReward(int rewardId, bool isPremium)
    {
        // Free-track and premium-track claims are kept in separate sets, both keyed by level.
        if (!isPremium)
        {
            return dataService.HasClaimedCommonReward(rewardId);
        }
        return dataService.HasClaimedVipReward(rewardId);
    }
    
    /// <summary>
    /// 添加已领取的等级奖励Id
    /// </summary>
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

    /// <summary>
    /// 领取等级奖励
    /// </summary>
    public void ClaimReward(int level, Transform startTransform, bool isPremium)
    {
        // The level doubles as the pass config id. The premium track can be claimed only with VIP
        // status, and each track can be claimed once.
        var config = BirthdayOneConfigHelper.GetPassConfigById(level);
        var rewardItem = isPremium
            ? BaseRewardItem.CreateByRewardId(config.VIPReward, config.VIPRewardNums)
            : BaseRewardItem.CreateByRewardId(config.NormalReward, config.NormalRewardNums);
        var canClaim = isPremium
            ? dataService.IsVip && !dataService.HasClaimedVipReward(level)
            : !dataService.HasClaimedCommonReward(level);
        //等级未达到 或 已经领取过 时, 尝试跳转
        if (level > dataService.CurrentLevel || !canClaim)
        {
            rewardItem.OnClick(startTransform);
            return;
        }

        //更新宠物奖励的等级属性
        if (rewardItem is PetRewardItem petRewardItem)
        {
            petRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
        }

        //判断跳转页面
        switch (rewardItem.RewardType)
        {
            case RewardTypeEnum.TacticalEquip:
                GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win => win.InitView(RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId).PropId));
                rewardItem.RewardGet(false);
                break;
            case RewardTypeEnum.GameProps:
                if (GamePropCfgHelper.GetPropType(rewardItem.PropId) == GamePropsTypeEnum.RolePiece)
                {
                    GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win => win.InitView(GamePropCfgHelper.GetPropParams(rewardItem.PropId)[0]));
                    rewardItem.RewardGet(false);
                }
                else
                {
                    rewardItem.RewardGet(true, 1, startTransform.position);
                }
                break;
            case RewardTypeEnum.TaskToken:
            case RewardTypeEnum.ServerGlobalGift:
            case RewardTypeEnum.SkinFragment:
            case RewardTypeEnum.HeroCoin:
            case RewardTypeEnum.CommanderSkinFragment:
                rewardItem.RewardGet(true, 1, startTransform.position);
                break;
            case RewardTypeEnum.Pet:
                var rewardConfig = RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId);
                GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(win => win.InitView(rewardConfig.PropId, (EquipQuality)rewardConfig.Params[0]));
                rewardItem.RewardGet(false);
                break;
            default:
                rewardItem.RewardGet(true, 1, startTransform.position);
                break;
        }

        // The claim is recorded only after granting, and a tracking event is sent for the reward
        // item.
        AddClaimedRewardId(level, isPremium);
        GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.birthdayonepass, rewardItem);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_PassRewardChanged);
    }
    
    /// <summary>
    /// 尝试用钻石购买升到下一级所需的通行证经验
    /// </summary>
    /// <returns></returns>
    public bool TryBuyPassExp()
    {
        // 已经满级，无法购买
        if (dataService.CurrentLevel == BirthdayOneConfigHelper.GetPassMaxLevel())
        {
            return false;
        }

        var needExp = GetNextPassLvNeedExp();
        // The price is the experience still needed times the diamond cost per point: 15 exp at 10
        // diamonds per point costs 150.
        int costCount = needExp * BirthdayOneConfigHelper.Const.PassExpCostDiamond;

        // If the diamond payment fails, no experience is added and false is returned.
        if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, costCount))
        {
            return false;
        }

        AddAllExp(needExp);
        
        return true;
    }

    /// <summary>
    /// 获取下一级需要的经验值
    /// </summary>
    public int GetNextPassLvNeedExp()
    {
        // ExpToNextLevel is a cumulative total-experience threshold. At the maximum level the
        // answer is 0.
        var config = BirthdayOneConfigHelper.GetPassConfigById(dataService.CurrentLevel);
        if (dataService.CurrentLevel == BirthdayOneConfigHelper.GetPassMaxLevel())
        {
            return 0;
        }

        // At level 1 there is no lower threshold, so the answer is the threshold minus total
        // experience.
        if (dataService.CurrentLevel == 1)
        {
            return config.ExpToNextLevel - dataService.AllExp;
        }
        
        var lastConfig = BirthdayOneConfigHelper.GetPassConfigById(dataService.CurrentLevel - 1);
        // 在当前等级具有的经验值
        var curExp = dataService.AllExp - lastConfig.ExpToNextLevel;
        
        // Reduces to the current threshold minus total experience. Example: threshold 45, previous
        // threshold 25 and total 30 give curExp 5 and 45 - 25 - 5 = 15, which equals 45 - 30.
        return config.ExpToNextLevel - lastConfig.ExpToNextLevel - curExp;
    }

    /// <summary>
    /// 购买高级通行证
    /// </summary>
    public void BuyPassVip()
    {
        // Sets VIP status right away and raises the event, then opens the purchase confirm window
        // for the pass product.
        dataService.IsVip = true;
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_PassVipStateChanged);
        GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_birthdayone_pass);
    }

    /// <summary>
    /// 是否显示主界面红点
    /// </summary>
    /// <returns></returns>
    public bool IsShowPassRedDot()
    {
        var allConfigs = BirthdayOneConfigHelper.GetAllPassConfigId()
            .Select(BirthdayOneConfigHelper.GetPassConfigById);

        // Walks configs in list order and stops at the first level not yet reached, so it depends
        // on configs being sorted by ascending level.
        foreach (var config in allConfigs)
        {
            //有一个等级未达到，则直接退出
            if (dataService.CurrentLevel < config.Level)
            {
                return false;
            }
            //免费奖励或高级通行证奖励中，有一个未领取，则显示
            if (!dataService.HasClaimedCommonReward(config.Level) || 
                (dataService.IsVip && !dataService.HasClaimedVipReward(config.Level)))
            {
                return true;
            }
        }
        
        return false;
    }
    
    // 获取当前通行证已达到等级但未领取的奖励（统一为Dict进行聚合求和）
    private BaseRewardItem[] GetFinishPassRewardItem()
    {
        var propDict = new Dictionary<int, double>();

        // TakeWhile keeps the leading configs whose level has been reached, in list order, and
        // stops at the first one that is higher.
        var inClaimingConfigs = BirthdayOneConfigHelper.GetAllPassConfigId()
            .Select(BirthdayOneConfigHelper.GetPassConfigById)
            .TakeWhile(config => dataService.CurrentLevel >= config.Level);

        foreach (var config in inClaimingConfigs)
        {
            // 普通奖励：未领取则统计
            if (!dataService.HasClaimedCommonReward(config.Level)
                && config.NormalReward != 1022)
            {
                // TryAdd inserts a new id, and otherwise the amount is added to the existing one:
                // two levels each giving id 7 x5 produce 7 = 10.
                if (!propDict.TryAdd(config.NormalReward, config.NormalRewardNums))
                {
                    propDict[config.NormalReward] += config.NormalRewardNums;
                }
            }
            
            // 高级奖励：是VIP且未领取过
            if (dataService.IsVip && !dataService.HasClaimedVipReward(config.Level)
                                  && config.VIPReward != 1022)
            {
                if (!propDict.TryAdd(config.VIPReward, config.VIPRewardNums))
                {
                    propDict[config.VIPReward] += config.VIPRewardNums;
                }
            }
        }

        // Returns null when nothing is owed, the same convention as the draw reward helper.
        if (propDict.Count <= 0)
        {
            return null;
        }
        
        return BaseRewardItem.CreateByRewardIds(propDict.Keys, propDict.Values);
    }

    #endregion

    #region 限时签到相关的方法

    /// <summary>
    /// A LastLoginTime of 0 is read as never logged in during this event and goes through the
    /// new-day path; otherwise only the countdown is restored.
    /// </summary>
    public void InitSign()
    {
        // 如果是第一次登陆
        if (GameEntity.DataCtrl.BirthdayOne.LastLoginTime == 0)
        {
            EnterNewDay();
        }
        else
        {
            CheckNextDayCountDownTimer();
        }
    }

    /// <summary>
    /// 获取签到奖励
    /// </summary>
    /// <param name="id"></param>
    /// <param name="startPos"></param>
    public void GetSignInReward(int id, Vector3 startPos)
    {
        // A missing config is logged and nothing is recorded. With a valid config the reward fly
        // animation plays, the sign-in is recorded, and the next-day countdown starts.
        var cfg = BirthdayOneConfigHelper.GetSignInRewardCfgByID(id);
        if (cfg == null)
        {
            Debug.LogError($"不存在id为{id}的签到奖励配置");
            return;
        }

        // 飞奖励
        GameEntity.FlyAnim.PlayPropFly(cfg.RewardsId, startPos, cfg.RewardsCount);
            
        //记录签到
        GameEntity.DataCtrl.BirthdayOne.RecordSignInDay();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_SignInStatusChanged);
            
        CheckNextDayCountDownTimer();
    }

    public void CheckNextDayCountDownTimer()
    {
        var data = GameEntity.DataCtrl.BirthdayOne;
        // 判断是否解锁年庆
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BirthdayOne))
        {
            return;
        }

        // 判断是否签到
        if (!data.TodayIsSignIn)
        {
            return;
        }
            
        // Saves the local time the timer started; each tick compares against it to notice that the
        // date has changed.
        timerOpenTime = GameEntity.DateTime.Now;
        GameEntity.TimerCtrl.AddTimer(BirthdayOne_NextDayCountDonw_Timer, 1, -1, OnNextDayCountDownUpdate, "Default", -1f, destroyOnSceneChange: false);
    }

    const string BirthdayOne_NextDayCountDonw_Timer = "BirthdayOne_NextDayCountDonw_Timer";
    private DateTime timerOpenTime;

    /// <summary>
    /// Runs once a second. On the first tick that falls on a different calendar day the timer
    /// removes itself and raises the end event; until then each tick raises an update event.
    /// </summary>
    private void OnNextDayCountDownUpdate()
    {
        var currentNow = GameEntity.DateTime.Now;
            
        // 如果是第二天
        if (!currentNow.IsSameDay(timerOpenTime))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(BirthdayOne_NextDayCountDonw_Timer);
            // 触发刷新界面倒计时的回调
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_SignInNextDayCountDonw_End);
        }
        else
        {
            // 触发刷新界面倒计时的回调
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_SignInNextDayCountDown_Update);
        }
    }

    /// <summary>
    /// 玩家进入游戏时，如果进入了新的一天，刷新Day，领取 "每日领取的奖励"
    /// 开启每日倒计时 Timer
    ///
    /// 判断：
    /// 1. 做保存的LastLoginTime（Long时间戳）< 当前时间戳（Long）
    /// 2. 做保存的LastLoginTime日期 != 当前时间的日期
    /// 同时满足才做刷新
    ///
    /// 天数+1：
    /// 1. 如果不满足连续性，则设置天数为1重新开始
    /// 2. 满足连续性，则天数+1
    /// </summary>
    public void EnterNewDay()
    {
        var data = GameEntity.DataCtrl.BirthdayOne;
        // Both checks must pass: the stored time must be earlier than now, and it must fall on a
        // different calendar day. A stored time later today, or one in the future, triggers
        // nothing.
        if (data.LastLoginTime < Dortario.Framework.TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now)
            && !IsSameDay(TimeUtils.FromLongTimeStamp(data.LastLoginTime)))
        {
            // The data layer moves the day on; only when a day change happens are the countdown
            // checked and the sign-in event raised.
            data.EnterNewDay();
            CheckNextDayCountDownTimer();
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_SignInStatusChanged);
        }
    }
    
    public bool IsSameDay(DateTime time)
    {
        var dateTime = GameEntity.DateTime.Now;
        // Compares year and day of year against local Now, so 23:59 and 00:01 on the next date
        // count as different days.
        return dateTime.Year == time.Year && dateTime.DayOfYear == time.DayOfYear;
    }
    #endregion


    #region 圣诞糖果大作战

    /// <summary>
    /// 提交个人糖果
    /// </summary>
    public void CommitPersonalCandies(int _addNum)
    {
        // Non-positive amounts are ignored without a log.
        if (_addNum <= 0)
            return;
        
        // Tokens are paid first; if the payment fails, neither personal nor global counts change.
        if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.BirthdayOneSubmitToken, _addNum))
        {
            Debug.LogWarning($"个人圣诞糖果数量不足，需要数量{_addNum}");
            return;
        }
        
        // The same amount is added to the personal count and to the global count.
        dataService.AddPersonalRoseCount(_addNum);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_PersonalRoseChanged);
        
        // 额外增加客户端全局圣诞糖果数量
        AddGlobalCandies(_addNum);
    }

    /// <summary>
    /// 获取个人装扮奖励
    /// </summary>
    public void GetPersonalReward(int lv, Vector3 _startPos)
    {
        // Checks in order: already claimed, config missing, then personal count below the config's
        // CandyCount; any of these logs and returns without granting.
        if (dataService.IsPersonalRewardGet(lv))
        {
            Debug.LogWarning($"个人装扮奖励{lv}已经领取过了");
            return;
        }
        
        var config = BirthdayOneConfigHelper.GetPersonalConfigByLevel(lv);
        if (config == null)
        {
            Debug.LogError($"找不到个人装扮奖励配置{lv}");
            return;
        }
        
        var currentCount = dataService.PersonalRoseCount;
        if (currentCount < config.CandyCount)
        {
            Debug.LogWarning($"个人圣诞糖果数量不足，当前数量{currentCount}，需要数量{config.CandyCount}");
            return;
        }

        var rewardItem = BaseRewardItem.CreateByRewardId(config.RewardId, config.RewardNum);
        rewardItem.RewardGet(true, 1, _startPos);
        
        // The level is marked as claimed only after the reward has been granted.
        dataService.AddPersonalRewardGet(lv);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_PersonalRewardGet);
    }

    /// <summary>
    /// 是否显示个人装扮奖励红点
    /// </summary>
    public bool IsShowPersonalRewardRedDot()
    {
        // Personal rewards light the red dot only while the event is Open or Keep.
        if (State != BirthdayOneState.Open && State != BirthdayOneState.Keep)
            return false;
        
        var currentCount = dataService.PersonalRoseCount;
        var configs = BirthdayOneConfigHelper.GetAllPersonalConfig();
        for (int i = 0; i < configs.Count; i++)
        {
            var cfg = configs[i];
            if (currentCount >= cfg.CandyCount && 
                !dataService.IsPersonalRewardGet(cfg.Lv))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取 个人糖果 剩余未领取 的奖励
    /// </summary>
    public (List<int>, List<double>) GetAllPersonalLeftAward()
    {
        var rewardIds = new List<int>();
        var rewardNums = new List<double>();

        var currentCount = dataService.PersonalRoseCount;
        var configs = BirthdayOneConfigHelper.GetAllPersonalConfig();
        for (int i = 0; i < configs.Count; i++)
        {
            var cfg = configs[i];
            if (currentCount >= cfg.CandyCount &&
                !GameEntity.DataCtrl.BirthdayOne.IsPersonalRewardGet(cfg.Lv))
            {
                var rewardId  = cfg.RewardId;
                var rewardNum = cfg.RewardNum;

                // A linear search keeps each reward id once: two levels each giving id 3 x2
                // produce ids [3] and counts [4].
                int index = rewardIds.FindIndex(x => x == rewardId);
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
    /// 根据活动开启时长，追平全球糖果数量
    /// </summary>
    public void UpdateGlobalProgress()
    {
        // Catches up only while Open, and reads the backing field directly.
        if (state != BirthdayOneState.Open)
        {
            return;
        }

        var currentNum       = GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount;
        // Each full 1800 units of timestamp since OpenTimestamp is one growth level, clamped to
        // the range 0 to the maximum. Example: 5400 elapsed gives level 3, and the count for level
        // 3 is the target.
        var currentNumByTime = BirthdayOneConfigHelper.GetGlobalRoseCount(Math.Clamp((int)((GameEntity.DateTimeServer.TimeStamp - OpenTimestamp) / 1800), 0, BirthdayOneConfigHelper.GetGlobalGrowthMaxLevel()));
        
        // The target is the larger of the stored count and the count from elapsed time, so the
        // stored global count never decreases here.
        var addNum = Math.Max(currentNum, currentNumByTime);
        AddGlobalCandiesToTarget(addNum);
    }

    // 增加全球圣诞糖和数量
    public void AddGlobalCandies(int addCount)
    {
        // Non-positive amounts are ignored; otherwise the stored global count goes up and
        // listeners are told.
        if (addCount <= 0)
        {
            return;
        }
        
        GameEntity.DataCtrl.BirthdayOne.AddGlobalCandiesNum(addCount);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_GlobalRoseChanged);
    }
    
    // 服务器并不知道客户端是否处于活动期间，
    // 所以下一次的真正数据，是无法通过 GetHolidayInfo 获得的，
    // 该方法是来追平数据的
    public void AddGlobalCandiesToTarget(int targetNum)
    {
        // Adds only the gap: stored 500 with target 800 adds 300, and a target at or below 500
        // changes nothing.
        var currentNum = GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount;
        if (currentNum >= targetNum)
        {
            return;
        }
        
        AddGlobalCandies(targetNum - currentNum);
    }
    
    // 领取全球圣诞糖和数量
    public void GetGlobalReward(int _rewardId, Vector3 _startPos)
    {
        // This local variable hides the field but points to the same data object.
        var dataService = GameEntity.DataCtrl.BirthdayOne;
        if (dataService.IsGlobalRewardGet(_rewardId))
        {
            Debug.LogWarning($"服务器装扮奖励{_rewardId}已经领取过了");
            return;
        }
        
        var config = BirthdayOneConfigHelper.GetGlobalConfigByLevel(_rewardId);
        if (config == null)
        {
            Debug.LogError($"找不到服务器装扮奖励配置{_rewardId}");
            return;
        }
        
        // The current global level comes from the config helper and is 0 when it gives no config;
        // the reward needs that level to be at least the config's Lv.
        var currentLv = BirthdayOneConfigHelper.GetCurrentGlobalCfg()?.Lv ?? 0;
        if (currentLv < config.Lv)
        {
            Debug.LogWarning($"服务器装扮等级不足，当前等级{currentLv}，需要等级{config.Lv}");
            return;
        }
        
        var rewardItem = BaseRewardItem.CreateByRewardId(config.RewardId, config.RewardNum);
        rewardItem.RewardGet(true, 1, _startPos);
        
        // Claims are recorded by reward id here, while GetAllGlobalLeftAward and the red dot test
        // claimed state by config Lv.
        GameEntity.DataCtrl.BirthdayOne.AddGlobalRewardGet(_rewardId);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_GlobalRewardGet);
    }

    /// <summary>
    /// 获取 全球糖果 剩余未领取 的奖励
    /// </summary>
    public (List<int>, List<double>) GetAllGlobalLeftAward()
    {
        var rewardIds = new List<int>();
        var rewardNums = new List<double>();

        // Same merge as the personal version, driven by the global count: thresholds use
        // CandyCount and claimed state is keyed by Lv.
        var currentCount = GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount;
        var configs = BirthdayOneConfigHelper.GetAllGlobalConfig();
        for (int i = 0; i < configs.Count; i++)
        {
            var cfg = configs[i];
            if (currentCount >= cfg.CandyCount &&
                !GameEntity.DataCtrl.BirthdayOne.IsGlobalRewardGet(cfg.Lv))
            {
                var rewardId  = cfg.RewardId;
                var rewardNum = cfg.RewardNum;

                int index = rewardIds.FindIndex(x => x == rewardId);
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
    /// 是否显示糖果大作战的红点
    /// </summary>
    public bool IsShowGlobalRewardRedDot()
    {
        // Like the personal check, this applies only during Open or Keep.
        if (State != BirthdayOneState.Open && State != BirthdayOneState.Keep)
            return false;
        var currentCount = GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount;
        var configs = BirthdayOneConfigHelper.GetAllGlobalConfig();
        for (int i = 0; i < configs.Count; i++)
        {
            var cfg = configs[i];
            if (currentCount >= cfg.CandyCount && 
                !GameEntity.DataCtrl.BirthdayOne.IsGlobalRewardGet(cfg.Lv))
            {
                return true;
            }
        }
        return false;
    }
    
    
    #endregion
    
    #region 感恩节新增五个剩余奖励领取统一按钮

    /// <summary>   
    /// 今日签到红点
    /// </summary>
    public bool IsShowSignInReddot()
    {
        // Lit until today's sign-in is made, whatever the state.
        return !dataService.TodayIsSignIn;
    }

    public bool IsShowRedDot()
    {
        // Combines personal, global and sign-in only; pass, lottery, pack and task red dots are
        // separate.
        return IsShowPersonalRewardRedDot() || IsShowGlobalRewardRedDot() || IsShowSignInReddot();
    }

    public (List<int> rewardIds, List<double> rewardNums) GetBirthdayOneSubmitDayLeftAwardInfo()
    {
        var personal = GetAllPersonalLeftAward();
        var global = GetAllGlobalLeftAward();

        var rewardIds = new List<int>();
        var rewardNums = new List<double>();

        // 先合并个人
        rewardIds.AddRange(personal.Item1);
        // Personal ids are already unique, so they are copied as they are, and global entries are
        // merged into them below.
        rewardNums.AddRange(personal.Item2);

        // 再合并全局
        for (int i = 0; i < global.Item1.Count; i++)
        {
            var rewardId = global.Item1[i];
            var rewardNum = global.Item2[i];

            // Global entries with a reward id that is already present add to that count: personal
            // 3 x4 plus global 3 x1 gives 3 = 5.
            int index = rewardIds.FindIndex(x => x == rewardId);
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

        return (rewardIds, rewardNums);
    }

    public bool HasBirthdayOneSubmitDayLeftAward()
    {
        // One flag records that the leftover payout was taken, and after that nothing is reported.
        if (GameEntity.DataCtrl.BirthdayOne.IsAllLeftRewardClaimed)
        {
            return false;
        }
        var (rewardIds, rewardNums) = GetBirthdayOneSubmitDayLeftAwardInfo();
        // Reports true only when the merged lists are not empty; the extra null checks are
        // defensive, since the builder always returns lists.
        return rewardIds != null && rewardIds.Count > 0 && rewardNums != null && rewardNums.Count > 0;
    }
    
    public void GetBirthdayOneSubmitDayLeftAward()
    {
        if (GameEntity.DataCtrl.BirthdayOne.IsAllLeftRewardClaimed)
        {
            return;
        }
        
        // The flag is set before granting and is the only record of this payout; the per-level
        // personal and global claimed sets are not updated.
        GameEntity.DataCtrl.BirthdayOne.IsAllLeftRewardClaimed = true;
        var (rewardIds, rewardNums) = GetBirthdayOneSubmitDayLeftAwardInfo();
        var rewardItems = BaseRewardItem.CreateByRewardIds(rewardIds, rewardNums);
        foreach (var rewardItem in rewardItems)
        {
            rewardItem.RewardGet(false);
        }
        // Shows every granted item in one common reward window, because the grants above have no
        // fly animation.
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win => win.InitView(rewardItems));
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_LeftAwardGet);
    }
    #endregion
    
    #region 巧克力豆太拼了: 购买相关的方法

    /// <summary>
    /// 获取礼包已购买次数
    /// </summary>
    public int GetTokenPackBuyCount(int packId)
    {
        return dataService.GetTokenPackBuyCountById(packId);
    }
    
    /// <summary>
    /// 添加礼包购买次数
    /// </summary>
    public void AddTokenPackBuyCount(int packId, int addCount = 1)
    {
        if (addCount <= 0)
        {
            Debug.LogError($"圣诞节活动礼包购买次数添加错误，添加的次数为{addCount}，应大于0");
            return;
        }
        
        // Same rule as the limited packs, but on a separate set of token pack counters.
        dataService.SetTokenPackBuyCount(packId, GetTokenPackBuyCount(packId) + addCount);
    }
    
    /// <summary>
    /// 是否礼包能被购买（仅仅是购买次数的判断）
    /// </summary>
    public bool CanBuyTokenPack(StoreProductEnum payTag)
    {
        var packConfig = BirthdayOneConfigHelper.GetTokenPackConfigByPayTag(payTag);
        if (packConfig == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return false;
        }
        var packLimit = packConfig.LimitNum;
        // Buyable while the token pack count is strictly below LimitNum; an unknown pay tag logs
        // and returns false.
        return dataService.GetTokenPackBuyCountById(packConfig.Id) < packLimit;
    }

    /// <summary>
    /// 是否显示限时礼包红点
    /// </summary>
    public bool IsShowTokenPackRedDot()
    {
        bool hasFreePackCount = CanBuyTokenPack(StoreProductEnum.ws_birthdayone_token_freepack_1);
        bool hasADPackCount = CanBuyTokenPack(StoreProductEnum.ws_birthdayone_token_adpack_1);
        return hasFreePackCount || hasADPackCount;
    }

    /// <summary>
    /// Unlike the limited pack reset, this also resets the diamond token pack counter.
    /// </summary>
    public void ResetFreeAndADTokenPackBuyCount()
    {
        var freePackConfig = BirthdayOneConfigHelper.GetTokenPackConfigByPayTag(StoreProductEnum.ws_birthdayone_token_freepack_1);
        var adPackConfig = BirthdayOneConfigHelper.GetTokenPackConfigByPayTag(StoreProductEnum.ws_birthdayone_token_adpack_1);
        var buyPackConfig = BirthdayOneConfigHelper.GetTokenPackConfigByPayTag(StoreProductEnum.ws_birthdayone_token_diamondpack_1);
        dataService.SetTokenPackBuyCount(freePackConfig.Id, 0);
        dataService.SetTokenPackBuyCount(adPackConfig.Id, 0);
        dataService.SetTokenPackBuyCount(buyPackConfig.Id, 0);
    }

    /// <summary>
    /// 购买礼包
    /// </summary>
    public void BuyTokenPack(StoreProductEnum payTag)
    {
        var regularPackConfig = BirthdayOneConfigHelper.GetTokenPackConfigByPayTag(payTag);
        if (regularPackConfig == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return;
        }

        // Raises the purchase count and shows the pack's rewards in the store's confirm window;
        // the limit is not checked here.
        AddTokenPackBuyCount(regularPackConfig.Id);
        GameEntity.Store.PopCommonConfirmWindow(false, payTag, 
            BaseRewardItem.CreateByRewardIds(regularPackConfig.RewardIds, regularPackConfig.RewardNums).ToList());
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.BirthdayOne_BuyTokenPackSuccess, payTag.ToString()));
    }

    #endregion
    
    #region 点灯任务 : 购买、领取奖励相关的方法

    /// <summary>
    /// 是否已经被领取的等级奖励
    /// </summary>
    public bool HasClaimedTaskReward(int taskId)
    {
        return dataService.HasClaimedTaskReward(taskId);
    }
    
    /// <summary>
    /// 添加已领取的等级奖励Id
    /// </summary>
    public void AddClaimedTaskRewardId(int taskId)
    {
        dataService.AddClaimedTaskRewardId(taskId);
    }

    /// <summary>
    /// 检查任务进度
    /// </summary>
    public void CheckTask(TaskEnum taskType)
    {
        // Nothing happens while the event system is locked.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BirthdayOne))
        {
            return;
        }
        
        var taskIds = BirthdayOneConfigHelper.GetAllTaskConfigId();
        var configs = taskIds.Select(BirthdayOneConfigHelper.GetTaskConfigById).ToList();

        // Compares the enum name with each config's TaskType string and raises the change event
        // only if at least one configured task matches.
        if (configs.Any(config => taskType.ToString() == config.TaskType))
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_TaskStateChanged);
        }
    }
    
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetPassTaskReward(int taskId, Vector3 startPosition)
    {
        // Returns without a message if the task was already claimed or has no config.
        if (dataService.HasClaimedTaskReward(taskId))
        {
            return;
        }
        var config = BirthdayOneConfigHelper.GetTaskConfigById(taskId);
        if (config == null)
        {
            return;
        }
        
        var rewardItems = BaseRewardItem.CreateByRewardIds(config.TaskAwards, config.TaskAwardNums);
        foreach (var rewardItem1 in rewardItems)
        {
            rewardItem1.RewardGet(true, 1, startPosition);
        }

        // After granting, the task is marked as claimed and its AddExp goes to the pass, which may
        // level it up; if AddExp is not positive, AddAllExp logs it and adds nothing.
        AddClaimedTaskRewardId(taskId);
        AddAllExp(config.AddExp);
        
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BirthdayOne_TaskRewardChanged);
    }

    /// <summary>
    /// 添加活动任务统计
    /// </summary>
    public void AddStatisticTaskData()
    {
        
        // Registers each configured task with the task system's statistics, under the event's task
        // system, while the event system is unlocked.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BirthdayOne))
        {
            return;
        }
        
        var taskIds = BirthdayOneConfigHelper.GetAllTaskConfigId();
        foreach (var config in taskIds.Select(BirthdayOneConfigHelper.GetTaskConfigById))
        {
            GameEntity.TaskCtrl.AddStatisticTask(TaskSystemEnum.BirthdayOneTask,
                new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
        }
    }
    
    /// <summary>
    /// 清理活动任务统计
    /// </summary>
    public void ClearStatisticTaskData()
    {
        // Builds the same TaskCommonInfo values as registration so the task system can match and
        // remove them; unlike registration, it runs whether or not the event system is unlocked.
        var taskIds = BirthdayOneConfigHelper.GetAllTaskConfigId();
        foreach (var config in taskIds.Select(BirthdayOneConfigHelper.GetTaskConfigById))
        {
            GameEntity.TaskCtrl.RemoveStatisticTask(TaskSystemEnum.BirthdayOneTask,
                new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
        }
    }

    /// <summary>
    /// 重置活动任务统计
    /// </summary>
    public void ResetStatisticTaskData()
    {
        // Order: claimed task data is cleared first, then tracking is unregistered and registered
        // again.
        dataService.ClearTaskData();
        ClearStatisticTaskData();
        AddStatisticTaskData();
    }
    
    /// <summary>
    /// 判断是否有任务可以领取
    /// </summary>
    public bool IsShowTaskRedDot()
    {
        // Tasks light the red dot only in Open, not during Keep.
        if(State != BirthdayOneState.Open) return false;

        return BirthdayOneConfigHelper
            .GetAllTaskConfigId()
            .Any(id =>
            {
                var config = BirthdayOneConfigHelper.GetTaskConfigById(id);
                // A task counts when the task system reports it as complete and its reward has not
                // been claimed yet.
                return config.GetProgress(TaskSystemEnum.BirthdayOneTask).isComplete
                       && !dataService.HasClaimedTaskReward(config.ID);
            });    
    }

    #endregion
}
