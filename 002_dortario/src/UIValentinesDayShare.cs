/*
 * Shows the invite page of the Valentine's event: reward entries built on awake, the player's rose
 * count, today's redeem code, invite counts and claimable invite awards. UpdateView runs when tab
 * 2 is selected. It requests redeem code info, stores the code for the copy and invite buttons,
 * and updates each entry with the new-user count. It then fetches use-code info for the redeem
 * limit text. ShowInfo needs no instance and builds its notice from the same two requests.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIValentinesDayShare : UIElement
{
	[UIViewBinding]
	private uiUIValentinesDayShare ui;

	private readonly List<UIValentinesDayInviteItem> itemList = new List<UIValentinesDayInviteItem>();
	/// <summary>
	/// Empty until UpdateView stores the server's code; the invite and copy buttons refuse to act
	/// while it is empty.
	/// </summary>
	private string redeemCode = "";

	protected override async ETTask OnAwake()
	{
		ui.RedeemCodeButton.AddListener(OnClickRedeemCode);
		ui.ShareTipButton.AddListener(OnClickInfo);
		ui.InviteButton.AddListener(OnClickInvite);
		ui.CopyCodeButton.onClick.AddListener(OnClickCopyCode);
		ui.AwardIcon.AddListener(OnClickInviteAward);
		ui.AwardIcon.image.SetPropSprite(ValentinesDayCfgHelper.constConfig.InviteRewardID);
		var inviteConfigs = ValentinesDayCfgHelper.GetAllInviteConfig();
		foreach (var inviteConfig in inviteConfigs)
		{
			var item = await GameEntity.UICtrl.CreateElement<UIValentinesDayInviteItem>(
				ui.RewardScrollView.content, "Assets/ResBundles/Prefabs/UI/ValentinesDay/UIValentinesDayInviteItem.prefab", this);
			// Each entry is awaited in turn, so itemList keeps config order.
			await item.InitView(inviteConfig);
			itemList.Add(item);
		}
	}

	protected override void OnDestroy()
	{
		itemList.ForEach(e => e.Destroy());
		itemList.Clear();
	}

	public async ETTask UpdateView()
	{
		GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ValentinesDayRose, ui.CurrentPropCount.transform);
		
		UpdateRoseCount();
		var resp = await GameEntity.ValentinesDay.RequestRedeemCodeInfo();
		// A failed init only shows a tip; the fields of resp are still applied below.
		if (!resp.InitSuccess)
		{
			GameEntity.TipCtrl.Tip("UISetting_29");
		}
		
		redeemCode = resp.TodayRedeemCode;
		ui.MyCodeText.SetText(redeemCode);
		ui.InviteCount.SetText($"{resp.TodayInviteCount}/{resp.TodayInviteLimit}");
		foreach (var item in itemList)
		{
			item.UpdateView(resp.NewUserUseCount);
		}

		var awardCount = resp.GetAwardCount();
		// The award area is shown only when there is something to claim.
		if (awardCount > 0)
		{
			ui.InviteAwardArea.gameObject.SetActive(true);
			ui.AwardCount.SetText($"x{awardCount}");
		}
		else
		{
			ui.InviteAwardArea.gameObject.SetActive(false);
		}
		// The redeem limit comes from a separate request, awaited after the rest of the view is
		// filled.
		await UpdateRedeemCodeInfo();
	}

	private void UpdateRoseCount()
	{
		ui.CurrentPropCount.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ValentinesDayRose));
	}
	
	public async ETTask UpdateRedeemCodeInfo()
	{
		var (newUserNumber, total) = await GameEntity.ValentinesDay.RequestUseCodeInfo();
		ui.RedeemLimitText.SetText($"{newUserNumber}/{total}");
	}
	
	private static void OnClickRedeemCode()
	{
		GameEntity.UICtrl.OpenWindow<UICDKWindow>();
	}

	private static void OnClickInfo()
	{
		ShowInfo().Coroutine();
	}

	internal static async ETTask ShowInfo()
	{
		var resp = await GameEntity.ValentinesDay.RequestRedeemCodeInfo();
		var inviteLimit = resp.TodayInviteLimit;
		var (_, total) = await GameEntity.ValentinesDay.RequestUseCodeInfo();
		// The localized text takes a fixed 10, today's invite limit and the total use count as
		// arguments.
		var desc = GameEntity.LanguageCtrl.GetById("ChristmasTree_17", 10, inviteLimit, total);
		GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(win =>
		{
			win.InitView("SprintAct_10", desc);
		});
	}

	private void OnClickInvite()
	{
		if (string.IsNullOrEmpty(redeemCode))
		{
			GameEntity.TipCtrl.Tip("UISetting_29");
			return;
		}

		// Copies a share URL with the code appended, unlike the copy button, which copies the bare
		// code.
		GUIUtility.systemCopyBuffer = "https://share.example/share.html?code=" + redeemCode; // 复制
		GameEntity.TipCtrl.Tip("ChristmasTree_19");
	}

	private void OnClickCopyCode()
	{
		if (string.IsNullOrEmpty(redeemCode))
		{
			GameEntity.TipCtrl.Tip("UISetting_29");
			return;
		}

		GUIUtility.systemCopyBuffer = redeemCode; // 复制
		GameEntity.TipCtrl.Tip("Tips_10");
	}

	private void OnClickInviteAward()
	{
		GameEntity.ValentinesDay.GetInviteAward(ui.AwardIcon.transform.position);
	}

	[EventBinding(GameEventDefines.ValentinesDay_TabChange)]
	private void OnValentinesDayTabChange(BaseEventArgs args)
	{
		if (args is not EventArgsOne<int> e1) return;
		// Tab index 2 is this page; the async refresh runs without being awaited.
		if(e1.param1 != 2) return;
		UpdateView().Coroutine();
	}

	[EventBinding(GameEventDefines.Event_FestivalActivityCoinNumChanged)]
	private void OnValentinesDayCandiesNumChanged(BaseEventArgs args)
	{
		// The rose count refreshes only while open, and only for the rose prop.
		if (!IsOpening) return;
		if (args is not EventArgsThree<int, bool, double> e3) return;
		if (e3.param1 == (int)PropsIdEnum.ValentinesDayRose)
		{
			UpdateRoseCount();
		}
	}
}
