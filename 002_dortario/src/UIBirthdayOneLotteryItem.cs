/*
 * Shows one lottery item as an icon. InitView keeps the config, builds a reward from its RewardId
 * and RewardNumber, and loads that reward's icon sprite into the bound Icon image.
 */
using Dortario.Framework;
using UnityEngine;
[ComponentMenu(typeof(UIElement))]
public class UIBirthdayOneLotteryItem : UIElement{
[UIViewBinding]
private uiUIBirthdayOneLotteryItem ui;

	private Data_BirthdayOneLotteryItem currentConfig;

	protected override async ET.ETTask OnAwake() {
    }


	protected override void OnDestroy() {

    }
	
	public void InitView(Data_BirthdayOneLotteryItem config)
	{
		currentConfig = config;
		var reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
		ui.Icon.SetSpritePath(reward.IconPath);
	}
	
}
