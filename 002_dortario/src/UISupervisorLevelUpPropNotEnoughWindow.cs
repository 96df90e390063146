/*
 * Shows how many level-up props are missing and what they cost in prop 2, and lets the player buy
 * them. Refresh sets both counts that OnBuyClick later uses, so it must run before a purchase. A
 * successful spend adds the props, opens a reward window and closes this one, and a failed spend
 * sends the player to the shop.
 */
using System;
using ET;
using Dortario.Framework;

[UIWindowConfigBindingAttribute(276)]
public class UISupervisorLevelUpPropNotEnoughWindow : UIWindow
{
	[UIViewBindingAttribute] private uiUISupervisorLevelUpPropNotEnoughWindow ui;

	private const string DEFAULT_COLOR = "FFFFFF";
	private const string NOT_ENOUGH_COLOR = "D73E3E";
	private const string DEFAULT_OUTLINE_COLOR = "4F2F18";
	private const string NOT_ENOUGH_OUTLINE_COLOR = "661D1B";

	/// <summary>
	/// Both counts keep the values from the last Refresh and stay zero if it was never called.
	/// </summary>
	private double _NeedDiamondCount = 0;
	private double _NeedCount = 0;
	
	protected override async ETTask OnAwake()
	{
		ui.PurchaseButton.AddListener(OnBuyClick);
		ui.CloseButton.AddListener(ToCloseWindow);
	}

	protected override void OnDestroy()
	{
		ui.PurchaseButton.RemoveListener(OnBuyClick);
		ui.CloseButton.RemoveListener(ToCloseWindow);
	}

	public void Refresh(double count)
	{
		_NeedCount = count;
		// The count is at least 1 and rounded up, so 0.3 becomes 1 and 2.4 becomes 3.
		_NeedCount = Math.Max(1, _NeedCount);
		_NeedCount = Math.Ceiling(_NeedCount);
		
		var diamondCountForLevelUp = SupervisorConfigHelper.GetDiamondCountForLevelUp();
		var strCount = UnitUtils.ConvertCurrencyFormatDynamic(_NeedCount);
		ui.Count.SetText($"x{strCount}");

		// The cost per level-up is scaled by the count and divided by the rate: 10 per level-up, 3
		// props and a rate of 2 give 15, while results such as 0.4 become 1 and 7.2 becomes 8.
		_NeedDiamondCount = diamondCountForLevelUp * _NeedCount / GameEntity.Supervisor.GetCurrentUnlockUpgradePropRate();
		if (_NeedDiamondCount< 1)
		{
			_NeedDiamondCount = 1;
		}

		_NeedDiamondCount = Math.Ceiling(_NeedDiamondCount);
		var strPayCount = UnitUtils.ConvertCurrencyFormatDynamic(_NeedDiamondCount);
		ui.PayingCount_MyText.SetText($"{strPayCount}");
		
		// Only the colours change when prop 2 runs short; the button stays active and OnBuyClick
		// decides.
		if (GameEntity.BackpackCtrl.GetPropsCount(2) < _NeedDiamondCount)
		{
			ui.PayingCount_MyText.SetColor(NOT_ENOUGH_COLOR.HexToColor());
			ui.PayingCount_MyText.GetComponent<Text2DOutline>().OutlineColor = NOT_ENOUGH_OUTLINE_COLOR.HexToColor();
		}
		else
		{
			ui.PayingCount_MyText.SetColor(DEFAULT_COLOR.HexToColor());
			ui.PayingCount_MyText.GetComponent<Text2DOutline>().OutlineColor = DEFAULT_OUTLINE_COLOR.HexToColor();
		}
	}

	private void OnBuyClick()
	{
		if (GameEntity.BackpackCtrl.CostProps(2, _NeedDiamondCount))
		{
			var id = SupervisorConfigHelper.GetLevelUpCommonPropId();
			var rewardItem = BaseRewardItem.CreateByRewardId(id, _NeedCount);
			GameEntity.BackpackCtrl.AddProps(rewardItem.PropId, rewardItem.Count);
			// The reward window is filled in its open callback, and this window then closes.
			GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
			{
				win.InitView(new[] { rewardItem });
			});
			ToCloseWindow();
		}
		else
		{
			JumpToShop(StoreProductEnum.ws_purchase_diamond_1);
		}
	}
	
	private void JumpToShop(StoreProductEnum productId)
	{
		if (!GameEntity.Store.JumpToShop(productId))
		{
			// The tip appears only when the store reports it could not jump.
			GameEntity.TipCtrl.Tip("Tips_4", 600f, 700f);
		}
	}
}
