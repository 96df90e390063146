/*
 * Fills one extra-reward row from a BaseRewardItem: its icon, its name, and its count written with
 * the pattern "x{0}" through SetCurrencyCountText.
 */
using Dortario.Framework;
using UnityEngine.UI;

public class UIFightVictoryBoxOtherRewardItem : UIElement
{
	[UIViewBinding]
	uiUIFightVictoryBoxOtherRewardItem ui;

	protected override async ET.ETTask OnAwake()
	{
	}
	
	protected override void OnDestroy()
	{
	}
	
	public void InitView(BaseRewardItem item)
	{
		string iconPath = item.IconPath;
		ui.imgReward.SetSpritePath(iconPath);
		TextExtension.SetCurrencyCountText(ui.txtRewardNum, item.AwardPropCount, "x{0}");
		string name = item.Name;
		ui.txtRewardName.SetText(name);
	}
}
