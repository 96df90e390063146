/*
 * Window with two tabs, Daily and Season, each with its own scroll view of reward rows, plus a
 * strip showing the player's current boss rank and that rank's rewards. OnAwake binds both tab
 * elements and selects Daily. After that, each tab click runs SwitchState, which updates the tab
 * visuals, shows the matching view, builds its rows on first use, and refreshes the rank reward
 * strip. Every show refreshes the strip again. The strip's item elements are pooled across tab
 * switches. A flag stops overlapping builds, and a tab change made during a build triggers one
 * more pass.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(198)]
public class UIHallowmasBossRankingRewardWindow: UIWindow
{
    [UIViewBinding]
    private uiUIHallowmasBossRankingRewardWindow ui;
    /// <summary>
    /// Maps each tab to its tab element. SwitchTab walks it to set which tab looks selected.
    /// </summary>
    private readonly Dictionary<TabType, UIHallowmasBossRankingRewardTab> rewardTabDict = new Dictionary<TabType, UIHallowmasBossRankingRewardTab>();
    /// <summary>
    /// Maps each tab to the root of its scroll view. SwitchContent walks it to show one view and
    /// hide the other.
    /// </summary>
    private readonly Dictionary<TabType, GameObject> rewardItemDict = new Dictionary<TabType, GameObject>();
    private TabType currentTabType;
    /// <summary>
    /// Pool of strip items in child order under the strip's layout group. The list index matches
    /// the child index.
    /// </summary>
    private readonly List<UIHallowmasBossRankingRewardItem> currentRankingRewardList = new List<UIHallowmasBossRankingRewardItem>();
    /// <summary>
    /// True while SwitchRankingReward is awaiting item creation. Later calls return early instead
    /// of creating duplicates.
    /// </summary>
    private bool isCreatingRankingReward;

    protected override async ET.ETTask OnAwake()
    {
        await this.InitView();
    }

    protected override void OnDestroy()
    {
    }

    protected override async ET.ETTask OnBeforeShow(System.Object[] args)
    {
        await base.OnBeforeShow(args);

        // The strip is refreshed on every show, not only on awake, so the shown rank stays
        // current.
        SwitchRankingReward().Coroutine();
    }

    private async ET.ETTask InitView()
    {
        ui.CloseButton.AddListener(ToCloseWindow);

        var dailyTab = new UIHallowmasBossRankingRewardTab();
        var seasonTab = new UIHallowmasBossRankingRewardTab();

        await dailyTab.Awake(ui.DailyTab.gameObject);
        await seasonTab.Awake(ui.SeasonTab.gameObject);

        dailyTab.InitView((int)TabType.Daily, OnTabClick);
        seasonTab.InitView((int)TabType.Season, OnTabClick);

        rewardTabDict.Add(TabType.Daily, dailyTab);
        rewardTabDict.Add(TabType.Season, seasonTab);

        rewardItemDict.Add(TabType.Daily, ui.DailyView.gameObject);
        rewardItemDict.Add(TabType.Season, ui.SeasonView.gameObject);

        // Daily is the default tab. This runs inside OnAwake, before any tab click is possible.
        SwitchState(TabType.Daily);
    }

    private void SwitchState(TabType tabType)
    {
        currentTabType = tabType;
        SwitchTab();
        // Neither task is awaited, so row building for a view can still be running when
        // SwitchState returns.
        SwitchContent().Coroutine();

        SwitchRankingReward().Coroutine();
    }

    private async ET.ETTask CreateContent()
    {
        var uiContent = currentTabType == TabType.Daily ? ui.DailyContent : ui.SeasonContent;
        if (uiContent.transform.childCount > 0)
        {
            // 目前这两个界面只用创建一次
            return;
        }

        // Rows are added in the dictionary's enumeration order of Values.
        var configDict = currentTabType == TabType.Daily ? HallowmasCfgHelper.BossRankingDailyRewardDic : HallowmasCfgHelper.BossRankingSeasonRewardDic;
        foreach (var rewardConfig in configDict.Values)
        {
            var rowObj = await GameEntity.UICtrl.CreateElement<UIHallowmasBossRankingRewardRow>(uiContent.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasBossRankingRewardRow.prefab", null);
            await rowObj.InitView(rewardConfig);
        }
    }

    private async ET.ETTask SwitchContent()
    {
        foreach (var item in this.rewardItemDict)
        {
            if (item.Key == this.currentTabType)
            {
                item.Value.SetActive(true);
                // Only the active view builds its rows. An inactive view stays empty until its tab
                // is picked.
                await this.CreateContent();
            }
            else
            {
                item.Value.SetActive(false);
            }
        }
    }

    private void SwitchTab()
    {
        foreach (var item in this.rewardTabDict)
        {
            if (item.Key == this.currentTabType)
            {
                item.Value.SwitchState(true);
            }
            else
            {
                item.Value.SwitchState(false);
            }
        }
    }

    private async ET.ETTask SwitchRankingReward()
    {
        // The rank text does not depend on the tab; only the reward list below it changes.
        this.ui.RankText.text = GameEntity.DataCtrl.Hallowmas.GetCurrentBossRanking().ToString();

        // The tab is captured before any await so the end of the method can tell whether the tab
        // changed meanwhile.
        var tabType = this.currentTabType;
        var (pathArray, countArray) = HallowmasCfgHelper.GetItemPathAndCountByRanking((int)tabType);
        // While reward items are being created, the creating call fills them.
        if (this.isCreatingRankingReward)
        {
            return;
        }

        // When reward items already exist, they are reinitialised in place. Items beyond the arrays
        // are hidden, and missing ones are created below.
        if (this.ui.RewardArea_HorizontalLayoutGroup.transform.childCount != 0)
        {
            // Example: 4 pooled items and 2 paths show items 0 and 1, hide items 2 and 3, and then
            // return at the count check below.
            for (int i = 0; i < currentRankingRewardList.Count; i++)
            {
                var hasReward = i < pathArray.Length;
                this.ui.RewardArea_HorizontalLayoutGroup.transform.GetChild(i).gameObject.SetActive(hasReward);
                if (hasReward)
                {
                    currentRankingRewardList[i].InitView(pathArray[i], countArray[i]);
                }
            }

            if (currentRankingRewardList.Count >= pathArray.Length)
            {
                return;
            }
        }

        this.isCreatingRankingReward = true;
        try
        {
            // Creation starts after the pooled items. With 2 pooled items and 4 paths, only
            // indexes 2 and 3 are created.
            for (int i = currentRankingRewardList.Count; i < pathArray.Length; i++)
            {
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIHallowmasBossRankingRewardItem>(this.ui.RewardArea_HorizontalLayoutGroup.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasBossRankingRewardItem.prefab", null);
                rewardItem.InitView(pathArray[i], countArray[i]);
                currentRankingRewardList.Add(rewardItem);
            }
        }
        finally
        {
            // The flag is cleared even if a creation throws, so later refreshes are not blocked
            // for good.
            this.isCreatingRankingReward = false;
        }

        // A tab picked while the items were being created is filled in now.
        if (tabType != this.currentTabType)
        {
            SwitchRankingReward().Coroutine();
        }
    }

    private void OnTabClick(int tabIndex)
    {
        SwitchState((TabType)tabIndex);
    }

    private enum TabType
    {
        /// <summary>
        /// Daily is 1, so Season is 2. These values are passed as ints to the tabs and to
        /// GetItemPathAndCountByRanking.
        /// </summary>
        Daily = 1,
        Season,
    }
}
