/*
 * Shows the Christmas tree reward bubble only when the tree is unlocked and its reward is
 * unclaimed, and shows the lock background while the tree is locked. Clicking asks
 * GameEntity.Decoration for the reward, and the reward-state event refreshes the view.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class ChristmasTreeBubble: UIElement
{
	[UIViewBinding]
	private uiChristmasTreeBubble ui;

	protected override async ETTask OnAwake()
	{
		ui.btnBubble.AddListener(OnClickBubble);
	}

	protected override void OnDestroy()
	{
	}

	public void UpdateView()
	{
		UpdateBubbleShow();
	}

	private void UpdateBubbleShow()
	{
		var isUnlock = GameEntity.Decoration.IsUnlockChristmasTree();
		var isGetReward = GameEntity.DataCtrl.Decoration.IsGetChristmasTreeReward;
		
		ui.tranBubble.gameObject.SetActive(isUnlock && !isGetReward);
		ui.imgLockBg.gameObject.SetActive(!isUnlock);
	}

	private void OnClickBubble()
	{
		GameEntity.Decoration.GetChristmasTreeReward();
	}
	
	
	[EventBinding(GameEventDefines.Decoration_IsGetChristmasTreeRewardChange)]
	private void OnIsGetChristmasTreeRewardChange(BaseEventArgs arg)
	{
		UpdateView();
	}
}
