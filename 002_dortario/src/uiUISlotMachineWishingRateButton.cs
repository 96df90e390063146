/*
 * Caches the parts of one rate button prefab for UISlotMachineWishingRateButton: an inactive image
 * with its label, and an active node holding an outline plus an active image with its label.
 */
using UnityEngine;
using MoreMountains.Feedbacks;
using UnityEngine.UI;
using Coffee.UIEffects;

public class uiUISlotMachineWishingRateButton: MonoBehaviour
{
	public Image InactiveImage;
	public MyText InactiveText;
	public RectTransform ActiveNode;
	public Image Outline_Image;
	public UIEffect Outline_UIEffect;
	public UIShadow Outline_UIShadow;
	public Image ActiveImage;
	public MyText ActiveText;
	
	private void Awake()
	{
		InactiveImage = transform.Find("InactiveImage").GetComponent<Image>();
		InactiveText = transform.Find("InactiveImage/InactiveText").GetComponent<MyText>();
		ActiveNode = transform.Find("ActiveNode").GetComponent<RectTransform>();
		// These three fields read different components from the same Outline node.
		Outline_Image = transform.Find("ActiveNode/Outline").GetComponent<Image>();
		Outline_UIEffect = transform.Find("ActiveNode/Outline").GetComponent<UIEffect>();
		Outline_UIShadow = transform.Find("ActiveNode/Outline").GetComponent<UIShadow>();
		ActiveImage = transform.Find("ActiveNode/ActiveImage").GetComponent<Image>();
		ActiveText = transform.Find("ActiveNode/ActiveImage/ActiveText").GetComponent<MyText>();
	}
}
