/*
 * Displays one wheel prize: InitView stores the config, builds a reward item from its reward ID
 * and number, and sets Icon's sprite to that reward's icon path.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIThanksgivingLotteryCell : UIElement
{
    [UIViewBinding]
    private uiUIThanksgivingLotteryCell ui;

    private Data_ThanksgivingLotteryItem currentConfig;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_ThanksgivingLotteryItem config)
    {
        currentConfig = config;
        var reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
        ui.Icon.SetSpritePath(reward.IconPath);
    }
}
