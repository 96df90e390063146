/*
 * Window bound to config 701 whose awake and destroy hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;

[UIWindowConfigBinding(701)]
public class UICommonBlockWindow : UIWindow
{
	[UIViewBinding]
	private uiUICommonBlockWindow ui;
	protected override async ETTask OnAwake()
	{
	}

	protected override void OnDestroy()
	{
	}

}
