/*
 * Tracks a world boss event from the server's activity time info, drives a four-state machine from
 * it, and keeps the player's persisted boss data and local ranking in step. InitCtrl builds the
 * machine, then GetActivityInfo reads the round, maps the activity id and clears round or activity
 * data when the season changes. It also starts a one-second timer that moves the state by server
 * time and a sixty-second timer that refreshes the ranking and commits the score. Battle results
 * feed score into WorldBossDataService, whose change event re-sorts the cached ranking. Entering
 * None waits, refetches activity info and restarts the cycle.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WorldBossCtrl : BaseCtrl {
    #region Timer
    
    /// <summary>
    /// Key of the one-second repeating timer that runs UpdateWorldBossStateByServerInfo;
    /// OnEnter_None removes it and GetActivityInfo adds it again.
    /// </summary>
    private const string TK_WorldBossStateChange = "WorldBossStateChangeTimer";
    /// <summary>
    /// Key of the sixty-second ranking timer; InitWorldBossRank checks it so repeated
    /// GetActivityInfo calls never add a second copy.
    /// </summary>
    private const string TK_CommitScore = "WorldBossCommitRankScoreTimer";

    #endregion

    #region FSM

    /// <summary>
    /// Holds the live state; the persisted copy in DataCtrl is written first by SetState and seeds
    /// StartFsm after a restart.
    /// </summary>
    private FSM<WorldBossActivityState> m_fsm;

    #endregion

    #region 本场战斗结果上下文

    /// <summary>
    /// 本场战斗结果上下文（不持久化）
    /// </summary>
    public WorldBossCombatInfo BossCombatInfo { get; private set; }
    
    /// <summary>
    /// Keeps the current isDie flag and clamps the lost share into 0..1, so a reported 1.3 is
    /// stored as 1 and -0.2 as 0.
    /// </summary>
    public void SetBossCombatInfo(int hpBarID,double lostHpPercent,int turn)=> BossCombatInfo = new WorldBossCombatInfo()
    {
        hpBarID = hpBarID, lostHpPercent = Mathf.Clamp01((float)lostHpPercent), isDie = BossCombatInfo.isDie,
        turn = turn
    };
    
    /// <summary>
    /// Rebuilds the struct with only isDie changed, so it can be called before or after
    /// SetBossCombatInfo without losing either value.
    /// </summary>
    public void SetBossCombatIsDie(bool isDie)=> BossCombatInfo = new WorldBossCombatInfo()
    {
        hpBarID = BossCombatInfo.hpBarID, lostHpPercent = BossCombatInfo.lostHpPercent, isDie = isDie,
        turn = BossCombatInfo.turn
    };
    
    /// <summary>
    /// Resets to the default struct: bar 0, no lost HP, not dead, turn 0.
    /// </summary>
    public void ClearBossCombatInfo()=>BossCombatInfo = default;

    #endregion
    
    #region Activity
    
    /// <summary>
    /// Read fresh from the activity module on each access, so all derived values below follow the
    /// latest fetched activity info.
    /// </summary>
    public ActivityCommonTimeInfo ActivityInfo => GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.WorldBoss);

    public int ServerSeasonId
    {
        get
        {
            // A season id of 0 or below from the server becomes 1; with no activity the result is
            // -1, which makes UpdateDataInfo skip.
            if (ActivityInfo != null)
                return Mathf.Max(1, ActivityInfo.SeasonId);
            return -1;
        }
    }
    
    public int ServerActivityId { get; private set; } = -1;

    public int ServerRound { get; private set; } = -1;

    /// <summary>
    /// End of the Open phase; UpdateWorldBossStateByServerInfo switches to GetReward at this time.
    /// </summary>
    public long RoundEndTime => ActivityInfo?.KeepAt ?? 0;
    
    /// <summary>
    /// End of the reward phase; CountDown starts here.
    /// </summary>
    public long GetRewardEndTime => ActivityInfo?.ShowEndAt ?? 0;
    
    /// <summary>
    /// End of the cooldown; the state falls back to None from here.
    /// </summary>
    public long RoundCdEndTime => ActivityInfo?.CdEndAt ?? 0;

    #endregion

    #region State

    public WorldBossActivityState State
    {
        get
        {
            // Without activity info the reported state is None whatever the machine holds, and
            // TryRecoverTicket and CheckCommitScore then do nothing.
            if (ActivityInfo != null)
                return m_fsm.State;
            return WorldBossActivityState.None;
        }
    }
    

    private void InitFsm()
    {
        m_fsm = GameEntity.FsmCtrl.CreateFSM<WorldBossActivityState>(nameof(WorldBossActivityState));

        m_fsm //无活动
            .AddState(new FsmState<WorldBossActivityState>(WorldBossActivityState.None)
                .OnEnter(OnEnter_None));
        
        m_fsm //活动中
            .AddState(new FsmState<WorldBossActivityState>(WorldBossActivityState.Open)
                .OnEnter(OnEnter_Open)
                .OnLeave(OnLeave_Open));
        
        m_fsm //可领奖
            .AddState(new FsmState<WorldBossActivityState>(WorldBossActivityState.GetReward)
                .OnEnter(OnEnter_GetReward));
        
        m_fsm //倒计时结束
            .AddState(new FsmState<WorldBossActivityState>(WorldBossActivityState.CountDown)
                .OnLeave(OnLeave_CountDown));
        
        // Starts in the stored state so a restarted client resumes where it left off, before the
        // first timer tick runs.
        m_fsm.StartFsm(GameEntity.DataCtrl.WorldBoss.State,false);
    }

    private void SetState(WorldBossActivityState state)
    {
        // Re-entering the same state is ignored, so the one-second tick fires the change event and
        // enter/leave callbacks only on real transitions.
        if(State == state)return;
        
        // The persisted state is written before the machine changes, so callbacks that read
        // DataCtrl already see the new state.
        GameEntity.DataCtrl.WorldBoss.SetState(state);
        m_fsm.SetState(state);
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_State_Change");
    }

    private void OnEnter_None()
    {
        // Stops the state timer so the ticks do not keep re-evaluating while the activity info is
        // refetched.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_WorldBossStateChange,false);
        // Runs without being awaited; when it finishes GetActivityInfo re-adds the state timer.
        CloseActivityAsync().Coroutine();
    }
    private void OnEnter_Open()
    {
        // Refills tickets each time the event opens; State already reports Open here because
        // SetState stored it first.
        TryRecoverTicket();
    }
    private void OnLeave_Open()
    {
        // Re-arms the one-time score commit that CheckCommitScore makes just before the next Open
        // phase ends.
        isCommitScoreBeforeLeaveOpen = false;
        GameEntity.Email.StartRequest(EmailTraceIdEnum.WorldBossCollectCoin);
    }
    private void OnEnter_GetReward()
    {
        RequestWorldBossRank().Coroutine();
    }
    private void OnEnter_CountDown()
    {
        RequestWorldBossRank().Coroutine();
    }
    private void OnLeave_CountDown()
    {
    }

    private async ETTask CloseActivityAsync()
    {
        // Waits three seconds before asking for all activity info again, then reruns the full
        // refresh.
        await Awaiters.Seconds(3f);
        await GameEntity.Activity.GetAllActivityInfo();
        GetActivityInfo();
    }

    #endregion

    #region State和Data管理

    public override void InitCtrl()
    {
        // The machine must exist before GetActivityInfo, whose timer calls SetState on it.
        InitFsm();
        GetActivityInfo();
    }
    
    
    private void GetActivityInfo()
    {
        // Order matters: server round and activity id are needed by UpdateDataInfo, which compares
        // them to the stored values.
        UpdateServerInfo();
        UpdateDataInfo();
        GameEntity.TimerCtrl.AddTimer(TK_WorldBossStateChange, 1f, -1, UpdateWorldBossStateByServerInfo, destroyOnSceneChange: false);
        InitWorldBossRank();
    }
    
    
    /// <summary>
    /// 更新世界boss的状态
    /// </summary>
    private void UpdateWorldBossStateByServerInfo()
    {
        if (ActivityInfo == null)
            return;
        
        //轮次结束
        long serverTime = GameEntity.DateTimeServer.TimeStamp;
        // Checks run from the latest boundary down, so the first match wins; a time before
        // StartTime changes nothing.
        if (serverTime >= ActivityInfo.CdEndAt)
        {
            SetState(WorldBossActivityState.None);
        }
        else if (serverTime >= ActivityInfo.ShowEndAt) //倒计时结束
        {
            SetState(WorldBossActivityState.CountDown);
            GameEntity.EventCtrl.TriggerEvent("WorldBoss_CountDown");
        }
        else if (serverTime >= ActivityInfo.KeepAt) //结算
        {
            SetState(WorldBossActivityState.GetReward);
            GameEntity.EventCtrl.TriggerEvent("WorldBoss_CountDown");
        }
        else if (serverTime >= ActivityInfo.StartTime) //开放
        {
            SetState(WorldBossActivityState.Open);
            // Runs every tick while Open so the final score commit lands in the last seconds
            // before KeepAt.
            CheckCommitScore();
            GameEntity.EventCtrl.TriggerEvent("WorldBoss_CountDown");
        }
    }


    /// <summary>
    /// 更新服务器世界boss信息
    /// </summary>
    private void UpdateServerInfo()
    {
        // Reset first so a missing or unreadable ExtData leaves the round at -1 and UpdateDataInfo
        // skips the data update.
        ServerRound = -1;


        if (ActivityInfo == null || string.IsNullOrWhiteSpace(ActivityInfo.ExtData))
        {
            Debug.LogWarning("获取服务器世界Boss轮次失败！活动附加参数为空，请检查后台配置");
            return;
        }
        
        //extdata
        //获取世界boss轮次信息，如果读取失败则不更新服务器轮次
        if(!ActivityInfo.GetWorldBossInfo(out var round, out int activityId)) return;
        
        
        ServerRound = round;
        int serverActivityId = -1;

        // Maps the server activity id to the local config id used by WorldBossCfgHelper, e.g. 12
        // becomes 2; any other value logs an error and leaves -1.
        switch (activityId)
        {
            case 9:
                serverActivityId = 1;
                break;
            case 12:
                serverActivityId = 2;
                break;
            case 14:
                serverActivityId = 3;
                break;
            case 15:
                serverActivityId = 4;
                break;
            case 16:
                serverActivityId = 5;
                break;
            default:
                Debug.LogError($"获取服务器世界Boss轮次失败！活动附加参数错误{activityId}");
                break;
        }
        
        ServerActivityId = serverActivityId;
    }

    private void UpdateDataInfo()
    {
        //探测是否轮次切换，如果切换，清空
        //true: 总轮次结束或者主动活动变化
        //false: 轮次结束

        if (ActivityInfo == null)
            return;
        
        // Both values must be positive; ServerSeasonId is -1 only without activity info, so in
        // practice this waits for a valid round.
        if (ServerRound <= 0 || ServerSeasonId <= 0)   //轮次小于等于0，或者仅赛季Id小于等于0不更新
            return;

        // Only fills an empty stored id; the comparison below then treats the first launch as the
        // same activity.
        if (GameEntity.DataCtrl.WorldBoss.CurActivityId <= 0) //进游戏后第一次活动初始化赋值
            GameEntity.DataCtrl.WorldBoss.CurActivityId = ServerActivityId;
        
        // Same season means nothing to clear; data is only reset once per season change.
        if (GameEntity.DataCtrl.WorldBoss.CurSeasonId == ServerSeasonId)
            return;

        // Reaching the config's total round count or a different activity id wipes everything,
        // otherwise only round score data goes.
        if (GameEntity.DataCtrl.WorldBoss.CurRound == WorldBossCfgHelper.GetActivityTotalRound(ServerActivityId) ||
            GameEntity.DataCtrl.WorldBoss.CurActivityId != ServerActivityId)
        {
            ActivityEnd();   //活动总结束，切换活动，以及第一次启动游戏
        }
        else
        {
            RoundEnd();   //轮次结束
        }
        
        // Stored values are updated only after clearing, so ClearWorldBossData reads the previous
        // activity id to zero its coin and ticket props.
        GameEntity.DataCtrl.WorldBoss.CurSeasonId = ServerSeasonId;
        GameEntity.DataCtrl.WorldBoss.CurActivityId = ServerActivityId;
        GameEntity.DataCtrl.WorldBoss.CurRound = ServerRound;
    }

    /// <summary>
    /// 活动总结束，切换活动
    /// </summary>
    private void ActivityEnd()
    {
        ClearWorldBossData();
    }

    /// <summary>
    /// 轮次结束
    /// </summary>
    private void RoundEnd()
    {
        ClearRoundData();
    }

    /// <summary>
    /// 清楚轮次数据
    /// </summary>
    private void ClearRoundData()
    {
        // Setting -1 fires the rank change event if a rank was cached, so views drop the old rank.
        GameEntity.WorldBoss.SelfRankCache = -1;
        GameEntity.DataCtrl.WorldBoss.ClearRoundData();
    }

    /// <summary>
    /// 清除世界boss数据
    /// </summary>
    private void ClearWorldBossData()
    {
        GameEntity.WorldBoss.SelfRankCache = -1;
        GameEntity.DataCtrl.WorldBoss.ClearWorldBossData();

        // Without a known activity there are no prop ids to zero.
        if (GameEntity.DataCtrl.WorldBoss.CurActivityId <= 0)
            return;
        
        int storeCoinPropID = WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        // Store coins and tickets belong to one activity and are zeroed when it ends.
        GameEntity.BackpackCtrl.SetProp(storeCoinPropID, 0, true);

        int ticketPropID = WorldBossCfgHelper.GetActivityTicketPropID(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        GameEntity.BackpackCtrl.SetProp(ticketPropID, 0, true);
    }

    /// <summary>
    /// 清除活动每日数据
    /// </summary>
    public void ClearDailyData()
    {
        GameEntity.DataCtrl.WorldBoss.ClearDailyData();
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_ChallengeCount_Change");
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_DailyRewardGet_Change");
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_PackShop_ReachTimeRefresh");
    }
    
    /// <summary>
    /// 清除活动每周数据
    /// </summary>
    public void ClearWeekData()
    {
        GameEntity.DataCtrl.WorldBoss.ClearWeekData();
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_PackShop_ReachTimeRefresh");
    }

    /// <summary>
    /// 领每日奖
    /// </summary>
    public void GetDailyReward()
    {
        // Claiming is a one-time flag per day; ClearDailyData resets it.
        if (GameEntity.DataCtrl.WorldBoss.IsDailyRewardClamied)
            return;

        // YesterdayOwnRank is -1 when no ranking is loaded, so no reward is given without rank
        // data.
        if (YesterdayOwnRank <= 0)
            return;
        
        var cfg = WorldBossCfgHelper.GetWorldBossRewardCfgByRank(GameEntity.DataCtrl.WorldBoss.CurActivityId, YesterdayOwnRank);
        if (cfg == null)
            return;

        // The flag and event are set before the reward items are granted.
        GameEntity.DataCtrl.WorldBoss.IsDailyRewardClamied = true;
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_DailyRewardGet_Change");
        
        foreach (var rewardInfo in cfg.DailyReward)
        {
            // Each reward entry is a pair: item id at 0 and count at 1.
            int rewardId = rewardInfo[0];
            int rewardNum = rewardInfo[1];

            BaseRewardItem.CreateByRewardId(rewardId, rewardNum).RewardGet();
        }
    }

    public void TryRecoverTicket()
    {
        if (ActivityInfo == null)
            return;
        
        if(State != WorldBossActivityState.Open) return;
        // Uses the server-mapped activity id, not the stored CurActivityId.
        int ticketPropId = WorldBossCfgHelper.GetActivityTicketPropID(GameEntity.WorldBoss.ServerActivityId);
        // Tops up only: with a recover count of 5, holding 2 sets the count to 5, while holding 7
        // stays at 7.
        if (GameEntity.BackpackCtrl.GetPropsCount(ticketPropId) < WorldBossCfgHelper.Const.DailyTicketRecoverCount)
        {
            GameEntity.BackpackCtrl.SetProp(ticketPropId, WorldBossCfgHelper.Const.DailyTicketRecoverCount, true);
        }
    }

    public void Challenge()
    {
        GameEntity.Battle.StartBattle(BattleType.WorldBoss).Coroutine();
    }

    /// <summary>
    /// 增加挑战次数
    /// </summary>
    private void AddChallengeCount()
    {
        GameEntity.DataCtrl.WorldBoss.AddChallengeCount(1);
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_ChallengeCount_Change");
    }

    public bool AddScoreAndReturnIsNewRecord(double score)
    {
        // Total score always grows, and the change event makes WorldBossEventCenter re-sort the
        // local ranking.
        GameEntity.DataCtrl.WorldBoss.Score += score;    //刷新积分
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_Score_Change");
        // Only a strictly higher single score is a record; equal to the best returns false and
        // keeps the old value.
        if (score <= GameEntity.DataCtrl.WorldBoss.SingleHighestScore) return false;
        GameEntity.DataCtrl.WorldBoss.SingleHighestScore = score;
        return true;
    }
   

    /// <summary>
    /// 战斗结果表意 每次对应一次挑战
    /// </summary>
    public void ProcessBattleResult()
    {
        //次数
        AddChallengeCount();


        WorldBossCombatInfo info = GameEntity.WorldBoss.BossCombatInfo;

        //当前血条 如果上报为死亡，则取上一血条来计算积分
        int hpBarIDCurrent = info.hpBarID;
        // With isDie the current bar id is scored with no partial loss; otherwise the previous bar
        // plus the lost share is scored, e.g. bar 3 with 0.4 lost gives GetScore(2, 0.4).
        int hpBarIDForScore = info.isDie ? hpBarIDCurrent : hpBarIDCurrent - 1;
        double lostHpPercentForScore = info.isDie ? 0 : info.lostHpPercent;
        
        double addScore = WorldBossCfgHelper.GetScore(hpBarCount: hpBarIDForScore, lostHpPercent: lostHpPercentForScore);
        // This triggers the score event, which re-sorts the ranking and updates SelfRankCache
        // before the rank is read below.
        var isNewRecord = AddScoreAndReturnIsNewRecord(addScore);

        int rank = SelfRankCache;
        int turn = info.turn;
        
        //结算奖励
        var reward = WorldBossCfgHelper.GetBossReward(GameEntity.DataCtrl.WorldBoss.CurActivityId, hpBarIDCurrent);
        foreach (var item in reward)
        {
            item.RewardGet(false);
        }
        //结算界面
        GameEntity.UICtrl.OpenWindow<UIBattleVictoryWindow>(win => win.InitViewByWorldBoss(reward, isNewRecord, addScore, rank, turn));//结算
        
        GameEntity.EventTrackCtrl.Event_worldboss_fight_end((int)addScore);
    }

    public void BuyProduct(int productId)
    {
        // Buy limit and availability come from config for the stored activity.
        if(! WorldBossCfgHelper.IsStoreProductCanBuy(GameEntity.DataCtrl.WorldBoss.CurActivityId, productId))
            return;

        int cost = WorldBossCfgHelper.GetStoreProductPrice(GameEntity.DataCtrl.WorldBoss.CurActivityId, productId);
        
        int propId = WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        // On failure nothing is granted or counted and a tip naming the missing currency is shown.
        if (!GameEntity.BackpackCtrl.CostProps(propId, cost))
        {
            GameEntity.TipCtrl.Tip(
                GameEntity.LanguageCtrl.GetById("Tips_1", GamePropCfgHelper.GetPropName(propId)),
                600, 700);
            return;
        }

        var reward = WorldBossCfgHelper.GetStoreProductReward(GameEntity.DataCtrl.WorldBoss.CurActivityId, productId);
        reward.RewardGet();
        // Counting also fires its own exchange events, including the max-count event when the
        // limit is reached.
        GameEntity.DataCtrl.WorldBoss.AddExchangeTimesById(productId);
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_Store_ExchangeTimesChanged");
        
        GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.worldbossexchange,reward);
        
        
    }

    public void BuyPack(StoreProductEnum storeProduct)
    {
        string payTag = StoreCfgHelper.GetProductPaytagByEnum(storeProduct);
        var cfg = WorldBossCfgHelper.GetPackCfgByPayTag(GameEntity.DataCtrl.WorldBoss.CurActivityId, payTag);
        // Reward ids and counts are paired by position from the pack config.
        var rewards = BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);
        GameEntity.Store.PopCommonConfirmWindow(false, storeProduct, rewards.ToList());
        // The buy count and success event follow right after the confirm window call, within this
        // method.
        GameEntity.DataCtrl.WorldBoss.AddPackBuyCount(cfg.Id);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("WorldBoss_PackShop_PurchaseSuccess",storeProduct.ToString()));
    }
    #endregion

    #region 排行榜

    public RankInfoData RankInfoData => GameEntity.Rank.GetRankInfoByRankIdEnum(RankIdEnum.WorldBoss);

    /// <summary>
    /// Yesterday's rank from the server, narrowed to int; -1 when no ranking is loaded.
    /// </summary>
    public int YesterdayOwnRank => (int)(RankInfoData?.LastRank ?? -1L);

    public int SelfRankCache
    {
        get { return m_selfRankCache; }
        set
        {
            // Setting the same value does nothing, so the rank event fires only on a real change.
            if (value == m_selfRankCache) return;
            m_selfRankCache = value;
            GameEntity.EventCtrl.TriggerEvent("WorldBoss_SelfRank_Change");
        }
    }

    private int m_selfRankCache = -1;

    /// <summary>
    /// 初始化排行榜（刷新排行榜+提交积分）
    /// </summary>
    private void InitWorldBossRank()
    {
        if (GameEntity.TimerCtrl.ExistTimer(TK_CommitScore))
            return;

        GameEntity.TimerCtrl.AddTimer(TK_CommitScore, 60, -1, () =>
        {
            //服务器轮次和数据记录不一致，不刷新排行榜和提交积分
            if (GameEntity.WorldBoss.ServerSeasonId != GameEntity.DataCtrl.WorldBoss.CurSeasonId)
                return;

            //首次进游戏或者上次拉取排行榜有离开再拉取排行榜
            if (GameEntity.WorldBoss.State == WorldBossActivityState.Open
                || RankInfoData == null)
                RequestWorldBossRank().Coroutine();
            
            

            if (GameEntity.WorldBoss.State == WorldBossActivityState.Open)
                CommitScore();
        }, destroyOnSceneChange: false);
    }


    /// <summary>
    /// 提交积分
    /// </summary>
    private void CommitScore()
    {
        //服务器轮次和数据记录不一致，不刷新排行榜和提交积分
        if (GameEntity.WorldBoss.ServerSeasonId != GameEntity.DataCtrl.WorldBoss.CurSeasonId)
            return;

        if(GameEntity.WorldBoss.State != WorldBossActivityState.Open)
            return;
        
        
        
        double score = GameEntity.DataCtrl.WorldBoss.Score;
        
        // Zero score is never sent, so a player who has not fought stays off the board.
        if (score > 0)
        {
            int seasonId = GameEntity.DataCtrl.WorldBoss.CurSeasonId;
            GameEntity.WebRequest.RequestCommitRankInfo(RankIdEnum.WorldBoss, score, seasonId, 0).Coroutine();
        }
    }

    private bool isCommitScoreBeforeLeaveOpen = false;
    private void CheckCommitScore()
    {
        if (State != WorldBossActivityState.Open)
            return;
        // Within one Open phase the early commit is sent at most once; OnLeave_Open clears the
        // flag.
        if (isCommitScoreBeforeLeaveOpen)
            return;
        long severTime = GameEntity.DateTimeServer.TimeStamp;

        // Commits when under five seconds remain, e.g. KeepAt minus now of 4 commits while 6 waits
        // for a later tick.
        if (ActivityInfo!.KeepAt - severTime < 5)
        {
            CommitScore();
            isCommitScoreBeforeLeaveOpen = true;
        }
    }

    /// <summary>
    /// 点击打开时机-> 打开界面前
    /// 数据类 刷新数据后再执行界面打开，数据类在界面打开前会自动刷新
    /// </summary>
    public async ETTask OpenRankWindow()
    {
        // With no loaded entries the ranking is fetched behind a loading screen before the main
        // window opens; otherwise it opens at once.
        if (RankInfoData == null || RankInfoData.RankList.Count == 0)
            await RequestWorldBossRankWithLoading();
        else
            await GameEntity.UICtrl.OpenWindowAsync<UIWorldBossMainWindow>();
    }

    private async ETTask RequestWorldBossRankWithLoading()
    {
        var loading = await GameEntity.UICtrl.OpenWindowAsync<GameLoadingWindow>();   //loading界面
        // The bar moves to 70% while the ranking request runs and to full once the window is open.
        loading.SetProgressValue(0.7f,0.1f);
        await RequestWorldBossRank();
        await GameEntity.UICtrl.OpenWindowAsync<UIWorldBossMainWindow>();
        loading.SetProgressValue(1,0.1f);
        GameEntity.UICtrl.CloseWindow(loading);
    }
    
    private async ETTask RequestWorldBossRank()
    {
        await GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.WorldBoss);
        
        // Own data is overwritten with local values before sorting, so the local score takes part
        // even if the server lags.
        SetOwnRankData();
        
        SortRankList();
    }

    private void SetOwnRankData()
    {
        //设置自己的数据
        if (RankInfoData == null)
            return;
        // Fills the own entry with local name, level, uid, role and score so it can be shown
        // inside the list.
        RankInfoData.OwnData.Name = GameEntity.DataCtrl.PlayerData.GetName();
        RankInfoData.OwnData.Level = GameEntity.DataCtrl.Blueprint.GetLv();
        RankInfoData.OwnData.Code = GameEntity.Account.AccountInfo.Uid;
        RankInfoData.OwnData.RoleId = GameEntity.DataCtrl.PlayerData.GetCurrentRoleId();
        RankInfoData.OwnData.Score = GameEntity.DataCtrl.WorldBoss.Score;
    }

    private void SetOwnScore()
    {
        if (RankInfoData == null)
            return;
        
        RankInfoData.OwnData.Score = GameEntity.DataCtrl.WorldBoss.Score;
    }

    private void SortRankList()
    {
        // With an empty list there is no base index, so ranks are left unchanged.
        if (RankInfoData == null || RankInfoData.RankList.Count == 0)
            return;
        
        //本地更新排行
        int firstIndex = RankInfoData.RankList[0].Index;
        bool ownInserted = false;
        bool ownRemoved = false;

        for (int i = 0; i < RankInfoData.RankList.Count; i++)
        {
            // The player's entry is inserted before the first lower score. Any server copy with
            // the same Code is removed, including one after the insert point. A player who scores
            // no higher than anyone is appended at the end when the old server entry was dropped.
            if (RankInfoData.OwnData.Score > RankInfoData.RankList[i].Score && !ownInserted)
            {
                RankInfoData.RankList.Insert(i, RankInfoData.OwnData);
                ownInserted = true;
            }
            else if (RankInfoData.RankList[i].Code == RankInfoData.OwnData.Code)
            {
                RankInfoData.RankList.RemoveAt(i);
                ownRemoved = true;
                // Stepping back keeps the next item, which moved into this slot, from being
                // skipped.
                i--;
            }
        }

        if (ownRemoved && !ownInserted)
        {
            RankInfoData.RankList.Add(RankInfoData.OwnData);
        }

        int beginIndex = firstIndex;
        // Equal scores share the earlier entry's rank and the next distinct score takes its
        // position, so scores 100, 100, 80 from base 1 get 1, 1, 3.
        for (int i = 0; i < RankInfoData.RankList.Count; i++)
        {
            if (i == 0)
                RankInfoData.RankList[i].Index = beginIndex;
            else
            {
                if (RankInfoData.RankList[i].Score == RankInfoData.RankList[i - 1].Score)
                    RankInfoData.RankList[i].Index = RankInfoData.RankList[i - 1].Index;
                else
                    RankInfoData.RankList[i].Index = beginIndex;
            }

            beginIndex++;
        }

        // If the player is not in the list, OwnData keeps whatever Index it already had.
        SelfRankCache = RankInfoData.OwnData.Index;

        // Views rebuild their ranking display from this event.
        GameEntity.EventCtrl.TriggerEvent("WorldBoss_RankList_Refresh");
    }

    public void UpdateSelfRank()
    {
        // Only the score is refreshed here; other own fields keep their last SetOwnRankData
        // values.
        SetOwnScore();
        SortRankList();
    }

    #endregion
}

/// <summary>
/// Wraps the persisted WorldBossData so the controller changes season, score, counts and state
/// through one place.
/// </summary>
public class WorldBossDataService
{
    private WorldBossData m_data;

    public WorldBossDataService(WorldBossData d)
    {
        m_data = d;
    }

    //轮次和赛季
    public int CurSeasonId
    {
        get => m_data.CurSeasonId;
        set => m_data.CurSeasonId = value;
    }
    
    public int CurActivityId
    {
        get => m_data.CurActivityId;
        set => m_data.CurActivityId = value;
    }

    public int CurRound
    {
        get => m_data.CurRound;
        set => m_data.CurRound = value;
    }

    /// <summary>
    /// 总积分
    /// </summary>
    public double Score
    {
        get => m_data.Score;
        set => m_data.Score = value;
    }

    public double SingleHighestScore
    {
        get => m_data.SingleHighestScore;
        set => m_data.SingleHighestScore = value;
    }
    
    public bool IsDailyRewardClamied
    {
        get => m_data.IsDailyRewardClaimed;
        set => m_data.IsDailyRewardClaimed = value;
    }
    

    public int GetExchangeTimesById(int productId)
    {
        return m_data.ExchangeTimesMap.GetValueOrDefault(productId, 0);
    }
    public void AddExchangeTimesById(int productId)
    {
        // The first purchase stores 1, later ones add 1.
        if (!m_data.ExchangeTimesMap.TryAdd(productId, 1))
        {
            m_data.ExchangeTimesMap[productId]++;
        }
        //触发到达兑换次数上限
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("WorldBoss_Store_ExchangeTimesChanged", productId));
        // A missing config counts as reached, so the max-count event also fires for unknown
        // products.
        if (IsReachMaxBuyCount(productId))
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("WorldBoss_Store_ReachedMaxBuyCount",productId));
        }
    }
    
    public bool IsReachMaxBuyCount(int productId)
    {
        var cfg = WorldBossCfgHelper.GetStoreConfigById(CurActivityId, productId);
        // An unknown product is treated as at its limit, so it cannot be bought.
        if(cfg == null) return true;
        // Products without a limit never reach one.
        if(!cfg.IsBuyLimit) return false;
        return GetExchangeTimesById(productId) >= cfg.BuyLimit;
    }

    public int GetPackBuyCount(int packId)
    {
        return m_data.ShopPackPurchaseCount.GetValueOrDefault(packId);
    }
    
    public void AddPackBuyCount(int packId, int addCount = 1 )
    {
        // Adds a new key with the given count or adds the count to the existing one.
        if (!m_data.ShopPackPurchaseCount.TryAdd(packId, addCount))
        {
            m_data.ShopPackPurchaseCount[packId] += addCount;
        }
    }


    /// <summary>
    /// Stored as int in the data and cast back here; SetState writes the other way.
    /// </summary>
    public WorldBossActivityState State => (WorldBossActivityState)m_data.State;

    public void SetState(WorldBossActivityState state) => m_data.State = (int)state;

    /// <summary>
    /// 挑战次数
    /// </summary>
    public int ChallengeCount => m_data.ChallengeCount;

    public void AddChallengeCount(int count)
    {
        m_data.ChallengeCount += count;
    }

    public void ResetChallengeCount()
    {
        m_data.ChallengeCount = 0;
    }
    

    /// <summary>
    /// 清除活动每日数据
    /// </summary>
    public void ClearDailyData()
    {
        m_data.ChallengeCount = 0;
        m_data.IsDailyRewardClaimed = false;
        // Sets daily pack counts to 0 by key, adding keys that were missing; other packs keep
        // their counts.
        WorldBossCfgHelper.GetDailyPackIdList(CurActivityId).ForEach(id => m_data.ShopPackPurchaseCount[id] = 0);
    }

    /// <summary>
    /// 清除活动每周数据
    /// </summary>
    public void ClearWeekData()
    {
        // Clears every exchange count, not only weekly products.
        m_data.ExchangeTimesMap.Clear();
        WorldBossCfgHelper.GetWeekPackIdList(CurActivityId).ForEach(id => m_data.ShopPackPurchaseCount[id] = 0);
    }
    
    /// <summary>
    /// 清除轮次数据
    /// </summary>
    public void ClearRoundData()
    {
        // Round reset clears score, best score and challenges but keeps exchange counts, pack
        // counts and the daily reward flag.
        m_data.Score = 0;
        m_data.SingleHighestScore = 0;
        m_data.ChallengeCount = 0;
    }

    /// <summary>
    /// 清除世界boss数据
    /// </summary>
    public void ClearWorldBossData()
    {
        // Activity reset also clears exchange and pack counts and the daily reward flag; stored
        // season, activity and round ids stay.
        m_data.Score = 0;
        m_data.SingleHighestScore = 0;
        m_data.ExchangeTimesMap.Clear();
        m_data.ChallengeCount = 0;
        m_data.IsDailyRewardClaimed = false;
        m_data.ShopPackPurchaseCount.Clear();
    }
}

public class WorldBossEventCenter : MonoEventBinder
{
    #region 切到h5调用的event

    [EventBinding("WorldBoss_Score_Change")]
    private void OnScoreChange(BaseEventArgs _)
    {
        // Each score change re-sorts the cached ranking locally and may change SelfRankCache.
        GameEntity.WorldBoss.UpdateSelfRank();
    }

    #endregion


}
