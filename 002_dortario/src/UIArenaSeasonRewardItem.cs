/*
 * Renders one rank-bracket row of the arena reward list from a Data_Arena_Reward config and the
 * selected tab; type 1 shows the season rewards and any other value the daily rewards. InitView
 * first checks the claim button, then sets the rank badge and colors, and then fills the reward
 * icon cells asynchronously without waiting for them. The claim check reads the open
 * UIArenaSeasonRewardWindow, so a row is only valid while that window is open. Icon cells are
 * pooled in m_rewardItemList and destroyed together with the row.
 */
using UnityEngine.UI;
using Dortario.Framework;
using UnityEngine;
using System.Collections.Generic;
using System;
using ET;

public class UIArenaSeasonRewardItem : UIElement 
{
    [UIViewBinding]
    uiUIArenaSeasonRewardItem ui;

    private Data_Arena_Reward m_cfg;
    private int m_selectType;
    /// <summary>
    /// Entries 0 to 2 serve brackets starting at ranks 1 to 3; the last entry serves every bracket
    /// that starts above 3.
    /// </summary>
    private List<string> m_rankBgColor = new List<string>()
    {
        "F4B51E",
        "91B8CE",
        "E69587",
        "EFE7CE",
    };
    
    private List<string> m_rankLineColor = new List<string>()
    {
        "DC9815",
        "7AA5BD",
        "D07D6F",
        "D1C2A5",
    };

    private List<UIArenaSeasonRewardIconItem> m_rewardItemList = new List<UIArenaSeasonRewardIconItem>();
    
    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickPickReward);
    }

    protected override void OnDestroy()
    {
        m_rewardItemList.ForEach(item => item.Destroy());
        m_rewardItemList.Clear();
    }

    public void InitView(Data_Arena_Reward cfg,int selectType)
    {
        m_cfg = cfg;
        m_selectType = selectType;
        UpdateGetButton();
        RefreshRankInfo();
        UpdateRewardItemList().Coroutine();
    }

    private void UpdateGetButton()
    {
        // When the window is browsing an arena other than the player's current one, the claim
        // button is hidden whatever the rank.
        if (!GameEntity.UICtrl.GetOpenWindow<UIArenaSeasonRewardWindow>().IsCurPos)
        {
            ui.btnGet.SetActive(false);
            return;
        }
        // A one-element range is a single rank, so {2} matches only a yesterday rank of 2. A
        // two-element range is inclusive, so {4, 10} matches ranks 4 to 10. Both cases also
        // require the daily tab (type 2) and a claimable daily reward.
        if (m_cfg.RankRange.Length == 1)
        {
            ui.btnGet.SetActive(m_selectType == 2 && GameEntity.Arena.DailyRewardCanPick() &&
                                GameEntity.Arena.YesterdayOwnRank == m_cfg.RankRange[0]);
        }
        else
        {
            ui.btnGet.SetActive(m_selectType == 2 && GameEntity.Arena.DailyRewardCanPick() &&
                                GameEntity.Arena.YesterdayOwnRank >= m_cfg.RankRange[0] &&
                                GameEntity.Arena.YesterdayOwnRank <= m_cfg.RankRange[1]);
        }
    }

    private void RefreshRankInfo()
    {
        // The bracket's first rank picks the style. Ranks 1 to 3 use the icon Icon_Ranking{n} and
        // color entry n-1, so rank 2 uses entry 1. Higher brackets show text such as 4-10 and use
        // the last colors.
        int index = m_cfg.RankRange[0];
        
        ui.txtRank.SetActive(index > 3);
        ui.imgRankIcon.SetActive(index < 4);

        if (index < 4)
        {
            ui.imgBg.SetColor(ColorUtils.HexToColor(m_rankBgColor[index - 1]));
            ui.imgLine.SetColor(ColorUtils.HexToColor(m_rankLineColor[index- 1]));
            string path = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{index}.png";
            ui.imgRankIcon.SetSpritePath(path);
        }
        else
        {

            ui.imgBg.SetColor(ColorUtils.HexToColor(m_rankBgColor[m_rankBgColor.Count - 1]));
            ui.imgLine.SetColor(ColorUtils.HexToColor(m_rankLineColor[m_rankLineColor.Count - 1]));
            ui.txtRank.SetText(string.Format("{0}-{1}",m_cfg.RankRange[0],m_cfg.RankRange[1]));
        }
        
    }

    private async ETTask UpdateRewardItemList()
    {
        // Each config row is a (reward id, count) pair and is turned into a reward item before any
        // cells are touched.
        int[][] rewardCfg = m_selectType == 1
            ? m_cfg.SeasonReward
            : m_cfg.DailyReward;
        List<BaseRewardItem> rewardItemList = new List<BaseRewardItem>();
        for (int i = 0; i < rewardCfg.Length; i++)
        {
            rewardItemList.Add(BaseRewardItem.CreateByRewardId(rewardCfg[i][0], rewardCfg[i][1]));
        }

        for (int i = 0; i < rewardItemList.Count; i++)
        {
            // Cells are created only when the pool is short. For example, 5 rewards on a row that
            // had 3 cells creates 2 more; showing 2 rewards later hides cells 2 to 4 instead of
            // destroying them.
            if (i >= m_rewardItemList.Count)
            {
                UIArenaSeasonRewardIconItem item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.tranRewardList.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                m_rewardItemList.Add(item);
            }

            UIArenaSeasonRewardIconItem rewardUI = m_rewardItemList[i];
            rewardUI.SetActivatedState(true);
            rewardUI.InitView(rewardItemList[i]);
        }
        
        if (rewardItemList.Count < m_rewardItemList.Count)
        {
            for (int i = rewardItemList.Count; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private void OnClickPickReward()
    {
        GameEntity.Arena.PickDailyReward();
        // The button is hidden locally right after the request; the row does not re-check the
        // claim state here.
        ui.btnGet.SetActive(false);
    }
}
