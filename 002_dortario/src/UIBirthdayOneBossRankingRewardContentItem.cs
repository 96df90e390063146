/*
 * Renders one row of the ranking-reward list and fills it with reward icons. InitView styles the
 * row by config.RewardID: values 1–3 get a medal icon, a tinted background and a coloured divider
 * line, and any other value shows a rank-range text instead. It then shows the daily or season
 * reward array, chosen by tabId, through a pool of icon elements. The pool is created lazily,
 * reused on later calls and destroyed in OnDestroy. A version counter lets an older InitView that
 * is still awaiting element creation stop once a newer call has started.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;

public class UIBirthdayOneBossRankingRewardContentItem : UIElement
{
    [UIViewBinding] private uiUIBirthdayOneBossRankingRewardContentItem ui; //指向Bind组件

    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new();
    /// <summary>
    /// Incremented by every InitView call; a call that resumes after an await and finds a different
    /// value knows a newer call owns the row.
    /// </summary>
    private int initVersion;

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e => e.Destroy());
        rewardItemList.Clear();
    }

    public async ETTask InitView(Data_WolrdBoss_Reward config, int tabId)
    {
        switch (config.RewardID)
        {
            case 1:
                //第一名样式
                ui.Content.SetColor(ColorUtils.HexToColor("FFC64A"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png");
                ui.Line.SetActive(true);
                ui.Line.SetColor(ColorUtils.HexToColor("DC9815"));
                break;
            case 2:
                //第二名样式
                ui.Content.SetColor(ColorUtils.HexToColor("91B8CE"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png");
                ui.Line.SetActive(true);
                ui.Line.SetColor(ColorUtils.HexToColor("7AA5BD"));
                break;
            case 3:
                //第三名样式
                ui.Content.SetColor(ColorUtils.HexToColor("E69587"));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png");
                ui.Line.SetActive(true);
                ui.Line.SetColor(ColorUtils.HexToColor("D07D6F"));
                break;
            default:
                ui.Content.SetColor(ColorUtils.HexToColor("D1C2A5"));
                ui.RankingText_MyText.SetActive(true);
                // Needs at least two RankRange entries; for example, a range of {4, 10} shows
                // "4-10".
                ui.RankingText_MyText.SetText($"{config.RankRange[0]}-{config.RankRange[1]}");
                ui.RankingIcon.SetActive(false);
                ui.Line.SetActive(false);
                break;

        }

        // Tab 1 reads DailyReward and any other tabId reads SeasonReward.
        var awardConfigArray = tabId == 1 ? config.DailyReward : config.SeasonReward;
        var version = ++initVersion;
        // Hides every pooled icon first, so icons left over from a longer earlier list stay hidden
        // when this list is shorter.
        rewardItemList.ForEach(e => e.SetActivatedState(false));
        for (var i = 0; i < awardConfigArray.Length; i++)
        {
            UIArenaSeasonRewardIconItem item;
            if (i <= rewardItemList.Count - 1)
            {
                item = rewardItemList[i];
            }
            else
            {
                item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.ItemArea_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                // A newer InitView ran while this element was being created, so the new element is
                // destroyed and this call stops, leaving the newer call to fill the pool.
                if (version != initVersion)
                {
                    item.Destroy();
                    return;
                }
                rewardItemList.Add(item);
            }
            item.SetActivatedState(true);
            // Each reward entry is a pair: index 0 is the reward id and index 1 is the amount.
            item.InitView(BaseRewardItem.CreateByRewardId(awardConfigArray[i][0], awardConfigArray[i][1]));
        }
    }
}
