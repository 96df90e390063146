/*
 * Fills one row of the terrain activity ranking in one of two modes. InitViewByRankData shows the
 * player row (imgRankItemBg), and InitViewByDoorsillCfg shows a threshold row with a Spine
 * animation instead; each mode activates its own root and hides the other. The head opens the
 * player fight window and the reward box opens the reward window. The threshold button shows a tip
 * bubble, which stays parented to the open rank window until it is closed. A player-name event
 * updates the row only when it belongs to the local player.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIActTerrRankItem : UIElement
{
    // ==布局
    [UIViewBinding]
    private uiUIActTerrRankItem ui;

    /// <summary>
    /// The shared player widget must finish its Awake before its click action is assigned.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        // ==初始化
        await commonPlayerItem.Awake(ui.CommonPlayerItem.gameObject, this);
        // ==点击事件
        commonPlayerItem.SetOnClickAction(onClickHeadBg);
        ui.btnRewardBox.AddListener(onClickRewardBox);
        ui.btnDoorsill.AddListener(onClickDoorsill);
        ui.btnCloseTip.AddListener(onClickCloseTip);
    }

    protected override void OnDestroy()
    {
        commonPlayerItem.Destroy();
    }
    
    public void InitViewByRankData(ActivityRankData rankData)
    {
        ui.imgRankItemBg.SetActive(true);
        ui.spineDoorsill.SetActive(false);
        // Kept for OnPlayerNameChange; for the own row, the name and score come from local data
        // rather than rankData.
        m_isSelf = GameEntity.Account.UserIsSelf(rankData.Code);
        m_rankData = rankData;
        
        var scorePath = ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        ui.imgScoreIcon.SetSpritePath(scorePath);
        
        // Ranks 1-3 use their own colour keys, and any other index uses key 5 for the own row and
        // 4 for others. Rank 7 for another player gives key 4; rank 0 for self gives key 5.
        var colorDicIndex = rankData.Index <= 0 || rankData.Index > 3
            ? (m_isSelf ? 5 : 4)
            : rankData.Index;
        ui.imgRankItemBg.color = ColorUtils.HexToColor(m_rankBgColorDic[colorDicIndex]);
        ui.imgRankIcon.SetActive(rankData.Index > 0 && rankData.Index <= 3);
        
        // Above 3 the number is shown, 0 or below uses a localised text, and 1-3 clear the text
        // and load an icon (Index 2 gives Icon_Ranking2.png).
        if (rankData.Index > 3)
        {
            ui.txtRank.SetText($"{rankData.Index}");
        }
        else if (rankData.Index <= 0)
        {
            ui.txtRank.SetTextID("Common_rank_0");
        }
        else
        {
            ui.txtRank.text = "";
            var iconPathExpression = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{0}.png";
            var iconPath = string.Format(iconPathExpression, rankData.Index);
            ui.imgRankIcon.SetSpritePath(iconPath);
        }

        var playerName = m_isSelf ? GameEntity.DataCtrl.PlayerData.GetName() : rankData.Name;
        ui.txtPlayerName.SetText(playerName);
        
        var scoreText = UnitUtils.ConvertCurrencyFormatDynamic(m_isSelf ? GameEntity.DataCtrl.ActivityTerrain.MilestoneScore : rankData.Score, false, false);
        ui.txtScore.SetText(scoreText);
        
        commonPlayerItem.UpdateInfo(rankData);
    }
    
    public void InitViewByDoorsillCfg(Data_ActivityRankDoorsill cfg)
    {
        // The bubble's original parent is recorded so onClickCloseTip can put it back; it is set
        // only in threshold mode.
        m_doorsillBubbleParentTran = ui.imgBubble.transform.parent;
        m_doorsillCfg = cfg;
        ui.imgRankItemBg.SetActive(false);
        ui.spineDoorsill.SetActive(true);
        ui.txtRankRange_MyText.SetText($"{cfg.DoorsillRankRange[0]}-{cfg.DoorsillRankRange[1]}");
        TextExtension.SetCurrencyCountText(ui.txtDoorsillScore_MyText, cfg.NeedScore);
        var curRank = GameEntity.ActivityTerrain.SelfRankCache;
        // Shows the broken idle when the cached own rank is positive and no worse than the range's
        // upper bound. For range [11,20], ranks 3 and 15 break it, while 0 and 25 do not.
        if (curRank > 0 && curRank <= cfg.DoorsillRankRange[1])
        {
            ui.spineDoorsill.Play("idle_broken");
        }
        else
        {
            ui.spineDoorsill.Play("idle");
        }
    }
    
    public void PlayBrokenAnim()
    {
        ui.spineDoorsill.Play("broken", 0, false);
    }
    
    #region 点击事件
    
    public void onClickHeadBg()
    {
        GameEntity.Arena.OpenUIArenaPlayerFightWindow(m_rankData, false, ArenaPlayerFightWinOpenSource.AcitivityTerrain);
    }
    
    private void onClickRewardBox()
    {
        GameEntity.UICtrl.OpenWindow<UIActTerrRankRewardWindow>();
    }

    private void onClickDoorsill()
    {
        var scoreText = UnitUtils.ConvertCurrencyFormatDynamic(m_doorsillCfg.NeedScore, false, false);
        ui.txtTips.SetTextID("ActRanking_7", scoreText);
        // Moves the bubble under the open rank window's transform; onClickCloseTip restores the
        // parent saved in InitViewByDoorsillCfg.
        ui.imgBubble.transform.parent = GameEntity.UICtrl.GetOpenWindow<UIActTerrRankWindow>().transform;
        ui.imgBubble.SetActive(true);
    }

    private void onClickCloseTip()
    {
        ui.imgBubble.SetActive(false);
        ui.imgBubble.transform.parent = m_doorsillBubbleParentTran;
    }
    
    #endregion
    
    #region 事件绑定

    [EventBinding("Player_Name_Change")]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        if (!m_isSelf) return;
        ui.txtPlayerName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
    }
    
    #endregion

    private CommonPlayerItem commonPlayerItem = new CommonPlayerItem();
    
    /// <summary>
    /// Keys 1-3 are the podium ranks, 4 is any other player outside them and 5 is the own row
    /// outside them.
    /// </summary>
    private static Dictionary<int, string> m_rankBgColorDic = new Dictionary<int, string>()
    {
        {1, "FCCA53"},
        {2, "A5C3D4"},
        {3, "ECA397"},
        {4, "FFF6DC"},
        {5, "EDBB86"},
    };
    
    private bool m_isSelf;
    private ActivityRankData m_rankData;
    
    private Data_ActivityRankDoorsill m_doorsillCfg;
    private Transform m_doorsillBubbleParentTran;
}
