/*
 * Shows a looping finger hint. ShowFinger starts a chain that plays the click animation once,
 * returns to looping idle, waits 0.5 seconds and starts again. HideFinger clears the flag, so the
 * chain stops at its next start.
 */
using System;
using UnityEngine;
using Dortario.Framework;
using ET;

public class UIFingerItem : UIElement
{
	[UIViewBinding]
	uiUIFingerItem ui;

	protected override async ETTask OnAwake()
	{
		ui.spineFinger.Play("idle",0,true);
	}
	
	protected override void OnDestroy()
	{
	}

	public void ShowFinger()
	{
		ui.spineFinger.SetActive(true);
		isPlay = true;
		PlayClickAnimLoop().Coroutine();
	}

	bool isPlay = false;
	async ETTask PlayClickAnimLoop()
	{
		if (!isPlay)
			return;
		await ui.spineFinger.PlayAndWaitComplete("click", 0);
		ui.spineFinger.Play("idle",0,true);
		await new WaitForSeconds(0.5f);
		PlayClickAnimLoop().Coroutine();
	}

	public void HideFinger()
	{
		isPlay = false;
		ui.spineFinger.SetActive(false);
	}
}
