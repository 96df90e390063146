/*
 * Fills one row of the boss ranking reward list from a reward config. The rank label shows either
 * a medal icon or a rank range, and one reward item is created under the row's reward area for
 * each item path returned for the config's Id.
 */
using Dortario.Framework;

public class UIHallowmasBossRankingRewardRow : UIElement
{
    [UIViewBindingAttribute]
    private uiUIHallowmasBossRankingRewardRow ui;

    protected override async ET.ETTask OnAwake()
    {
        await ET.ETTask.CompletedTask;
    }

    protected override void OnDestroy()
    {
    }

    public async ET.ETTask InitView(Data_HallowmasBossRankingReward config)
    {
        // A single-rank entry uses the icon. Only ranks 1, 2 and 3 set a sprite, so any other
        // single rank keeps the sprite the prefab already has.
        if (config.RequiredMinRanking == config.RequiredMaxRanking)
        {
            ui.RankingIcon.gameObject.SetActive(true);
            ui.RankingText_MyText.gameObject.SetActive(false);

            switch (config.RequiredMinRanking)
            {
                case 1:
                    ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png", false);
                    break;
                case 2:
                    ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png", false);
                    break;
                case 3:
                    ui.RankingIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png", false);
                    break;
            }
        }
        else
        {
            ui.RankingIcon.gameObject.SetActive(false);
            ui.RankingText_MyText.gameObject.SetActive(true);
            // The max rank is printed first: RequiredMinRanking 4 with RequiredMaxRanking 10 shows
            // "10-4".
            ui.RankingText_MyText.text = string.Format("{0}-{1}", config.RequiredMaxRanking, config.RequiredMinRanking);
        }

        var (pathArray, countArray) = HallowmasCfgHelper.GetItemPathAndCountByRewardId(config.Id);

        // Each creation is awaited before the next starts, so the items keep the array order.
        // countArray must be at least as long as pathArray, or the indexing throws.
        for (int i = 0; i < pathArray.Length; i++)
        {
            var rewardItem = await GameEntity.UICtrl.CreateElement<UIHallowmasBossRankingRewardItem>(this.ui.RewardArea_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasBossRankingRewardItem.prefab", null);
            rewardItem.InitView(pathArray[i], countArray[i]);
        }
    }
}
