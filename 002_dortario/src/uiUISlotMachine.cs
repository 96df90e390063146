/*
 * Caches references to the controls of a slot-machine view. Awake looks up each child by a fixed
 * path under this transform and stores its component in a public field for other code to read.
 * Each of the three tab groups resolves a node Image, a ButtonPress and a label, and the
 * clickerMask object supplies an Image, a Canvas and a GraphicRaycaster.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class uiUISlotMachine : MonoBehaviour
{
	/// <summary>
	/// Read from the same "#content/name" object as name_ContentSizeFitter below.
	/// </summary>
	public MyText name_MyText;
	public ContentSizeFitter name_ContentSizeFitter;
	public ButtonPress btnTip;
	public Spine.Unity.SkeletonGraphic slotMachine;
	public Spine.Unity.SkeletonGraphic slot1;
	public Spine.Unity.SkeletonGraphic slot2;
	public Spine.Unity.SkeletonGraphic slot3;
	public Spine.Unity.SkeletonGraphic cheerful;
	public RectTransform showRewardPosList;
	public RectTransform multipleBtns;
	/// <summary>
	/// Nodes 1 to 3 share one layout: the node Image, its button, and the button's label nested
	/// inside that button.
	/// </summary>
	public Image multipleNode1;
	public ButtonPress multipleBtn1;
	public MyText multipleBtn1Txt;
	public Image multipleNode2;
	public ButtonPress multipleBtn2;
	public MyText multipleBtn2Txt;
	public Image multipleNode3;
	public ButtonPress multipleBtn3;
	public MyText multipleBtn3Txt;
	public ButtonPress btnClose;
	public RectTransform BtnStartRaffle;
	public RectTransform rewardNode;
	public MyText rewardTxt;
	public Image rewardIcon;
	public MyText rewardCountTxt;
	public MyText multipleTxt;
	public HorizontalLayoutGroup extraReward;
	public MyText txtExtraRewardCount;
	public Image clickerMask_Image;
	public Canvas clickerMask_Canvas;
	public UnityEngine.UI.GraphicRaycaster clickerMask_GraphicRaycaster;
	/// <summary>
	/// 控件初始化
	/// </summary>
	private void Awake()
	{
		// Every path must exist under this transform. For a missing path Transform.Find returns
		// null, the chained GetComponent throws, and the fields after it stay unset. Any values
		// assigned in the Inspector are replaced here.
		name_MyText = transform.Find("#content/name").GetComponent<MyText>();
		name_ContentSizeFitter = transform.Find("#content/name").GetComponent<ContentSizeFitter>();
		btnTip = transform.Find("#content/name/btnTip").GetComponent<ButtonPress>();
		slotMachine = transform.Find("#content/slotMachine").GetComponent<Spine.Unity.SkeletonGraphic>();
		// The three slot paths share the parent "#content/slotMachine/#list" and differ only in
		// name; '#' is part of the object names, since Find splits paths only on '/'.
		slot1 = transform.Find("#content/slotMachine/#list/slot1#").GetComponent<Spine.Unity.SkeletonGraphic>();
		slot2 = transform.Find("#content/slotMachine/#list/slot2#").GetComponent<Spine.Unity.SkeletonGraphic>();
		slot3 = transform.Find("#content/slotMachine/#list/slot3#").GetComponent<Spine.Unity.SkeletonGraphic>();
		cheerful = transform.Find("#content/slotMachine/cheerful").GetComponent<Spine.Unity.SkeletonGraphic>();
		showRewardPosList = transform.Find("#content/slotMachine/showRewardPosList").GetComponent<RectTransform>();
		multipleBtns = transform.Find("#content/#btns/multipleBtns").GetComponent<RectTransform>();
		multipleNode1 = transform.Find("#content/#btns/multipleBtns/multipleNode1").GetComponent<Image>();
		multipleBtn1 = transform.Find("#content/#btns/multipleBtns/multipleNode1/multipleBtn1").GetComponent<ButtonPress>();
		multipleBtn1Txt = transform.Find("#content/#btns/multipleBtns/multipleNode1/multipleBtn1/multipleBtn1Txt").GetComponent<MyText>();
		multipleNode2 = transform.Find("#content/#btns/multipleBtns/multipleNode2").GetComponent<Image>();
		multipleBtn2 = transform.Find("#content/#btns/multipleBtns/multipleNode2/multipleBtn2").GetComponent<ButtonPress>();
		multipleBtn2Txt = transform.Find("#content/#btns/multipleBtns/multipleNode2/multipleBtn2/multipleBtn2Txt").GetComponent<MyText>();
		multipleNode3 = transform.Find("#content/#btns/multipleBtns/multipleNode3").GetComponent<Image>();
		multipleBtn3 = transform.Find("#content/#btns/multipleBtns/multipleNode3/multipleBtn3").GetComponent<ButtonPress>();
		multipleBtn3Txt = transform.Find("#content/#btns/multipleBtns/multipleNode3/multipleBtn3/multipleBtn3Txt").GetComponent<MyText>();
		btnClose = transform.Find("#content/#btns/btnClose").GetComponent<ButtonPress>();
		BtnStartRaffle = transform.Find("#content/#btns/BtnStartRaffle#").GetComponent<RectTransform>();
		rewardNode = transform.Find("#content/rewardNode").GetComponent<RectTransform>();
		rewardTxt = transform.Find("#content/rewardNode/rewardTxt").GetComponent<MyText>();
		rewardIcon = transform.Find("#content/rewardNode/rewardIcon").GetComponent<Image>();
		rewardCountTxt = transform.Find("#content/rewardNode/rewardCountTxt").GetComponent<MyText>();
		multipleTxt = transform.Find("#content/multipleTxt").GetComponent<MyText>();
		extraReward = transform.Find("#content/extraReward").GetComponent<HorizontalLayoutGroup>();
		txtExtraRewardCount = transform.Find("#content/extraReward/txtExtraRewardCount").GetComponent<MyText>();
		// clickerMask sits directly under the root, outside "#content", and all three of its
		// components are read from that one object.
		clickerMask_Image = transform.Find("clickerMask").GetComponent<Image>();
		clickerMask_Canvas = transform.Find("clickerMask").GetComponent<Canvas>();
		clickerMask_GraphicRaycaster = transform.Find("clickerMask").GetComponent<UnityEngine.UI.GraphicRaycaster>();
	}
}
