/*
 * Shows the ranking reward window with a daily tab (1) and a season tab (2), the reward list for
 * the selected tab, and the player's own rank with its rewards. On awake it wires the close and
 * claim buttons, creates both tabs and the content area, then selects tab 1. A tab click arrives
 * as an event and leads to ChangeTab, which swaps the tab visuals, refreshes the content and then
 * rebuilds the own-rank row. The daily tab uses yesterday's rank and the daily rewards. The season
 * tab uses the cached current rank and the season rewards. The claim button appears only on the
 * daily tab, and its look and clickability are refreshed whenever the daily reward change event
 * fires.
 */
using System.Collections.Generic;
using ET;
using Sirenix.Utilities;
using Dortario.Framework;
[UIWindowConfigBinding((int)UIWindowEnum.ChristmasBossRankingReward)]
public class UIChristmasBossRankingRewardWindow : UIWindow
{
    [UIViewBinding]
    private uiUIChristmasBossRankingRewardWindow ui;

    private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
    /// <summary>
    /// Tabs are keyed by their id (1 or 2); ChangeTab looks them up here to select one and deselect
    /// the other.
    /// </summary>
    private readonly Dictionary<int, UIChristmasBossRankingRewardTab> tabDict = new(); 
    private UIChristmasBossRankingRewardContent content;
    /// <summary>
    /// A pool of icons for the own-rank rewards, reused across tab switches the same way the
    /// content rows reuse theirs.
    /// </summary>
    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new();
    /// <summary>
    /// This starts at 1, so the first ChangeTab(1) deselects and then reselects tab 1, which ends
    /// with tab 1 selected.
    /// </summary>
    private int currentTabId = 1;

