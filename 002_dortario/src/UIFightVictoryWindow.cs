/*
 * Victory window that offers two chests side by side and lets the player claim one. OnAwake
 * creates one box item under each side anchor from the same prefab. InitView fills both items,
 * chooses which one shows the ad button, then equalizes their background heights.
 */
using System;
using UnityEngine;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.FightVictoryWindow)]
public class UIFightVictoryWindow : UIWindow
{
	[UIViewBinding]
	uiUIFightVictoryWindow ui;

	UIFightVictoryBoxItem m_leftBoxItem;
	UIFightVictoryBoxItem m_rightBoxItem;
	protected override async ETTask OnAwake()
	{
		if (m_leftBoxItem == null)
		{
			m_leftBoxItem = await GameEntity.UICtrl.CreateElement<UIFightVictoryBoxItem>(ui.tranLeftBox.transform,
				"Assets/ResBundles/Prefabs/UI/Explore/FightVictory/UIFightVictoryBoxItem.prefab",
				null);
		}
		if (m_rightBoxItem == null)
		{
			m_rightBoxItem = await GameEntity.UICtrl.CreateElement<UIFightVictoryBoxItem>(ui.tranRightBox.transform,
				"Assets/ResBundles/Prefabs/UI/Explore/FightVictory/UIFightVictoryBoxItem.prefab",
				null);
		}
	}
	
	protected override void OnDestroy()
	{
		m_leftBoxItem?.Destroy();
		m_rightBoxItem?.Destroy();
	}
	
	public void InitView(int leftPropId, int rightPropId, int type = 1)
	{
		// Runs as a fire-and-forget task, so InitView returns before the items are filled; the
		// left item is filled before the right.
		Coroutine().Coroutine();

		async ETTask Coroutine()
		{
			await m_leftBoxItem.InitView(leftPropId, type);
			await m_rightBoxItem.InitView(rightPropId, type);
			
			m_leftBoxItem.SetShowAdGetBtn(false);
			if (GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.Story1_3_2))
			{
				m_rightBoxItem.SetShowAdGetBtn(false);
			}
			else
			{
				m_rightBoxItem.SetShowAdGetBtn(true);
			}
			synTwoBoxBgHeight();
		}
	}
	
	void synTwoBoxBgHeight()
	{
		float leftHeight = m_leftBoxItem.GetImgBgHeight();
		float rightHeight = m_rightBoxItem.GetImgBgHeight();
		// Example: heights 400 and 520 give 520 for both backgrounds, so the shorter one
		// stretches.
		float maxHeight = Mathf.Max(leftHeight, rightHeight);
		
		m_leftBoxItem.SetImgBgHeight(maxHeight);
		m_rightBoxItem.SetImgBgHeight(maxHeight);
	}
}
