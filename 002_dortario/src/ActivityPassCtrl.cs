/*
 * Runs the pass activity on the client. It derives a None, Open or Close state from the server's
 * activity times and parses the pass id from the activity's ExtData. On a new season it snapshots
 * the unclaimed rewards and resets saved progress. A repeating timer moves the state forward, and
 * the State setter fires the handler that closes windows and records end rewards. Exp gains flow
 * through AddPassExp into a level recount, and rewards are claimed per level or all at once after
 * the activity ends. Collectibles are spawned on counters and kept both in CollectionDict and in
 * the saved data of GameEntity.DataCtrl.ActivityPass, which every step shares.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ActivityPassCtrl : BaseCtrl
{
    /// <summary>
    /// Backing field for State. It is written only through the State setter, so change handling
    /// runs once per real transition.
    /// </summary>
    private ActivityPassState m_state;
    /// <summary>
    /// A single timer key: removing by it before adding keeps at most one state timer alive.
    /// </summary>
    private const string TK_ActivityPassStateTimer = "TK_ActivityPassStateTimer";

    /// <summary>
    /// 采集物数量
    /// </summary>
    public int CollectionCount => CollectionDict.Count;
    /// <summary>
    /// 采集物数据
    /// </summary>
    public Dictionary<int, Collection> CollectionDict { get; } = new Dictionary<int, Collection>();
    /// <summary>
    /// 采集物生成状态
    /// </summary>
    public bool OfflineGenerationCompleted { get; private set; } = false;
    /// <summary>
    /// 可生成状态
    /// </summary>
    public bool IsGenerable 
    {
        get 
        {
            // OnAfterGetActivityInfo drops stored collections whenever this is false, so every
            // condition here also decides whether saved collectibles survive a restart.
            return IsSystemUnlock 
                && !HaveRewardCanGet
                && State == ActivityPassState.Open 
                && GameEntity.DataCtrl.ActivityPass.TodayCollectionCount < GameEntity.DataCtrl.ActivityPass.CollectionLimit                    // 每天的上限未达到
                && !(GameEntity.DataCtrl.ActivityPass.AllExp > ActivityPassCfgHelper.GetPassMaxExp(GameEntity.DataCtrl.ActivityPass.CurPassId));
        }
    }
    /// <summary>
    /// 当前正在加工的采集物Counter的id
    /// </summary>
    public int CurrentProcessingCountId { get; set; } = -1;
    public void AddCollection(int counterId, Collection collection)
    {
        // The live scene object and the saved count are kept under the same counterId. An existing
        // entry for that counter is overwritten in both.
        CollectionDict[counterId] = collection;
        GameEntity.DataCtrl.ActivityPass.AddCollection(counterId, collection.Count);
    }
    public void RemoveCollection(int counterId)
    {
        CollectionDict.Remove(counterId);
        GameEntity.DataCtrl.ActivityPass.RemoveCollection(counterId);
    }
    public async ETTask GenerateCollection(int count)
    {
        // Every exit sets OfflineGenerationCompleted, including this early one when spawning is
        // not allowed or the finger tip has not yet been shown.
        if (!IsGenerable || !GameEntity.DataCtrl.ActivityPass.HasDisplayedFingerTip)
        {
            OfflineGenerationCompleted = true;
            return;
        }
        // With exactly one processing device every spawn stays low-order. Otherwise spawns
        // alternate low, high, low and so on, starting low.
        int deviceCount = GameEntity.Device.Devices.Count(d => d.Type == DeviceType.Processing);
        bool isHigh = false;
        foreach (Counter counter in GameEntity.Device.Counters)
        {
            if (count <= 0)
            {
                OfflineGenerationCompleted = true;
                return;
            }
            // Skips counters that already hold a collection or an upgrade prop, relay counters and
            // counter 0, so each eligible counter gets at most one collection.
            if (!GameEntity.DataCtrl.ActivityPass.ContainsCollection(counter.counterId)
                && !GameEntity.DataCtrl.Supervisor.ContainsUpgradeProp(counter.counterId)
                && counter.CounterType != CounterType.Relay
                && counter.counterId != 0)
            {
                // 每对生成的个数有上下限，isHigh控制本次生成为高等订单还是低等订单
                int collectionCount = isHigh ? RandomUtils.GetRandom(ActivityPassCfgHelper.Const.HighOrderDeviceMinCount, ActivityPassCfgHelper.Const.HighOrderDeviceMaxCount + 1)
                                             : RandomUtils.GetRandom(ActivityPassCfgHelper.Const.LowOrderDeviceMinCount, ActivityPassCfgHelper.Const.LowOrderDeviceMaxCount + 1);
                var collection = await GameEntity.GameObjectPool.Show<Collection>("Assets/ResBundles/Prefabs/Other/Collection.prefab");
                // The shown amount is the rolled count times CollectionCountRate; for example, a
                // roll of 3 with VIP rate 2 shows 6. The object sits just off the counter's
                // FeeSide.
                await collection.OnShow(new Vector3(counter.FeeSide.x + 0.5f, counter.FeeSide.y + 0.3f, counter.FeeSide.z), counter.counterId
                    , collectionCount * GameEntity.DataCtrl.ActivityPass.CollectionCountRate
                    , "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Collection00.png");
                collection.PlayIdleAnimation();
                AddCollection(counter.counterId, collection);
                if (deviceCount != 1) 
                {
                    isHigh = !isHigh;
                }
                // count limits the number of spawns, not items. For example, count 2 with five
                // eligible counters fills the first two in Counters order and then returns at the
                // next loop check.
                count--;
            }
        }
        OfflineGenerationCompleted = true;
    }
    #region 活动
    /// <summary>
    /// Re-queried from GameEntity.Activity on every access. It is null when the server has no pass
    /// activity, which ServerSeasonId and ActivityEndTime turn into -1 and 0.
    /// </summary>
    public Dortario.PB.ActivityCommonTimeInfo ActivityInfo => GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.ActivityPass);

    /// <summary> 当前状态 </summary>
    public ActivityPassState State
    {
        get { return m_state; }
        // Assigning the current value does nothing. A real change runs OnActivityStateChange,
        // which may close windows and rearm the timer, before listeners get the state-change
        // event.
        private set
        {
            if (value != m_state)
            {
                m_state = value;
                OnActivityStateChange();
                GameEntity.EventCtrl.TriggerEvent("ActivityPass_ActivityStateChange");
            }
        }
    }

    /// <summary> 服务器对应的当前赛季id </summary>
    public int ServerSeasonId => ActivityInfo != null ? ActivityInfo.SeasonId : -1;

    /// <summary>
    /// 系统是否解锁
    /// </summary>
    public bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActivityPass);
    /// <summary> 服务器对应的活动结束时间（秒） </summary>
    public long ActivityEndTime => ActivityInfo != null ? ActivityInfo.KeepAt : 0;

    /// <summary>
    /// 服务器对应的通行证id
    /// </summary>
    public int ServerPassId { get; private set; } = -1;

    public override void InitCtrl()
    {
        OnAfterGetActivityInfo();
    }
    /// <summary> 获取Activity数据后，对象据进行一系列操作 </summary>
    private void OnAfterGetActivityInfo()
    {
        // Order matters. The pass id is parsed before the season update copies it into saved data.
        // The season-end check runs before that update, because once CurSeasonId matches the
        // server the old season's unclaimed rewards could no longer be detected and saved.
        UpdateServerPassId();
        InitActivityState();
        CheckIsCurSeasonEnd();
        UpdateCurSeasonIdAndTerrainId();
        if (!IsGenerable) GameEntity.DataCtrl.ActivityPass.ClearCollection();
    }
    private void InitActivityState()
    {
        if (ActivityInfo == null)
        {
            State = ActivityPassState.None;
            return;
        }
        // Server time picks the state: Close at or after KeepAt, Open at or after StartTime, and
        // None before that.
        long time = GameEntity.DateTimeServer.TimeStamp;
        if (time >= ActivityInfo.KeepAt)
        {
            State = ActivityPassState.Close;
            return;
        }
        else if (time >= ActivityInfo.StartTime)
        {
            State = ActivityPassState.Open;
            return;
        }
        // The setter only reacts to a change, so the waiting case arms the start timer itself
        // instead of relying on OnActivityStateChange.
        State = ActivityPassState.None;
        UpdateStateChangeTimer();
    }
    /// <summary>
    /// 获取并解析服务器附加参数
    /// </summary>
    private void UpdateServerPassId()
    {
        // 设置默认值
        ServerPassId = -1;
        // ServerPassId stays -1 on every failure path: no info, empty ExtData, unparsable JSON or
        // no passportId key.
        if (ActivityInfo == null || string.IsNullOrWhiteSpace(ActivityInfo.ExtData))
        {
            Debug.LogError("获取服务器活跃通行证id失败！活动附加参数为空，请检查后台配置");
            return;
        }

        try
        {
            JObject jsonObject = JObject.Parse(ActivityInfo.ExtData);
            // ExtData must be a JSON object whose values all convert to int; for example,
            // {"passportId": 7} gives 7. Any value that cannot convert makes ToObject throw, and
            // the catch logs it.
            Dictionary<string, int> keyPairs = jsonObject.ToObject<Dictionary<string, int>>();

            if (keyPairs.TryGetValue("passportId", out int val))
            {
                ServerPassId = val;
            }
            else
            {
                Debug.LogError("活动附加参数不包含“passportId”字段！请检查后台配置！");
                return;
            }
        }
        catch (Exception e)
        {
            Debug.LogError($"解析 活动附加参数JSON 时出错: {e.Message}");
            return;
        }
    }
    /// <summary>
    /// 更新通行证当前赛季信息
    /// </summary>
    public void UpdateCurSeasonIdAndTerrainId() 
    {
        // While end-of-activity rewards wait to be claimed, the saved season and pass id are kept,
        // so those rewards still resolve against the old pass. GetActivityEndReward calls this
        // again after clearing them.
        if (HaveRewardCanGet) return;
        if (ServerSeasonId <= 0)
        {
            return;
        }
        // The pass id is replaced only together with a season change, so a different passportId
        // within the same season is not picked up.
        if (GameEntity.DataCtrl.ActivityPass.CurSeasonId != ServerSeasonId)
        {
            GameEntity.DataCtrl.ActivityPass.CurSeasonId = ServerSeasonId;
            GameEntity.DataCtrl.ActivityPass.CurPassId = ServerPassId;
        }
    }
    /// <summary> 活动状态改变 </summary>
    private void OnActivityStateChange()
    {
        if (State != ActivityPassState.Open)
        {
            // On close, the pass windows are shut, the unclaimed rewards are snapshotted for later
            // claiming, and collections are cleared.
            if (State == ActivityPassState.Close) 
            {
                GameEntity.UICtrl.CloseWindow<UIActivityPassWindow>();
                GameEntity.UICtrl.CloseWindow<UIActivityPassVIPWindow>();
                UpdateActivityEndReward();
                GameEntity.DataCtrl.ActivityPass.ClearCollection();
            }
        }
        // Rearms the timer for the next transition; for Close nothing is armed.
        UpdateStateChangeTimer();
    }
    /// <summary> 开始计时：两种状态开始时计时对应状态的结束 </summary>
    private void UpdateStateChangeTimer()
    {

        // Without activity info there is no start time to wait for, so no timer is armed.
        if (State == ActivityPassState.None && ActivityInfo == null) return;

        long targetTime = 0;
        ActivityPassState nextState = ActivityPassState.None;
        switch (State)
        {
            case ActivityPassState.None:
                targetTime = ActivityInfo.StartTime;
                nextState = ActivityPassState.Open;
                break;
            case ActivityPassState.Open:
                targetTime = ActivityInfo.KeepAt;
                nextState = ActivityPassState.Close;
                break;
            case ActivityPassState.Close:
                return;
            default:
                Debug.LogError($"活跃通行证活动不存在状态：{State}");
                break;
        }
        // Removing by key first keeps a single timer even when this runs repeatedly.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActivityPassStateTimer);
        GameEntity.TimerCtrl.AddTimer(TK_ActivityPassStateTimer, 1, -1, () =>
        {
            // Each tick compares server time with the captured target. Once it is strictly past,
            // the timer removes itself and the new state arms the next timer, so None to Open at
            // StartTime and Open to Close at KeepAt chain on their own. Until then each tick
            // raises the countdown event.
            if (GameEntity.DateTimeServer.TimeStamp > targetTime)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActivityPassStateTimer);
                State = nextState;
            }
            else
            {
                GameEntity.EventCtrl.TriggerEvent("ActivityPass_CountdownChange");
            }
        }, destroyOnSceneChange: false);
    }
    /// <summary>
    /// 检查当前赛季是否结束
    /// </summary>
    private void CheckIsCurSeasonEnd()
    {
        //活动结束获取
        if (ActivityInfo == null && GameEntity.Activity.ActivityIsEnd(ActivityIdEnum.ActivityPass))
        {
            // Nothing is reset when the activity info is gone and the activity is reported ended.
            return;
        }
        // A saved season that differs from the server's marks a finished season. For example,
        // saved 4 against server 5 stores season 4's unclaimed rewards, then resets level, exp,
        // VIP, claimed sets and collections; the reward map survives ClearData. With no info
        // ServerSeasonId is -1, so any other saved season also takes this path.
        if (GameEntity.DataCtrl.ActivityPass.CurSeasonId != ServerSeasonId)
        {
            UpdateActivityEndReward();
            ClearData();
        }
    }
    /// <summary>
    /// 记录活动结束时奖励项
    /// </summary>
    private void UpdateActivityEndReward()
    {
        var items = GetFinishPassRewardItem();
        GameEntity.DataCtrl.ActivityPass.SetActivityEndRewardMap(items);
    }
    /// <summary>
    /// 清空通行证等级数据
    /// </summary>
    private void ClearData()
    {
        GameEntity.DataCtrl.ActivityPass.ClearData();
        GameEntity.DataCtrl.ActivityPass.ClearCollectionData();
    }

    /// <summary>
    /// True while a snapshot of end-of-activity rewards is stored. It blocks spawning and season
    /// switching until GetActivityEndReward clears it.
    /// </summary>
    public bool HaveRewardCanGet => GameEntity.DataCtrl.ActivityPass.ExistActivityEndRewards();
    /// <summary>
    /// 增加通行证经验，并同步通行证等级
    /// </summary>
    public void AddPassExp(int addExp)
    {
        // AddExp clamps the total at the pass maximum before the level is recomputed from it.
        GameEntity.DataCtrl.ActivityPass.AddExp(addExp);
        GameEntity.EventCtrl.TriggerEvent("ActivityPass_PassExp_Change");
        CheckPassLevelChange();
    }
    private void CheckPassLevelChange()
    {
        var dataCtrl = GameEntity.DataCtrl.ActivityPass;

        int curLv = dataCtrl.CurrentLevel;
        // Stops at max level; otherwise the scan starts at the row for the current level.
        if (ActivityPassCfgHelper.IsPassMaxLv(dataCtrl.CurPassId, curLv)) return;
        int curAllExp = dataCtrl.AllExp;

        int curCfgLv = curLv - 1 <= 0 ? 0 : curLv - 1;
        var levelCfgs = ActivityPassCfgHelper.GetAllPassLevelCfgs(dataCtrl.CurPassId);

        int newLv = 0;
        // Counts consecutive rows from index curLv-1 whose LevelNeed the total exp meets. With
        // LevelNeed 100, 200, 300: at level 0 with 150 exp only row 0 is met, so newLv is 1, and
        // the extra 1 below makes it level 2. At level 2 with 250 exp the scan starts at row 1,
        // meets it, and reaches level 3. The level stays 0 until the first row is met.
        for (int i = curCfgLv; i < levelCfgs.Count; i++)
        {
            if (curAllExp >= levelCfgs[i].LevelNeed)
            {
                newLv++;
            }
            else
            {
                break;
            }
        }
        if(newLv > 0)
        {
            if (curLv == 0) newLv++; // 从0到1时加过2，此时需要加1，突破1无权益，故要加上
            // AddCurrentLevel clamps to the row count, so overshooting lands on max level.
            dataCtrl.AddCurrentLevel(newLv);
            GameEntity.EventCtrl.TriggerEvent("ActivityPass_PassLevel_Change");
        }
    }
    public void GetPassRewardByLevel(int level, Vector3 startPos)
    {
        var dataCtrl = GameEntity.DataCtrl.ActivityPass;

        // Levels above the current one are ignored. Each track pays a level at most once, checked
        // against its claimed set.
        if (dataCtrl.CurrentLevel < level) return;
        var levelCfg = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(dataCtrl.CurPassId, level);

        var reward = BaseRewardItem.CreateByRewardId(levelCfg.RewardID, levelCfg.RewardNum);
        if (!dataCtrl.IsNormalGetReward(level))
        {
            reward.RewardGet(true, 1, startPos, default);
            dataCtrl.AddInNormalRewardSet(level);
            // The method field tags the claim path in tracking: 1 is normal, 2 is VIP and 3 is
            // end-of-activity.
            GameEntity.EventTrackCtrl.Event(EventTrackType.activepass_levelup, "activepass_id", GameEntity.DataCtrl.ActivityPass.CurPassId.ToString()
                , "activepass_level", level.ToString(), "method", "1");
        }
        if (dataCtrl.IsVip && !dataCtrl.IsVipGetReward(level))
        {
            // MultiplyCount scales the same reward by VIPAwardCountRate - 1 for the VIP track, the
            // same share GetFinishPassRewardItem computes. For example, rate 3 on 10 items gives
            // 20 more.
            reward.MultiplyCount(ActivityPassCfgHelper.Const.VIPAwardCountRate - 1);
            reward.RewardGet(true, 1, startPos, default);
            dataCtrl.AddInVipRewardSet(level);
            GameEntity.EventTrackCtrl.Event(EventTrackType.activepass_levelup, "activepass_id", GameEntity.DataCtrl.ActivityPass.CurPassId.ToString()
                , "activepass_level", level.ToString(), "method", "2");
        }

        // Non-VIP players are shown the VIP offer after a delay when this level's config asks for
        // it.
        if (!dataCtrl.IsVip && levelCfg.IsPopVIPWindow)
        {
            GameEntity.TimerCtrl.Delay(1, () =>
            {
                GameEntity.UICtrl.OpenWindow<UIActivityPassVIPWindow>();
            });
        }

        GameEntity.EventCtrl.TriggerEvent("ActivityPass_GetPassReward");
    }
    public void BuyPassVip()
    {
        var diamondsReward = BaseRewardItem.CreateByRewardId(2, ActivityPassCfgHelper.Const.ExtraDiamonds);
        GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_activitypass_pass, new List<BaseRewardItem>() { diamondsReward });
        GameEntity.DataCtrl.ActivityPass.IsVip = true;

        GameEntity.EventCtrl.TriggerEvent("ActivityPass_BuyPassVip");
    }
    /// <summary>
    /// 通行证最终奖励
    /// </summary>
    /// <returns>返回null说明当前通行证没有奖励可以领取</returns>
    public List<BaseRewardItem> GetFinishPassRewardItem() 
    {
        var dataCtrl = GameEntity.DataCtrl.ActivityPass;

        bool isVip = dataCtrl.IsVip;
        int level = dataCtrl.CurrentLevel;

        // Sums amounts per reward id across levels and both tracks.
        Dictionary<int, double> propDic = new();
        void AddInPropDic(int propId, double propCount)
        {
            if (!propDic.ContainsKey(propId)) { propDic.Add(propId, propCount); return; }
            propDic[propId] += propCount;
        }

        // No pass gives an empty list and nothing unclaimed gives null. SetActivityEndRewardMap
        // treats both as clearing the map.
        if (dataCtrl.CurPassId <= 0) return new List<BaseRewardItem>();
        var levelCfgList = ActivityPassCfgHelper.GetAllPassLevelCfgs(dataCtrl.CurPassId);
        // Stops at the first row above the current level, so rows after it are never looked at.
        foreach (var levelCfg in levelCfgList)
        {
            // 跳过没有达到的等级奖励
            if (level < levelCfg.PassLevel) break;

            // 还没领取的奖励，计入返回值
            if (!dataCtrl.IsNormalGetReward(levelCfg.PassLevel))
            {
                AddInPropDic(levelCfg.RewardID, levelCfg.RewardNum);
            }
            if (isVip && !dataCtrl.IsVipGetReward(levelCfg.PassLevel))
            {
                // For example, a VIP at level 3 with rate 2, where each level gives 5 of reward 10
                // and level 1 is claimed on both tracks: levels 2 and 3 each add 5 + 5, 20 in
                // total.
                AddInPropDic(levelCfg.RewardID, levelCfg.RewardNum * (ActivityPassCfgHelper.Const.VIPAwardCountRate - 1));
            }
        }
        if (propDic.Count > 0)  // 如果还有奖励没领，返回给窗口显示
        {
            return BaseRewardItem.CreateByRewardIds(propDic.Keys, propDic.Values).ToList();
        }
        return null;
    }
    /// <summary>
    /// 领取活动结束奖励
    /// </summary>
    public void GetActivityEndReward()
    {
        var dataCtrl = GameEntity.DataCtrl.ActivityPass;
        // Reads the stored snapshot, shows it in the reward window and grants each item.
        var itemList = dataCtrl.GetActivityEndRewards();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win =>
        {
            win.InitView(itemList);
        });
        for (int i = 0; i < itemList.Length; i++)
        {
            itemList[i].RewardGet(false);
        }
        GameEntity.EventTrackCtrl.Event(EventTrackType.activepass_levelup, "activepass_id", GameEntity.DataCtrl.ActivityPass.CurPassId.ToString()
            , "activepass_level", dataCtrl.CurrentLevel.ToString(), "method", "3");

        // Marks every reached level as claimed on both tracks, so per-level claims cannot pay out
        // the same rewards again.
        if (dataCtrl.CurPassId > 0)
        {
            foreach (var levelCfg in ActivityPassCfgHelper.GetAllPassLevelCfgs(dataCtrl.CurPassId))
            {
                if (dataCtrl.CurrentLevel < levelCfg.PassLevel) break;
                if (!dataCtrl.IsNormalGetReward(levelCfg.PassLevel)) dataCtrl.AddInNormalRewardSet(levelCfg.PassLevel);
                if (dataCtrl.IsVip && !dataCtrl.IsVipGetReward(levelCfg.PassLevel)) dataCtrl.AddInVipRewardSet(levelCfg.PassLevel);
            }
        }
        // Clearing the snapshot lifts HaveRewardCanGet. This must happen before
        // UpdateCurSeasonIdAndTerrainId, which would otherwise return early and keep the old
        // season.
        dataCtrl.SetActivityEndRewardMap(null);
        UpdateCurSeasonIdAndTerrainId();
        GameEntity.EventCtrl.TriggerEvent("ActivityPass_AcitivityEndRewardGet");
    }
    #endregion
}
