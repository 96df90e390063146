/*
 * Fills one ranking reward row by styling it for its reward tier and showing that tier's daily or
 * season rewards as icon elements. The icons are pooled in rewardItemList and reused across calls.
 * New ones are created only when a config has more rewards than the pool holds. A version counter
 * drops creations that finish after a newer call has begun, and OnDestroy destroys the whole pool.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class UINewYearBossRankingRewardContentItem : UIElement
{
[UIViewBinding] private uiUINewYearBossRankingRewardContentItem ui;

protected override async ETTask OnAwake()
{
}

protected override void OnDestroy()
{
this.rewardItemList.ForEach(e => e.Destroy());
this.rewardItemList.Clear();
}

public async ETTask InitView(Data_WolrdBoss_Reward config, int tabId)
{
      // Reward ids 1 to 3 get a rank icon and a coloured line; any other id shows its rank range
      // as text, so RankRange {4, 10} gives 4-10.
      switch (config.RewardID)
      {
          case 1:
              this.ui.Content.SetColor(ColorUtils.HexToColor("FFC64A"));
              this.ui.RankingText_MyText.SetActive(false);
              this.ui.RankingIcon.SetActive(true);
              this.ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png");
              this.ui.Line.SetActive(true);
              this.ui.Line.SetColor(ColorUtils.HexToColor("DC9815"));
              break;
          case 2:
              this.ui.Content.SetColor(ColorUtils.HexToColor("91B8CE"));
              this.ui.RankingText_MyText.SetActive(false);
              this.ui.RankingIcon.SetActive(true);
              this.ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png");
              this.ui.Line.SetActive(true);
              this.ui.Line.SetColor(ColorUtils.HexToColor("7AA5BD"));
              break;
          case 3:
              this.ui.Content.SetColor(ColorUtils.HexToColor("E69587"));
              this.ui.RankingText_MyText.SetActive(false);
              this.ui.RankingIcon.SetActive(true);
              this.ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png");
              this.ui.Line.SetActive(true);
              this.ui.Line.SetColor(ColorUtils.HexToColor("D07D6F"));
              break;
          default:
              this.ui.Content.SetColor(ColorUtils.HexToColor("D1C2A5"));
              this.ui.RankingText_MyText.SetActive(true);
              this.ui.RankingText_MyText.SetText($"{config.RankRange[0]}-{config.RankRange[1]}");
              this.ui.RankingIcon.SetActive(false);
              this.ui.Line.SetActive(false);
              break;
      }

// Each entry is a reward id and count pair, read as [0] and [1] below.
int[][] awardConfigArray = tabId == 1 ? config.DailyReward : config.SeasonReward;
var version = ++this.initVersion;

// Every pooled icon is hidden first, so with 5 pooled and 3 rewards the last 2 stay hidden.
this.rewardItemList.ForEach(e => e.SetActivatedState(false));

for (int i = 0; i < awardConfigArray.Length; i++)
{
UIArenaSeasonRewardIconItem uiArenaSeasonRewardIconItem;
if (i <= this.rewardItemList.Count - 1)
{
uiArenaSeasonRewardIconItem = this.rewardItemList[i];
}
else
{
uiArenaSeasonRewardIconItem = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(this.ui.ItemArea_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
// A newer call raised initVersion while this one awaited creation, so the fresh icon is destroyed
// and this call stops, leaving the row to the newer call.
if (version != this.initVersion)
{
uiArenaSeasonRewardIconItem.Destroy();
return;
}
this.rewardItemList.Add(uiArenaSeasonRewardIconItem);
}
uiArenaSeasonRewardIconItem.SetActivatedState(true);
uiArenaSeasonRewardIconItem.InitView(BaseRewardItem.CreateByRewardId(awardConfigArray[i][0], awardConfigArray[i][1]));
}
}

private readonly List<UIArenaSeasonRewardIconItem> rewardItemList = new List<UIArenaSeasonRewardIconItem>();
private int initVersion;
}
