/*
 * Renders one ranking reward row. Rows with RewardID 1 to 3 get a fixed background color and rank
 * icon, and every other row shows its rank range as text. Below that, a pool of reward icon views
 * is reused by index and grown by async creation. A version counter drops any creation that a
 * newer InitView call has overtaken.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Sirenix.Utilities;
using ET;

public class UIEasterBossRankingRewardContentItem : UIElement
{
    [UIViewBinding]
    private uiUIEasterBossRankingRewardContentItem ui;

    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new();
    private int initVersion;
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e=>e.Destroy());
        rewardItemList.Clear();
    }
    
    public async ETTask InitView(Data_WolrdBoss_Reward config, int tabId)
    {
        switch (config.RewardID)
        {
            case 1:
                // UI帮更希望我把最终色值转出来写死
                // 方便后期修改
                ui.Content.SetColor(ColorUtils.HexToColor("FFC64A"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png");
                break;
            case 2:
                ui.Content.SetColor(ColorUtils.HexToColor("91B8CE"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png");
                break;
            case 3:
                ui.Content.SetColor(ColorUtils.HexToColor("E69587"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png");
                break;
            default:
                ui.Content.SetColor(ColorUtils.HexToColor("D1C2A5"));
                ui.RankingText_MyText.SetActive(true);
                // RankRange holds the two bounds, so a range of {4, 10} reads "4-10".
                ui.RankingText_MyText.SetText($"{config.RankRange[0]}-{config.RankRange[1]}");
                ui.RankingIcon.SetActive(false);
                break;
        }

        // Tab id 1 selects the daily rewards; any other id selects the season rewards.
        int[][] awardConfigArray = tabId == 1 ? config.DailyReward : config.SeasonReward;
        var version = ++initVersion;
        // All pooled icons are hidden first, and only the first awardConfigArray.Length are shown
        // again; with 5 pooled and 3 awards, the last 2 stay hidden.
        rewardItemList.ForEach(e => e.SetActivatedState(false));
        for (int i = 0; i < awardConfigArray.Length; i++)
        {
            UIArenaSeasonRewardIconItem item;
            if (i <= rewardItemList.Count - 1)
            {
                item = rewardItemList[i];
            }
            else
            {
                item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(
                    ui.ItemArea.content.transform,
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                // If InitView ran again during the await, initVersion has moved on, so this icon
                // is destroyed and this call stops, leaving the later call to fill the list.
                if (version != initVersion)
                {
                    item.Destroy();
                    return;
                }
                rewardItemList.Add(item);
            }
            item.SetActivatedState(true);
            // Each award row holds two values, passed as the first and second arguments to
            // CreateByRewardId.
            item.InitView(BaseRewardItem.CreateByRewardId(awardConfigArray[i][0], awardConfigArray[i][1]));
        }
    }
} 
