/*
 * Drives the slot machine draw button, which shows how many cost props the player holds, the price
 * at the current multiple, and a discounted price while a discount is active. Init stores the
 * config and the click handler before the first refresh, since every refresh reads cfg. The owned
 * count turns red when the holding is short of the effective price. Draw-coin and discount events
 * rerun the refresh.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class BtnStartRaffle: UIElement
{
	[UIViewBinding]
	private uiBtnStartRaffle ui;
	private Data_SlotMachine cfg;

	private string normalColor   = "#FFFFFF";
	private string notEnoughColor = "#D73E3E";
	/// <summary>
	/// Outlines in order: owned count, slash, full price, discounted price; only index 0 follows
	/// the enough or short color.
	/// </summary>
	private Text2DOutline[] btnOutlines = new Text2DOutline[4];

	protected override async ETTask OnAwake()
	{
		btnOutlines[0] = ui.noDiscountTxt1_MyText.GetComponent<Text2DOutline>();
		btnOutlines[1] = ui.slash_MyText.GetComponent<Text2DOutline>();
		btnOutlines[2] = ui.noDiscountTxt2_MyText.GetComponent<Text2DOutline>();
		btnOutlines[3] = ui.discountTxt.GetComponent<Text2DOutline>();
	}

	protected override void OnDestroy()
	{

	}
	
	


	public void Init(Data_SlotMachine cfg, Action onClickAction)
	{
		this.cfg = cfg;
		ui.btn.AddListener(onClickAction);
		CheckDiscount();
		UpdateWhishCoinCount();
		ImageExtention.SetSpritePath(ui.wishCoinIcon, GamePropCfgHelper.GetPropsIconPath(cfg.CostPropIds), false);
	}


	public void UpdateWhishCoinCount()
	{
		var curCount = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds);
		var multipleIndex = GameEntity.SlotMachine.CurMultipleIndex;
		// CurMultipleIndex must fall inside CostPropNums, and also inside the discount config's
		// array of the same name.
		var curPrice = cfg.CostPropNums[multipleIndex];
		
		var isEnough = CheckIsEnough();
		if (ColorUtility.TryParseHtmlString(isEnough ? normalColor : notEnoughColor, out var color))
		{
			ui.noDiscountTxt1_MyText.SetColor(color);
			if(isEnough)
				UIHelper.ResetText2DOutlineColor(btnOutlines[0]);
			else
				UIHelper.SetText2DOutlineColorDarkRed(btnOutlines[0]);
		}

		ui.noDiscountTxt1_MyText.SetCurrencyCountText(curCount);
		var price = UnitUtils.ConvertCurrencyFormatDynamic(curPrice);
		
		ui.noDiscountTxt2_MyText.SetText(price);
		// Rebuilt at once so the layout fits the new text widths in this frame.
		LayoutRebuilder.ForceRebuildLayoutImmediate(ui.btnStartRaffleContent.transform as RectTransform);
	}

	private bool CheckIsEnough()
	{
		var curCount = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds);
		var multipleIndex = GameEntity.SlotMachine.CurMultipleIndex;
		var price = cfg.CostPropNums[multipleIndex];
		
		// Outside a discount the full price applies; inside one, the discount config's price at
		// the same multiple applies, e.g. 8 held against 10 full and 6 discounted counts as
		// enough.
		if (!GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring())
		{
			return curCount >= price;
		}
	    
		var discountCfg = SlotMachinecfgHelper.GetDiscountCfg(GameEntity.DataCtrl.SlotMachine.GetCurDiscountId());
		var discountPrice = discountCfg.baseCfg.CostPropNums[multipleIndex];
		return curCount >= discountPrice;
	}
	
	
	public void CheckDiscount()
	{
		var hasInDiscountDuring = GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring();
		ComponentExtension.SetActive(ui.discount, hasInDiscountDuring);
		ComponentExtension.SetActive(ui.dicountLine, hasInDiscountDuring);
		if (!hasInDiscountDuring)
		{
			return;
		}

		//检查是否打折
		var multipleIndex = GameEntity.SlotMachine.CurMultipleIndex;
		var price = cfg.CostPropNums[multipleIndex];
		var discountCfg = SlotMachinecfgHelper.GetDiscountCfg(GameEntity.DataCtrl.SlotMachine.GetCurDiscountId());
		var discountPrice = discountCfg.baseCfg.CostPropNums[multipleIndex];
		// Discount widgets stay visible only if the discounted price differs from the full price
		// at this multiple.
		hasInDiscountDuring = hasInDiscountDuring && !(price == discountPrice);
		ComponentExtension.SetActive(ui.discount, hasInDiscountDuring);
		ComponentExtension.SetActive(ui.dicountLine, hasInDiscountDuring);
		if (!hasInDiscountDuring)
		{
			return;
		}
		ui.discountTxt.SetText(UnitUtils.ConvertCurrencyFormat(discountCfg.baseCfg.CostPropNums[multipleIndex]));
	}

	public void SetRaffleBtnState(bool isGray)
	{
		// Disabling the Button component stops clicks while gray; the icon material and two text
		// colors are set here alongside the shared gray helper.
		ui.btn.enabled = !isGray;
		
		if (isGray)
		{
			UIHelper.SetBtnAndImageAndText2DOutlineGray(ui.btn,ui.wishCoinIcon, btnOutlines);
			ui.wishCoinIcon.material = UIHelper.GetUIGray();
			ui.dicountLine.color = ColorUtils.HexToColor("848484", 1);
			ui.btnWishText.color = ColorUtils.HexToColor("434343",1);
		}
		else
		{
			UIHelper.ResetBtnAndImageAndText2DOutline(ui.btn,ui.wishCoinIcon, btnOutlines);
			ui.wishCoinIcon.material = null;
			ui.dicountLine.color = ColorUtils.HexToColor("FF5050", 1);
			ui.btnWishText.color = ColorUtils.HexToColor("236429",1);
		}
	}

	[EventBinding(GameEventDefines.Event_DrawCoinNumChanged)]
	private void OnCostWishCoin(BaseEventArgs args)
	{
		UpdateWhishCoinCount();
	}

	[EventBinding(GameEventDefines.Event_OnSlotMachine_DiscountStatusChange)]
	private void OnDiscount(BaseEventArgs args)
	{
		UpdateWhishCoinCount();
		// Both refreshes run because a discount change alters the effective price and whether the
		// discount widgets show.
		CheckDiscount();
	}
}
