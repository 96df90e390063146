/*
 * Fills one reward row from either a regular slot machine config or a Christmas lottery config.
 * Both paths put the design icon on the fixed icons and show the third icon only for certain
 * reward types. They set the count text from a reward built from the config's id and amount,
 * formatted as currency.
 */
using ET;
using Dortario.Framework;
namespace Dortario.Game
{
    public class UISlotMachineRewardItem : UIElement
    {
        [UIViewBinding]
        private uiUISlotMachineRewardItem ui;
        
        protected override async ETTask OnAwake()
        {
        }

        protected override void OnDestroy()
        {

        }

        public void InitView(Data_SlotMachineReward cfg)
        {
            string iconPath = SlotMachinecfgHelper.GetDesignIconPath(cfg.DesignId);
            ui.icon1.SetSpritePath(iconPath);
            ui.icon2.SetSpritePath(iconPath);
            // In the regular path the fourth icon always shows the design icon.
            ui.icon4.SetSpritePath(iconPath);
            
            // 确定锦鲤的奖励
            bool checkActive = CheckActive(cfg.SlotMachineRewardType);
            // Only Chest3, Lucky, LuckyCover and LuckyComplete show the third icon.
            bool CheckActive(SlotMachineRewardType rewardType) => rewardType is SlotMachineRewardType.Chest3 or SlotMachineRewardType.Lucky or SlotMachineRewardType.LuckyCover or SlotMachineRewardType.LuckyComplete;
            // The icon is hidden for every other type, so a row never keeps the third icon from an
            // earlier setup.
            ui.icon3.SetActive(checkActive);
            if (checkActive)
            {
                ui.icon3.SetSpritePath(iconPath);
            }
            // The displayed number is AwardPropCount of the reward built from PropId and
            // PropCount, not PropCount read directly.
            var prop = BaseRewardItem.CreateByRewardId(cfg.PropId, cfg.PropCount);
            ui.count.SetText(UnitUtils.ConvertCurrencyFormat(prop.AwardPropCount));
        }
        
        public void InitViewByChristmasSlotMachine(Data_ChristmasLotteryItem cfg)
        {
            string iconPath = SlotMachinecfgHelper.GetDesignIconPath(cfg.DesignId);
            ui.icon1.SetSpritePath(iconPath);
            ui.icon2.SetSpritePath(iconPath);
            
            // 确定奖励
            bool checkActive = CheckActive(cfg.ChristmasSlotMachineRewardType);
            // The Christmas set is the three Lucky types, LuckyChest and the 5X, 10X and 20X
            // rewards; Chest3 is not in it.
            bool CheckActive(ChristmasSlotMachineRewardType rewardType) => rewardType is ChristmasSlotMachineRewardType.Lucky or ChristmasSlotMachineRewardType.LuckyCover or ChristmasSlotMachineRewardType.LuckyComplete 
                                    or ChristmasSlotMachineRewardType.LuckyChest or ChristmasSlotMachineRewardType.Reward5X or ChristmasSlotMachineRewardType.Reward10X 
                                    or ChristmasSlotMachineRewardType.Reward20X;
            ui.icon3.SetActive(checkActive);
            if (checkActive)
            {
                ui.icon3.SetSpritePath(iconPath);
            }

            // For Chest2 and Chest3 the fourth icon shows the prop icon of RewardId; every other
            // type keeps the design icon.
            switch (cfg.ChristmasSlotMachineRewardType)
            {
                case ChristmasSlotMachineRewardType.Chest2:
                case ChristmasSlotMachineRewardType.Chest3:
                    iconPath = GamePropCfgHelper.GetPropsIconPath(cfg.RewardId);
                    break;
                default:
                    iconPath = SlotMachinecfgHelper.GetDesignIconPath(cfg.DesignId);
                    break;
            }
            ui.icon4.SetSpritePath(iconPath);
            // As in the regular path, the count comes from the reward built from RewardId and
            // RewardNumber.
            var prop = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNumber);
            ui.count.SetText(UnitUtils.ConvertCurrencyFormat(prop.AwardPropCount));
        }
    }
}
