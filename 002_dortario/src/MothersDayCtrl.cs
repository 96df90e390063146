/*
 * Runs the Mother's Day activity on the client. It reads the activity's time info and steps
 * through a None → Open → Keep → Close → End state machine. It also wraps the stored data for the
 * lottery, gift packs, pass levels and tasks. Each state change registers a polling timer whose
 * callback assigns the next state, and the setter re-enters the transition logic, so the chain
 * keeps going until End; End waits, refetches activity info and initializes again. When a season
 * ends or changes, unclaimed pass and lottery rewards are folded into a total-reward store before
 * the season data is wiped, and ClaimTotalReward later grants that store and clears it.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

/// <summary>
///     母亲节活动核心控制层
/// </summary>
public class MothersDayCtrl : BaseCtrl
{
    #region 定时器

    //当执行状态转换时的检查定时器
    private const string MothersDayActivityTimerKey = nameof(MothersDayActivityTimerKey);

    #endregion

    #region 活动内容字段和状态

    //活动通用时间信息
    private ActivityCommonTimeInfo activityInfo;

    //母亲节活动数据存储层
    private MothersDayService dataService;

    //私有的母亲节活动状态
    private MothersDayState state;

    //活动开启时间戳
    public long OpenTimestamp => activityInfo?.StartTime ?? 0;

    //活动保底时间戳
    public long KeepTimestamp => activityInfo?.KeepAt ?? 0;

    //活动结束时间戳
    public long CloseTimestamp => activityInfo?.ShowEndAt ?? 0;

    //活动结算时间戳
    public long EndTimestamp => activityInfo?.CdEndAt ?? 0;

    //用于检查是否有总奖励，查看当前总奖励 Id 数量是否大于 0
    public bool HasTotalReward => dataService.GetTotalRewardIdCount() > 0;

    //母亲节活动当前状态
    public MothersDayState State
    {
        get => state;
        private set
        {
            // The field is written before OnStateChange because its switch reads State; the
            // broadcast comes last, so listeners see the new state with its timer already
            // registered.
            state = value;
            OnStateChange();

            //广播母亲节活动阶段改变事件
            GameEntity.EventCtrl.TriggerEvent("MothersDay_StateChanged");
        }
    }

    #endregion

    #region 初始化和生命周期

    //核心控制层基类初始化接口
    public override void InitCtrl()
    {
        // Assigned before InitActivityInfoAndState, which reads the season id and reward data
        // through it at once.
        dataService = GameEntity.DataCtrl.MothersDay;
        InitActivityInfoAndState();
    }

    //初始化活动的时间信息
    private void InitActivityInfoAndState()
    {
        activityInfo = GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.MothersDay);

        //未获取到活动时间信息，不进行状态初始化
        if (activityInfo == null)
        {
            // State is not assigned here, so no timer starts and no state event fires until a
            // later call finds time info.
            return;
        }

        //存储的活动 Season 和从服务端收到的活动 Season 不一致
        if (activityInfo.SeasonId != dataService.CurrentSeasonId)
        {
            //将还未领取的奖励更新到总奖励中
            if (dataService.GetTotalRewardIdCount() == 0)
            {
                // This must run before ClearData, since it reads the previous season's pass level,
                // claims and draw count that ClearData wipes. It is skipped when a total is
                // already stored, because UpdateTotalReward clears the store before filling it.
                UpdateTotalReward();
            }
            //清除上一期的活动数据
            ClearData();
        }

        //重置并添加通行证任务的统计
        AddStatisticTaskData();

        //设置当前活动 Season
        dataService.CurrentSeasonId = activityInfo.SeasonId;

        //根据当前时间，设置母亲节活动状态
        var timestamp = GameEntity.DateTimeServer.TimeStamp;
        // Checks go from the latest timestamp down, so the first match wins: a time past KeepAt
        // but before ShowEndAt gives Keep. Each assignment goes through the setter and starts the
        // timer chain.
        if (timestamp >= CloseTimestamp)
        {
            State = MothersDayState.Close;
        }
        else if (timestamp >= KeepTimestamp)
        {
            State = MothersDayState.Keep;
        }
        else if (timestamp >= OpenTimestamp)
        {
            State = MothersDayState.Open;
        }
        else
        {
            State = MothersDayState.None;
        }
    }

    //母亲节活动阶段改变的回调
    private void OnStateChange()
    {
        // Both locals are captured by MothersDayTimerCallback below. On each tick it fires a
        // countdown event. Once server time is strictly greater than nextTimeStamp, it removes the
        // timer by key and assigns nextState, which calls this method again for the following
        // phase.
        long nextTimeStamp = 0;
        var nextState = MothersDayState.None;
        //根据不同的母亲节活动状态，设置不同的下阶段变更时间戳和新状态
        switch (State)
        {
            //开始倒计时，到达开启时间时，更新到开启状态
            case MothersDayState.None:
                nextTimeStamp = OpenTimestamp;
                nextState = MothersDayState.Open;
                break;
            //开始倒计时，到达保底时间时，更新到保底状态
            case MothersDayState.Open:
                nextTimeStamp = KeepTimestamp;
                nextState = MothersDayState.Keep;
                break;
            //开始倒计时，到达关闭时间时，更新到关闭状态
            case MothersDayState.Keep:
                nextTimeStamp = CloseTimestamp;
                nextState = MothersDayState.Close;
                break;
            //开始倒计时，到达结算时间时，更新到结束状态
            case MothersDayState.Close:
                nextTimeStamp = EndTimestamp;
                nextState = MothersDayState.End;
                //如果总奖励数为 0，为上期结算时的相关处理，放入总奖励数据中并清除之前数据
                if (dataService.GetTotalRewardIdCount() == 0)
                {
                    // As in InitActivityInfoAndState, the total is built before ClearData removes
                    // the data it comes from, and only when no total is stored yet.
                    UpdateTotalReward();
                    ClearData();
                }

                break;
            //活动结束，等待后重新初始化
            case MothersDayState.End:
                // End registers no timer; the chain resumes only after DoWaitLoadServerMsg
                // refetches activity info and InitActivityInfoAndState picks the state for the new
                // times.
                DoWaitLoadServerMsg().Coroutine();
                return;
            default:
                Debug.LogError($"母亲节活动不存在状态：{State}");
                break;
        }

        //为母亲节活动状态转换注册定时器
        GameEntity.TimerCtrl.AddTimer(MothersDayActivityTimerKey, 1f, -1, MothersDayTimerCallback, destroyOnSceneChange: false);
        return;

        // Started with Coroutine(), which does not wait, so OnStateChange returns at once while
        // the delay and refetch go on.
        async ETTask DoWaitLoadServerMsg()
        {
            //活动结算，等待三秒，等待加载服务端消息
            await Awaiters.Seconds(3);
            //重新获取所有活动信息
            var task = GameEntity.Activity.GetAllActivityInfo();
            // Initialization waits for this fetch so it reads the updated time info rather than
            // the finished season's.
            await task;

            //重新初始化母亲节活动时间信息和状态
            InitActivityInfoAndState();
        }

        //母亲节活动计时器回调方法
        void MothersDayTimerCallback()
        {
            //是否到达下阶段时间
            if (GameEntity.DateTimeServer.TimeStamp > nextTimeStamp)
            {
                //清除计时器
                GameEntity.TimerCtrl.RemoveTimerByKey(MothersDayActivityTimerKey);
                //更新活动状态
                State = nextState;
            }
            else
            {
                //广播倒计时改变事件
                GameEntity.EventCtrl.TriggerEvent("MothersDay_CountDownChanged");
            }
        }
    }

    //执行的结算逻辑的第一步：结算准备阶段，根据未领取的奖励内容更新放入总奖励集合中
    private void UpdateTotalReward()
    {
        // Both getters return null when nothing is unclaimed, so they are replaced by empty arrays
        // to keep the LINQ chain valid.
        var unClaimedPassRewards = GetFinishPassRewardItem() ?? System.Array.Empty<BaseRewardItem>();
        var unclaimedDrawRewards = GetUnclaimedDrawRewardArray() ?? System.Array.Empty<BaseRewardItem>();

        // Entries sharing a RewardId are merged and their counts summed, each cast to int first.
        // For example, pass reward 7 ×10 plus lottery reward 7 ×3 gives 7 → 13.
        var dict = unClaimedPassRewards
            .Concat(unclaimedDrawRewards)
            .GroupBy(x => x.RewardId)
            .ToDictionary(g => g.Key, g => g.Sum(x => (int)x.Count));

        //清除之前的总缓存奖励数据
        dataService.ClearTotalRewardData();

        //遍历聚合后的奖励配置信息进行填充
        foreach (var kvp in dict)
        {
            // The store was cleared just before, so afterwards it holds only the merged totals
            // from this call.
            dataService.SetTotalReward(kvp.Key, kvp.Value);
        }
    }

    //执行的结算逻辑的第二步：领取总奖励
    public void ClaimTotalReward()
    {
        //结算阶段的时候，弹出一个总奖励界面，由于存储时的数据是 Key：总奖励 Id，Value：总奖励数量
        //所以存储的时候使用字典进行存储，但是表现层一个界面展示的是一个奖励集合，所以需要将字典转化为奖励数组

        var rewardItemList = new List<BaseRewardItem>();
        // Each stored id and count becomes one reward item. Pet rewards take the level of the
        // player's current highest-level pet.
        foreach (int rewardId in dataService.GetAllTotalRewardId())
        {
            var rewardCount = dataService.GetTotalRewardCountById(rewardId);
            var createdReward = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);
            //判断创建出来的奖励是否是宠物奖励，是则需要设置宠物等级
            if (createdReward is PetRewardItem createdRewardItem)
            {
                createdRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }

            rewardItemList.Add(createdReward);
        }

        //实际获取这些物品
        //由于存储的时候已经是新 Id 的了，所以这里的 applyRewardOrder 要设置为 false
        foreach (var rewardItem in rewardItemList)
        {
            rewardItem.RewardGet(false);
        }

        //清除之前的总缓存奖励数据
        dataService.ClearTotalRewardData();

        //删除完之前的数据之后，弹出奖励界面
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(window =>
        {
            window.InitView(rewardItemList.ToArray());
        });

        //广播总奖励领取成功的事件，用于更新 UI 表现
        GameEntity.EventCtrl.TriggerEvent("MothersDay_TotalRewardChanged");
    }

    //清除存储数据
    private void ClearData()
    {
        //重置存储数据
        dataService.CurrentSeasonId = -1;
        // The season id is now -1. When called from the Close branch it stays -1 until the next
        // InitActivityInfoAndState, whose season check then sees a mismatch.
        dataService.ClearPassData();
        dataService.ClearTaskData();
        dataService.ClearLotteryData();
        dataService.ClearPackData();

        //清除重置通行证任务的统计
        ClearStatisticTaskData();

        //设置花朵为 0
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.MothersDayCarnation, 0);
    }

    #endregion

    #region 活动操作（玩法内容的操作）

    #region 抽奖操作

    //获取当前抽奖累计次数
    public int GetTotalDrawTimes()
    {
        return dataService.DrawCount;
    }

    //增加当前抽奖累计次数
    public void AddTotalDrawTimes(int drawTimes)
    {
        // Zero or negative amounts log an error and change neither the count nor fire the event.
        if (drawTimes <= 0)
        {
            Debug.LogError($"母亲节活动抽奖次数添加错误，添加的次数为{drawTimes}，应大于0");
            return;
        }

        dataService.DrawCount += drawTimes;
        GameEntity.EventCtrl.TriggerEvent("MothersDay_LotteryDrawCountChanged");
    }

    //检查指定抽奖奖励是否已领取
    public bool HasClaimedDrawReward(int rewardId)
    {
        return dataService.HasClaimedDrawReward(rewardId);
    }

    //已领取指定抽奖奖励
    public void AddClaimedDrawRewardId(int rewardId)
    {
        dataService.AddClaimedDrawRewardId(rewardId);
    }

    //根据权重随机获取一个物品配置
    public Data_MothersDayLotteryItem GetRandomLotteryItemConfig()
    {
        // Weights come in config order. With weights [50, 30, 20], drawing index 2 returns config
        // 3.
        var weights = MothersDayConfigHelper.GetAllLotteryWeight();
        //随机索引从 0 开始，配置 Id 从 1 开始，所以需要+1
        var idx = RandomUtils.GetRandomIndexOfWeights(weights.ToArray()) + 1;
        return MothersDayConfigHelper.GetLotteryItemConfigById(idx);
    }

    //判断 UI 中心的红点需要是否显示
    public bool IsShowLotteryRedDot()
    {
        // The dot shows when any milestone's TotalCount is at or below the accumulated draws and
        // its id is unclaimed. With DrawCount 25 and milestones 10, 20 and 30, it shows if 10 or
        // 20 is still unclaimed.
        var rewardArr = MothersDayConfigHelper.GetAllLotteryRewardConfigId()
            .Select(MothersDayConfigHelper.GetLotteryRewardConfigById)
            .ToArray();
        return rewardArr.Any(t => dataService.DrawCount >= t.TotalCount && !dataService.HasClaimedDrawReward(t.Id));
    }

    //获取第一个可领取的抽奖奖励配置
    public Data_MothersDayLotteryReward GetFirstAvailableLotteryRewardItemConfig()
    {
        // Returns, in id order, the first config that is not both reached and claimed. It returns
        // null when every milestone is reached and claimed.
        return MothersDayConfigHelper.GetAllLotteryRewardConfigId()
            .Select(configId => (configId,
                config: MothersDayConfigHelper.GetLotteryRewardConfigById(configId)))
            .Where(a => dataService.DrawCount < a.config.TotalCount || !dataService.HasClaimedDrawReward(a.configId))
            .Select(a => a.config).FirstOrDefault();
    }

    //获取可领取的抽奖奖励配置的数组
    private BaseRewardItem[] GetUnclaimedDrawRewardArray()
    {
        // Ids and counts are gathered in parallel lists with the same filter as
        // IsShowLotteryRedDot. When nothing qualifies, null is returned rather than an empty
        // array.
        var rewardIdList = new List<int>();
        var rewardNumList = new List<double>();
        foreach (var configId in MothersDayConfigHelper.GetAllLotteryRewardConfigId())
        {
            var config = MothersDayConfigHelper.GetLotteryRewardConfigById(configId);
            if (dataService.DrawCount >= config.TotalCount && !dataService.HasClaimedDrawReward(configId))
            {
                rewardIdList.Add(config.RewardId);
                rewardNumList.Add(config.RewardNumber);
            }
        }

        if (rewardIdList.Count <= 0 || rewardNumList.Count <= 0)
        {
            return null;
        }

        return BaseRewardItem.CreateByRewardIds(rewardIdList, rewardNumList);
    }

    #endregion

    #region 礼包操作

    //获取指定指定礼包的购买数量
    public int GetPackBuyCount(int packId)
    {
        return dataService.GetPackBuyCountById(packId);
    }

    //增加指定指定礼包的购买数量
    public void AddPackBuyCount(int packId, int addCount = 1)
    {
        // Non-positive counts are rejected with an error log.
        if (addCount <= 0)
        {
            Debug.LogError($"母亲节活动礼包购买次数添加错误，添加的次数为{addCount}，应大于0");
            return;
        }

        // Read, add, write: two purchases with the default addCount of 1 take the stored count
        // from 0 to 1 to 2.
        var configBuyCount = GetPackBuyCount(packId);
        var curBuyCount = configBuyCount + addCount;
        dataService.SetPackBuyCount(packId, curBuyCount);
    }

    //检查指定礼包是否可购买
    public bool CanBuyPack(StoreProductEnum payTag)
    {
        var config = MothersDayConfigHelper.GetPackConfigByPayTag(payTag);
        if (config == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return false;
        }

        // Buyable while the stored count is below LimitNum. With LimitNum 1, the first purchase
        // makes it unavailable.
        int canBuyCount = config.LimitNum;
        return GetPackBuyCount(config.Id) < canBuyCount;
    }

    //判断 UI 中心的红点需要是否显示
    public bool IsShowPackRedDot()
    {
        // Both packs are evaluated. A missing config for either logs an error and counts as not
        // buyable.
        var freePackCanBuy = CanBuyPack(StoreProductEnum.ws_mothersday_freepack_1);
        var adPackCanBuy = CanBuyPack(StoreProductEnum.ws_mothersday_adpack_1);
        return freePackCanBuy || adPackCanBuy;
    }

    //重置免费和广告礼包的购买次数
    public void ResetFreeAndADPackBuyCount()
    {
        // Only the free and ad packs are reset; other packs keep their counts.
        var freePackId = MothersDayConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_mothersday_freepack_1).Id;
        var adPackId = MothersDayConfigHelper.GetPackConfigByPayTag(StoreProductEnum.ws_mothersday_adpack_1).Id;
        dataService.SetPackBuyCount(freePackId, 0);
        dataService.SetPackBuyCount(adPackId, 0);
    }

    //执行购买流程
    public void BuyPack(StoreProductEnum payTag)
    {
        // A null config stops before any change. Otherwise the purchase count rises by one before
        // the confirmation window opens, and the success event carries the pay tag's name.
        var config = MothersDayConfigHelper.GetPackConfigByPayTag(payTag);
        if (config == null)
        {
            Debug.LogError($"未找到支付标签为{payTag}的礼包配置");
            return;
        }

        //更新购买数据
        AddPackBuyCount(config.Id);

        //弹出购买确认界面
        GameEntity.Store.PopCommonConfirmWindow(false, payTag,
            BaseRewardItem.CreateByRewardIds(config.RewardIds, config.RewardNums).ToList());
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("MothersDay_BuyPackSuccess", payTag.ToString()));
    }

    #endregion

    #region 通行证相关

    //是否已购买 VIP 通行证
    public bool IsVip()
    {
        return dataService.IsVip;
    }

    //获取当前等级
    public int GetCurrentLevel()
    {
        return dataService.CurrentLevel;
    }

    //获取当前经验
    public int GetAllExp()
    {
        return dataService.AllExp;
    }

    //添加等级，主要用于购买经验时，直接提升通行证等级
    public void AddCurrentLevel(int addLevel)
    {
        // Non-positive level gains are rejected with an error log.
        if (addLevel <= 0)
        {
            Debug.LogError($"母亲节活动通行证等级添加错误，添加的等级为{addLevel}，应大于0");
            return;
        }

        // Clamped to the range 1 to the max level, so a large addLevel stops at the last level.
        dataService.CurrentLevel = Mathf.Clamp(dataService.CurrentLevel + addLevel, 1,
            MothersDayConfigHelper.GetPassMaxLevel());
        GameEntity.EventCtrl.TriggerEvent("MothersDay_PassLevelChanged");
    }

    //添加经验
    public void AddAllExp(int addExp)
    {
        // Non-positive exp gains are rejected before anything is stored.
        if (addExp <= 0)
        {
            Debug.LogError($"母亲节活动通行证经验添加错误，添加的经验为{addExp}，应大于0");
            return;
        }

        // AllExp is a running total capped at the pass's max exp. Level-ups are derived from it
        // below by comparing it with each level's cumulative ExpToNextLevel.
        dataService.AllExp = Mathf.Clamp(dataService.AllExp + addExp, 0, MothersDayConfigHelper.GetPassMaxExp());
        GameEntity.EventCtrl.TriggerEvent("MothersDay_PassExpChanged");

        // At max level only the exp is stored.
        if (dataService.CurrentLevel == MothersDayConfigHelper.GetPassMaxLevel())
        {
            return;
        }

        //如果没有满级，检查添加经验后是否可以升级，可以升级则升级
        var passConfigIdList = MothersDayConfigHelper.GetAllPassConfigId();
        var upToLevel = 0;
        // The scan starts at index CurrentLevel−1 and adds one level for each consecutive
        // threshold AllExp meets, stopping at the first it misses. At level 2 with thresholds 250
        // and 450 at indices 1 and 2, AllExp 300 gives upToLevel 1 and level 3.
        for (var i = Mathf.Max(0, dataService.CurrentLevel - 1); i < passConfigIdList.Count; i++)
        {
            var passConfig = MothersDayConfigHelper.GetPassConfigById(passConfigIdList[i]);
            if (dataService.AllExp < passConfig.ExpToNextLevel)
            {
                break;
            }

            upToLevel++;
        }

        // AddCurrentLevel clamps the result and fires the level event; the exp event has already
        // fired above.
        if (upToLevel > 0)
        {
            AddCurrentLevel(upToLevel);
        }
    }

    //检查指定的指定等级的通行证奖励是否已领取
    public bool HasClaimedReward(int rewardId, bool isPremium)
    {
        return !isPremium ? dataService.HasClaimedCommonReward(rewardId) : dataService.HasClaimedVipReward(rewardId);
    }

    //已领取指定的指定等级的通行证奖励，每个等级有普通通行证和 VIP 通行证两个奖励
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

    //领取指定的指定等级的通行证奖励
    public void ClaimReward(int level, Transform startTransform, bool isPremium)
    {
        // The level serves as both the pass config id and the id recorded as claimed at the end.
        var config = MothersDayConfigHelper.GetPassConfigById(level);

        var rewardItem = isPremium
            ? BaseRewardItem.CreateByRewardId(config.VIPReward, config.VIPRewardNums)
            : BaseRewardItem.CreateByRewardId(config.NormalReward, config.NormalRewardNums);

        //检查当前购买等级是否已经领取过该等级的奖励，普通通行证或 VIP 通行证
        bool hasClaimed = isPremium
            ? dataService.IsVip && !dataService.HasClaimedVipReward(level)
            : !dataService.HasClaimedCommonReward(level);

        //未达到领取等级，或者已领取
        if (level > dataService.CurrentLevel || !hasClaimed)
        {
            //领取时的展示奖励弹窗
            rewardItem.OnClick(startTransform);
            // hasClaimed is true while the reward is still claimable: premium needs VIP and no
            // earlier VIP claim, normal needs only no earlier claim. An unreached or unclaimable
            // level just shows the reward's click popup and grants nothing.
            return;
        }

        //判断奖励为宠物则设置宠物等级
        if (rewardItem is PetRewardItem createdRewardItem)
        {
            createdRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
        }

        // Role pieces, tactical equipment and pets open their own award window and are granted
        // without the fly animation. Any other reward flies from startTransform's position.
        switch (rewardItem.RewardType)
        {
            case RewardTypeEnum.GameProps
                when GamePropCfgHelper.GetPropType(rewardItem.PropId) == GamePropsTypeEnum.RolePiece:
                //复制自商店皮肤商品直购流程
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                {
                    // The prop's first parameter is passed to the skin window as the hero id.
                    var heroIdParam = GamePropCfgHelper.GetPropParams(rewardItem.PropId)[0];
                    win.InitView(heroIdParam);
                });
                //实际获取
                rewardItem.RewardGet(false);
                break;
            case RewardTypeEnum.TacticalEquip:
                //复制自商店皮肤商品直购流程
                GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win =>
                {
                    var tacticalRewardConfig = RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId);
                    win.InitView(tacticalRewardConfig.PropId);
                });
                //实际获取
                rewardItem.RewardGet(false);
                break;
            case RewardTypeEnum.Pet:
                var rewardConfig = RewardCfgHelper.GetCfgByID(rewardItem.AwardPropId);
                GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(win =>
                {
                    // The reward config's first parameter is read as the pet's quality.
                    win.InitView(rewardConfig.PropId, (EquipQuality)rewardConfig.Params[0]);
                });
                //实际获取
                rewardItem.RewardGet(false);
                break;
            default:
                //执行奖励飞入、实际获取流程
                rewardItem.RewardGet(true, 1, startTransform.position);
                break;
        }

        //已领取
        AddClaimedRewardId(level, isPremium);
        // The claim is recorded in the common or VIP set by level, and the skin tracking event is
        // sent for every reward type that reaches here.
        GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.mothersdaypass, rewardItem);

        //广播通行证奖励领取状态改变的事件
        GameEntity.EventCtrl.TriggerEvent("MothersDay_PassRewardChanged");
    }

    //使用钻石购买经验
    public bool TryBuyPassExp()
    {
        //已满级之后无法购买
        if (dataService.CurrentLevel == MothersDayConfigHelper.GetPassMaxLevel())
        {
            return false;
        }

        //计算升一级所需的经验差值
        var needExp = GetNextPassLvNeedExp();
        //根据每点经验花费的钻石和升级所需的经验差值，计算出要花费的钻石总数
        var needFlowers = needExp * MothersDayConfigHelper.Const.PassExpCostDiamond;
        //钻石不足，无法继续执行购买流程
        if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needFlowers))
        {
            return false;
        }

        // Adding exactly the gap puts AllExp on the next threshold, so AddAllExp raises the level
        // by one. A gap of 150 at 2 diamonds per exp costs 300 diamonds; when CostProps reports
        // failure, no exp is added.
        AddAllExp(needExp);
        return true;
    }

    //获取升级至下一级需要的经验
    public int GetNextPassLvNeedExp()
    {
        // The current config is fetched before the max-level check; at max level 0 is returned.
        var currentConfig = MothersDayConfigHelper.GetPassConfigById(dataService.CurrentLevel);
        if (dataService.CurrentLevel == MothersDayConfigHelper.GetPassMaxLevel())
        {
            return 0;
        }

        if (dataService.CurrentLevel == 1)
        {
            return currentConfig.ExpToNextLevel - dataService.AllExp;
        }

        // Thresholds are cumulative, so this equals current threshold minus AllExp. At level 3
        // with thresholds 250 and 450 and AllExp 300: curLvExp is 50, and 450 − 250 − 50 = 150.
        var lastConfig = MothersDayConfigHelper.GetPassConfigById(dataService.CurrentLevel - 1);
        var curLvExp = dataService.AllExp - lastConfig.ExpToNextLevel;
        return currentConfig.ExpToNextLevel - lastConfig.ExpToNextLevel - curLvExp;
    }

    //使用金钱解锁 VIP 状态
    public void BuyPassVip()
    {
        // VIP is set and announced before the store confirmation window opens.
        dataService.IsVip = true;
        GameEntity.EventCtrl.TriggerEvent("MothersDay_PassVipStateChanged");

        //弹出购买确认界面
        GameEntity.Store.PopCommonConfirmWindow(true,
            StoreProductEnum.ws_mothersday_pass);
    }

    //判断 UI 中心的红点需要是否显示
    public bool IsShowPassRedDot()
    {
        var configs = MothersDayConfigHelper.GetAllPassConfigId().Select(MothersDayConfigHelper.GetPassConfigById);
        foreach (var config in configs)
        {
            //判断当前等级是否小于该奖励配置的等级，如果小于则表示无法领取，因为后续都无法领取了，则直接退出
            if (dataService.CurrentLevel < config.Level)
            {
                break;
            }

            //判断普通通行证是否未领取，未领取则表示有可以领取的物品
            if (!dataService.HasClaimedCommonReward(config.Level))
            {
                // Common rewards are checked first; VIP ones count only after VIP is bought.
                return true;
            }

            //判断 VIP 通行证是否未领取且当前已为 VIP，未领取则表示有可以领取的物品
            if (dataService.IsVip && !dataService.HasClaimedVipReward(config.Level))
            {
                return true;
            }
        }

        return false;
    }

    //获取所有的已完成通行证奖励的奖励配置
    private BaseRewardItem[] GetFinishPassRewardItem()
    {
        //汇总已达到等级但未领取的通行证奖励，排除 Id 为 1029 的道具
        var propDict = new Dictionary<int, double>();
        // CanBeAdded feeds TakeWhile below, so configs are taken up to the first whose Level
        // exceeds CurrentLevel.
        bool CanBeAdded(Data_MothersDayPass config)
        {
            return dataService.CurrentLevel >= config.Level;
        }

        void AddToDict(int propId, double propCount)
        {
            if (propId == 1029)
            {
                return;
            }

            // Repeated prop ids accumulate: two unclaimed levels giving prop 3 ×5 and 3 ×2 yield 3
            // → 7.
            if (!propDict.TryAdd(propId, propCount))
            {
                propDict[propId] += propCount;
            }
        }

        var configArr = MothersDayConfigHelper.GetAllPassConfigId()
            .Select(MothersDayConfigHelper.GetPassConfigById)
            .TakeWhile(CanBeAdded);
        foreach (var config in configArr)
        {
            //检查普通通行证是否未领取
            if (!dataService.HasClaimedCommonReward(config.Level))
            {
                AddToDict(config.NormalReward, config.NormalRewardNums);
            }

            //检查 VIP 通行证是否未领取
            if (dataService.IsVip && !dataService.HasClaimedVipReward(config.Level))
            {
                AddToDict(config.VIPReward, config.VIPRewardNums);
            }
        }

        if (propDict.Count <= 0)
        {
            return null;
        }

        // Keys and Values of one dictionary enumerate in matching order, so ids and counts stay
        // paired.
        return BaseRewardItem.CreateByRewardIds(propDict.Keys, propDict.Values);
    }

    #endregion

    #region 任务相关

    //检查指定任务的奖励是否已领取
    public bool HasClaimedTaskReward(int taskId)
    {
        return dataService.HasClaimedTaskReward(taskId);
    }

    //已领取指定任务的奖励
    public void AddClaimedTaskRewardId(int taskId)
    {
        dataService.AddClaimedTaskRewardId(taskId);
    }

    //检查当前完成度的接口
    public void CheckTask(TaskEnum taskType)
    {
        // Nothing fires while the system is locked.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.MothersDay))
        {
            return;
        }

        var configArr = MothersDayConfigHelper.GetAllTaskConfigId()
            .Select(MothersDayConfigHelper.GetTaskConfigById);
        // Matches by comparing the enum's name with each config's TaskType string.
        if (configArr.Any(config => taskType.ToString() == config.TaskType))
        {
            GameEntity.EventCtrl.TriggerEvent("MothersDay_TaskStateChanged");
        }
    }

    //领取奖励
    public void GetPassTaskReward(int taskId, Vector3 startPosition)
    {
        //已领取
        if (dataService.HasClaimedTaskReward(taskId))
        {
            // Claimed tasks and missing configs return before any reward is granted.
            return;
        }

        var config = MothersDayConfigHelper.GetTaskConfigById(taskId);
        if (config == null)
        {
            return;
        }

        var rewardItemList = BaseRewardItem.CreateByRewardIds(config.TaskAwards, config.TaskAwardNums);
        foreach (var t in rewardItemList)
        {
            //执行奖励飞入、实际获取流程
            t.RewardGet(true, 1, startPosition);
        }

        //标记为已领取，并增加经验
        AddClaimedTaskRewardId(taskId);
        // The task's exp goes through AddAllExp, which may also raise the pass level. An AddExp of
        // zero or less only logs an error there.
        AddAllExp(config.AddExp);

        //广播更新 UI 的事件
        GameEntity.EventCtrl.TriggerEvent("MothersDay_TaskRewardChanged");
    }

    //任务体系相关接口：添加任务统计
    public void AddStatisticTaskData()
    {
        // Registers one statistic task per config. It is skipped while the system is locked, and
        // it runs on every initialization.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.MothersDay))
        {
            return;
        }

        var configArr = MothersDayConfigHelper.GetAllTaskConfigId()
            .Select(MothersDayConfigHelper.GetTaskConfigById);
        foreach (var config in configArr)
        {
            GameEntity.TaskCtrl.AddStatisticTask(TaskSystemEnum.MothersDayTask,
                new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
        }
    }

    //任务体系相关接口：清除任务统计
    public void ClearStatisticTaskData()
    {
        // Unlike adding, removal does not check whether the system is unlocked.
        var configArr = MothersDayConfigHelper.GetAllTaskConfigId()
            .Select(MothersDayConfigHelper.GetTaskConfigById);
        foreach (var config in configArr)
        {
            GameEntity.TaskCtrl.RemoveStatisticTask(TaskSystemEnum.MothersDayTask,
                new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
        }
    }

    //任务体系相关接口：重置任务统计
    public void ResetStatisticTaskData()
    {
        // Stored task claims are cleared first, then removal runs before re-adding, so the
        // registrations are rebuilt from the current configs.
        dataService.ClearTaskData();
        //切换任务统计阶段时完成的，直接重置任务体系的统计信息
        ClearStatisticTaskData();
        AddStatisticTaskData();
    }

    //判断 UI 中心的红点需要是否显示
    public bool IsShowTaskRedDot()
    {
        //不在活动开启阶段，不显示
        if (State != MothersDayState.Open)
        {
            return false;
        }

        //任一任务满足已完成且未领取
        return MothersDayConfigHelper.GetAllTaskConfigId()
            .Any(id =>
            {
                // A task counts when its progress reports complete and its reward is unclaimed.
                var config = MothersDayConfigHelper.GetTaskConfigById(id);
                return config.GetProgress(TaskSystemEnum.MothersDayTask).isComplete &&
                       !dataService.HasClaimedTaskReward(config.ID);
            });
    }

    #endregion

    #endregion
}
