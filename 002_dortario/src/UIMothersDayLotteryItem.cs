/*
 * Shows one entry of the lottery pool. InitView keeps the config, builds a reward item from its
 * reward id and number, and puts that item's icon path on the bound Icon image.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖励item类
/// </summary>
public class UIMothersDayLotteryItem : UIElement {
	[UIViewBinding]
	private uiUIMothersDayLotteryItem ui;
	private Data_MothersDayLotteryItem currentConfig;
	
	protected override async ETTask OnAwake() {
		
	}
	
	protected override void OnDestroy() {
		
	}
	
	public void InitView(Data_MothersDayLotteryItem config) {
		currentConfig = config;
		BaseRewardItem reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
		ui.Icon.SetSpritePath(reward.IconPath, false);
	}
}
