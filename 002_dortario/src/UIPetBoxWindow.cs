/*
 * Pet box window: it shows a countdown, a text saying how many draws remain until a
 * guaranteed-quality pet, the currency bar, the draw group and a fast-buy banner for one store
 * product. OnAwake starts the child elements without waiting for them, but awaits the banner
 * before setting it up, and then draws its own texts. Events refresh only the part they affect.
 * Draw changes redo the description, countdown changes redo the timer, and diamond or ticket
 * changes redo the counts in both children. On close it can reopen the pet window.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 宠物宝箱界面
/// </summary>
[UIWindowConfigBinding(37)]
public class UIPetBoxWindow : UIWindow
{
	
	#region 交互
	[UIViewBinding]
	private uiUIPetBoxWindow ui;
	private UIPetBoxPropItem uiUIPetBoxPropItem = new UIPetBoxPropItem();
	private PetBoxGroupItem uiPetBoxGroupItem = new PetBoxGroupItem();
	private UICommonFastBuyBannerItem uiCommonFastBuyBannerItem = new UICommonFastBuyBannerItem();
	/// <summary>
	/// Coroutine() starts the prop and group awakes without awaiting them. The banner is awaited so
	/// that InitView runs on a banner that is already awake.
	/// </summary>
	protected override async ET.ETTask OnAwake()
	{
		uiUIPetBoxPropItem.Awake(ui.uiUIPetBoxPropItem).Coroutine();
		uiPetBoxGroupItem.Awake(ui.uiPetBoxGroupItem).Coroutine();
		ui.CloseBtn.onClick.AddListener(ToCloseWindow);
		// If the banner path is missing, ?. passes null instead of throwing.
		await uiCommonFastBuyBannerItem.Awake(this.transform.Find("#Bg/#UICommonFastBuyBannerItem#")?.gameObject);
		uiCommonFastBuyBannerItem.InitView(StoreProductEnum.ws_purchase_currency_5);
		RefreshUI();
	}
	protected override void OnDestroy()
	{
		uiUIPetBoxPropItem.Destroy();
		uiPetBoxGroupItem.Destroy();
	}
	#endregion

	#region 界面刷新
	private void RefreshUI()
	{
		RefreshCountDown();
		RefreshDesc();
	}
	/// <summary>
	/// Only the two largest non-zero units are shown. 1 day 5 hours gives "1d 5h", 3 hours 20
	/// minutes gives "3h 20m", 4 minutes 9 seconds gives "4m 9s", and 45 seconds gives "45s". The
	/// localized Common_17 text goes in front.
	/// </summary>
	private void RefreshCountDown()
	{
		TimeSpan timeSpan = GameEntity.DataCtrl.Pet.GetGuaranteeDrawCountDownTimeSpan();
		string timeText = "";
		if (timeSpan.Days > 0)
		{
			timeText = string.Format("{0}d {1}h", timeSpan.Days, timeSpan.Hours);
		}
		else if(timeSpan.Hours > 0)
		{
			timeText = string.Format("{0}h {1}m", timeSpan.Hours, timeSpan.Minutes);
		}
		else if (timeSpan.Minutes > 0)
		{
			timeText = string.Format("{0}m {1}s", timeSpan.Minutes, timeSpan.Seconds);
		}
		else
		{
			timeText = string.Format("{0}s", timeSpan.Seconds);
		}
		ui.CountDown.SetText(GameEntity.LanguageCtrl.GetById("Common_17") + timeText);
	}
	/// <summary>
	/// The remaining draws are the configured guarantee count minus draws made so far. For example,
	/// 50 needed and 12 drawn shows 38 in a fixed color. The quality name takes the RGBA color of
	/// its quality config, and both pieces fill the two slots of UIPetBoxWindow_2.
	/// </summary>
	private void RefreshDesc()
	{
		int guaranteeNeedCount = PetCfgHelper.GetGuaranteeNeedDrawCount();
		int drawCount = GameEntity.DataCtrl.Pet.GetGuaranteeDrawCount();
		EquipQuality guaranteeQuality = PetCfgHelper.GetGuaranteeQuality();
		Data_EquipQuality equipQuality = EquipQualityCfgHelper.GetQualityCfg(guaranteeQuality);
		string qName = EquipQualityCfgHelper.GetQualityName(guaranteeQuality);
		string hexColor = ColorUtility.ToHtmlStringRGBA(equipQuality.NameColor);
		string needCountStr = string.Format("<color=#85FF4F>{0}</color>", (guaranteeNeedCount - drawCount));
		string needQualityStr = "<color=#" + hexColor + ">" + qName + "</color>";
		ui.Desc.SetTextID("UIPetBoxWindow_2", needCountStr, needQualityStr);
	}
	#endregion

	#region 事件处理
	/// <summary>
	/// The pet window opens again only if it isn't already open and the player owns at least one
	/// pet. Then the window closes as usual.
	/// </summary>
	public override void ToCloseWindow()
	{
		var uiCtrl = GameEntity.UICtrl;
		if(uiCtrl.HasOpen<UIPetWindow>() == false && GameEntity.DataCtrl.Pet.PetUidList.Length > 0)
		{
			uiCtrl.OpenWindow<UIPetWindow>();
		}
		base.ToCloseWindow();
	}
	[EventBinding("Pet_OwnedCount_Change")]
	private void OnDrawPetSucc(BaseEventArgs args)
	{
		RefreshDesc();
	}
	[EventBinding("Pet_GuaranteeCountDown_Change")]
	private void OnGuaranteeCountDownChange(BaseEventArgs args)
	{
		RefreshCountDown();
	}
	/// <summary>
	/// Both currency events share one handler, so either change refreshes both counts and the
	/// group's count state.
	/// </summary>
	[EventBinding("Event_Diamond_Change")]
	[EventBinding("Event_PetTicket_Change")]
	private void OnPropCountChange(BaseEventArgs args)
	{
		uiUIPetBoxPropItem.RefreshPropCount();
		uiPetBoxGroupItem.RefreshPropCountState();
	}
	#endregion
}
/// <summary>
/// Binds the close button, the two texts and the root objects of the two child elements. The window
/// passes those objects to the children's Awake.
/// </summary>
public class uiUIPetBoxWindow : MonoBehaviour
{
	public UnityEngine.UI.Button CloseBtn;
	public MyText CountDown;
	public MyText Desc;
	public UnityEngine.GameObject uiUIPetBoxPropItem;
	public UnityEngine.GameObject uiPetBoxGroupItem;

	private void Awake()
	{
		CloseBtn = this.transform.Find("#Bg/CloseBtn").GetComponent<UnityEngine.UI.Button>();
		CountDown = this.transform.Find("#Bg/#/CountDown").GetComponent<MyText>();
		Desc = this.transform.Find("#Bg/#/Desc").GetComponent<MyText>();
		uiUIPetBoxPropItem = this.transform.Find("#Bg/ui#UIPetBoxPropItem").gameObject;
		uiPetBoxGroupItem = this.transform.Find("#Bg/ui#PetBoxGroupItem").gameObject;
	}
}
