/*
 * Shows the activity terrain leaderboard: the player's own row, a top-three podium, and a recycled
 * scroll list that mixes ranked entries with threshold rows from config. OnBeforeShow builds the
 * flat row list, fills the fixed views and opens the list, then starts checkSelfRankChanged. When
 * the stored rank is worse than the new one, that method scrolls from the old position to the new
 * one and plays a strike on each threshold row it passes. updateRankItemList binds recycled rows
 * and hides the row at m_targetIndex so that the animation can reveal it later. UIDoorsillRankItem
 * is the floating copy of the player's row used during that animation.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UIActTerrRank)]
public class UIActTerrRankWindow : UIWindow
{
    [UIViewBinding]
    private uiUIActTerrRankWindow ui;

    /// <summary>
    /// Recycling list that calls updateRankItemList with a row object and the index to bind to it.
    /// </summary>
    private CircularScrollView.UICircularScrollView m_cirRankList;

    /// <summary>
    /// One wrapper per recycled row object, created the first time the list hands over that object
    /// and destroyed in OnDestroy.
    /// </summary>
    private Dictionary<GameObject, UIActTerrRankItem> m_rankItemDic = new Dictionary<GameObject, UIActTerrRankItem>();

    /// <summary>
    /// Latest index asked for a row whose wrapper is still awaiting its Awake.
    /// </summary>
    private Dictionary<GameObject, int> m_pendingIndex = new Dictionary<GameObject, int>();

    /// <summary>
    /// One wrapper per child of the podium background, in child order, so slot i shows rank i + 1.
    /// </summary>
    private List<UIActTerrRankTop3Item> m_top3ItemList = new List<UIActTerrRankTop3Item>();

    private UIDoorsillRankItem uiUIDoorsillRankItem = new UIDoorsillRankItem();

    /// <summary>
    /// Flat rows in display order: type 1 holds an ActivityRankData, and type 2 holds a doorsill
    /// config entry placed between rank groups.
    /// </summary>
    private List<RankItemData> m_rankItemDataList = new List<RankItemData>();

    private CommonPlayerItem commonPlayerItem = new CommonPlayerItem();

    /// <summary>
    /// The 1-based list index of the player's new row during the rank-up animation; -1 when none is
    /// set, since only values above 0 are matched in updateRankItemList.
    /// </summary>
    private int m_targetIndex = -1;

    /// <summary>
    /// First child of the hidden target row, kept at zero scale until the last animation step grows
    /// it back.
    /// </summary>
    private GameObject m_targetGameObj;

    /// <summary>
    /// Wires both reward buttons and the own-player item, then awakes one podium wrapper per podium
    /// child without awaiting them; the doorsill row starts hidden.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.btnRankReward.AddListener(onClickRewardBox);
        ui.btnRewardBox.AddListener(onClickRewardBox);
        await commonPlayerItem.Awake(ui.CommonPlayerItem.gameObject, this);
        commonPlayerItem.SetOnClickAction(onClickPlayerBg);

        m_cirRankList = ui.cirRankItemList.GetComponent<CircularScrollView.UICircularScrollView>();
        m_cirRankList.Init(updateRankItemList);

        for (int i = 0; i < ui.imgTop3ListBg.transform.childCount; i++)
        {
            UIActTerrRankTop3Item item = new UIActTerrRankTop3Item();
            item.Awake(ui.imgTop3ListBg.transform.GetChild(i).gameObject).Coroutine();
            m_top3ItemList.Add(item);
        }

        uiUIDoorsillRankItem.Awake(ui.uiUIDoorsillRankItem).Coroutine();
        uiUIDoorsillRankItem.SetActivatedState(false);
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        if (GameEntity.ActivityTerrain.IsInMilestoneUpgradePhaseAnim)
        {
            this.ToCloseWindow();
        }
        
        initRankItemDataList();
        updataSelfRankView();
        updateTop3View();
        m_cirRankList.ShowList(m_rankItemDataList.Count,true);
        // Started without awaiting, so OnBeforeShow returns while the rank-up animation is still
        // running.
        checkSelfRankChanged().Coroutine();
    }

    protected override async ETTask OnAfterHide()
    {
        // initRankItemDataList only appends, so without this clear a second show would list every
        // row twice.
        m_rankItemDataList.Clear();
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_top3ItemList)
        {
            item?.Destroy();
        }

        m_top3ItemList.Clear();

        foreach (var VARIABLE in m_rankItemDic)
        {
            VARIABLE.Value.Destroy();
        }

        m_rankItemDic.Clear();

        uiUIDoorsillRankItem.Destroy();
        commonPlayerItem.Destroy();
    }

    /// <summary>
    /// Flattens the grouped rank data: each group's entries become type 1 rows, and the doorsill
    /// config at the same group index follows every group except the last. Example: groups of sizes
    /// 3 and 2 give R R R D R R, six rows. The config list needs at least one entry fewer than the
    /// number of groups.
    /// </summary>
    private void initRankItemDataList()
    {
        List<List<ActivityRankData>> activityRankData = GameEntity.ActivityTerrain.GetShowRankDateList();
        IReadOnlyList<Data_ActivityRankDoorsill> list = ActivityTerrainCfgHelper.GetRankDoorsillCfgList();
        RankItemData item;
        for (int i = 0; i < activityRankData.Count; i++)
        {
            List<ActivityRankData> itemList = activityRankData[i];
            for (int j = 0; j < itemList.Count; j++)
            {
                item = new RankItemData(1, itemList[j]);
                m_rankItemDataList.Add(item);
            }
            
            if(i != activityRankData.Count - 1)
            {
                item = new RankItemData(2, list[i]);
                m_rankItemDataList.Add(item);
            }
        }
 
    }

    /// <summary>
    /// Binds a recycled row object to the data row at index; the work runs as an unawaited
    /// coroutine because the wrapper's Awake is asynchronous.
    /// </summary>
    private void updateRankItemList(GameObject obj, int index)
    {
        async ETTask impl()
        {
            // The row is stored before Awake is awaited; if the same row comes back during that
            // await, only its latest index is kept, and the first call binds it once Awake is done.
            if (!m_rankItemDic.TryGetValue(obj, out UIActTerrRankItem item))
            {
                item = new UIActTerrRankItem();
                m_rankItemDic.Add(obj, item);
                m_pendingIndex[obj] = index;
                await item.Awake(obj);
                index = m_pendingIndex[obj];
                m_pendingIndex.Remove(obj);
            }
            else if (m_pendingIndex.ContainsKey(obj))
            {
                m_pendingIndex[obj] = index;
                return;
            }

            // Indices from the list are 1-based here, so index 1 shows m_rankItemDataList[0]. A
            // row of any other type leaves the wrapper's previous content in place.
            RankItemData itemData = m_rankItemDataList[index - 1];
            if (itemData.RankType == 1)
            {
                item.InitViewByRankData((ActivityRankData)itemData.Data);
            }
            else if (itemData.RankType == 2)
            {
                item.InitViewByDoorsillCfg((Data_ActivityRankDoorsill)itemData.Data);
            }


            // The player's new row is bound with its first child at zero scale and remembered, so
            // that the closing step of checkSelfRankChanged can restore it.
            if (m_targetIndex > 0 && m_targetIndex == index)
            {
                var go = obj.transform.GetChild(0).gameObject;
                go.transform.localScale = Vector3.zero;
                m_targetGameObj = go;
            }
            
            
        }

        impl().Coroutine();
    }

    /// <summary>
    /// Fills the player's fixed row from the current ranking snapshot. Ranks 1 to 3 show a medal
    /// sprite whose path contains the rank, with blank text; ranks above 3 show the number; 0 or
    /// less shows the localized unranked text.
    /// </summary>
    private void updataSelfRankView()
    {
        string path = ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        ui.imgScoreIcon.SetSpritePath(path);

        var selfData = GameEntity.ActivityTerrain.RankInfoData.OwnData;

        ui.imgRankIcon.SetActive(selfData.Index > 0 && selfData.Index <=3);
        if (selfData.Index > 3)
        {
            ui.txtRank.SetText($"{selfData.Index}");
        }
        else if (selfData.Index <= 0)
        {
            ui.txtRank.SetTextID("Common_rank_0");
        }
        else
        {
            ui.txtRank.text = "";
            string spritePath = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{selfData.Index}.png"; 
            ui.imgRankIcon.SetSpritePath(spritePath);
        }
        
        ui.txtPlayerName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
        
        string scoreStr = UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.DataCtrl.ActivityTerrain.MilestoneScore);
        ui.txtScore.SetText(scoreStr);
        commonPlayerItem.UpdateSelfInfo();
    }

    /// <summary>
    /// Blanks every podium slot first so that slots without data show empty, then places each entry
    /// by its 1-based rank. Example: an entry with Index 2 goes to slot 1; entries outside the slot
    /// count are skipped.
    /// </summary>
    private void updateTop3View()
    {
        m_top3ItemList.ForEach((item) => item.InitViewByNone());
        var list = GameEntity.ActivityTerrain.Top3RankDataList;
        for (int i = 0; i < list.Count; i++)
        {
            var itemData = list[i];
            var index = itemData.Item1.Index - 1;
            if (index >= 0 && index < m_top3ItemList.Count)
            {
                m_top3ItemList[index].InitView(itemData.Item1, (itemData.Item2, itemData.Item3,itemData.Item4));
            }
        }
    }

    /// <summary>
    /// Compares the rank stored from the last view with the current one. Without an improvement
    /// (the new rank is not smaller, or the player is unranked) the store is simply updated.
    /// Otherwise an input-blocking window opens, the list jumps to the old position, and the
    /// floating row steps past each threshold row before landing on the new position. After that
    /// the store is updated and the list is refreshed.
    /// </summary>
    private async ETTask checkSelfRankChanged()
    {
        int cache = GameEntity.ActivityTerrain.SelfRankCache;
        int rank = GameEntity.ActivityTerrain.RankInfoData.OwnData.Index;
        if(cache == rank) return;
        
        //排名没有提升 直接覆盖
        if (rank >= cache || rank <= 0)
        {
            GameEntity.ActivityTerrain.SelfRankCache = rank;
        }
        else
        {
            // Example with rows R1 R2 R3 D R4 R5 at indices 0 to 5: cache 5 gives targetIndex 5
            // and rank 2 gives nextIndex 1. The loop below then strikes only index 3, the D row,
            // and m_targetIndex becomes 2.
            int targetIndex = getIndexByRank(cache);
            int nextIndex = getIndexByRank(rank);
            GameEntity.UICtrl.OpenWindow<UICommonBlockWindow>();
            
            // Converted to the 1-based index that updateRankItemList receives, so that the new row
            // is hidden whenever it is bound during the animation.
            m_targetIndex = nextIndex + 1;
            m_cirRankList.MoveToIndex(targetIndex);
            uiUIDoorsillRankItem.SetActivatedState(true);
            uiUIDoorsillRankItem.InitView();
            // When the start row is among the first five, each threshold is struck in place with
            // shorter waits; otherwise the list first scrolls one row below each threshold.
            const int offset = 5;
            bool lessThan = targetIndex < offset;
            await new WaitForSeconds(lessThan ? 1.2f : 1f);

            uiUIDoorsillRankItem.transform.localScale = Vector3.one;
            uiUIDoorsillRankItem.transform.DOScale(Vector3.one * 1.3f, 0.2f);
            
            // Walks from the old row up to, but not including, the new row, acting only on
            // threshold rows and skipping indices outside the list.
            for (int i = targetIndex; i > nextIndex; i--)
            {
                if(i < 0)continue;
                if (i >= m_rankItemDataList.Count)continue;
                if (m_rankItemDataList[i].RankType != 2) continue;
                if (lessThan)
                {
                    //框内多条，不需要移动
                    doAction(i);
                }
                else
                {
                    // 移动到下方一格再播放
                    m_cirRankList.MoveToIndex(i+1,3,1f, ()=>doAction(i)); 
                }

                await new WaitForSeconds(lessThan ? 1 : 2);
            }

            //最后目标移出
            if (nextIndex < offset)
            {
                m_cirRankList.MoveToIndex(nextIndex);
                uiUIDoorsillRankItem.transform.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
                {
                    m_targetIndex = -1;
                    uiUIDoorsillRankItem.transform.localScale = Vector3.one;
                    uiUIDoorsillRankItem.SetActivatedState(false);
                    m_targetGameObj.transform.DOScale(Vector3.one,0.2f);
                });
            }
            else
            {
                m_cirRankList.MoveToIndex(nextIndex,3, 1f,()=>
                {
                    m_targetIndex = -1;
                    uiUIDoorsillRankItem.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
                    {
                        uiUIDoorsillRankItem.SetActivatedState(false);
                    });
                    m_targetGameObj.transform.localScale = Vector3.one;
                });
                
            }
            
            // Runs right after the final scroll starts; it does not wait for the scroll callbacks.
            GameEntity.UICtrl.CloseWindow<UICommonBlockWindow>();
            GameEntity.ActivityTerrain.SelfRankCache =  rank;
            
            
            m_cirRankList.UpdateList();
            // Plays the floating row's strike, plus the broken animation on the row object at i if
            // that object already has a wrapper.
            void doAction(int i)
            {
                uiUIDoorsillRankItem.DoStrikeAnim();
                var go = m_cirRankList.GetItemByIndex(i);

                if (m_rankItemDic.TryGetValue(go, out var rankItem))
                {
                    rankItem.PlayBrokenAnim();
                }
            }    
        }

        
    }

    /// <summary>
    /// Returns the first flat index whose entry Index, or whose doorsill upper bound, equals rank.
    /// If nothing matches, it retries with rank - 1 and reaches -1 once rank falls to 0. Example:
    /// with rows R1 R2 R4, rank 3 falls back to rank 2 and returns 1.
    /// </summary>
    private int getIndexByRank(int rank)
    {
        if (rank <= 0) return -1;
        
        for (int i = 0; i < m_rankItemDataList.Count; i++)
        {
            RankItemData item = m_rankItemDataList[i];
            if (item.RankType == 1)
            {
                if (((ActivityRankData)item.Data).Index == rank)
                    return i;
            }
            else if (item.RankType == 2)
            {
                if (((Data_ActivityRankDoorsill)item.Data).DoorsillRankRange[1] == rank)
                    return i;
            }
        }

        return getIndexByRank(rank - 1);
    }

    private void onClickRewardBox()
    {
        GameEntity.UICtrl.OpenWindow<UIActTerrRankRewardWindow>();
    }

    private void onClickPlayerBg()
    {
        var selfData = GameEntity.ActivityTerrain.RankInfoData.OwnData;
        GameEntity.Arena.OpenUIArenaPlayerFightWindow(selfData, false, ArenaPlayerFightWinOpenSource.AcitivityTerrain);
    }

    /// <summary>
    /// Refreshes the name on the player's row when the Player_Name_Change event fires.
    /// </summary>
    [EventBinding("Player_Name_Change")]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        ui.txtPlayerName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
    }
    
    private class RankItemData
    {
        public int RankType;//1 排行榜   2 door，与UIActTerrRankItem二设计有关
        public object Data;

        public RankItemData(int rankType, object data)
        {
            RankType = rankType;
            Data = data;
        }
    }
}

/// <summary>
/// Floating copy of the player's row used by the rank-up animation. It shows the previous rank from
/// SelfRankCache, so InitView must run before checkSelfRankChanged overwrites that cache.
/// </summary>
public class UIDoorsillRankItem : UIElement
{
    [UIViewBinding]
    private uiUIDoorsillRankItem ui;

    /// <summary>
    /// Snapshot taken in InitView; only its Level is read.
    /// </summary>
    private ActivityRankData m_ownData;

    private RectTransform m_rectTran;
    
    protected override async ETTask OnAwake()
    {
        m_rectTran = transform.GetComponent<RectTransform>();
    }

    protected override void OnDestroy()
    {
    }

    public void InitView()
    {
        m_ownData = GameEntity.ActivityTerrain.RankInfoData.OwnData;
        updataSelfRankView();
    }

    public void DoStrikeAnim()
    {
        // Moves the anchored Y to -500 over 0.2 s and back to its start over another 0.2 s.
        m_rectTran.DOAnchorPosY(-500, 0.2f, false).SetLoops(2, LoopType.Yoyo);
    }

    private void updataSelfRankView()
    {
        string path = ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        ui.imgScoreIcon.SetSpritePath(path);

        int cache = GameEntity.ActivityTerrain.SelfRankCache;
        ui.txtRank.SetText($"{cache}");

        ui.txtPlayerName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
        string scoreStr = UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.DataCtrl.ActivityTerrain.MilestoneScore);
        ui.txtScore.SetText(scoreStr);

        string avatarPath = PlayerCfgHelper.GetAvatarPath(GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId());
        // Falls back to the avatar for role id 1 when the current avatar has no path.
        if (string.IsNullOrEmpty(avatarPath))
        {
            avatarPath = PlayerCfgHelper.GetRoleAvatarPath(1);
        }
        ui.imgPlayerHead.SetSpritePath(avatarPath);
        ui.txtPlayerLv.SetText($"Lv.{m_ownData.Level}");
    }
}
