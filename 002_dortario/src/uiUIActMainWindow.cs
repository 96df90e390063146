/*
 * Binds the activity main window's layout in Awake. A CanvasGroup panel is split into left, right
 * and center regions. Several slot objects sit inside those regions and hold gift buttons and
 * activity items. Regions are typed as layout groups or RectTransforms, while the item slots are
 * kept as plain GameObjects.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIActMainWindow : MonoBehaviour
{
	public CanvasGroup Panel;
	public VerticalLayoutGroup LeftTop;
	public RectTransform LeftMid;
	public VerticalLayoutGroup LeftBottom;
	public VerticalLayoutGroup RightTop;
	public RectTransform RightMid;
	public VerticalLayoutGroup RightBottom;
	public RectTransform UIMainWeeklyRankItem;
	public RectTransform CenterTop;
	public GameObject uiActSlotMachineDiscountItem;
	public GameObject uiActSlotMachineRankItem;
	public GameObject uiUISuperGiftBtn;
	public GameObject uiUICombineGiftBtn;
	public GameObject uiUISuperGiftBtn_4;
	public GameObject uiUISuperGiftBtn_2;
	public GameObject uiUISuperGiftBtn_3;
	public GameObject uiUIActSavingPotItem;
	public GameObject uiUIGrowthPackBtn;
	public GameObject uiUIActActivePassItem;
	public GameObject uiUIActZombieBossItem;
	public GameObject uiUIActMainExitItem;
	public GameObject uiUIActMainMilestoneItem;
	public GameObject uiUIActMainTaskItem;
	void Awake()
	{
		// Every other path starts under Panel, so Panel must stay the root child.
		Panel = transform.Find("Panel").GetComponent<CanvasGroup>();
		LeftTop = transform.Find("Panel/LeftTop").GetComponent<VerticalLayoutGroup>();
		LeftMid = transform.Find("Panel/LeftMid").GetComponent<RectTransform>();
		LeftBottom = transform.Find("Panel/LeftBottom").GetComponent<VerticalLayoutGroup>();
		RightTop = transform.Find("Panel/RightTop").GetComponent<VerticalLayoutGroup>();
		RightMid = transform.Find("Panel/RightMid").GetComponent<RectTransform>();
		RightBottom = transform.Find("Panel/RightBottom").GetComponent<VerticalLayoutGroup>();
		// This item lives inside the RightBottom layout group, so its position follows that
		// group's layout.
		UIMainWeeklyRankItem = transform.Find("Panel/RightBottom/UIMainWeeklyRankItem#").GetComponent<RectTransform>();
		CenterTop = transform.Find("Panel/CenterTop").GetComponent<RectTransform>();
		// These two slots hang directly under Panel, outside any layout group, unlike the slots
		// below.
		uiActSlotMachineDiscountItem = transform.Find("Panel/ui#ActSlotMachineDiscountItem").gameObject;
		uiActSlotMachineRankItem = transform.Find("Panel/ui#ActSlotMachineRankItem").gameObject;
		// Slot names carry a literal "ui#" prefix; the LeftBottom group holds these three gift
		// buttons.
		uiUISuperGiftBtn = transform.Find("Panel/LeftBottom/ui#UISuperGiftBtn").gameObject;
		uiUICombineGiftBtn = transform.Find("Panel/LeftBottom/ui#UICombineGiftBtn").gameObject;
		uiUISuperGiftBtn_4 = transform.Find("Panel/LeftBottom/ui#UISuperGiftBtn_4").gameObject;
		// RightBottom is the largest group, holding two gift buttons plus the saving-pot,
		// growth-pack, pass, boss and exit slots.
		uiUISuperGiftBtn_2 = transform.Find("Panel/RightBottom/ui#UISuperGiftBtn_2").gameObject;
		uiUISuperGiftBtn_3 = transform.Find("Panel/RightBottom/ui#UISuperGiftBtn_3").gameObject;
		uiUIActSavingPotItem = transform.Find("Panel/RightBottom/ui#UIActSavingPotItem").gameObject;
		uiUIGrowthPackBtn = transform.Find("Panel/RightBottom/ui#UIGrowthPackBtn").gameObject;
		uiUIActActivePassItem = transform.Find("Panel/RightBottom/ui#UIActActivePassItem").gameObject;
		uiUIActZombieBossItem = transform.Find("Panel/RightBottom/ui#UIActZombieBossItem").gameObject;
		uiUIActMainExitItem = transform.Find("Panel/RightBottom/ui#UIActMainExitItem").gameObject;
		// Milestone and task items share the CenterTop region.
		uiUIActMainMilestoneItem = transform.Find("Panel/CenterTop/ui#UIActMainMilestoneItem").gameObject;
		uiUIActMainTaskItem = transform.Find("Panel/CenterTop/ui#UIActMainTaskItem").gameObject;
	}
}
