/*
 * Shows one needed raw material: its icon, the required count, and a text color that marks whether
 * the warehouse has any left. OnAwake hooks the info button and subscribes to raw-material count
 * change events, and OnDestroy removes both. OnShow stores the id that OnClick passes to
 * UIRawmaterialInfoWindow and that incoming events are matched against.
 */
using Dortario.Game;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class NeedRawmaterialItem : UIElement
{
	[UIViewBinding]
	private uiNeedRawmaterialItem ui;

	private int m_RawmaterialId;

	protected override async ET.ETTask OnAwake()
	{
		ui.Info_Button.onClick.AddListener(OnClick);
		GameEntity.EventCtrl.AddListener("Event_OnRawmaterialCountChanged", OnRawmaterialCountChanged);
	}

	public void OnShow(int needRawmaterialCount, int needRawmaterialId)
	{
		m_RawmaterialId = needRawmaterialId;
		ui.RawmaterialIcon.SetSpritePath(GatheringPointCfgHelper.GetRawmaterialCfg(needRawmaterialId).Icon);
		ui.RawmaterialNum_Text.SetCurrencyCountText(needRawmaterialCount);
		UpdateNumDisplay(GameEntity.Warehouse.GetRemainingRawmaterialNum(needRawmaterialId));
	}

	protected override void OnDestroy()
	{
		ui.Info_Button.onClick.RemoveAllListeners();
		GameEntity.EventCtrl.RemoveListener("Event_OnRawmaterialCountChanged", OnRawmaterialCountChanged);
	}

	private void OnClick()
	{
		GameEntity.UICtrl.OpenWindowAsync<UIRawmaterialInfoWindow>(new object[] { m_RawmaterialId });
	}

	private void UpdateNumDisplay(int count)
	{
		// The color follows the remaining stock, not the needed count shown: a remaining count of
		// 0 gives the hex color, and any other value, including a negative one, gives white.
		ui.RawmaterialNum_Text.color = (count == 0) ? ColorUtils.HexToColor("D73E3E") : Color.white;
	}

	private void OnRawmaterialCountChanged(BaseEventArgs obj)
	{
		// Events are ignored while the item is inactive in the hierarchy, and only an
		// EventArgsTwo<int, int> carrying the id and then the remaining count is read.
		if (!gameObject.activeInHierarchy || !(obj is EventArgsTwo<int, int> eventArgs)) return;
		int rawmaterialID = eventArgs.param1;
		int remainingRawmaterialCount = eventArgs.param2;
		
		if (m_RawmaterialId == rawmaterialID)
		{
			UpdateNumDisplay(remainingRawmaterialCount);
		}
	}
}
