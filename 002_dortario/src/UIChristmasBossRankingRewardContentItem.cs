/*
 * Renders one row of the ranking reward list and fills it with reward icons for the chosen tab. A
 * row whose RewardID is 1, 2 or 3 gets a medal sprite, its own tint and a visible divider line;
 * any other row shows its rank range as text. The reward icons come from a pool that lives as long
 * as the row: each InitView call hides every pooled icon, reuses them by index and creates more
 * only when the reward array is longer. The initVersion counter lets a newer InitView call stop an
 * older one that is still waiting for an icon to be created.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
public class UIChristmasBossRankingRewardContentItem : UIElement
{
    [UIViewBinding]
    private uiUIChristmasBossRankingRewardContentItem ui;
    
    #region 系统函数

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        // Pooled icons are destroyed only here; InitView keeps them alive between calls and only
        // hides them.
        rewardItemList.ForEach(e => e.Destroy());
        rewardItemList.Clear();
    }

    #endregion
    
    #region 触发事件

    #endregion

    #region 数据缓存

    /// <summary>
    /// Index i of this list shows reward entry i; entries past the current reward array stay in the
    /// list, hidden.
    /// </summary>
    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new List<UIArenaSeasonRewardIconItem>();

    private int initVersion;

    #endregion

    #region 组件事件

    #endregion
    
    #region 自定义方法

    public async ETTask InitView(Data_WolrdBoss_Reward config, int tabId)
    {
        // The row style is chosen from RewardID, not from the rank range, so only IDs 1 to 3 get
        // the medal look.
        switch (config.RewardID)
        {
            case 1:
            {
                ui.Content.SetColor(ColorUtils.HexToColor("FFC64A"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png");
                ui.Line.SetActive(true);
                ui.Line.SetColor(ColorUtils.HexToColor("DC9815"));
                break;
            }
            case 2:
            {
                ui.Content.SetColor(ColorUtils.HexToColor("91B8CE"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png");
                ui.Line.SetActive(true);
                ui.Line.SetColor(ColorUtils.HexToColor("7AA5BD"));
                break;
            }
            case 3:
            {
                ui.Content.SetColor(ColorUtils.HexToColor("E69587"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png");
                ui.Line.SetActive(true);
                ui.Line.SetColor(ColorUtils.HexToColor("D07D6F"));
                break;
            }
            default:
            {
                ui.Content.SetColor(ColorUtils.HexToColor("D1C2A5"));
                ui.RankingText_MyText.SetActive(true);
                // Each non-medal config needs at least two RankRange values; for example {4, 10}
                // shows as "4-10".
                ui.RankingText_MyText.SetText($"{config.RankRange[0]}-{config.RankRange[1]}");
                ui.RankingIcon.SetActive(false);
                ui.Line.SetActive(false);
                break;
            }
        }
        
        // Tab 1 reads the daily rewards; any other tab id reads the season rewards.
        var awardConfigArray = tabId == 1 ? config.DailyReward : config.SeasonReward;
        // The token is taken before the first await, so a later call that starts while this one
        // waits on CreateElement raises initVersion past it.
        var version = ++initVersion;
        // Hiding everything first leaves surplus icons hidden: with 5 pooled icons and 3 rewards,
        // icons 3 and 4 stay off.
        rewardItemList.ForEach(e => e.SetActivatedState(false));
        for (var index = 0; index < awardConfigArray.Length; index++)
        {
            var config1 = awardConfigArray[index];
            UIArenaSeasonRewardIconItem item;
            // Existing icons are reused by index, so CreateElement runs only for indices at or
            // past the current pool size.
            if (index <= rewardItemList.Count - 1)
            {
                item = rewardItemList[index];
            }
            else
            {
                item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.ItemArea_ContentSizeFitter.transform,   "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                // A newer call now owns the pool, so the icon just created is destroyed rather
                // than added, and this call ends.
                if (version != initVersion)
                {
                    item.Destroy();
                    return;
                }
                rewardItemList.Add(item);
            }

            item.SetActivatedState(true);
            // Each reward entry is read as id at index 0 and count at index 1, so it needs at
            // least two values.
            item.InitView(BaseRewardItem.CreateByRewardId(config1[0], config1[1]), 1f);
        }
    }

    #endregion
}
