/*
 * Runs the client side of the arena mode: it loads the arena rank, fetches opponents, builds each
 * opponent's profile and combat stats, submits battle results, and manages the daily and milestone
 * rewards. The rank data and the activity time info are not cached here; they are read again from
 * the Rank and Activity services on every access. InitCtrl starts a background init that loads the
 * rank, sets up arena tasks, computes the milestone level and registers OnActivityEnd, which
 * re-registers itself after each season ends. EnterArena is the main entry path, and it always
 * closes its loading window. Viewing an opponent goes through GetArenaPlayerInfo or
 * GetSprintActPlayerInfo, which set the enemy fields that CalculateArenaEnemyBattleInfo and
 * ArenaCommitBattleRecord later read.
 */
using System;
using System.Collections.Generic;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ArenaCtrl : BaseCtrl
{
    public int ArenaGroupId { get; private set; } = -1;
    /// <summary>
    /// Opponents from the last successful refresh; null until ArenaRefreshFighterList succeeds, and
    /// EnterArena only refreshes it while it is null or empty.
    /// </summary>
    private RepeatedField<ActivityRankData> _arenaFighterList;
    /// <summary>
    /// Set true only after EnterArena has confirmed a positive own score, and reset to false at the
    /// start of every EnterArena; UTCZeroTimeRefreshRank does nothing while it is false.
    /// </summary>
    private bool _initArenaRank;

    /// <summary>
    /// Because this is re-read on each access, it always reflects the latest
    /// RequestGetRankDataByRankIdEnum result, and it can be null before that request has filled it.
    /// </summary>
    private RankInfoData _arenaRankData =>
        GameEntity.Rank.GetRankInfoByRankIdEnum(RankIdEnum.Arena);

    /// <summary>
    /// EnterArena treats a null value as the arena activity not running.
    /// </summary>
    private ActivityCommonTimeInfo _arenaActivityData =>
        GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.Arena);

    public RepeatedField<ActivityRankData> ArenaFighterList => _arenaFighterList;
    public RepeatedField<ActivityRankData> ArenaRankDataList => _arenaRankData.RankList;

    public ActivityRankData OwnRankData => _arenaRankData.OwnData;

    /// <summary>
    /// The stored level is zero-based; adding 1 gives the one-based level that ArenaSeasonId and
    /// ArenaStarLv split into groups of three.
    /// </summary>
    public int ArenaLevel => (int)_arenaRankData.Level + 1;

    /// <summary>
    /// ArenaLevel 1 to 3 gives 1 and 4 to 6 gives 2; for example ArenaLevel 5 gives (5 - 1) / 3 + 1
    /// = 2.
    /// </summary>
    public int ArenaSeasonId => (ArenaLevel - 1) / 3 + 1;

    /// <summary>
    /// Position inside the group of three: ArenaLevel 5 gives 4 % 3 + 1 = 2, and ArenaLevel 6 gives
    /// 3.
    /// </summary>
    public int ArenaStarLv => (ArenaLevel - 1) % 3 + 1;

    /// <summary>
    /// -1 when there is no rank data; DailyRewardCanPick and PickDailyReward treat any value of 0
    /// or less as having no rank yesterday.
    /// </summary>
    public int YesterdayOwnRank => (int)(_arenaRankData?.LastRank ?? -1);

    public GuardDouble ArenaScore
    {
        get => _arenaRankData.OwnData.Score;
        private set { }
    }

    /// <summary>
    /// Filled by GetTop3RankUserInfo with the equipment, pet id and skin flag of the first three
    /// ranked entries, in rank order.
    /// </summary>
    public List<(MapField<int, EquipSlotData>, int, bool)> Top3RankExtraInfoList { get; private set; } =
        new(3);

    public int ArenaServerSeasonId
    {
        get
        {
            if (_arenaActivityData != null)
            {
                // Clamped to at least 1, and 1 is also the fallback when there is no activity
                // data; OnActivityEnd uses this value to decide whether milestone progress resets.
                return Mathf.Max(1, _arenaActivityData.SeasonId);
            }

            return 1;
        }
    }

    public long ArenaSeasonEndTime
    {
        get
        {
            if (_arenaActivityData != null)
            {
                return _arenaActivityData.ShowEndAt;
            }

            // 0 means there is no activity data to read an end time from.
            return 0;
        }
    }

    public Data_Arena CurSeasonConfig => ArenaCfgHelper.GetArenaSeasonConfig(ArenaSeasonId);

    /// <summary>
    /// The highest milestone level that the current arena points reach, recomputed by
    /// CalculateArenaMilestoneLevel.
    /// </summary>
    private GuardInt _arenaMilestoneLevel = 0;

    public GuardInt ArenaMilestoneLevel
    {
        get => _arenaMilestoneLevel;
        private set
        {
            // The event fires only on a real change, so recalculating with unchanged points raises
            // nothing.
            if (value != _arenaMilestoneLevel)
            {
                _arenaMilestoneLevel = value;
                GameEntity.EventCtrl.TriggerEvent("Arena_MilestoneLevel_Change");
            }
        }
    }

    /// <summary>
    /// Display copy kept by GetSortSeasonMilestoneConfigList; it is filled once, while empty, and
    /// kept after that.
    /// </summary>
    private List<Data_Arena_Milestone> _seasonArenaMilestoneShowList = new();

    /// <summary>
    /// Rebuilt from config on every access for the current season and star.
    /// CalculateArenaMilestoneLevel and GetArenaMilestoneProgress walk it as ordered by ascending
    /// NeedExp and Level.
    /// </summary>
    public List<Data_Arena_Milestone> SeasonArenaMilestoneList =>
        ArenaCfgHelper.GetSeasonMilestoneList(ArenaSeasonId, ArenaStarLv);

    private bool _arenaMilestoneRewardRed;

    public bool ArenaMilestoneRewardRed
    {
        get => _arenaMilestoneRewardRed;
        private set
        {
            // Only an actual change of value raises the red-dot event.
            if (value != _arenaMilestoneRewardRed)
            {
                _arenaMilestoneRewardRed = value;
                GameEntity.EventCtrl.TriggerEvent("Arena_Milestone_RewardRedChange");
            }
        }
    }

    /// <summary>
    /// Set by GetArenaPlayerInfo or GetSprintActPlayerInfo; CalculateArenaEnemyBattleInfo and
    /// ArenaCommitBattleRecord read it, so one of those getters must run first.
    /// </summary>
    public ActivityRankData EnemyRankData { get; private set; }
    public UserInfo EnemyUserInfo { get; private set; }
    /// <summary>
    /// Written by CalculateArenaEnemyBattleInfo, either through the robot config's out parameter or
    /// as a sum of the player's stat parts.
    /// </summary>
    private BattleInfo _enemyBattleInfo;
    public BattleInfo EnemyBattleInfo => _enemyBattleInfo;

    public override void InitCtrl()
    {
        GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.ArenaBGM, MainTabEnum.Challenge);
        // Coroutine runs the task without awaiting it, so InitCtrl returns before the rank data
        // arrives.
        InitArenaCtrlAsync().Coroutine();
    }

    private async ETTask InitArenaCtrlAsync()
    {
        // This await comes first because CalculateArenaMilestoneLevel reads ArenaSeasonId and
        // ArenaStarLv, and both derive from the rank data's Level.
        await GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.Arena);
        GameEntity.ArenaTask.InitCtrl();
        CalculateArenaMilestoneLevel();
        // OnActivityEnd removes this callback and then adds it back after refetching activity
        // info, so it stays registered across seasons.
        GameEntity.Activity.AddActivityEndCallback(ActivityIdEnum.Arena, OnActivityEnd);
    }

    public async ETTask<bool> ArenaRefreshFighterList()
    {
        var (isSucc, resp, _) = await GameEntity.WebRequest.RequestPlayerBattleRefresh(RankIdEnum.Arena);
        // A failed request, or one with no data, keeps the previous list; the return value reports
        // only whether the request succeeded.
        if (isSucc && resp.Data != null)
        {
            _arenaFighterList = resp.Data;
        }

        return isSucc;
    }

    public void OpenUIArenaPlayerFightWindow(ActivityRankData rankData, bool showFightBtn = false,
        ArenaPlayerFightWinOpenSource uiSource = ArenaPlayerFightWinOpenSource.Arena)
    {
        // Fire-and-forget: the window opens only after the opponent's info has loaded
        // successfully, and nothing opens on failure.
        OpenUIArenaPlayerFightWindowAsync().Coroutine();
        return;

        async ETTask OpenUIArenaPlayerFightWindowAsync()
        {
            bool isSucc = await GameEntity.Arena.GetArenaPlayerInfo(rankData, uiSource);
            if (isSucc)
            {
                GameEntity.UICtrl.OpenWindow<UIArenaPlayerFightWindow>((win) =>
                {
                    win.InitView(GameEntity.Arena.EnemyUserInfo,
                        rankData, GameEntity.Arena.EnemyBattleInfo, showFightBtn, uiSource);
                });
            }
        }
    }

    public async ETTask<bool> GetArenaPlayerInfo(ActivityRankData data, ArenaPlayerFightWinOpenSource uiSource)
    {
        // Stored before branching so that CalculateArenaEnemyBattleInfo reads this entry's RobotId
        // and the later battle commit targets it.
        EnemyRankData = data;
        // Robots are built locally from config with no request and always report success. Real
        // players need a server request keyed by Code, and EnemyUserInfo and the battle info are
        // replaced only when the response carries Info.
        if (data.RobotId > 0) // 机器人
        {
            var robotUserInfo = GameEntity.Arena.CreateTempUserInfoByRobot(data.RobotId, data.Name, uiSource);
            EnemyUserInfo = robotUserInfo;
            CalculateArenaEnemyBattleInfo();
            return true;
        }
        else
        {
            var (succ, resp, _) = await GameEntity.WebRequest.RequestGetArenaPlayerInfo(data.Code);
            if (succ && resp.Info != null)
            {
                EnemyUserInfo = resp.Info;
                CalculateArenaEnemyBattleInfo();
            }

            return succ;
        }
    }

    public async ETTask<bool> GetSprintActPlayerInfo(ActivityRankData data)
    {
        // Same flow as GetArenaPlayerInfo, but the robot profile comes from the sprint-activity
        // robot config; the battle info is still computed by CalculateArenaEnemyBattleInfo.
        EnemyRankData = data;
        if (data.RobotId > 0) // 机器人
        {
            var robotUserInfo = GameEntity.Arena.CreateTempUserInfoBySprintActRobot(data.RobotId, data.Name);
            EnemyUserInfo = robotUserInfo;
            CalculateArenaEnemyBattleInfo();
            return true;
        }
        else
        {
            var (succ, resp, _) = await GameEntity.WebRequest.RequestGetArenaPlayerInfo(data.Code);
            if (succ && resp.Info != null)
            {
                EnemyUserInfo = resp.Info;
                CalculateArenaEnemyBattleInfo();
            }

            return succ;
        }
    }

    /// <summary>
    /// 请求前三名
    /// </summary>
    public async ETTask GetTop3RankUserInfo()
    {
        // Cleared first, so a call with an empty or missing rank list leaves it empty.
        Top3RankExtraInfoList.Clear();

        if (ArenaRankDataList == null || ArenaRankDataList.Count == 0)
        {
            return;
        }

        // Looks at no more than three entries and awaits each player request in turn, so entries
        // are added in rank order.
        for (int i = 0; i < ArenaRankDataList.Count && i < 3; i++)
        {
            var data = ArenaRankDataList[i];

            if (data.RobotId > 0)
            {
                ArenaRobotCfgHelper.TryGetRobotInfo(data.RobotId, out RankRobotInfo robotInfo);

                Top3RankExtraInfoList.Add((robotInfo.BaseEquips, robotInfo.Pet.Id, robotInfo.IsShowSkin));
            }
            else
            {
                // A failed request adds nothing, which leaves the list shorter than three and
                // moves later entries up a position.
                var (succ, resp, _) = await GameEntity.WebRequest.RequestGetArenaPlayerInfo(data.Code);

                if (succ && resp.Info != null)
                {
                    Top3RankExtraInfoList.Add((resp.Info.Detail.EquipData, resp.Info.Detail.PetData.Id,
                        resp.Info.Detail.IsShowSkin));
                }
            }
        }
    }

    public async ETTask<(bool, double, double)> ArenaCommitBattleRecord(bool selfIsWin)
    {
        // The side that won gets the win uid; only the enemy's side can carry a robot id, and the
        // player's own robot id stays 0.
        ulong winUid = 0;
        ulong loseUid = 0;

        int winRobotId = 0;
        int loseRobotId = 0;
        if (selfIsWin)
        {
            winUid = GameEntity.Account.AccountInfo.Uid;
            loseUid = EnemyRankData.Code;
            loseRobotId = EnemyRankData.RobotId;
        }
        else
        {
            winUid = EnemyRankData.Code;
            loseUid = GameEntity.Account.AccountInfo.Uid;
            winRobotId = EnemyRankData.RobotId;
        }

        (bool succ, CommitBattleRecordRes resp, _) 
            = await GameEntity.WebRequest.RequestCommitBattleRecord(RankIdEnum.Arena, winUid, loseUid,
                winRobotId, loseRobotId, selfIsWin);
        // The returned pair is from the player's own view: the first value is the player's score
        // change and the second is the enemy's. For example, on a loss the first value takes
        // resp.LoseScore.
        double changeWinCount = 0;
        double changeLoseCount = 0;
        if (succ)
        {
            if (selfIsWin)
            {
                changeWinCount = resp.WinScore;
                changeLoseCount = resp.LoseScore;
                // Writing the new scores into the cached rank entries updates ArenaScore and the
                // enemy row at once, without refetching the rank.
                _arenaRankData.OwnData.Score = resp.CurWinScore;
                EnemyRankData.Score = resp.CurLoseScore;
            }
            else
            {
                changeWinCount = resp.LoseScore;
                changeLoseCount = resp.WinScore;
                _arenaRankData.OwnData.Score = resp.CurLoseScore;
                EnemyRankData.Score = resp.CurWinScore;
            }
        }

        return (succ, changeWinCount, changeLoseCount);
    }

    /// <summary>
    /// 胜利后可总共获得的积分
    /// </summary>
    public double ChallengeVictoryCanGetScore(double challengeScore)
    {
        // Elo-style gain: expected win chance E = 1 / (1 + 10^(-(own - opponent) / 400)) and gain
        // = K * (1 - E), with K taken from config for the player's own score. With equal scores E
        // = 0.5, so a K of 32 would give 16. With an opponent 400 points higher, E = 1/11 ≈ 0.09,
        // so the gain is about 0.91 K.
        var ownScore = (double)ArenaScore;
        int calculateK = ArenaCfgHelper.GetScoreCalculateKFactor(ownScore);
        var winCount = 1;
        var dValue = ownScore - challengeScore;
        var winTotalRate = 1 / (1 + Math.Pow(10, -dValue / 400));
        return calculateK * (winCount - winTotalRate);
    }

    public async ETTask<(bool, WebErrorInfo, RepeatedField<BattleRecordInfo>)> ArenaGetBattleRecord(int page)
    {
        // Asks for one page of ten records and returns success, the error and the records, in that
        // order.
        var (succ, resp, error) = await GameEntity.WebRequest.RequestGetBattleRecord(RankIdEnum.Arena, page, 10);

        return (succ, error, resp.Infos);
    }

    public void FillOwnRankData()
    {
        if (_arenaRankData == null)
        {
            return;
        }

        // Overwrites the player's own rank entry with local name, level, uid, role and flag.
        // ReSortRankList relies on the Code set here to recognise the player's row.
        _arenaRankData.OwnData.Name = GameEntity.DataCtrl.PlayerData.GetName();
        _arenaRankData.OwnData.Level = GameEntity.DataCtrl.Blueprint.GetLv();
        _arenaRankData.OwnData.Code = GameEntity.Account.AccountInfo.Uid;
        _arenaRankData.OwnData.RoleId = GameEntity.DataCtrl.PlayerData.GetCurrentRoleId();
        FillOwnFLagData();
    }

    private void FillOwnFLagData()
    {
        // The first ArenaFlag prop, in config order, that the player owns at least once wins; the
        // flag is 0 when none is owned.
        var propList = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.ArenaFlag);
        foreach (int id in propList)
        {
            if (GameEntity.BackpackCtrl.GetPropsCount(id) >= 1)
            {
                _arenaRankData.OwnData.Flag = id;
                return;
            }
        }

        _arenaRankData.OwnData.Flag = 0;
    }

    private void ReSortRankList()
    {
        if (_arenaRankData == null || ArenaRankDataList == null)
        {
            return;
        }

        // Walks the list from the top to the first entry whose score is at or below the player's
        // own score, so on a tie the player goes above others. If that entry is the player, it is
        // replaced in place and the method returns without renumbering. Example: with scores [300
        // A, 200 B, 100 self] and an own score of 250, the own row is inserted at position 1 with
        // B's Index, and ReSortRank then drops the old self row.
        double ownScore = OwnRankData.Score;
        bool hasBeenRanked = false;
        for (int i = 0; i < ArenaRankDataList.Count; i++)
        {
            if (ownScore >= ArenaRankDataList[i].Score)
            {
                if (GameEntity.Account.UserIsSelf(ArenaRankDataList[i].Code))
                {
                    ArenaRankDataList[i] = OwnRankData;
                    return;
                }
                else
                {
                    OwnRankData.Index = ArenaRankDataList[i].Index;
                    ArenaRankDataList.Insert(i, OwnRankData);
                    hasBeenRanked = true;
                    break;
                }
            }
        }

        // When the player scores below every entry, the own row stays out of the list and is
        // marked with Index -1.
        if (!hasBeenRanked)
        {
            OwnRankData.Index = -1;
        }

        ReSortRank();
    }

    private void ReSortRank()
    {
        // Removes only the first self entry whose Index differs from the own row's. The inserted
        // own object always matches its own Index, so it is kept.
        if (CheckSelfIsInRank())
        {
            for (int i = 0; i < ArenaRankDataList.Count; i++)
            {
                var item = ArenaRankDataList[i];
                if (GameEntity.Account.UserIsSelf(item.Code))
                {
                    if (item.Index != OwnRankData.Index)
                    {
                        ArenaRankDataList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        // Renumbering from 1 makes each Index equal to its list position plus one after any insert
        // or removal.
        for (int i = 1; i <= ArenaRankDataList.Count; i++)
        {
            ArenaRankDataList[i - 1].Index = i;
        }
    }

    private bool CheckSelfIsInRank()
    {
        for (int i = 0; i < ArenaRankDataList.Count; i++)
        {
            if (GameEntity.Account.UserIsSelf(ArenaRankDataList[i].Code))
            {
                return true;
            }
        }

        return false;
    }

    public bool DailyRewardCanPick()
    {
        //东亚地区关闭竞技场每日奖励
        if (GameEntity.T3Region.IsT3)
        {
            return false;
        }

        // Needs the reward not yet claimed today and a positive rank from yesterday.
        return !GameEntity.DataCtrl.Arena.IsTodayDailyRewardHasGet() && YesterdayOwnRank > 0;
    }

    /// <summary>
    /// 领取每日奖励
    /// </summary>
    public void PickDailyReward()
    {
        // Repeats the claimed and rank checks, and also stops when no reward row matches the
        // season, star and yesterday's rank.
        if (GameEntity.DataCtrl.Arena.IsTodayDailyRewardHasGet())
        {
            return;
        }

        if (YesterdayOwnRank <= 0)
        {
            return;
        }

        Data_Arena_Reward config = ArenaCfgHelper.GetOwnDailyReward(ArenaSeasonId, ArenaStarLv, YesterdayOwnRank);
        if (config == null)
        {
            return;
        }
        //设置领取每日奖励
        GameEntity.DataCtrl.Arena.SetDailyRewardHasPick(true);
        // The claimed flag is set before any items are granted, so a repeated call stops at the
        // first check.
        GameEntity.EventCtrl.TriggerEvent("Arena_DailyRewardGet");

        //二维数组 内部数组 第一个为参数ID，第二个为参数Type
        var numArray = config.DailyReward;
        foreach (var item in numArray)
        {
            // Per the code, the first element of each inner array is passed as the reward id and
            // the second as the count.
            var rewardId = item[0];
            var rewardCount = item[1];
            BaseRewardItem.CreateByRewardId(rewardId, rewardCount).RewardGet(true);
        }
    }

    public void CalculateArenaMilestoneLevel()
    {
        // Finds the level of the last milestone whose NeedExp the arena points reach. Example:
        // with NeedExp [100, 300, 600] for levels [1, 2, 3], 350 points stop at index 2 and give
        // level 2, 50 points give 0, and 600 or more keep the default of the last level, 3.
        if (SeasonArenaMilestoneList == null)
        {
            return;
        }

        var newLevel = SeasonArenaMilestoneList[^1].Level;
        var arenaPoints = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ArenaPoints);
        for (int i = 0; i < SeasonArenaMilestoneList.Count; i++)
        {
            if (arenaPoints < SeasonArenaMilestoneList[i].NeedExp)
            {
                newLevel = i == 0 ? 0 : SeasonArenaMilestoneList[i - 1].Level;
                break;
            }
        }

        ArenaMilestoneLevel = newLevel;
        // The red dot is recomputed after the level, because whether a reward can be picked
        // depends on ArenaMilestoneLevel.
        CalculateArenaMilestoneRewardRed();
    }

    public void PickArenaMilestoneReward(Data_Arena_Milestone config)
    {
        if (!ArenaMilestoneRewardCanPick(config))
        {
            return;
        }

        var rewardIds = config.RewardIdList;
        var rewardCounts = config.RewardCountList;
        // Ids and counts are read as parallel arrays, with the loop sized by the ids.
        for (int i = 0; i < rewardIds.Length; i++)
        {
            int rewardId = rewardIds[i];
            int rewardCount = rewardCounts[i];
            GameEntity.BackpackCtrl.AddProps(rewardId, rewardCount);
        }

        // The milestone's Level serves as its picked-reward id, and
        // ArenaMilestoneRewardHasPickById checks by that same Level.
        GameEntity.DataCtrl.Arena.HasPickArenaMilestoneRewardIdListAdd(config.Level);
        GameEntity.EventTrackCtrl.Event_milestone_get();

        CalculateArenaMilestoneRewardRed();
        GameEntity.EventCtrl.TriggerEvent("Arena_Milestone_RewardGet");
    }

    /// <summary>
    /// 计算征服者奖励红点
    /// </summary>
    public void CalculateArenaMilestoneRewardRed()
    {
        if (SeasonArenaMilestoneList == null)
        {
            return;
        }

        // Stops at the first milestone that can be picked, since a single one is enough to light
        // the red dot.
        ArenaMilestoneRewardRed = false;
        for (int i = 0; i < SeasonArenaMilestoneList.Count; i++)
        {
            if (ArenaMilestoneRewardCanPick(SeasonArenaMilestoneList[i]))
            {
                ArenaMilestoneRewardRed = true;
                return;
            }
        }
    }

    public bool ArenaMilestoneRewardHasPickById(int id)
    {
        // The id is a milestone Level, as stored by PickArenaMilestoneReward.
        return GameEntity.DataCtrl.Arena.HasPickMilestoneIdLists.Contains(id);
    }

    public int ArenaMilestoneCanPickMinIndex()
    {
        // Scans the reversed display list and returns the position of the first entry already
        // picked, or 0 when none has been picked. For example, with the shown levels [3, 2, 1] and
        // only level 1 picked, it returns 2.
        var list = GetSortSeasonMilestoneConfigList();

        int index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            bool hasPick = GameEntity.DataCtrl.Arena.IsMilestoneRewardHasPick(list[i].Level);
            if (hasPick)
            {
                index = i;
                break;
            }
        }

        return index;
    }


    /// <summary>
    /// 获取征服者进度条
    /// </summary>
    public float GetArenaMilestoneProgress(Data_Arena_Milestone data)
    {
        if (SeasonArenaMilestoneList == null)
        {
            return 0f;
        }

        // The result is not clamped. For level 1, 50 points against a NeedExp of 100 give 0.5, and
        // past the threshold the value goes above 1.
        if (data.Level == 1)
        {
            return (float)GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ArenaPoints) / data.NeedExp;
        }

        // The list index is assumed to equal Level-1, so index data.Level-2 is the entry just
        // below data. Progress runs from that entry's NeedExp to this one's.
        var lastData = SeasonArenaMilestoneList[data.Level - 2];
        // Example: with a previous NeedExp of 300, this milestone's 600 and 450 points, the
        // progress is 150 / 300 = 0.5. Below the previous threshold the value is negative.
        return (float)(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ArenaPoints) - lastData.NeedExp) /
               (data.NeedExp - lastData.NeedExp);
    }

    public bool IsCurProgress(Data_Arena_Milestone data)
    {
        float curArenaPoints = (float)GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ArenaPoints);
        // Index data.Level is the entry above data, capped at the last index. For the last
        // milestone the cap makes nextData equal to data, so the strict comparisons both require
        // points above and below the same threshold and the result is false; points equal to
        // either threshold also give false.
        int nextLevel = Math.Min(data.Level, SeasonArenaMilestoneList.Count - 1);
        Data_Arena_Milestone nextData = SeasonArenaMilestoneList[nextLevel];
        return curArenaPoints > data.NeedExp && curArenaPoints < nextData.NeedExp;
    }

    public bool ArenaMilestoneRewardCanPick(Data_Arena_Milestone config)
    {
        // A milestone can be picked only when its level has been reached and its reward has not
        // been claimed yet.
        return ArenaMilestoneLevel >= config.Level && !ArenaMilestoneRewardHasPickById(config.Level);
    }

    /// <summary>
    /// 获取征服者奖励排序后的列表
    /// </summary>
    public List<Data_Arena_Milestone> GetSortSeasonMilestoneConfigList()
    {
        // Filled only while empty; reversing the config order, which is ascending by level, shows
        // the highest level first.
        if (_seasonArenaMilestoneShowList.Count == 0)
        {
            _seasonArenaMilestoneShowList.AddRange(SeasonArenaMilestoneList);
            //默认逆序显示
            _seasonArenaMilestoneShowList.Reverse();
        }

        return _seasonArenaMilestoneShowList;
    }

    private int SortArenaMilestoneConfig(Data_Arena_Milestone l, Data_Arena_Milestone r)
    {
        //优先级 1、可领取 2、未领取 3、已领取
        //level越低优先级越高
        bool lCanPick = ArenaMilestoneRewardCanPick(l);
        bool rCanPick = ArenaMilestoneRewardCanPick(r);
        // Comparator that returns a negative value when l comes first. Pickable milestones come
        // before others, then unclaimed before claimed, and ties fall back to ascending Level.
        if (lCanPick && !rCanPick)
        {
            return -1;
        }

        if (!lCanPick && rCanPick)
        {
            return 1;
        }

        bool lHasPick = ArenaMilestoneRewardHasPickById(l.Level);
        bool rHasPick = ArenaMilestoneRewardHasPickById(r.Level);
        if (lHasPick && !rHasPick)
        {
            return 1;
        }

        if (!lHasPick && rHasPick)
        {
            return -1;
        }

        return l.Level - r.Level;
    }

    public bool SelfIsWinInBattleRecord(BattleRecordInfo info)
    {
        // Decides the side by comparing the player's uid with the winner's Code.
        return GameEntity.Account.AccountInfo.Uid == info.Winner.Code;
    }

    /// <summary>
    /// 击败镜像
    /// </summary>
    public void HandleArenaBattleResult(bool victory)
    {
        if (victory)
        {
            // The counters are updated before the task checks, so the checks see the counts that
            // include this win.
            GameEntity.DataCtrl.Arena.AddVictoryCount();
            GameEntity.DataCtrl.Arena.AddVictoryStreakCount();
            GameEntity.DataCtrl.Arena.ResetLosingStreakCount();
            GameEntity.ArenaTask.CheckTask(TaskEnum.Arena_FirstVictory);
            GameEntity.ArenaTask.CheckTask(TaskEnum.Arena_VictoryCount);
            GameEntity.ArenaTask.CheckTask(TaskEnum.Arena_WinStreak);
        }
        else
        {
            GameEntity.DataCtrl.Arena.ClearVictoryStreakCount();
            GameEntity.DataCtrl.Arena.AddArenaPackLosingStreakCount();
        }
    }


    public async ETTask EnterArena()
    {
        // The loading window opens first. Every early return goes through ShowArenaDataErrorTip,
        // whose button closes it; on success it is closed near the end.
        var loadingWindow = await GameEntity.UICtrl.OpenWindowAsync<GameLoadingWindow>();
        _initArenaRank = false;
        bool isSeasonChange = false;

        //停服时活动也停了
        if (_arenaActivityData == null)
        {
            ShowArenaDataErrorTip();
            return;
        }

        //赛季ID变化刷新数据
        if (_arenaActivityData.SeasonId != GameEntity.DataCtrl.Arena.CurServerSeason)
        {
            // A new season is stored locally, and the flag later triggers the season window and a
            // second opponent refresh.
            isSeasonChange = true;
            GameEntity.DataCtrl.Arena.SetSeasonId(_arenaActivityData.SeasonId);
        }

        //存在活动数据缓存 先进行RankInfo的请求
        await GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.Arena);
        if (_arenaRankData == null)
        {
            ShowArenaDataErrorTip();
            return;
        }

        //是否是第一次进入 OwnRankData.Score == 0
        if (OwnRankData.Score <= 0)
        {
            // A score of 0 or less means the player has no arena entry yet; RequestInitRank
            // creates one, and the rank is then fetched again to read it.
            if (await GameEntity.Rank.RequestInitRank(RankIdEnum.Arena))
            {
                loadingWindow.SetProgressValue(0.3f);
                await GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.Arena);
            }
            else
            {
                ShowArenaDataErrorTip();
                return;
            }
        }

        loadingWindow.SetProgressValue(0.5f);

        //进行以上操作后 仍然为0则报错
        if (OwnRankData.Score <= 0)
        {
            ShowArenaDataErrorTip();
            return;
        }

        // Set only after a positive score is confirmed, which enables UTCZeroTimeRefreshRank.
        _initArenaRank = true;
        //刷新个人Rank那一行UI数据
        FillOwnRankData();
        // Runs after FillOwnRankData, because the sort matches the player's row by the Code and
        // score that the fill has just written.
        ReSortRankList();
        // 请求前三名
        await GetTop3RankUserInfo();
        loadingWindow.SetProgressValue(0.9f);
        // The opponent list persists between entries and is fetched only when it is empty; a
        // failure is only logged and the main window still opens.
        if (_arenaFighterList == null || _arenaFighterList.Count == 0)
        {
            bool isSucc = await ArenaRefreshFighterList();
            if (!isSucc)
            {
                Debug.LogError("竞技场对手数据请求失败");
            }
        }

        //打开竞技场界面
        await GameEntity.UICtrl.OpenWindowAsync<UIArenaMainWindow>();
        //赛季变化弹窗
        if (isSeasonChange)
        {
            await GameEntity.UICtrl.OpenWindowAsync<UIArenaSeasonFirstEnterWindow>();
            //刷新敌人
            await ArenaRefreshFighterList();
        }

        //刷新等级
        GameEntity.DataCtrl.Arena.LastArenaLevel = ArenaLevel;
        // Filling the progress bar is followed by closing the window, and the top bar opens after
        // the arena window.
        loadingWindow.SetProgressValue(1f);
        GameEntity.UICtrl.CloseWindow(loadingWindow);
        GameEntity.UICtrl.OpenWindow<UITopWindow>();

        void ShowArenaDataErrorTip()
        {
            // Local function that captures loadingWindow, so the tip's button closes the same
            // loading window that EnterArena opened.
            string ts = GameEntity.LanguageCtrl.GetById("UISetting_29");
            string desc = GameEntity.LanguageCtrl.GetById("Tips_55");
            string btnLabel = GameEntity.LanguageCtrl.GetById("Account_21");
            GameEntity.TipCtrl.CommonTipBox(ts, desc, btnLabel, () => { GameEntity.UICtrl.CloseWindow(loadingWindow); },
                0.5f);
        }
    }

    public void ExitArena()
    {
        GameEntity.UICtrl.CloseWindow<UIArenaMainWindow>();
    }

    public void OnActivityEnd()
    {
        // Removing the callback and adding it back later keeps exactly one OnActivityEnd
        // registration.
        GameEntity.UICtrl.CloseWindow<UIArenaMainWindow>();
        GameEntity.Activity.RemoveActivityEndCallback(ActivityIdEnum.Arena);
        //处理征服者
        if (ArenaServerSeasonId % ArenaCfgHelper.Const.SeasonMilesoneRefresh == 0)
        {
            //清除征服者点数
            GameEntity.BackpackCtrl.SetProp(PropsIdEnum.ArenaPoints, 0);
            GameEntity.DataCtrl.Arena.ClearHasPickMilestoneRewardIdList();
        }

        // 处理竞技场旗帜
        var propList = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.ArenaFlag);
        // Every arena flag prop is set to 0 at the end of each season, not only in reset seasons.
        foreach (int id in propList)
        {
            GameEntity.BackpackCtrl.SetProp(id, 0);
        }

        RequestActivityInfoAndListen().Coroutine();
        return;

        async ETTask RequestActivityInfoAndListen()
        {
            await GameEntity.Activity.GetAllActivityInfo();
            GameEntity.Activity.AddActivityEndCallback(ActivityIdEnum.Arena, OnActivityEnd);
        }
    }

    /// <summary>
    /// 临时保存UserInfo，用于显示机器人信息
    /// </summary>
    private UserInfo _tempRobotUserInfo;

    /// <summary>
    /// 竞技场机器人信息
    /// </summary>
    public UserInfo CreateTempUserInfoByRobot(int robotId, string robotName,
        ArenaPlayerFightWinOpenSource uiSource)
    {
        // A single UserInfo is shared and overwritten on each call, so a reference returned
        // earlier changes too. When the robot is not found, only the nickname is updated and the
        // other fields keep the previous robot's values.
        if (_tempRobotUserInfo == null)
        {
            _tempRobotUserInfo = new UserInfo();
            _tempRobotUserInfo.BaseInfo = new();
            _tempRobotUserInfo.Detail = new UserDetailInfo();
        }

        bool isFindRobot = false;
        RankRobotInfo robotInfo = default;
        // The source decides which robot config table is searched; an unknown source only logs,
        // and robotInfo keeps its default value.
        switch (uiSource)
        {
            case ArenaPlayerFightWinOpenSource.Arena:
                isFindRobot = ArenaRobotCfgHelper.TryGetRobotInfo(robotId, out robotInfo);
                break;
            case ArenaPlayerFightWinOpenSource.SprintAct:
                isFindRobot = SprintActRobotCfgHelper.TryGetRobotInfo(robotId, out robotInfo);
                break;
            case ArenaPlayerFightWinOpenSource.WorldBoss:
                isFindRobot = WorldBossRobotCfgHelper.TryGetRobotInfo(robotId, out robotInfo);
                break;
            default:
                Debug.LogError($"未知的机器人来源uiSource:{uiSource}");
                break;
        }


        _tempRobotUserInfo.BaseInfo.NickName = robotName;
        if (isFindRobot)
        {
            _tempRobotUserInfo.BaseInfo.RoleId = robotInfo.RoleId;
            // Clear followed by AddRange replaces each repeated field's contents instead of
            // appending to them.
            _tempRobotUserInfo.Detail.EquipData.Clear();
            _tempRobotUserInfo.Detail.EquipData.AddRange(robotInfo.BaseEquips);
            _tempRobotUserInfo.Detail.TacticalEquipData.Clear();
            _tempRobotUserInfo.Detail.TacticalEquipData.AddRange(robotInfo.DressedTacticalEquipData);
            _tempRobotUserInfo.Detail.HasTacticalEquipDataList.Clear();
            _tempRobotUserInfo.Detail.HasTacticalEquipDataList.AddRange(robotInfo.OwnTacticalEquipData);
            _tempRobotUserInfo.Detail.PetData = robotInfo.Pet;
            _tempRobotUserInfo.Detail.FlagData = robotInfo.FlagData;
        }

        return _tempRobotUserInfo;
    }

    /// <summary>
    /// 竞技场机器人信息
    /// </summary>
    public UserInfo CreateTempUserInfoBySprintActRobot(int robotId, string robotName)
    {
        // Shares the same cached UserInfo as CreateTempUserInfoByRobot, so calls to either method
        // overwrite each other's result; the lookup always uses the sprint-activity robot table.
        if (_tempRobotUserInfo == null)
        {
            _tempRobotUserInfo = new UserInfo();
            _tempRobotUserInfo.BaseInfo = new();
            _tempRobotUserInfo.Detail = new UserDetailInfo();
        }

        bool isFindRobot = SprintActRobotCfgHelper.TryGetRobotInfo(robotId, out RankRobotInfo robotInfo);


        _tempRobotUserInfo.BaseInfo.RoleId = robotInfo.RoleId;
        _tempRobotUserInfo.BaseInfo.NickName = robotName;
        if (isFindRobot)
        {
            _tempRobotUserInfo.Detail.EquipData.Clear();
            _tempRobotUserInfo.Detail.EquipData.AddRange(robotInfo.BaseEquips);
            _tempRobotUserInfo.Detail.TacticalEquipData.Clear();
            _tempRobotUserInfo.Detail.TacticalEquipData.AddRange(robotInfo.DressedTacticalEquipData);
            _tempRobotUserInfo.Detail.HasTacticalEquipDataList.Clear();
            _tempRobotUserInfo.Detail.HasTacticalEquipDataList.AddRange(robotInfo.OwnTacticalEquipData);
            _tempRobotUserInfo.Detail.PetData = robotInfo.Pet;
            _tempRobotUserInfo.Detail.FlagData = robotInfo.FlagData;
        }

        return _tempRobotUserInfo;
    }

    /// <summary>
    /// 计算玩家信息战斗力
    /// </summary>
    public void CalculateArenaEnemyBattleInfo()
    {
        // Robots take precomputed battle info from the arena robot config by id. Players get the
        // sum of eight parts: base stats by battle level, equipment, tactical gear, pet, flag,
        // owned roles, active relations and arena flag.
        if (EnemyRankData.RobotId > 0)
        {
            bool isSucc = ArenaRobotCfgHelper.TryGetRobotBattleInfo(EnemyRankData.RobotId, out _enemyBattleInfo);
            if (!isSucc)
            {
                Debug.LogError($"没有配置Id为{EnemyRankData.RobotId}的机器人配置");
            }
        }
        else
        {
            BattleInfo playerInfo = PlayerCfgHelper.GetPlayerBaseBattleInfoByLv(EnemyUserInfo.BaseInfo.BattleLv);
            BattleInfo equipInfo = BaseEquipCfgHelper.CalculateEquipBattleInfo(EnemyUserInfo.Detail.EquipData);
            BattleInfo tacticalEquipInfo = TacticalCfgHelper.CalculateTacticalEquipBatlleInfo(
                EnemyUserInfo.Detail.TacticalEquipData, EnemyUserInfo.Detail.HasTacticalEquipDataList);
            var pet = EnemyUserInfo.Detail.PetData;
            var petInfo = PetCfgHelper.GetPetBattleInfo(pet.Id, pet.Level, pet.Quality);
            var playerFlag = EnemyUserInfo.Detail.FlagData;
            var flagInfo = FlagCfgHelper.GetFlagBattleInfo(playerFlag.UsingFlagId, playerFlag.Level, playerFlag.Rank);
            var roleInfo = PlayerCfgHelper.GetAllOwnedRolesSumBattleInfo(EnemyUserInfo.Detail.OwnedRoles);
            var relationInfo = PlayerCfgHelper.GetAllActiveRelationsBattleInfo(EnemyUserInfo.Detail.ActiveRelations);
            var arenaFlagInfo = BattleCfgHelper.GetArenaFlagBattleInfo(EnemyUserInfo.BaseInfo.ArenaFlagPropId);

            _enemyBattleInfo = playerInfo + equipInfo + tacticalEquipInfo + petInfo + flagInfo +
                               roleInfo + relationInfo + arenaFlagInfo;
        }
    }


    public void UTCZeroTimeRefreshRank()
    {
        // Runs only once EnterArena has succeeded; it refetches the rank in the background and
        // clears the daily claimed flag so DailyRewardCanPick can return true again.
        if (_initArenaRank)
        {
            GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.Arena).Coroutine();
            GameEntity.DataCtrl.Arena.SetDailyRewardHasPick(false);
        }
    }

    public void OnJumpBuyTicket()
    {
        var arenaData = GameEntity.DataCtrl.Arena;
        // When neither the ad nor the purchase route for a ticket is available, it jumps to the
        // currency shop and shows a tip if that jump fails; otherwise it opens the ticket window.
        if (!arenaData.IsCanGetTicketByAd() && !arenaData.IsCanGetTicketByBuy())
        {
            bool jumpBuy = GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_2);
            if (!jumpBuy)
            {
                GameEntity.TipCtrl.Tip("Tips_4", 600, 700);
            }
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIBugArenaTicketWindow>();
        }
    }
}
