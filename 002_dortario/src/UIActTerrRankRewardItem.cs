/*
 * Renders one row of the terrain rank reward list: a rank badge and a horizontally scrolling strip
 * of reward icons. InitView stores the rank and its config, paints the badge at once and fills the
 * strip asynchronously, growing a pooled icon list on demand and hiding surplus icons. OnAwake
 * must run first, as it caches the RectTransforms that the layout and scroll checks read.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UIActTerrRankRewardItem : UIElement
{
    [UIViewBinding] private uiUIActTerrRankRewardItem ui;
    
    private readonly string Num1Gold = "FBB53B";
    private readonly string ImgBgDefault = "C1AF8D";
    
    private Data_ActivityTerrainRank m_cfg;
    private int m_leftRank;

    private List<UIActTerrRankRewardIconItem> m_rewardItemList = new List<UIActTerrRankRewardIconItem>();
    /// <summary>
    /// Each refresh bumps this; a refresh that sees it changed after an await gives way to the
    /// newer one.
    /// </summary>
    private int m_refreshVersion;

    private RectTransform rewardContentRectTransform;
    private RectTransform rewardScrollRectRectTransform;
    protected override async ETTask OnAwake()
    {
        rewardContentRectTransform = ui.tranRewardList_HorizontalLayoutGroup.GetComponent<RectTransform>();
        rewardScrollRectRectTransform = ui.tranRewardList_ScrollRect.GetComponent<RectTransform>();
    }
    
    protected override void OnDestroy()
    {
        foreach (var rewardIconItem in m_rewardItemList)
        {
            rewardIconItem.Destroy();
        }

        m_rewardItemList.Clear();
    }
    
    public void InitView(int leftRank)
    {
        m_leftRank = leftRank;
        m_cfg = ActivityTerrainCfgHelper.GetRankCfg(leftRank);
        RefreshRankNum();

        updateRewardItemList().Coroutine();
    }
    
    private void RefreshRankNum()
    {
        ui.txtRank.SetActive(m_leftRank != 1);
        ui.imgRankIcon.SetActive(m_leftRank == 1);
        
        ui.imgRankBg.color = m_cfg.RankTextBgColor;
        ui.imgBg.color = m_leftRank == 1 ? ColorUtils.HexToColor(Num1Gold) : ColorUtils.HexToColor(ImgBgDefault);
        // Ranks other than 1 show a range from the config, e.g. RankRange {4, 10} gives "4-10", so
        // RankRange needs at least two entries.
        if (m_leftRank != 1)
        {
            ui.txtRank.color = m_cfg.RankTextColor;
            ui.txtRank.SetText($"{m_cfg.RankRange[0]}-{m_cfg.RankRange[1]}");
        }
    }
    
    private async ETTask updateRewardItemList()
    {
        var version = ++m_refreshVersion;
        var rewardHorLayout = ui.tranRewardList_HorizontalLayoutGroup;
        var rewardArray = m_cfg.SeasonReward;
        for (int i = 0; i < rewardArray.Length; i++)
        {
            if (i >= m_rewardItemList.Count)
            {
                var rewardIcon = await GameEntity.UICtrl
                    .CreateElement<UIActTerrRankRewardIconItem>(rewardHorLayout.transform,
                        "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Rank/UIActTerrRankRewardIconItem.prefab");
                // Example: InitView(1) then InitView(5) before the first icon loads gives versions
                // 1 and 2; the first call sees 1 != 2, destroys its icon and quits.
                if (version != m_refreshVersion)
                {
                    rewardIcon.Destroy();
                    return;
                }
                m_rewardItemList.Add(rewardIcon);
            }

            var reward = rewardArray[i];
            // Each SeasonReward entry holds a reward id at 0 and a count at 1.
            var rewardType = reward[0];
            var rewardNum = reward[1];
            var rewardItemData = BaseRewardItem.CreateByRewardId(rewardType, rewardNum);
            m_rewardItemList[i].SetActivatedState(true);
            m_rewardItemList[i].InitView(rewardItemData);
        }

        if (rewardArray.Length < m_rewardItemList.Count)
        {
            // Surplus icons from a longer earlier list are hidden, not destroyed, so a later list
            // can reuse them.
            for (int i = rewardArray.Length; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].SetActivatedState(false);
            }
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(rewardContentRectTransform);
        
        await Awaiters.NextFrame;
        rewardContentRectTransform.anchoredPosition = new Vector2(0, rewardContentRectTransform.anchoredPosition.y);
        RefreshScrollRectEnabled();
    }
    
    private void RefreshScrollRectEnabled()
    {
        var contentWidth = LayoutUtility.GetPreferredWidth(rewardContentRectTransform);
        var scrollWidth = rewardScrollRectRectTransform.rect.width;
        // Scrolling is only enabled when the icons overflow the viewport, e.g. a preferred width
        // of 600 in a 500-wide view enables it, and 400 disables it.
        ui.tranRewardList_ScrollRect.enabled = contentWidth > scrollWidth;
    }
}
