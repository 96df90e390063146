/*
 * Runs the slot machine wishing screen. It builds one rate button per configured multiple, selects
 * a multiple, shows the prop cost with any discount, and starts draws. OnAwake wires the buttons
 * and the crystal ball Spine event, captures reward positions and creates the rate buttons.
 * OnBeforeShow selects the highest affordable unlocked multiple, then fills in the cost and weekly
 * score. A draw greys the controls under an input-blocking mask while the ball animates, and
 * rewards are collected when the animation fires its appear event. Rate button clicks and changes
 * in the cost prop's count arrive as events and refresh the cost display.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Spine;
using UnityEngine;
using Event = Spine.Event;

[UIWindowConfigBinding((int)UIWindowEnum.UISlotMachineWishing)]
public class UISlotMachineWishingWindow: UIWindow
{
	[UIViewBinding]
	uiUISlotMachineWishingWindow ui;

	protected override async ETTask OnAwake()
	{
		ui.TipButton.AddListener(() => { GameEntity.UICtrl.OpenWindow<UISlotMachineFinishingInfo>(); });
		ui.CloseButton.AddListener(ToCloseWindow);

		ui.WishingButton.AddListener(OnClickWishing);
		// Rewards are handed out from this Spine event callback (see OnAppear), not when the draw
		// starts.
		ui.CrystalBallSpine.AnimationState.Event += OnAppear;

		InitRewardPosition();
		// Each rate button is awaited in turn, so rateButtonList is filled in Multiples order and
		// list index i matches multiple index i.
		await InitRateButtonArea();
	}

	protected override void OnDestroy()
	{
		rateButtonList.ForEach(e =>
		{
			e.Destroy();
		});
		
		rateButtonList.Clear();
	}

	protected override async ETTask OnBeforeShow(object[] args)
	{
		ui.CrystalBallSpine.Play("idle", 0, true);
		ui.WeeklyRankReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
		
		// Rate buttons go first because RefreshRateButtonArea calls ChangeMultiple before the next
		// two calls read the current multiple.
		RefreshRateButtonArea();
		RefreshWishingButton();
		RefreshActivityScore();
	}

	#region 倍率相关

	/// <summary>
	/// One element per entry in Multiples, in the same order.
	/// </summary>
	readonly List<UISlotMachineWishingRateButton> rateButtonList = new List<UISlotMachineWishingRateButton>();
	
	async ETTask InitRateButtonArea()
	{
		var config = GameEntity.SlotMachine.GetSlotMachineData();

		for (int i = 0; i < config.Multiples.Length; i++)
		{
			var element = await GameEntity.UICtrl.CreateElement<UISlotMachineWishingRateButton>(ui.RateButtonArea_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingRateButton.prefab");
			rateButtonList.Add(element);
		}
	}

	#region 奖励相关
	/// <summary>
	/// World positions of RewardPosition's children in child order, captured once in OnAwake and
	/// passed to GetReward.
	/// </summary>
	readonly List<Vector3> rewardPositionList = new List<Vector3>();

	void InitRewardPosition()
	{
		for (int i = 0; i < ui.RewardPosition.childCount; i++)
		{
			rewardPositionList.Add(ui.RewardPosition.GetChild(i).position);
		}
	}
	#endregion

	void RefreshRateButtonArea()
	{
		// Stays 0 when no unlocked multiple is affordable, so the smallest multiple gets selected.
		int highestUnlockedMultipleIndex = 0;
		
		var config = GameEntity.SlotMachine.GetSlotMachineData();
		// Owned count of the cost prop, compared below against each multiple's cost.
		var curHaveCount = GameEntity.BackpackCtrl.GetPropsCount(config.CostPropIds, true);
		
		// 计算当前已解锁的倍率按钮的数量
		int displayMAX = Mathf.Min(rateButtonList.Count, GameEntity.DataCtrl.SlotMachine.UnlockRateCount);
		
		// 转盘倍率按钮默认全部不显示
		rateButtonList.ForEach(e =>
		{
			// Every button starts hidden and unselected. The loop then re-shows the first
			// displayMAX of them, where displayMAX is the smaller of the button count and the
			// unlocked count.
			e.SetActivatedState(false);
			e.RefreshState(false);
		});

		// 根据实际已解锁的倍率按钮数量，刷新
		for (int i = 0; i < rateButtonList.Count; i++)
		{
			// 显示实际解锁数内的倍率按钮
			if (i < displayMAX)
			{
				rateButtonList[i].SetActivatedState(true);
				rateButtonList[i].RefreshInfo(i);

				// 玩家拥有重置券的数量足够抽选定倍率的转盘一次时
				if (curHaveCount >= config.CostPropNums[i])
				{
					// Overwritten for each affordable index, so it ends at the highest affordable
					// one. For example, owning 25 with costs {10, 30, 50} leaves 0; owning 60
					// gives 2.
					highestUnlockedMultipleIndex = i;
				}
				
				// 最小倍数按钮
				if (i == 0)
				{
					// Look type follows position among the shown buttons: 0 for the first, 2 for
					// the last, 1 in between. With a single unlocked button, the first check wins
					// and it gets 0.
					rateButtonList[i].RefreshImage(0);
				}
				// 中间的倍数按钮
				else if (i < displayMAX - 1)
				{
					rateButtonList[i].RefreshImage(1);
				}
				// 最大倍数按钮
				else
				{
					rateButtonList[i].RefreshImage(2);
				}
			}
		}
		
		// 倍率判断准则：能抽的最大倍率按钮
		rateButtonList[highestUnlockedMultipleIndex].RefreshState(true);
		// Selects without firing the click event; the other buttons show inactive because of the
		// reset above.
		GameEntity.SlotMachine.ChangeMultiple(highestUnlockedMultipleIndex);
	}

	#endregion
	
	#region 许愿相关
	void OnClickWishing()
	{
		// A result of 0 or less leaves the screen untouched: no mask, no animation and no score.
		if (GameEntity.SlotMachine.StartRaffle() <= 0)
		{
			return;
		}

		// The mask blocks input until the "start" animation completes.
		ui.Mask.SetActive(true);
		// 转盘运转期间屏蔽点击并将按钮置灰
		ui.WishingButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
		ui.Icon_Image.material = UIHelper.GetUIGray();
		ui.CurrentCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
		ui.Slash.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
		ui.CostCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
		ui.DeleteLine.SetColor(ColorUtils.HexToColor("848484"));
		ui.DiscountCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
		ui.WishingText_MyText.SetColor(ColorUtils.HexToColor("434343"));
		
		// start => start2 => idle
		ui.CrystalBallSpine.Play("start", 0, false).OnComplete(trackEntry =>
		{
			ui.CrystalBallSpine.Play("start2", 0, false).OnComplete(_ =>
			{
				ui.CrystalBallSpine.Play("idle", 0, true);
			});
            
			// Controls are restored as soon as "start" completes, while "start2" is still playing.
			// The reward itself comes from the appear event, not from this callback.
			ui.WishingButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
			ui.Icon_Image.material = null;
			ui.CurrentCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
			ui.Slash.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
			ui.CostCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
			ui.DeleteLine.SetColor(ColorUtils.HexToColor("FF0000"));
			ui.DiscountCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
			ui.WishingText_MyText.SetColor(ColorUtils.HexToColor("236429"));
			ui.Mask.SetActive(false);
		});

		// Weekly rank points are added at draw time, before the animation ends.
		if (!WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress())
		{
			return;
		}

		int multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
		int baseCountEachDraw = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
		// For example, multiple 5 with 10 points per draw adds 50.
		GameEntity.WeeklyRank.AddScore_Player(multiple * baseCountEachDraw);
	}

	void OnAppear(TrackEntry trackEntry, Event e)
	{
		// The Spine track can raise other named events; only "appear" pays out.
		if (e.Data.Name != "appear")
		{
			return;
		}

		GameEntity.SlotMachine.GetReward(rewardPositionList);
	}

	#endregion

	#region 刷新

	void RefreshWishingButton()
	{
		var config = GameEntity.SlotMachine.GetSlotMachineData();
		bool activeDiscount = GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring();

		// Compared with the cost at the current multiple; if the player owns too few, the owned
		// number turns red.
		var curHaveCount = GameEntity.BackpackCtrl.GetPropsCount(config.CostPropIds, true);
		// 许愿消耗文字强调
		if (curHaveCount < config.CostPropNums[GameEntity.SlotMachine.CurMultipleIndex])
		{
			ui.CurrentCount.SetColor(ColorUtils.HexToColor("D73E3E"));
			ui.CurrentCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("661D1B");
		}
		else
		{
			ui.CurrentCount.SetColor(ColorUtils.HexToColor("FFFFFF"));
			ui.CurrentCount.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
		}
		ui.CurrentCount.SetCurrencyCountText(curHaveCount);
		ui.CostCount.SetCurrencyCountText(config.CostPropNums[GameEntity.SlotMachine.CurMultipleIndex]);
		// The struck-out base cost and the discounted cost are shown only while a discount is
		// running.
		ui.DeleteLine.SetActive(activeDiscount);
		ui.DiscountCount.SetActive(activeDiscount);

		if (!activeDiscount)
		{
			return;
		}

		var discountId = GameEntity.DataCtrl.SlotMachine.GetCurDiscountId();
		var discountConfig = SlotMachinecfgHelper.GetDiscountCfg(discountId);
		// The discounted cost uses the same multiple index as the base cost, but is read from the
		// discount config.
		var costPropNumber = discountConfig.baseCfg.CostPropNums[GameEntity.SlotMachine.CurMultipleIndex];
		ui.DiscountCount.SetCurrencyCountText(costPropNumber);
	}

	void RefreshActivityScore()
	{
		ui.WeeklyRankReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
		
		int multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
		int baseCountEachDraw = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;

		// Shows the points per draw; for example, multiple 3 times a base of 10 shows X30.
		ui.Score.SetText($"X{multiple * baseCountEachDraw}");
	}
	#endregion

	[EventBinding("Event_OnSlotMachineRateButtonClick")]
	void OnClickRateButton(BaseEventArgs baseEventArgs)
	{
		// The index in the payload is not read; both refreshes take the current multiple from the
		// slot machine.
		if (!(baseEventArgs is EventArgsOne<int> eventArgs))
		{
			return;
		}

		RefreshWishingButton();
		RefreshActivityScore();
	}

	[EventBinding("Event_GamePropsNumChanged")]
	void OnGamePropsNumChanged(BaseEventArgs args)
	{
		if (!(args is EventArgsThree<int, bool, double> eventArgs))
		{
			return;
		}

		// Only count changes of the prop that pays for draws update the cost display; the rate
		// button selection stays as it is.
		if (eventArgs.param1 != GameEntity.SlotMachine.GetSlotMachineData().CostPropIds)
		{
			return;
		}
		
		RefreshWishingButton();
	}
	
}
