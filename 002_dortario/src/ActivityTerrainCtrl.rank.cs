/*
 * Keeps the activity terrain leaderboard: a repeating timer refreshes the board and submits the
 * milestone score while the saved season matches the server season. Each refresh fetches the board
 * for the current terrain, rewrites the player's own entry from local data, and reassigns ranks
 * from score-threshold configs. It then loads display details for the top three.
 * GetShowRankDateList splits the sorted board into one group per threshold config plus a final
 * group for the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;

public partial class ActivityTerrainCtrl
{
    #region RankData

    public RankInfoData RankInfoData => GameEntity.Rank.GetRankInfoByRankIdEnum(RankIdEnum.ActivityTerrain);

    /// <summary>
    /// Ensures SelfRankCache captures the player's rank only on the first successful refresh.
    /// </summary>
    private bool m_isFirstRequestRank;

    /// <summary>
    /// 触发时拿到的排名缓存，首次进入界面的玩家排名
    /// </summary>
    public int SelfRankCache = -1;

    /// <summary>
    /// 提交排行榜积分计时器Key
    /// </summary>
    private const string TK_CommitScore = "ActivityTerrainCommitRankScoreTimer";

    /// <summary>
    /// Each tuple holds the rank entry plus the equipment, pet ID and skin flag used to display one
    /// top-three player.
    /// </summary>
    public List<(ActivityRankData RankData, MapField<int, EquipSlotData> Equips, int PetId, bool IsShowSkin)> Top3RankDataList { get; private set; }
        = new List<(ActivityRankData RankData, MapField<int, EquipSlotData> Equips, int PetId, bool IsShowSkin)>(3);

    #endregion

    /// <summary>
    /// 请求服务器数据
    /// </summary>
    private void initActivityTerrainRank()
    {
        // The existence check keeps repeated initialization from adding a second commit timer.
        if(GameEntity.TimerCtrl.ExistTimer(TK_CommitScore))
            return;
        
        GameEntity.TimerCtrl.AddTimer(TK_CommitScore, 60f, -1, () =>
        {
            // While the saved season lags the server season (a switch is pending or rewards are
            // unclaimed), no refresh or submission happens.
            if (GameEntity.ActivityTerrain.ServerSeasonId != GameEntity.DataCtrl.ActivityTerrain.CurSeasonId)
                return;
            
            requestActivityTerrainRank().Coroutine();
            double score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;
            // A score of 0 or less is not submitted, but the board is still refreshed.
            if (score > 0)
            {
                int curSeasonId = GameEntity.DataCtrl.ActivityTerrain.CurSeasonId;
                int curTerrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
                GameEntity.WebRequest.RequestCommitRankInfo(RankIdEnum.ActivityTerrain, score, curSeasonId, curTerrainId).Coroutine();
            }
        }, destroyOnSceneChange: false);
    }

    /// <summary>
    /// 打开排行窗口
    /// </summary>
    public async ETTask OpenRankWindow()
    {
        // 拉起进度UI
        var loadingWindow = await GameEntity.UICtrl.OpenWindowAsync<GameLoadingWindow>();
        // The window opens only after the board data has been fetched, so it renders the
        // recomputed ranks.
        loadingWindow.SetProgressValue(0.7f, 0.1f);
        await requestActivityTerrainRank();
        await GameEntity.UICtrl.OpenWindowAsync<UIActTerrRankWindow>();
        loadingWindow.SetProgressValue(1f, 0.1f);
        // 关闭进度UI
        GameEntity.UICtrl.CloseWindow(loadingWindow);
    }

    /// <summary>
    /// 获取Top3玩家数据
    /// </summary>
    /// <returns></returns>
    public async ETTask GetTop3RankUserInfo()
    {
        // Cleared first, so a missing or empty board leaves no stale top-three entries.
        Top3RankDataList.Clear();
        
        if (RankInfoData == null || RankInfoData.RankList.Count == 0)
            return;
        
        int endIndex = Math.Min(RankInfoData.RankList.Count, 3);
        for (int i = 0; i < endIndex; i++)
        {
            var rankData = RankInfoData.RankList[i];
            // Only entries whose recomputed Index is 1 to 3 are kept, so after threshold ranking
            // this can hold fewer than three.
            if (rankData == null || rankData.Index < 1 || rankData.Index > 3)
                continue;

            // ✅ 机器人
            if (rankData.RobotId > 0)
            {
                ArenaRobotCfgHelper.TryGetRobotInfo(rankData.RobotId, out var robotInfo);
                Top3RankDataList.Add((rankData, robotInfo.BaseEquips, robotInfo.Pet.Id, robotInfo.IsShowSkin));
                continue;
            }

            // ✅ 玩家
            var (isOk, res, _) = await GameEntity.WebRequest.RequestGetArenaPlayerInfo(rankData.Code);
            // Player details are requested one at a time; a failed request skips that player
            // instead of aborting the rest.
            if (isOk && res.Info != null)
            {
                Top3RankDataList.Add((rankData, res.Info.Detail.EquipData, res.Info.Detail.PetData.Id, res.Info.Detail.IsShowSkin));
            }
        }
    }
    
    private async ETTask requestActivityTerrainRank()
    {
        int terrainID = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        await GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.ActivityTerrain, terrainID);
        // Own data must be filled before sorting, because sortRankList may append a clone of it.
        // The top three are loaded after sorting because they filter on the recomputed Index.
        setOwnRankData();
        sortRankList();
        await GetTop3RankUserInfo();
        
        if (!m_isFirstRequestRank && RankInfoData != null)
        {
            SelfRankCache = RankInfoData.OwnData.Index;
            m_isFirstRequestRank = true;
        }
    }


    private void setOwnRankData()
    {
        if (RankInfoData == null)
            return;
        
        RankInfoData.OwnData.Name = GameEntity.DataCtrl.PlayerData.GetName();
        RankInfoData.OwnData.Level = GameEntity.DataCtrl.Blueprint.GetLv();
        RankInfoData.OwnData.Code = GameEntity.Account.AccountInfo.Uid;
        RankInfoData.OwnData.RoleId = GameEntity.DataCtrl.PlayerData.GetCurrentRoleId();
        RankInfoData.OwnData.Score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;
    }


    /// <summary>
    /// 排序
    /// </summary>
    private void sortRankList()
    {
        if (RankInfoData == null)
            return;
        
        // If the server list already contains the player, its score is replaced with the local
        // score; otherwise a copy of OwnData is appended so the player is ranked as well.
        var ownData = RankInfoData.RankList.FirstOrDefault((r) => GameEntity.Account.UserIsSelf(r.Code));
        if (ownData != null)
        {
            ownData.Score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;
        }
        else
        {
            RankInfoData.RankList.Add(RankInfoData.OwnData.Clone());
        }
        
        var tempList = RankInfoData.RankList.OrderByDescending(x => x.Score).ToList();
        var rankDoorsillCfgs = ActivityTerrainCfgHelper.GetRankDoorsillCfgList(-1);
        // Players below every threshold are ranked from just past the last config's upper bound.
        int lastRangeEnd = rankDoorsillCfgs[rankDoorsillCfgs.Count - 1].DoorsillRankRange[1] + 1;

        bool setRank = false;
        int preScoreRank = 0;
        for (int i = 0; i < tempList.Count; i++)
        {
            var player = tempList[i];
            setRank = false;

            for (int j = 0; j < rankDoorsillCfgs.Count; j++)
            {
                var cfg = rankDoorsillCfgs[j];
                if (player.Score >= cfg.NeedScore)
                {
                    // The first config in list order whose NeedScore the score meets sets a floor;
                    // ranks also stay strictly increasing. With configs (1000, 1-3) and (500,
                    // 4-10), scores 1200, 1100, 600 and 200 get ranks 1, 2, 4 and 11.
                    player.Index = Math.Max(cfg.DoorsillRankRange[0], preScoreRank + 1);
                    preScoreRank = player.Index;
                    setRank = true;
                    break;
                }
            }

            if (!setRank)
            {
                // 超出所有设置区间时，直接按区间号连续排名
                player.Index = Math.Max(lastRangeEnd, preScoreRank + 1);
                preScoreRank = player.Index;
            }
        }
        
        // These branches keep the list length equal to the server list. When the player's copy was
        // appended it is removed again; if it is not last, the last entry is dropped after the
        // player's rank is read.
        if(ownData != null)
        {
            RankInfoData.OwnData.Index = ownData.Index;
        }
        else if (GameEntity.Account.UserIsSelf(tempList.Last().Code))
        {
            //用作分割线
            tempList.RemoveAt(tempList.Count - 1);
        }
        else
        {
            //兜底一手 万一自己排名数据是在倒数第二个
            var playerOwn = tempList.FirstOrDefault(r => GameEntity.Account.UserIsSelf(r.Code));
            if (playerOwn != null)
            {
                RankInfoData.OwnData.Index = playerOwn.Index;
            }
            tempList.RemoveAt(tempList.Count - 1);
        }
        
        RankInfoData.RankList.Clear();
        RankInfoData.RankList.AddRange(tempList);
        
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0(GameEventDefines.ActivityTerrain_SelfRankChange));
    }


    /// <summary>
    /// 获取排行榜列表显示数据
    /// 列表0：表示第一个区间的排行榜玩家信息
    /// 列表1：表示第二个区间的排行榜玩家信息
    ///  以此类推
    /// </summary>
    /// <returns>排行榜玩家列表</returns>
    public List<List<ActivityRankData>> GetShowRankDateList()
    {
        List<List<ActivityRankData>> showRankDateList = new List<List<ActivityRankData>>();
        var rankCfgs = ActivityTerrainCfgHelper.GetRankDoorsillCfgList(-1);
        int alreadyCount = 0;

        for (int i = 0; i < rankCfgs.Count; i++)
        {
            List<ActivityRankData> curRankDateList = new List<ActivityRankData>();

            //筛选出当前区间数据
            var cfg = rankCfgs[i];
            // Uses a strict score comparison and skips players already placed in earlier groups.
            // It relies on RankList being sorted by descending score. With configs (1000, 1-3) and
            // (500, 4-10) and scores 1200, 1100 and 600, the groups are [1200, 1100] and [600].
            curRankDateList = RankInfoData.RankList
                .Where(player => player.Score > cfg.NeedScore)
                .Skip(alreadyCount)
                .Take(cfg.DoorsillRankRange[1] - cfg.DoorsillRankRange[0] + 1)
                .ToList();

            alreadyCount += curRankDateList.Count;

            showRankDateList.Add(curRankDateList);
        }

        // The extra last group holds everyone not placed by a config, so the result always has one
        // more list than there are configs.
        showRankDateList.Add(RankInfoData.RankList.Skip(alreadyCount).ToList());
        return showRankDateList;
    }
}
