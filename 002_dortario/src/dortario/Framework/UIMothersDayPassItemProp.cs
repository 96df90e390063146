/*
 * Shows one reward slot of the pass, free or premium, for a single pass level config. InitView
 * picks the reward from the config's normal or VIP columns and builds the icon and count. It then
 * sets the spine effect, claimed mask, lock and red dot from the MothersDay entity's state. That
 * state is read only inside InitView, so the slot changes only when InitView is called again. A
 * click hands the level, button transform and premium flag to the entity's claim call.
 */
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public class UIMothersDayPassItemProp : UIElement
    {
        [UIViewBinding] private uiUIMothersDayPassItemProp ui;

        private Data_MothersDayPass currentConfig;
        private BaseRewardItem currentRewardItem;
        private bool isPremium;
        private bool isSpecial;

        protected override async ETTask OnAwake()
        {
            ui.PropButton.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(Data_MothersDayPass config, bool isSpecialItem, bool isPremiumProp)
        {
            currentConfig = config;
            isSpecial = isSpecialItem;
            isPremium = isPremiumProp;
            // The premium flag chooses the column pair, VIPReward/VIPRewardNums or
            // NormalReward/NormalRewardNums, so one config row feeds both the free slot and the
            // premium slot.
            currentRewardItem = isPremium ?
                BaseRewardItem.CreateByRewardId(currentConfig.VIPReward, currentConfig.VIPRewardNums) :
                BaseRewardItem.CreateByRewardId(currentConfig.NormalReward, currentConfig.NormalRewardNums);

            InitPropSpine();
            InitPropInfo();
            RefreshPropState();
        }

        private void InitPropSpine()
        {
            // The spine plays only on the premium slot of level 1, and only while that reward is
            // unclaimed.
            ui.PropSpine.SetActive(isPremium && currentConfig.Level == 1 && !GameEntity.MothersDay.HasClaimedReward(currentConfig.Level, isPremium));
        }

        private void InitPropInfo()
        {
            // Blueprints draw on the weapon background, with the icon nested inside it. Other
            // rewards use the plain prop icon, and the two displays are switched so only one
            // shows.
            if (currentRewardItem.RewardType == RewardTypeEnum.Blueprint)
            {
                ui.WeaponBackground.SetActive(true);
                ui.WeaponBackground.SetSpritePath(currentRewardItem.IconBgPath);
                ui.WeaponIcon.SetSpritePath(currentRewardItem.IconPath);
                ui.PropIcon.SetActive(false);
            }
            else
            {
                ui.WeaponBackground.SetActive(false);
                ui.PropIcon.SetActive(true);
                ui.PropIcon.SetSpritePath(currentRewardItem.IconPath);
            }
            ui.PropCount.SetText($"x{UnitUtils.ConvertCurrencyFormatDynamic(currentRewardItem.AwardPropCount)}");
        }

        private void RefreshPropState()
        {
            ui.PropMask.SetActive(GameEntity.MothersDay.HasClaimedReward(currentConfig.Level, isPremium));
            ui.LockIcon.SetActive(isPremium && !GameEntity.MothersDay.IsVip());
            // The red dot means claimable: unclaimed and the level is reached. With current level
            // 3, the slots for levels 1 to 3 can show it, and level 4 cannot.
            ui.RedDot.SetActive(!GameEntity.MothersDay.HasClaimedReward(currentConfig.Level, isPremium) && GameEntity.MothersDay.GetCurrentLevel() >= currentConfig.Level);
        }

        private void OnClick()
        {
            GameEntity.MothersDay.ClaimReward(currentConfig.Level, ui.PropButton.transform, isPremium);
        }
    }
}
