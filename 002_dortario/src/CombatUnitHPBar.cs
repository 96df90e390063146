/*
 * Draws health as two sliders. Slider2 jumps to the new value at once, while Slider follows by a
 * 0.2 s tween after a 0.2 s delay, leaving a trailing bar.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

public class CombatUnitHPBar: UIElement
{
	[UIViewBinding]
	private uiCombatUnitHPBar ui;

	private const float Duration_Anim = 0.2f;
	private const float Delay_Anim    = 0.2f;

	protected override async ETTask OnAwake()
	{
	}

	protected override void OnDestroy()
	{
	}

	public void SetProgress(float progress, bool showAnim)
	{
		progress = Mathf.Clamp01(progress);
		if (ui.Slider2.value == progress)
		{
			return;
		}

		// Stops any running tween so an earlier target cannot override this one.
		ui.Slider.DOKill(false);

		if (showAnim)
		{
			ui.Slider.DOValue(progress, Duration_Anim).SetDelay(Delay_Anim);
			ui.Slider2.SetValue(progress);
		}
		else
		{
			ui.Slider.value = progress;
			ui.Slider2.value = progress;
		}
	}
}
