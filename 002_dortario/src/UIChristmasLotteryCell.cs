/*
 * Displays one lottery pool entry: InitView stores the config row, builds a reward item from its
 * reward id and number, and shows that reward's icon.
 */
using ET;
using Dortario;
using Dortario.Framework;

public class UIChristmasLotteryCell : UIElement {
    [UIViewBinding]
    private uiUIChristmasLotteryCell ui;
    private Data_ChristmasLotteryItem currentConfig;

    protected override async ETTask OnAwake() {
    }

    protected override void OnDestroy() {
    }

    public void InitView(Data_ChristmasLotteryItem config) {
        currentConfig = config;
        BaseRewardItem vo = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
        ui.Icon.SetSpritePath(vo.IconPath);
    }
}
