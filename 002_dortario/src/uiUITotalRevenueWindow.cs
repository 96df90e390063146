/*
 * Binds the total revenue window in Awake: the background's image and vertical layout, the close
 * button, the bottom layout and seven section objects. Each is found by child path, overwriting
 * any values set in the inspector. Sections are kept as GameObjects rather than components.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITotalRevenueWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Image Bg_Image;
	public UnityEngine.UI.VerticalLayoutGroup Bg_VerticalLayoutGroup;
	public ButtonPress CloseBtn;
	public UnityEngine.UI.VerticalLayoutGroup Bottom;
	public GameObject uiUITotalRevenueEvaluaeItem;
	public GameObject uiUITotalRevenueBlueprintItem;
	public GameObject uiUITotalRevenueDoubleRevenueByMoneyItem;
	public GameObject uiUITotalRevenue4xRevenueByMoneyItem;
	public GameObject uiUITotalRevenueDoubleRevenueByAdItem;
	public GameObject uiUITotalRevenueReturnPlayerItem;
	public GameObject uiUITotalRevenueBlueprintChestItem;
	private void Awake()
	{
		this.Bg_Image = base.transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
		this.Bg_VerticalLayoutGroup = base.transform.Find("Bg").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		this.CloseBtn = base.transform.Find("Bg/#Top/CloseBtn").GetComponent<ButtonPress>();
		this.Bottom = base.transform.Find("Bg/Bottom").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		// The prefab names contain "ui#" where the field names drop the "#", so a path must be
		// edited together with the prefab. Transform.Find returns null for a missing path, and
		// .gameObject then throws.
		this.uiUITotalRevenueEvaluaeItem = base.transform.Find("Bg/#Top/ui#UITotalRevenueEvaluaeItem").gameObject;
		this.uiUITotalRevenueBlueprintItem = base.transform.Find("Bg/Bottom/ui#UITotalRevenueBlueprintItem").gameObject;
		this.uiUITotalRevenueDoubleRevenueByMoneyItem = base.transform.Find("Bg/Bottom/ui#UITotalRevenueDoubleRevenueByMoneyItem").gameObject;
		this.uiUITotalRevenue4xRevenueByMoneyItem = base.transform.Find("Bg/Bottom/ui#UITotalRevenue4xRevenueByMoneyItem").gameObject;
		this.uiUITotalRevenueDoubleRevenueByAdItem = base.transform.Find("Bg/Bottom/ui#UITotalRevenueDoubleRevenueByAdItem").gameObject;
		this.uiUITotalRevenueReturnPlayerItem = base.transform.Find("Bg/Bottom/ui#UITotalRevenueReturnPlayerItem").gameObject;
		// The blueprint chest section is looked up under a different branch of Bg than the bottom
		// sections.
		this.uiUITotalRevenueBlueprintChestItem = base.transform.Find("Bg/#/ui#UITotalRevenueBlueprintChestItem").gameObject;
	}
}
