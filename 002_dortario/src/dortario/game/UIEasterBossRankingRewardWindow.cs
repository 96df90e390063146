/*
 * Drives the Easter boss ranking reward window. On awake it wires the close and claim buttons,
 * then builds two tabs and one shared content element before selecting tab 1. A tab-change event
 * reruns ChangeTab, which swaps tab highlights, refreshes the content for that tab and then
 * rebuilds the player's own rank row and reward icons. Tab 1 uses yesterday's rank with daily
 * rewards and a claim button. Tab 2 uses the cached own rank with season rewards and hides the
 * claim button. Reward icons are pooled and reused across refreshes.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    [UIWindowConfigBinding(260)]
    public class UIEasterBossRankingRewardWindow : UIWindow
    {
        [UIViewBinding] private uiUIEasterBossRankingRewardWindow ui;

        private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
        /// <summary>
        /// Tab elements keyed by tab id. ChangeTab looks up both the old and new id here, so an
        /// unknown id just skips that highlight change.
        /// </summary>
        private readonly Dictionary<int, UIEasterBossRankingRewardTab> tabDict = new();
        /// <summary>
        /// Pool of reward icons that grows to the largest reward count seen. Surplus entries are
        /// hidden rather than destroyed until OnDestroy.
        /// </summary>
        private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new();

        /// <summary>
        /// Starts at 1, so the first ChangeTab(1) deselects and then reselects tab 1.
        /// </summary>
        private int currentTabId = 1;
        private UIEasterBossRankingRewardContent content;

        protected override async ETTask OnAwake()
        {
            ui.CloseButton.AddListener(ToCloseWindow);
            ui.ClaimButton.AddListener(OnClaimClick);

            await InitView();
        }

        protected override void OnDestroy()
        {
            // Destroys every child element this window created; content is still null if the
            // window is destroyed before InitView created it.
            tabDict.Values.ForEach(e => e.Destroy());
            rewardItemList.ForEach(e => e.Destroy());
            content?.Destroy();
            
            tabDict.Clear();
            rewardItemList.Clear();
        }

        /// <summary>
        /// Order matters: tabs and content must exist before ChangeTab. It highlights through
        /// tabDict, and ChangeContent does nothing while content is null.
        /// </summary>
        private async ETTask InitView()
        {
            await CreateTab();
            await CreateContent();
            await ChangeTab(1);
        }

        private async ETTask CreateTab()
        {
            var tab = await GameEntity.UICtrl.CreateElement<UIEasterBossRankingRewardTab>
                (ui.TabArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossRankingRewardTab.prefab");
            // The id passed to InitView is also the tabDict key that ChangeTab and the tab-change
            // event use.
            tab.InitView(1);
            tabDict.Add(1, tab);
            
            var tab1 = await GameEntity.UICtrl.CreateElement<UIEasterBossRankingRewardTab>
                (ui.TabArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossRankingRewardTab.prefab");
            tab1.InitView(2);
            tabDict.Add(2, tab1);
        }

        private async ETTask CreateContent()
        {
            content = await GameEntity.UICtrl.CreateElement<UIEasterBossRankingRewardContent>
                (ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossRankingRewardContent.prefab");
        }
        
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

            // Updated before the awaits, so a second switch during loading deselects this tab.
            currentTabId = newTabId;
            await ChangeContent(newTabId);
            // Another ChangeTab ran while the content was loading. This stale call stops so it
            // does not overwrite the newer tab's rank row.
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
            // Hides every pooled icon first. Only the first rewardConfigArray.Length are shown
            // again below, so a shorter list leaves no stale icons.
            rewardItemList.ForEach(e => e.SetActivatedState(false));
            
            var myRanking = newTabId == 1 ? GameEntity.WorldBoss.YesterdayOwnRank : GameEntity.WorldBoss.SelfRankCache;
            
            // 排名奖励
            var rewardCfg = WorldBossCfgHelper.GetWorldBossRewardCfgByRank(dataService.CurActivityId, myRanking);
            // No reward config for this rank: shows the localized no-rank text and hides the icon
            // and claim button. All reward icons stay hidden from the step above.
            if (rewardCfg == null)
            {
                ui.MyRankingValue.SetTextID("Common_rank_0");
                ui.MyRankingValue.SetActive(true);
                ui.MyRankingIcon.SetActive(false);
                ui.ClaimButton.SetActive(false);
                return;
            }
            
            var rewardConfigArray = newTabId == 1 ? rewardCfg.DailyReward : rewardCfg.SeasonReward;

            // Ranks 1 to 3 show a rank image instead of the number. For example, rank 2 shows the
            // icon, while rank 4 shows the text "4".
            if (myRanking is > 0 and < 4)
            {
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
            
            // The claim button belongs to the daily tab only. Its look is still refreshed while it
            // is hidden.
            ui.ClaimButton.SetActive(newTabId == 1);
            RefreshClaimButton();

            // Each config row is a pair used as [0] reward id and [1] count. Icons are reused by
            // index and created only when the pool is too short. For example, 3 rewards with 2
            // pooled icons reuses two and creates one.
            for (int i = 0; i < rewardConfigArray.Length; i++)
            {
                UIArenaSeasonRewardIconItem rewardIconItem;
                if (i <= rewardItemList.Count - 1)
                {
                    rewardIconItem = rewardItemList[i];
                }
                else
                {
                    rewardIconItem = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.AwardArea_HorizontalLayoutGroup.transform,
                        "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                    rewardItemList.Add(rewardIconItem);
                }

                rewardIconItem.SetActivatedState(true);
                rewardIconItem.InitView(BaseRewardItem.CreateByRewardId(rewardConfigArray[i][0], rewardConfigArray[i][1]), 1f);
            }
        }

        /// <summary>
        /// Switches between the enabled sprite with a green outline and a grey sprite. Clearing
        /// raycastTarget on the graphic stops the button receiving clicks while nothing can be
        /// claimed.
        /// </summary>
        private void RefreshClaimButton()
        {
            if (WorldBossCfgHelper.IsDailyRewardCanPick())
            {
                ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
                ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = "23672A".HexToColor();
                ui.ClaimButton.targetGraphic.raycastTarget = true;
            }
            else
            {
                ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
                ui.ClaimText.GetComponent<Text2DOutline>().OutlineColor = "494949".HexToColor();
                ui.ClaimButton.targetGraphic.raycastTarget = false;
            }
        }

        private void OnClaimClick()
        {
            // Only sends the request. The button's look updates when the daily-reward-get change
            // event arrives.
            GameEntity.WorldBoss.GetDailyReward();
        }

        #region 消息事件

        // Tab切换
        [EventBinding("WorldBoss_RankingReward_TabChanged")]
        private void OnTabChanged(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> tabArgs)
            {
                // Started without awaiting, so quick tab events can overlap. ChangeTab drops the
                // stale ones after its content load.
                ChangeTab(tabArgs.param1).Coroutine();
            }
        }

        // 每日奖励领取
        [EventBinding("WorldBoss_DailyRewardGet_Change")]
        private void OnDailyRewardGetChange(BaseEventArgs args)
        {
            RefreshClaimButton();
        }

        #endregion
    }
}
