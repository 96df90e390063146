/*
 * Shows the current slot-machine discount popup. Each show reads the current discount id, closes
 * at once if it is zero or less, and otherwise fills the discount texts, remaining time, banner
 * and description. Both buttons close the window. Event bindings close it when the discount turns
 * off while open and refresh the countdown text on each tick.
 */
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(142)]
public class UISlotMachineDiscount : UIWindow
{
	[UIViewBinding]
	private uiUISlotMachineDiscount ui;

	protected override async ETTask OnAwake()
	{
		ui.btnClose.AddListener(ToCloseWindow);
		ui.btnSure.AddListener(ToCloseWindow);
	}

	protected override void OnDestroy()
	{
		
	}

	protected override async ETTask OnBeforeShow(params object[] args)
	{
		InitView();
	}

	public void InitView()
	{
		int curDiscountId = GameEntity.DataCtrl.SlotMachine.GetCurDiscountId();
		if (curDiscountId <= 0)
		{
			ToCloseWindow();
			return;
		}
		string discountValueStr = SlotMachinecfgHelper.GetDiscountValueStr(curDiscountId);
		ui.disCountTxt1.SetText(discountValueStr);
		ui.disCountTxt2.SetText(discountValueStr);
		OnDiscountCountDown();
		SetBannerAndTxt(curDiscountId);
	}

	private void SetBannerAndTxt(int discountId)
	{
		Data_SlotMachine slotMachineData = GameEntity.SlotMachine.GetSlotMachineData();
		if (slotMachineData == null)
		{
			return;
		}
		ui.banner.SetSpritePath(slotMachineData.DiscountBanner);
		// The description text id gets the cost prop name and the discount duration as format
		// arguments.
		ui.dicountTxt.SetTextID(slotMachineData.DiscountDesc, GamePropCfgHelper.GetPropName(slotMachineData.CostPropIds), SlotMachinecfgHelper.GetDiscountDuring(discountId));
	}

	[EventBinding("Event_OnSlotMachine_DiscountStatusChange")]
	private void OnDiscountStatusChange(BaseEventArgs args)
	{
		var argOne = args as EventArgsOne<bool>;
		// Closes only on a false status, and only while the window is open.
		if (!argOne.param1 && IsOpening)
		{
			ToCloseWindow();
		}
	}

	[EventBinding("Event_OnSlotMachineDiscount_CountDown")]
	private void OnDiscountCountDown(BaseEventArgs args = null)
	{
		ui.discountTime_MyText.SetText(TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetDiscountSecond()));
	}
	
}
