/*
 * Runs the ranking reward window: two tabs, a content area listing reward brackets, and a bottom
 * row with the player's own rank, rewards and claim button. OnAwake wires the buttons, then
 * creates the tabs and then the content element. OnAfterShow opens currentTabId. ChangeTab swaps
 * the tab visuals, waits for the content to refresh, and fills the own-rank row only if no other
 * tab change arrived during that wait. Tab clicks come in as events from the tab elements, and a
 * reward-claimed event restyles the claim button.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using ET;
using Sirenix.Utilities;
using UnityEngine;
using Text = UnityEngine.UI.Text;

[UIWindowConfigBinding((int)UIWindowEnum.UIMothersDayBossRankingReward)]
public class UIMothersDayBossRankingRewardWindow : UIWindow
{
    [UIViewBinding] private uiUIMothersDayBossRankingRewardWindow ui;
    private readonly Dictionary<int, UIMothersDayBossRankingRewardTab> tabDict = new Dictionary<int, UIMothersDayBossRankingRewardTab>();
    private UIMothersDayBossRankingRewardContent content;
    /// <summary>
    /// Pool of icons for the player's own reward in AwardArea, reused across tab switches. Icons
    /// the current tab does not need stay hidden.
    /// </summary>
    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new List<UIArenaSeasonRewardIconItem>();
    /// <summary>
    /// Starts at Daily, so the first show opens the daily tab. The field is not reset, so a later
    /// OnAfterShow reopens whichever tab was last selected.
    /// </summary>
    private int currentTabId = (int)UIMothersDayBossTabType.Daily;

    private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    protected override async ETTask OnAwake()
    {
        // 监听
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.ClaimButton.AddListener(OnClaimClick);
        await InitView();
    }

    protected override void OnDestroy()
    {
        tabDict.Values.ForEach(e => e.Destroy());
        rewardItemList.ForEach(e => e.Destroy());
        // content is assigned in OnAwake and may be null here if the window is destroyed first.
        content?.Destroy();
        tabDict.Clear();
        rewardItemList.Clear();
    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        await base.OnAfterShow(args);
        // Runs after OnAwake has created the tabs and content, so the lookups in ChangeTab can
        // find both tabs.
        await ChangeTab(currentTabId);
    }

    /// <summary>
    /// 初始化View
    /// </summary>
    private async ETTask InitView()
    {
        await CreateTab();
        await CreateContent();
    }
    
    private async ETTask CreateTab()
    {
        var dailyTab = await GameEntity.UICtrl.CreateElement<UIMothersDayBossRankingRewardTab>(ui.TabArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossRankingRewardTab.prefab");
        dailyTab.InitView((int)UIMothersDayBossTabType.Daily);
        tabDict.Add((int)UIMothersDayBossTabType.Daily, dailyTab);
        var weekTab = await GameEntity.UICtrl.CreateElement<UIMothersDayBossRankingRewardTab>(ui.TabArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossRankingRewardTab.prefab");
        weekTab.InitView((int)UIMothersDayBossTabType.Season);
        tabDict.Add((int)UIMothersDayBossTabType.Season, weekTab);
    }
    
    private async ETTask CreateContent()
    {
        content = await GameEntity.UICtrl.CreateElement<UIMothersDayBossRankingRewardContent>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossRankingRewardContent.prefab");
    }

    private async ETTask ChangeTab(int newTabId)
    {
        // This looks up currentTabId before it is reassigned, so the old tab is the one
        // deactivated.
        if (tabDict.TryGetValue(currentTabId, out var tab))
        {
            tab.ChangeState(false);
        }

        if (tabDict.TryGetValue(newTabId, out var newTab))
        {
            newTab.ChangeState(true);
        }
        // This is assigned before the awaits, so a tab click during the refresh deactivates this
        // tab.
        currentTabId = newTabId;
        await ChangeContent(newTabId);
        // A tab click during the ChangeContent await has run its own ChangeTab and moved
        // currentTabId. This call stops so that the earlier tab's rank row does not overwrite the
        // newer one.
        if (currentTabId != newTabId)
        {
            return;
        }
        await RefreshMyRankingInfo(newTabId);
    }

    private async ETTask ChangeContent(int newTabId)
    {
        if (content != null)
        {
            await content.RefreshView(newTabId);
        }
    }

    private async ETTask RefreshMyRankingInfo(int newTabId)
    {
        // Every pooled icon is hidden up front. On the no-config early return below, none are
        // shown.
        rewardItemList.ForEach(e => e.SetActivatedState(false));

        // 我的排名
        var myRanking = newTabId == (int)UIMothersDayBossTabType.Daily ? GameEntity.WorldBoss.YesterdayOwnRank : GameEntity.WorldBoss.SelfRankCache;
        // Daily uses YesterdayOwnRank and Season uses SelfRankCache, and the bracket is looked up
        // for the current activity. A null result means the rank falls in no reward bracket, so
        // the "Common_rank_0" text is shown and the claim button is hidden.
        var rewardCfg = WorldBossCfgHelper.GetWorldBossRewardCfgByRank(dataService.CurActivityId, myRanking);
        if (rewardCfg == null)
        {
            ui.MyRankingIcon.SetActive(false);
            ui.MyRankingValue.SetActive(true);
            ui.MyRankingValue.SetTextID("Common_rank_0");
            ui.ClaimButton.SetActive(false);
            return;
        }

        var configArray = newTabId == (int)UIMothersDayBossTabType.Daily ? rewardCfg.DailyReward : rewardCfg.SeasonReward;

        // 我的排名
        if (myRanking is > 0 and < 4)
        {
            // Ranks 1 to 3 get an image from UIHelper.SetRankImg. Any other rank falls through to
            // plain text, so rank 7 shows "7".
            ui.MyRankingIcon.SetActive(true);
            ui.MyRankingValue.SetActive(false);
            UIHelper.SetRankImg(ui.MyRankingIcon, myRanking);
        }
        else
        {
            ui.MyRankingIcon.SetActive(false);
            ui.MyRankingValue.SetActive(true);
            ui.MyRankingValue.SetText(myRanking.ToString());
        }

        // The claim button is only visible on the daily tab. RefreshClaimButton still restyles it
        // every time.
        ui.ClaimButton.SetActive(newTabId == (int)UIMothersDayBossTabType.Daily);
        RefreshClaimButton();

        // 奖励
        for (int i = 0; i < configArray.Length; i++)
        {
            UIArenaSeasonRewardIconItem item;
            if (i <= rewardItemList.Count - 1)
            {
                item = rewardItemList[i];
            }
            else
            {
                item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.AwardArea_HorizontalLayoutGroup.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                rewardItemList.Add(item);
            }

            item.SetActivatedState(true);
            item.InitView(BaseRewardItem.CreateByRewardId(configArray[i][0], configArray[i][1]), 1);
        }
    }

    private void RefreshClaimButton()
    {
        // When the daily reward can be picked, the button gets the Btn1 sprite and raycastTarget
        // is on. Otherwise it gets the Btn5 sprite and raycastTarget is off, so the button stops
        // receiving clicks.
        if (WorldBossCfgHelper.IsDailyRewardCanPick())
        {
            ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A", 1);
            ui.ClaimButton.targetGraphic.raycastTarget = true;
        }
        else
        {
            ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949", 1);
            ui.ClaimButton.targetGraphic.raycastTarget = false;
        }
    }

    private void OnClaimClick()
    {
        // Nothing is updated here. The button restyles when "WorldBoss_DailyRewardGet_Change"
        // reaches OnDailyRewardGetChange.
        GameEntity.WorldBoss.GetDailyReward();
    }

    #region 事件

    [EventBinding("WorldBoss_RankingReward_TabChanged")]
    private void OnTabChanged(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> evt)
        {
            // Started without being awaited. Overlapping tab changes are sorted out by the
            // currentTabId check in ChangeTab. Events whose arguments are not EventArgsOne<int>
            // are ignored.
            ChangeTab(evt.param1).Coroutine();
        }
    }

    [EventBinding("WorldBoss_DailyRewardGet_Change")]
    private void OnDailyRewardGetChange(BaseEventArgs args)
    {
        RefreshClaimButton();
    }

    #endregion
}
