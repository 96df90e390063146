/*
 * Displays one reward slot of the pass track, either the normal or the premium reward of a pass
 * level, and forwards taps to the claim logic. InitView must run before use. It stores the level
 * config and flags and builds the reward item. It then sets the icon, count, connector line and
 * the claimed, locked and red-dot states from the current pass data.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Dortario.Game;
using UnityEngine.Events;

#region 脚手架脚本
public class UIBirthdayOnePassItemProp : UIElement
{
	[UIViewBinding] private uiUIBirthdayOnePassItemProp ui;
    
	private Data_BirthdayOnePass currentConfig;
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

	public void InitView(Data_BirthdayOnePass config, bool isSpecialItem, bool isPremiumProp)
	{
		currentConfig = config;
		isSpecial = isSpecialItem;
		isPremium = isPremiumProp;
		// The premium flag selects the VIP reward id and count; otherwise the normal pair is used.
		currentRewardItem = isPremium ? BaseRewardItem.CreateByRewardId(currentConfig.VIPReward, currentConfig.VIPRewardNums) : BaseRewardItem.CreateByRewardId(currentConfig.NormalReward, currentConfig.NormalRewardNums);
		InitPropSpine();
		InitPropInfo();
		RefreshPropState();
	}

	private void InitPropSpine()
	{
		// The spine effect appears only on the premium level 1 reward while it is still unclaimed.
		ui.PropSpine.SetActive(isPremium && currentConfig.Level == 1 && !GameEntity.BirthdayOne.HasClaimedReward(currentConfig.Level, isPremium));
	}

	private void InitPropInfo()
	{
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
		ui.PropCount.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(currentRewardItem.AwardPropCount, false, false));
		// The connector line is hidden on the last pass level and on special items; premium and
		// normal slots use different line sprites.
		ui.Line_Image.SetActive(currentConfig.Level != BirthdayOneConfigHelper.GetPassMaxLevel() && !isSpecial);
		ui.Line_Image.SetSpritePath(isPremium ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BirthdayOne/Img_AnnivEvent_Pass_Line2.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BirthdayOne/Img_AnnivEvent_Pass_Line1.png");
	}

	///刷新状态
	private void RefreshPropState()
	{
		//是否已经领取
		ui.PropMask.SetActive(GameEntity.BirthdayOne.HasClaimedReward(currentConfig.Level, isPremium));
		//是否需要解锁
		ui.LockIcon.SetActive(isPremium && !GameEntity.BirthdayOne.IsVip());
		//是否有红点提示 -- 条件：没有领取 && 不是下个级别的奖品
		ui.RedDot.SetActive(!GameEntity.BirthdayOne.HasClaimedReward(currentConfig.Level, isPremium) && GameEntity.BirthdayOne.GetCurrentLevel() >= currentConfig.Level);
	}

	private void OnClick()
	{
		// Claiming is delegated with the slot's level, premium flag and button transform.
		GameEntity.BirthdayOne.ClaimReward(currentConfig.Level, ui.PropButton.transform, isPremium);
	}
}
#endregion
