/*
 * A fill bar that counts down a duration. OnShow resets it and places the bar for the body type,
 * and the owner calls UpdateProgress each frame until it reports full.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class BarItem: UIElement
{
	[UIViewBinding]
	private uiBarItem ui;
	
	private float m_Duration = 1;
	private float m_Timer;

	protected override async ETTask OnAwake()
	{
	}

	protected override void OnDestroy()
	{
		ui.Progress.fillAmount = 0;
	}

	public void OnShow(float duration, BodyType bodyType = BodyType.Normal)
	{
		ui.Progress.fillAmount = 0;
		m_Duration = duration;
		m_Timer = m_Duration;
		
		// None keeps the current position, and any value outside the three listed throws.
		switch (bodyType)
		{
			case BodyType.None:
				break;
			case BodyType.Small:
				ui.Target.localPosition = new Vector2(40, -60);
				break;
			case BodyType.Normal:
				ui.Target.localPosition = Vector3.zero;
				break;
			default:
				throw new ArgumentOutOfRangeException(nameof(bodyType), bodyType, null);
		}
	}

	/// <returns>当前进度是否满</returns>
	public bool UpdateProgress()
	{
		m_Timer -= Time.deltaTime;
		// E.g. with duration 2, after 0.5 s of frames the timer is 1.5 and the fill is 0.25.
		ui.Progress.fillAmount = 1 - (m_Timer / m_Duration);
		return m_Timer <= 0;
	}
}
