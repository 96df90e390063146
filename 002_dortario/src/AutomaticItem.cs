/*
 * Shows a manager's automation bubble. OnShow fades it in after a random 1 to 3 second wait,
 * stores the manager id and wires the click that opens UIManagerAutomaticWindow for that manager.
 * The Auto icon takes one of two colors depending on whether GameEntity.Manager reports that the
 * manager can be automated. That check runs again on this manager's level change or on any coin
 * change.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class AutomaticItem: UIElement
{
	[UIViewBinding]
	private uiAutomaticItem ui;
	private int m_ManagerId;

	protected override async ETTask OnAwake()
	{
	}

	public void Init()
	{
		ui.Bubble_CanvasGroup.alpha = 0;
		// OnShow adds this listener, so calling Init before a repeat OnShow keeps it from being
		// registered twice.
		ui.Bubble_Button.onClick.RemoveListener(OnClickBubble);
	}

	protected override void OnDestroy()
	{
	}

	public async ETTask OnShow(int managerId, bool canActiveAutomatic)
	{
		// The random value is in seconds and is scaled to milliseconds, e.g. 1.5 gives a 1500 ms
		// wait.
		await ET.TimerComponent.Instance.WaitAsync((long)(RandomUtils.GetRandom(1f, 3f) * 1000));
		await IEnumeratorAwaitExtensions.GetAwaiter(new WaitForEndOfFrame());
		ui.Bubble_CanvasGroup.alpha = 1;

		// This is set only after the waits, so events arriving in the meantime are checked against
		// the previous id.
		m_ManagerId = managerId;
		SetCanActiveAutomatic(canActiveAutomatic);
		ui.Bubble_Button.onClick.AddListener(OnClickBubble);
	}

	private void OnClickBubble()
	{
		GameEntity.UICtrl.OpenWindow<UIManagerAutomaticWindow>(window => { window.ManagerID = m_ManagerId; });
	}

	private void SetCanActiveAutomatic(bool canActiveAutomatic)
	{
		var hexColor = canActiveAutomatic ? "#119CD0" : "#AB9E92";
		if (ColorUtility.TryParseHtmlString(hexColor, out var color))
		{
			ui.Auto.color = color;
		}
	}

	#region 事件

	[EventBinding(GameEventDefines.Manager_Lv_Change)]
	private void OnManagerLvChange(BaseEventArgs args)
	{
		var arg = args as EventArgsOne<int>;
		if (arg is null)
		{
			return;
		}
		var managerID = arg.param1;
		if (managerID != m_ManagerId)
		{
			return;
		}
		var canActiveAutomatic = GameEntity.Manager.IsManagerCanAutomatic(managerID);
		SetCanActiveAutomatic(canActiveAutomatic);
	}

	[EventBinding(GameEventDefines.Event_Currency_Change)]
	private void OnCurrencyChanged(BaseEventArgs baseEventArgs)
	{
		var args = baseEventArgs as EventArgsThree<CurrencyEnum, bool, double>;
		if (args == null)
			return;
		if (args.param1 != CurrencyEnum.Coin)
		{
			return;
		}
		var canActiveAutomatic = GameEntity.Manager.IsManagerCanAutomatic(m_ManagerId);
		SetCanActiveAutomatic(canActiveAutomatic);
	}

	#endregion
}
