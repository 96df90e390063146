/*
 * Shows the boss ranking reward window with two tabs, a shared content panel, and a my-ranking
 * strip with reward icons and a claim button. OnAwake wires the buttons, then builds the tabs and
 * the content and selects tab 1, in that order, because ChangeTab needs both the tab dictionary
 * and the content element. Tab clicks arrive as an event from each tab element and re-enter
 * ChangeTab. currentTabId is the state these paths share, and reward icon elements are pooled in
 * rewardItemList across tab switches.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;

[UIWindowConfigBinding((int)UIWindowEnum.UINewYearBossRankingRewardWindow)]
public class UINewYearBossRankingRewardWindow: UIWindow
{
    [UIViewBinding]
    private uiUINewYearBossRankingRewardWindow ui;
    
    /// <summary>
    /// Expression-bodied, so each access reads whatever the data controller holds at that moment.
    /// </summary>
    private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
    private UINewYearBossRankingRewardContent content;

    private readonly Dictionary<int, UINewYearBossRankingRewardTab> tabDict = new Dictionary<int, UINewYearBossRankingRewardTab>();
    /// <summary>
    /// Pool of reward icon elements reused across refreshes; entries beyond the current reward
    /// count are hidden rather than destroyed.
    /// </summary>
    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new List<UIArenaSeasonRewardIconItem>();
    /// <summary>
    /// Starts at 1, so the first ChangeTab(1) from InitView deactivates and then reactivates tab 1.
    /// </summary>
    private int currentTabId = 1;
    
    protected override async ETTask OnAwake()
    {
        this.ui.CloseButton.AddListener(this.ToCloseWindow);
        this.ui.ClaimButton.AddListener(this.OnClaimClick);
        await this.InitView();
    }

    protected override void OnDestroy()
    {
        // Destroys the elements created through CreateElement, then clears the collections so no
        // destroyed element stays referenced.
        this.tabDict.Values.ForEach(e=>e.Destroy());
        this.rewardItemList.ForEach(e=>e.Destroy());
        this.content?.Destroy();
        this.tabDict.Clear();
        this.rewardItemList.Clear();
    }

    private async ETTask InitView()
    {
        await this.CreateTab();
        await this.CreateContent();
        await this.ChangeTab(1);
    }
    
    private async ETTask CreateTab()
    {
        // Both tabs come from the same prefab. InitView gives each its id and label, and that id
        // is also the dictionary key ChangeTab uses.
        var dailyTab = await GameEntity.UICtrl.CreateElement<UINewYearBossRankingRewardTab>(this.ui.TabArea.transform,
            "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardTab.prefab",
            null);
        dailyTab.InitView(1);
        this.tabDict.Add(1, dailyTab);
        
        var seasonTab = await GameEntity.UICtrl.CreateElement<UINewYearBossRankingRewardTab>(this.ui.TabArea.transform,
            "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardTab.prefab",
            null);
        seasonTab.InitView(2);
        this.tabDict.Add(2, seasonTab);
    }
    
    private async ETTask CreateContent()
    {
        this.content = await GameEntity.UICtrl.CreateElement<UINewYearBossRankingRewardContent>(this.ui.ContentArea.transform,
            "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardContent.prefab",
            null);
    }

    private async ETTask ChangeTab(int newTabId)
    {
        // Unknown ids are skipped, so an id missing from tabDict still updates currentTabId and
        // the content but changes no tab visuals.
        if (this.tabDict.TryGetValue(this.currentTabId, out var lastTab))
        {
            lastTab.ChangeState(false);
        }

        if (this.tabDict.TryGetValue(newTabId, out var currTab))
        {
            currTab.ChangeState(true);
        }
        
        // Updated before the refreshes are awaited.
        this.currentTabId = newTabId;
        await this.ChangeContent(newTabId);
        // If another tab change started while the content was refreshing, currentTabId now holds
        // the newer id. For example, clicking tab 2 and then tab 1 quickly makes the older call
        // for tab 2 stop here, so it cannot overwrite the ranking strip with tab 2 data.
        if (this.currentTabId != newTabId)
        {
            return;
        }
        
        //我的排名
        await this.RefreshMyRankingInfo(newTabId);
    }
    
    private async ETTask ChangeContent(int newTabId)
    {
        // Null only before CreateContent has finished; the refresh is then skipped.
        if (this.content != null)
        {
            await this.content.RefreshView(newTabId);
        }
    }

    private async ETTask RefreshMyRankingInfo(int newTabId)
    {
        //我的排名
        this.rewardItemList.ForEach(e => e.SetActivatedState(false));
        // Tab 1 uses YesterdayOwnRank and tab 2 uses SelfRankCache; that rank also selects the
        // reward config row.
        var rank = newTabId == 1? GameEntity.WorldBoss.YesterdayOwnRank: GameEntity.WorldBoss.SelfRankCache;
        var mailReward = WorldBossCfgHelper.GetWorldBossRewardCfgByRank(dataService.CurActivityId,rank);
        // With no reward row for this rank, the strip shows the fallback text and no claim button,
        // and the icons stay hidden from the step above.
        if (mailReward == null)
        {
            this.ui.MyRankingValue.SetTextID("Common_rank_0");
            this.ui.MyRankingIcon.gameObject.SetActive(false);
            this.ui.ClaimButton.gameObject.SetActive(false);
            return;
        }
        var config = newTabId == 1? mailReward.DailyReward:mailReward.SeasonReward;
        // Ranks 1 to 3 show a rank image instead of a number; rank 0, negative ranks and ranks of
        // 4 or more show the number as text.
        if (rank > 0 && rank < 4)
        {
            this.ui.MyRankingIcon.gameObject.SetActive(true);
            this.ui.MyRankingValue.gameObject.SetActive(false);
            UIHelper.SetRankImg(this.ui.MyRankingIcon, rank);
        }
        else
        {
            this.ui.MyRankingIcon.gameObject.SetActive(false);
            this.ui.MyRankingValue.gameObject.SetActive(true);
            this.ui.MyRankingValue.SetText(rank.ToString());
        }
        // Claiming is offered only on tab 1. RefreshClaimButton still runs so the button's look
        // matches the current pick state.
        this.ui.ClaimButton.gameObject.SetActive(newTabId == 1);
        this.RefreshClaimButton();

        for (int i = 0; i < config.Length; i++)
        {
            UIArenaSeasonRewardIconItem item;
            // Reuses the pooled item at index i when there is one; otherwise it awaits a new item
            // and appends it, so the pool only grows.
            if (i <= this.rewardItemList.Count - 1)
            {
                item = this.rewardItemList[i];
            }
            else
            {
                item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(this.ui.AwardArea_HorizontalLayoutGroup.transform, 
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab",
                    null);
                this.rewardItemList.Add(item);
            }

            item.SetActivatedState(true);
            // Each config row is read as a pair, and elements 0 and 1 are passed to
            // CreateByRewardId.
            item.InitView(BaseRewardItem.CreateByRewardId(config[i][0], config[i][1]), 1f);
        }
    }

    private void RefreshClaimButton()
    {
        // When the daily reward can be picked, the button uses the Btn1 sprite and accepts
        // raycasts. Otherwise it uses Btn5 with raycastTarget off, so clicks do not reach it.
        if (WorldBossCfgHelper.IsDailyRewardCanPick())
        {
            this.ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            this.ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
            this.ui.ClaimButton.targetGraphic.raycastTarget = true;
        }
        else
        {
            this.ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            this.ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
            this.ui.ClaimButton.targetGraphic.raycastTarget = false;
        }
    }

    private void OnClaimClick()
    {
        // The button is not changed here; it refreshes when the WorldBoss_DailyRewardGet_Change
        // event arrives.
        GameEntity.WorldBoss.GetDailyReward();
    }

    [EventBinding("WorldBoss_RankingReward_TabChanged")]
    private void OnTabChanged(BaseEventArgs args)
    {
        // Only int payloads are handled, and the ChangeTab task runs without being awaited.
        if (args is EventArgsOne<int> t)
        {
            this.ChangeTab(t.param1).Coroutine();
        }
    }

    [EventBinding("WorldBoss_DailyRewardGet_Change")]
    private void OnDailyRewardGetChange(BaseEventArgs args)
    {
        this.RefreshClaimButton();
    }
}
