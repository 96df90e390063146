/*
 * Shows one reward slot of a pass level, on either the normal track or the premium (VIP) track.
 * InitView stores the level config and flags and builds the reward from the matching reward id and
 * count. It then sets the spine, the icon and count, and the claimed, locked and red-dot state.
 * State is read only inside InitView, so a claim or VIP change shows only after InitView runs
 * again. A click asks the Easter module to claim this level's reward on this slot's track.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIEasterPassItemProp : UIElement
{
    [UIViewBinding]
    private uiUIEasterPassItemProp ui;
    
    private Data_EasterPass currentConfig;
    private BaseRewardItem currentRewardItem;
    private bool isPremium;
    private bool isSpecial;
    
    /// <summary>
    /// The listener is added once here rather than in InitView, so calling InitView again does not
    /// add another one.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.PropButton.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_EasterPass config, bool isSpecialItem, bool isPremiumProp)
    {
        currentConfig = config;
        isSpecial = isSpecialItem;
        isPremium = isPremiumProp;
        // The premium flag alone chooses VIPRewardID/VIPRewardCount over
        // NormalRewardID/NormalRewardCount.
        currentRewardItem = isPremium ? BaseRewardItem.CreateByRewardId(currentConfig.VIPRewardID, currentConfig.VIPRewardCount) : BaseRewardItem.CreateByRewardId(currentConfig.NormalRewardID,currentConfig.NormalRewardCount);
        InitPropSpine();
        InitPropInfo();
        RefreshPropState();
    }

    private void InitPropSpine()
    {
        // The spine shows only for the premium slot of level 1 while that reward is unclaimed.
        ui.PropSpine.SetActive(isPremium && currentConfig.Level == 1 && !GameEntity.Easter.HasClaimedReward(currentConfig.Level, isPremium));
    }

    private void InitPropInfo()
    {
        // Blueprint rewards use the weapon background with its nested icon. All other reward types
        // use the plain PropIcon, and the hidden image in each case keeps the two from
        // overlapping.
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
        ui.PropCount.SetText("x"+UnitUtils.ConvertCurrencyFormatDynamic(currentRewardItem.AwardPropCount));
    }

    private void RefreshPropState()
    {
        // Claimed state is looked up per level and per track, so a level's normal and premium
        // slots mask independently.
        ui.PropMask.SetActive(GameEntity.Easter.HasClaimedReward(currentConfig.Level, isPremium));
        ui.LockIcon.SetActive(isPremium && !GameEntity.Easter.IsVip());
        // The red dot shows when the reward is unclaimed and the current level is at least this
        // level. For example, current 4 and slot 4 shows it, and slot 5 does not. VIP is not
        // checked here, so a reached, unclaimed premium slot can show the lock and the dot
        // together.
        ui.RedDot.SetActive(!GameEntity.Easter.HasClaimedReward(currentConfig.Level, isPremium) && !(GameEntity.Easter.GetCurrentLevel() < currentConfig.Level));
    }
    
    private void OnClick()
    {
        GameEntity.Easter.ClaimReward(currentConfig.Level, ui.PropButton.transform, isPremium);
    }
}
