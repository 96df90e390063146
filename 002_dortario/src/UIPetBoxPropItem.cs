/*
 * Shows the player's diamond and pet ticket counts, each with an icon and a button that jumps to a
 * store product for buying more. OnAwake wires both buttons and fills icons and counts once. After
 * that the counts change only when the owning window calls the public RefreshPropCount, which
 * reads both values again from the backpack. The paired MonoBehaviour finds its six child controls
 * by fixed paths under #Prop1 and #Prop2.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 宠物宝箱货币组件
/// </summary>
public class UIPetBoxPropItem : UIElement
{
	#region 交互
	[UIViewBinding]
	private uiUIPetBoxPropItem ui;
	protected override ET.ETTask OnAwake()
	{
		ui.AddPropBtn1.onClick.AddListener(OnAddDiamond);
		ui.AddPropBtn2.onClick.AddListener(OnAddPetTicket);
		RefreshUI();
		return ET.ETTask.CompletedTask;
	}
	protected override void OnDestroy()
	{

	}
	#endregion

	#region 界面刷新
	private void RefreshUI()
	{
		RefreshPropIcon();
		RefreshPropCount();
	}
	private void RefreshPropIcon()
	{
		ui.PropIcon1.SetPropSprite(PropsIdEnum.Diamond);
		ui.PropIcon2.SetPropSprite(PropsIdEnum.PetTicket);
	}
	/// <summary>
	/// Public so the parent window can call it from its currency-change events. It reads both
	/// counts fresh on each call and keeps no cache.
	/// </summary>
	public void RefreshPropCount()
	{
		BackpackCtrl backpackCtrl = GameEntity.BackpackCtrl;
		ui.PropCount1.SetCurrencyCountText(backpackCtrl.GetPropsCount(PropsIdEnum.Diamond));
		ui.PropCount2.SetCurrencyCountText(backpackCtrl.GetPropsCount(PropsIdEnum.PetTicket));
	}
	#endregion

	#region 事件处理
	private void OnAddDiamond()
	{
		// Diamond and pet ticket open different store products, so each button has its own
		// handler.
		GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_diamond_1);
	}
	private void OnAddPetTicket()
	{
		GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_5);
	}
	#endregion
}

public class uiUIPetBoxPropItem : MonoBehaviour
{
	public UnityEngine.UI.Image PropIcon1;
	public MyText PropCount1;
	public UnityEngine.UI.Button AddPropBtn1;
	public UnityEngine.UI.Image PropIcon2;
	public MyText PropCount2;
	public UnityEngine.UI.Button AddPropBtn2;

	/// <summary>
	/// Transform.Find returns null for a path missing from the prefab, and the GetComponent call on
	/// it then throws, so these paths must follow the hierarchy exactly.
	/// </summary>
	private void Awake()
	{
		PropIcon1 = this.transform.Find("#Prop1/PropIcon1").GetComponent<UnityEngine.UI.Image>();
		PropCount1 = this.transform.Find("#Prop1/PropCount1").GetComponent<MyText>();
		AddPropBtn1 = this.transform.Find("#Prop1/AddPropBtn1").GetComponent<UnityEngine.UI.Button>();
		PropIcon2 = this.transform.Find("#Prop2/PropIcon2").GetComponent<UnityEngine.UI.Image>();
		PropCount2 = this.transform.Find("#Prop2/PropCount2").GetComponent<MyText>();
		AddPropBtn2 = this.transform.Find("#Prop2/AddPropBtn2").GetComponent<UnityEngine.UI.Button>();
	}
}
