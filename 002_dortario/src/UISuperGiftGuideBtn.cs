/*
 * Gift button inside the bundle guide window; after the base click handling it also closes
 * UIBundleGuideWindow.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using ET;

public class UISuperGiftGuideBtn : UISuperGiftBtnBase
{
	[UIViewBindingAttribute] private uiUISuperGiftGuideBtn ui;

	protected override async ETTask OnAwake()
	{
		Init();
	}

	protected override void OnDestroy()
	{
	}

	protected override void OnClickBtn()
	{
		base.OnClickBtn();

		GameEntity.UICtrl.CloseWindow<UIBundleGuideWindow>();
	}
}
