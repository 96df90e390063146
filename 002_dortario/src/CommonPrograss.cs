/*
 * Wraps a progress bar and an optional label; OnAwake hides the label and zeroes the bar.
 */
using Coffee.UIEffects;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class CommonPrograss: UIElement
{
	[UIViewBinding]
	private uiCommonPrograss ui;


	public void SetPrograssPercent(float percent, float duration = 0)
	{
		ui.prograss_Prograss.SetPrograssPercent(percent, duration);
	}

	public void SetText(string str = null)
	{
		// Null hides the label; any other string, including an empty one, shows the label with
		// that text.
		if (str == null)
		{
			ui.textPrograss_MyText.SetActive(false);
		}
		else
		{
			if (!ui.textPrograss_MyText.gameObject.activeSelf)
			{
				ui.textPrograss_MyText.SetActive(true);
			}

			ui.textPrograss_MyText.SetText(str);
		}
	}

	protected override async ETTask OnAwake()
	{
		SetText();
		SetPrograssPercent(0);
	}
	
	protected override void OnDestroy()
	{
	}
}
