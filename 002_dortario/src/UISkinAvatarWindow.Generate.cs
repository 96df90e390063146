/*
 * Finds and caches the skin window's parts when Unity wakes the component: the close and equip
 * buttons, the preview of the chosen avatar with its background, icon, spine and name, the two tab
 * holders, the content area and the tip text. Each is found by a path under this object. Renaming
 * or moving a child in the prefab makes Find return null, and the GetComponent call after it then
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiUISkinAvatarWindow : UnityEngine.MonoBehaviour
{ 
	public ButtonPress CloseButton;
	public Image ActiveAvatarContent;
	public Image AvatarBackground;
	public Image streamLight;
	public Image AvatarIcon;
	public Spine.Unity.SkeletonGraphic spine;
	public MyText AvatarName_MyText;
	public ContentSizeFitter AvatarName_ContentSizeFitter;
	public RectTransform AvatarTabItem;
	public RectTransform AvatarFrameTabItem;
	public RectTransform CenterContent;
	public RectTransform AvatarContent;
	public ButtonPress EquipButton;
	public MyText TipText;

	private void Awake() 
	{
		var tabViewTrans = this.transform;
		CloseButton = tabViewTrans.Find("#Content/CloseButton").GetComponent<ButtonPress>();
		ActiveAvatarContent = tabViewTrans.Find("#Content/ActiveAvatarContent").GetComponent<Image>();
		AvatarBackground = tabViewTrans.Find("#Content/ActiveAvatarContent/AvatarBackground").GetComponent<Image>();
		streamLight = tabViewTrans.Find("#Content/ActiveAvatarContent/AvatarBackground/streamLight").GetComponent<Image>();
		AvatarIcon = tabViewTrans.Find("#Content/ActiveAvatarContent/AvatarBackground/AvatarIcon").GetComponent<Image>();
		spine = tabViewTrans.Find("#Content/ActiveAvatarContent/AvatarBackground/spine").GetComponent<Spine.Unity.SkeletonGraphic>();
		AvatarName_MyText = tabViewTrans.Find("#Content/ActiveAvatarContent/AvatarName").GetComponent<MyText>();
		// Same AvatarName child as the line before, fetched again for its size fitter.
		AvatarName_ContentSizeFitter = tabViewTrans.Find("#Content/ActiveAvatarContent/AvatarName").GetComponent<ContentSizeFitter>();
		AvatarTabItem = tabViewTrans.Find("#Content/AvatarTabItem#").GetComponent<RectTransform>();
		AvatarFrameTabItem = tabViewTrans.Find("#Content/AvatarFrameTabItem#").GetComponent<RectTransform>();
		CenterContent = tabViewTrans.Find("#Content/CenterContent").GetComponent<RectTransform>();
		// The avatar list lives under CenterContent, the parent that later content elements are
		// created under.
		AvatarContent = tabViewTrans.Find("#Content/CenterContent/AvatarContent#").GetComponent<RectTransform>();
		EquipButton = tabViewTrans.Find("#Content/#BottomArea/EquipButton").GetComponent<ButtonPress>();
		TipText = tabViewTrans.Find("#Content/#BottomArea/TipText").GetComponent<MyText>();
	}
}
