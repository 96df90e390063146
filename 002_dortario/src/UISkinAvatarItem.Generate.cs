/*
 * Finds and caches each part of an avatar row when Unity wakes the component: the background
 * button, icon, spine animation, highlight, selection frame with its check and lock icons, and new
 * marker. Each lookup is by path under this object. A renamed or moved child makes Find return
 * null, and the GetComponent call after it then throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiUISkinAvatarItem : UnityEngine.MonoBehaviour
{ 
	public Image ActiveNode;
	public ButtonPress AvatarButton;
	public Image streamLight;
	public Image AvatarIcon_Image;
	public Rect2Circle AvatarIcon_Rect2Circle;
	public Spine.Unity.SkeletonGraphic spine;
	public Image SelectedNode;
	public Image CheckIcon;
	public Image LockIcon;
	public Image NewIcon;

	private void Awake() 
	{
		var tabViewTrans = this.transform;
		ActiveNode = tabViewTrans.Find("ActiveNode").GetComponent<Image>();
		AvatarButton = tabViewTrans.Find("AvatarButton").GetComponent<ButtonPress>();
		streamLight = tabViewTrans.Find("AvatarButton/streamLight").GetComponent<Image>();
		AvatarIcon_Image = tabViewTrans.Find("AvatarButton/AvatarIcon").GetComponent<Image>();
		// Same child as the line before, fetched again for its other component.
		AvatarIcon_Rect2Circle = tabViewTrans.Find("AvatarButton/AvatarIcon").GetComponent<Rect2Circle>();
		spine = tabViewTrans.Find("AvatarButton/spine").GetComponent<Spine.Unity.SkeletonGraphic>();
		SelectedNode = tabViewTrans.Find("AvatarButton/SelectedNode").GetComponent<Image>();
		CheckIcon = tabViewTrans.Find("AvatarButton/SelectedNode/CheckIcon").GetComponent<Image>();
		LockIcon = tabViewTrans.Find("AvatarButton/SelectedNode/LockIcon").GetComponent<Image>();
		NewIcon = tabViewTrans.Find("AvatarButton/NewIcon").GetComponent<Image>();
	}
}
