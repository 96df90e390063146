/*
 * Shows one lottery reward's icon: InitView keeps the config, builds a reward item from its reward
 * id and amount, and sets the Icon sprite from that item's icon path.
 */
using Dortario.Framework;

namespace Dortario
{
    /// <summary>
    /// 单个奖励
    /// </summary>
    public class UINewYearLotteryCell : UIElement
    {
        [UIViewBinding] private uiUINewYearLotteryCell ui;

        private Data_NewYearLotteryItem currentConfig;

        protected override async ETTask OnAwake()
        {
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(Data_NewYearLotteryItem config)
        {
            currentConfig = config;

            var reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);

            ui.Icon.SetSpritePath(reward.IconPath);
        }
    }
}
