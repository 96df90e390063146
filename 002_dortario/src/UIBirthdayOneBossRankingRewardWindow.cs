/*
 * Window that shows world-boss ranking rewards on two tabs, 1 for daily and 2 for season. OnAwake
 * wires the close and claim buttons, builds both tabs and one content element, then selects tab 1.
 * Later tab clicks arrive as events and run ChangeTab, which swaps the tab visuals, refreshes the
 * content list and then the player's own-rank row. The own-rank reward icons are pooled in
 * rewardItemList and destroyed with the tabs and content in OnDestroy. The claim button appears
 * only on the daily tab, and its look follows whether the daily reward can be picked.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;

[UIWindowConfigBinding(249)]
public class UIBirthdayOneBossRankingRewardWindow : UIWindow
{
    [UIViewBinding] private uiUIBirthdayOneBossRankingRewardWindow ui;

    private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    private readonly Dictionary<int, UIBirthdayOneBossRankingRewardTab> tabDict = new();
    private UIBirthdayOneBossRankingRewardContent content;
    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new();

    /// <summary>
    /// Starts at 1, so the first ChangeTab(1) deactivates tab 1 and then activates it again, which
    /// leaves it selected.
    /// </summary>
    private int currentTabId = 1;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.ClaimButton.AddListener(OnClaimClick);
        await InitView();
    }

    protected override void OnDestroy()
    {
        tabDict.Values.ForEach(e => e.Destroy());
        rewardItemList.ForEach(e => e.Destroy());

        content?.Destroy();
        tabDict.Clear();
        rewardItemList.Clear();
    }

    private async ETTask InitView()
    {
        await CreateTab();
        await CreateContent();
        // The tabs and content must exist before this call, because ChangeTab looks them up and
        // silently skips any that are missing.
        await ChangeTab(1);
    }

    private async ETTask CreateTab()
    {
        var dailyTab = await GameEntity.UICtrl.CreateElement<UIBirthdayOneBossRankingRewardTab>(ui.TabArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardTab.prefab");
        dailyTab.InitView(1);
        tabDict.Add(1, dailyTab);

        var seasonTab = await GameEntity.UICtrl.CreateElement<UIBirthdayOneBossRankingRewardTab>(ui.TabArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardTab.prefab");
        seasonTab.InitView(2);
        tabDict.Add(2, seasonTab);
    }

    private async ETTask CreateContent()
    {
        content = await GameEntity.UICtrl.CreateElement<UIBirthdayOneBossRankingRewardContent>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardContent.prefab");
    }

    /// <summary>
    /// currentTabId is updated before the awaits, so a tab event during loading deactivates the
    /// most recently selected tab.
    /// </summary>
    private async ETTask ChangeTab(int newTabId)
    {
        //改变Tab外观
        if (tabDict.TryGetValue(currentTabId, out var oldTab))
        {
            oldTab.ChangeState(false);
        }


        if (tabDict.TryGetValue(newTabId, out var newTab))
        {
            newTab.ChangeState(true);
        }

        currentTabId = newTabId;
        await ChangeContent(newTabId);
        // If another ChangeTab started during the content refresh, this call skips the own-rank
        // refresh and leaves it to the newer call.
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
        // Hides all pooled icons first, so the no-rank case and any shorter reward list show no
        // stale icons.
        rewardItemList.ForEach(e => e.SetActivatedState(false));
        // The daily tab uses yesterday's own rank and the season tab uses the cached current rank.
        var rankInt = newTabId == 1 ? GameEntity.WorldBoss.YesterdayOwnRank : GameEntity.WorldBoss.SelfRankCache;
        var myRankingConfig = WorldBossCfgHelper.GetWorldBossRewardCfgByRank(dataService.CurActivityId, rankInt);


        // No reward config matches the rank, so the row shows the "Common_rank_0" text with no
        // icon, no claim button and no rewards.
        if (myRankingConfig == null)
        {
            ui.MyRankingValue.SetActive(true);
            ui.MyRankingValue.SetTextID("Common_rank_0");
            ui.MyRankingIcon.SetActive(false);
            ui.ClaimButton.SetActive(false);
            return;
        }

        var config = newTabId == 1 ? myRankingConfig.DailyReward : myRankingConfig.SeasonReward;
        // Ranks 1–3 show a rank image and any other rank shows its number; for example, rank 7
        // shows "7".
        if (rankInt > 0 && rankInt < 4)
        {
            ui.MyRankingIcon.SetActive(true);
            ui.MyRankingValue.SetActive(false);
            UIHelper.SetRankImg(ui.MyRankingIcon, rankInt);
        }
        else
        {
            ui.MyRankingIcon.SetActive(false);
            ui.MyRankingValue.SetActive(true);
            ui.MyRankingValue.SetText(rankInt.ToString());
        }


        // Claiming exists only for daily rewards. The button's look is refreshed even when it is
        // hidden.
        ui.ClaimButton.SetActive(newTabId == 1);
        RefreshClaimButton();

        for (var i = 0; i < config.Length; i++)
        {
            UIArenaSeasonRewardIconItem item;
            // Reuses a pooled icon when index i is within the pool and creates and keeps a new one
            // otherwise, so the pool only grows.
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
            item.InitView(BaseRewardItem.CreateByRewardId(config[i][0], config[i][1]));
        }
    }

    private void RefreshClaimButton()
    {
        if (WorldBossCfgHelper.IsDailyRewardCanPick())
        {
            ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
            // Turning off raycastTarget stops the button from receiving clicks, so the greyed-out
            // state cannot trigger OnClaimClick.
            ui.ClaimButton.targetGraphic.raycastTarget = true;
        }
        else
        {
            ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
            ui.ClaimButton.targetGraphic.raycastTarget = false;
        }
    }

    private void OnClaimClick()
    {
        GameEntity.WorldBoss.GetDailyReward();
    }

    #region 监听

    [EventBinding(GameEventDefines.WorldBoss_RankingReward_TabChanged)]
    private void OnTabChanged(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> eventArgsOne)
        {
            // Runs the tab change without awaiting it, so overlapping changes rely on the
            // currentTabId check inside ChangeTab.
            ChangeTab(eventArgsOne.param1).Coroutine();
        }
    }

    [EventBinding(GameEventDefines.WorldBoss_DailyRewardGet_Change)]
    private void OnDailyRewardGetChange(BaseEventArgs args)
    {
        // Only the button's look is refreshed here; the own-rank row and the reward icons are left
        // unchanged.
        RefreshClaimButton();
    }
    #endregion
}
