/*
 * Draws one row of the ranking reward list, with a rank badge or a rank-range label and then a row
 * of reward icons. InitView first styles the row by config.RewardID: IDs 1 to 3 each get their own
 * tint and medal sprite, and any other ID gets a shared tint and "first-last" text. It then picks
 * the daily or the season reward array by tabId and hides every pooled icon. After that it
 * reactivates or creates one icon per reward entry. A version counter lets a newer InitView call
 * stop an older one that is still waiting for an icon to be created.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class UIMothersDayBossRankingRewardContentItem : UIElement
{
    [UIViewBinding] private uiUIMothersDayBossRankingRewardContentItem ui;
    /// <summary>
    /// Icons are kept across InitView calls, and surplus ones are only deactivated. A row that
    /// drops from 4 rewards to 2 keeps items 2 and 3 hidden in the list, so a later call can reuse
    /// them.
    /// </summary>
    private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new List<UIArenaSeasonRewardIconItem>();
    /// <summary>
    /// Each InitView increments this counter. An await that resumes and finds its captured copy out
    /// of date knows that a later call has taken over the row.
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
        // 排名
        switch (config.RewardID)
        {
            case 1:
                ui.Content.SetColor(ColorUtils.HexToColor("FFC64A", 1));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png");
                break;
            case 2:
                ui.Content.SetColor(ColorUtils.HexToColor("91B8CE", 1));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png");
                break;
            case 3:
                ui.Content.SetColor(ColorUtils.HexToColor("E69587", 1));
                ui.RankingText_MyText.SetActive(false);
                ui.RankingIcon.SetActive(true);
                ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png");
                break;
            default:
                ui.Content.SetColor(ColorUtils.HexToColor("D1C2A5", 1));
                ui.RankingText_MyText.SetActive(true);
                // Reads RankRange at indexes 0 and 1, so it relies on at least two entries. A
                // range of [4, 10] displays as "4-10".
                ui.RankingText_MyText.SetText($"{config.RankRange[0]}-{config.RankRange[1]}");
                ui.RankingIcon.SetActive(false);
                break;
        }

        // 奖励
        var awardConfigArray = tabId == (int)UIMothersDayBossTabType.Daily ? config.DailyReward : config.SeasonReward;
        var version = ++initVersion;
        // Hiding the whole pool first means only the first awardConfigArray.Length icons end up
        // visible. For an empty reward array, nothing is shown.
        rewardItemList.ForEach(e => e.SetActivatedState(false));
        for (int i = 0; i < awardConfigArray.Length; i++)
        {
            UIArenaSeasonRewardIconItem item;
            // This is the same test as i < rewardItemList.Count: an existing pooled icon is
            // reused, and only missing ones are created.
            if (i <= rewardItemList.Count - 1)
            {
                item = rewardItemList[i];
            }
            else
            {
                item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.ItemArea.content.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                // A newer InitView began during the CreateElement await. This icon is destroyed
                // without being pooled, and this call stops so that only the newer call fills the
                // row.
                if (version != initVersion)
                {
                    item.Destroy();
                    return;
                }
                rewardItemList.Add(item);
            }

            item.SetActivatedState(true);
            item.InitView(BaseRewardItem.CreateByRewardId(awardConfigArray[i][0], awardConfigArray[i][1]), 1);
        }
    }
}
