/*
 * Runs the terrain activity rank reward window: a recycling scroll list with one row per displayed
 * rank stage, a panel with the player's own rank, name and score, and a season countdown. OnAwake
 * wires the shared player widget, the list's per-row callback and the close button. OnBeforeShow
 * loads the stage array, fills everything and starts a repeating countdown timer, which
 * OnBeforeHide removes by the same key. Rows are wrapped lazily, one UIActTerrRankRewardItem per
 * row GameObject.
 */
using System;
using System.Collections.Generic;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[UIWindowConfigBinding(130)]
public class UIActTerrRankRewardWindow: UIWindow
{
    [UIViewBinding] private uiUIActTerrRankRewardWindow ui;
    /// <summary>
    /// Keyed by the row GameObject the list hands to the callback, so a row passed again reuses its
    /// wrapper instead of creating another.
    /// </summary>
    private Dictionary<GameObject , UIActTerrRankRewardItem> m_rankRewardItemDic = new Dictionary<GameObject, UIActTerrRankRewardItem>();

    private CircularScrollView.UICircularScrollView mainSV;
    
    private CommonPlayerItem commonPlayerItem = new CommonPlayerItem();
    
    private int[] rankStages;

    #region 生命周期
    protected override async ETTask OnAwake()
    {
        await commonPlayerItem.Awake(ui.CommonPlayerItem.gameObject, this);
        commonPlayerItem.SetOnClickAction(onClickPlayerBg);
        
        mainSV = ui.cirRewardList.GetComponent<CircularScrollView.UICircularScrollView>();
        mainSV.Init(updateRewardList);
        
        ui.btnClose.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        foreach (var itemKv in m_rankRewardItemDic)
        {
            itemKv.Value.Destroy();
        }

        m_rankRewardItemDic.Clear();
        commonPlayerItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Loaded before RefreshUI because the list size and every row read it.
        rankStages = ActivityTerrainCfgHelper.GetDispRankStages();
        
        RefreshUI();

        // Removal looks the timer up by this key, so this string and the one in OnBeforeHide must
        // stay equal.
        GameEntity.TimerCtrl.AddTimer("UIActTerrRankRewardWindowTimer", 1, -1, showCountDowm);
    }

    protected override ETTask OnBeforeHide()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey("UIActTerrRankRewardWindowTimer");

        return base.OnBeforeHide();
    }

    #endregion

    #region View
    
    private void RefreshUI()
    {
        mainSV.ShowList(rankStages.Length);
        updataSelfRankView();
        showCountDowm();
    }
    
   
    private void updateRewardList(GameObject obj,int index)
    {
        updateRewardItemView(obj,index).Coroutine();
    }
    
    async ETTask updateRewardItemView(GameObject obj, int index)
    {
        // The first time a row object appears it is wrapped and awakened; because of the await,
        // the row is filled only after Awake finishes.
        if (!m_rankRewardItemDic.TryGetValue(obj, out var uiActTerrRankRewardItem))
        {
            uiActTerrRankRewardItem = new UIActTerrRankRewardItem();
            await uiActTerrRankRewardItem.Awake(obj, null);
            m_rankRewardItemDic.Add(obj, uiActTerrRankRewardItem);
        }

        // The list index is read as 1-based: index 1 shows rankStages[0].
        uiActTerrRankRewardItem.InitView(rankStages[index - 1]);
    }

    private void updataSelfRankView()
    {
        string iconPath = ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        ui.imgScoreIcon.SetSpritePath(iconPath);

        var ownerData = GameEntity.ActivityTerrain.RankInfoData.OwnData;
        // Ranks 1 to 3 show a sprite and clear the text, higher ranks show the number, and 0 or
        // less shows the Common_rank_0 text; e.g. Index 2 loads Icon_Ranking2.png.
        ui.imgRankIcon.SetActive(ownerData.Index > 0 && ownerData.Index <= 3);
        if (ownerData.Index > 3)
        {
            ui.txtRank.SetText($"{ownerData.Index}");
        }
        else if (ownerData.Index <= 0)
        {
            ui.txtRank.SetTextID("Common_rank_0");
        }
        else
        {
            ui.txtRank.text = "";
            var rankSpritePath = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{ownerData.Index}.png";
            ui.imgRankIcon.SetSpritePath(rankSpritePath);
        }

        ui.txtPlayerName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
       
        var scoreStr = UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.DataCtrl.ActivityTerrain.MilestoneScore, false, false);
        ui.txtScore.SetText(scoreStr);
        
        commonPlayerItem.UpdateSelfInfo();
    }

    private void showCountDowm()
    {
        // Outside the Open state the text is left as it was.
        if (GameEntity.ActivityTerrain.State == ActivityTerrainState.Open)
        {
            var countDownStr = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonEndTime);
            ui.txtCountDown.SetTextID("ActRanking_5", countDownStr);
        }
    }
    #endregion

    #region 事件
    private void onClickPlayerBg()
    {
        var ownerData = GameEntity.ActivityTerrain.RankInfoData.OwnData;
        GameEntity.Arena.OpenUIArenaPlayerFightWindow(ownerData , false, ArenaPlayerFightWinOpenSource.AcitivityTerrain);
    }
    #endregion

    #region 事件绑定

    [EventBinding("Player_Name_Change")]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        ui.txtPlayerName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
    }
    #endregion
}
