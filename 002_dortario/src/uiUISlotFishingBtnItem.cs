/*
 * Caches the multiplier button's components. Awake finds mulBtn, its outline node with Image,
 * UIEffect and UIShadow, the outline icon with the same three components, and borderImage with its
 * icon and multiplier text. UISlotFishingBtnItem reads these fields to set sprites, text, scale
 * and outline visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using Coffee.UIEffects;

public class uiUISlotFishingBtnItem : MonoBehaviour
{
	public ButtonPress mulBtn;
	public Image mulBtnOutline_Image;
	public UIEffect mulBtnOutline_UIEffect;
	public UIShadow mulBtnOutline_UIShadow;
	public Image outlineIcon_Image;
	public UIEffect outlineIcon_UIEffect;
	public UIShadow outlineIcon_UIShadow;
	public Image borderImage;
	public Image icon;
	public MyText mulTxt;
	private void Awake()
	{
		// Each path is relative to this object's transform. A missing node makes Find return null,
		// and the GetComponent call on it throws, leaving the remaining fields unassigned.
		mulBtn = transform.Find("mulBtn").GetComponent<ButtonPress>();
		mulBtnOutline_Image = transform.Find("mulBtn/mulBtnOutline").GetComponent<Image>();
		mulBtnOutline_UIEffect = transform.Find("mulBtn/mulBtnOutline").GetComponent<UIEffect>();
		mulBtnOutline_UIShadow = transform.Find("mulBtn/mulBtnOutline").GetComponent<UIShadow>();
		outlineIcon_Image = transform.Find("mulBtn/mulBtnOutline/outlineIcon").GetComponent<Image>();
		outlineIcon_UIEffect = transform.Find("mulBtn/mulBtnOutline/outlineIcon").GetComponent<UIEffect>();
		outlineIcon_UIShadow = transform.Find("mulBtn/mulBtnOutline/outlineIcon").GetComponent<UIShadow>();
		borderImage = transform.Find("mulBtn/borderImage").GetComponent<Image>();
		icon = transform.Find("mulBtn/borderImage/icon").GetComponent<Image>();
		mulTxt = transform.Find("mulBtn/borderImage/mulTxt").GetComponent<MyText>();
	}
}