    #region 系统函数

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.ClaimButton.AddListener(OnClaimClick);
        await InitView();
    }

    protected override void OnDestroy()
    {
        // This destroys the tabs, the pooled icons and the content, which are all created by this
        // window.
        tabDict.Values.ForEach(e => e.Destroy());
        rewardItemList.ForEach(e => e.Destroy());
        content?.Destroy();
        tabDict.Clear();
        rewardItemList.Clear();
    }

    #endregion
    
    #region 触发事件

    [EventBinding("WorldBoss_RankingReward_TabChanged")]
    private void OnTabChanged(BaseEventArgs args)
    {
        // Arguments that are not EventArgsOne<int> are ignored.
        if (args is EventArgsOne<int> eventArgs1)
        {
            // The switch runs in the background, so the handler returns before the content and the
            // own-rank row have reloaded.
            ChangeTab(eventArgs1.param1).Coroutine();
        }
    }
    
    [EventBinding("WorldBoss_DailyRewardGet_Change")]
    private void OnDailyRewardGetChange(BaseEventArgs args)
    {
        RefreshClaimButton();
    }

    #endregion

    #region 数据缓存

    #endregion

    #region 组件事件

    #endregion
    
    #region 自定义方法

    private async ETTask InitView()
    {
        // The order matters: ChangeTab needs both tabs in tabDict, and ChangeContent does nothing
        // while content is still null.
        await CreateTab();
        await CreateContent();
        await ChangeTab(1);

    }
    
    private async ETTask CreateTab()
    {
        // Tab 1 is created first, so it comes before tab 2 in the horizontal tab layout.
        var tab1 = await GameEntity.UICtrl.CreateElement<UIChristmasBossRankingRewardTab>(ui.TabArea.transform,
            "Assets/ResBundles/Prefabs/UI/WorldBoss/UIChristmasBossRankingRewardTab.prefab");
        tab1.InitView(1);
        tabDict.Add(1, tab1);

        var tab2 = await GameEntity.UICtrl.CreateElement<UIChristmasBossRankingRewardTab>(ui.TabArea.transform,
            "Assets/ResBundles/Prefabs/UI/WorldBoss/UIChristmasBossRankingRewardTab.prefab");
        tab2.InitView(2);
        tabDict.Add(2, tab2);
    }
    
    private async ETTask CreateContent()
    {
        content = await GameEntity.UICtrl.CreateElement<UIChristmasBossRankingRewardContent>(ui.ContentArea.transform,
                "Assets/ResBundles/Prefabs/UI/WorldBoss/UIChristmasBossRankingRewardContent.prefab");
    }
    
    /// <summary>
    /// The old tab is deselected through currentTabId, which is updated before the awaits, so a
    /// switch during loading deselects the most recently selected tab.
    /// </summary>
    private async ETTask ChangeTab(int newTabId)
    {
        if (tabDict.TryGetValue(currentTabId, out var currentTab))
        {
            currentTab.ChangeState(false);
        }
        
        if (tabDict.TryGetValue(newTabId, out var newTab))
        {
            newTab.ChangeState(true);
        }

        currentTabId = newTabId;
        await ChangeContent(newTabId);
        // If another ChangeTab ran during the content refresh, currentTabId no longer matches, and
        // this call leaves the own-rank row to the newer call.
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
        // All pooled icons are hidden first, so the no-config branch below and shorter reward
        // arrays leave no stale icons showing.
        rewardItemList.ForEach(e => e.SetActivatedState(false));
        
        var ownRank = newTabId == 1 ? GameEntity.WorldBoss.YesterdayOwnRank : GameEntity.WorldBoss.SelfRankCache; 
        var config = WorldBossCfgHelper.GetWorldBossRewardCfgByRank(dataService.CurActivityId, ownRank);
        // When no reward config matches the rank, the row shows a fixed text, hides the icon and
        // the claim button, and shows no reward icons.
        if (config == null)
        {
            ui.MyRankingValue.SetActive(true);
            ui.MyRankingValue.SetTextID("Common_rank_0");
            ui.MyRankingIcon.SetActive(false);
            ui.ClaimButton.SetActive(false);
            return;
        }

        var awardConfigArray =  newTabId == 1 ? config.DailyReward :  config.SeasonReward;
        
        // Ranks 1 to 3 show an image through SetRankImg; any other rank, including 0 or a negative
        // value, shows as text. For example, rank 2 shows the icon and rank 15 shows "15".
        if (ownRank > 0 && ownRank < 4)
        {
            ui.MyRankingIcon.SetActive(true);
            ui.MyRankingValue.SetActive(false);
            UIHelper.SetRankImg(ui.MyRankingIcon, ownRank);  
        }
        else
        {
            ui.MyRankingIcon.SetActive(false);
            ui.MyRankingValue.SetActive(true);
            ui.MyRankingValue.SetText(ownRank.ToString());
        }

        // RefreshClaimButton still runs on the season tab, so the hidden button is already styled
        // correctly when the player switches back to the daily tab.
        ui.ClaimButton.SetActive(newTabId == 1);
        RefreshClaimButton();

        for (var index = 0; index < awardConfigArray.Length; index++)
        {
            var config1 = awardConfigArray[index];
            UIArenaSeasonRewardIconItem item;
            if (index <= rewardItemList.Count - 1)
            {
                item = rewardItemList[index];
            }
            else
            {
                item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.AwardArea_HorizontalLayoutGroup.transform,
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                rewardItemList.Add(item);
            }

            item.SetActivatedState(true);
            // Each reward entry is read as id at index 0 and count at index 1.
            item.InitView(BaseRewardItem.CreateByRewardId(config1[0], config1[1]), 1f);
        }
    }

    /// <summary>
    /// The button stays visible either way; it switches sprite and outline colour, and it turns
    /// clicks on or off through raycastTarget rather than by removing its listener.
    /// </summary>
    private void RefreshClaimButton()
    {
        if (WorldBossCfgHelper.IsDailyRewardCanPick())
        {
            ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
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
        // The window does not refresh itself here; the button changes only when the
        // "WorldBoss_DailyRewardGet_Change" event arrives.
        GameEntity.WorldBoss.GetDailyReward();
    }

    #endregion
}
