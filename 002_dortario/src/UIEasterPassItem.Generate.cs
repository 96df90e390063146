/*
 * Caches the pass row's free prop, premium prop, progress and mask widgets by their child names
 * when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterPassItem:MonoBehaviour
{
	public RectTransform UIEasterPassItemProp_Free;
	public LayoutElement UIEasterPassItemProgress;
	public RectTransform UIEasterPassItemProp_Premium;
	/// <summary>
	/// The Mask object supplies both an Image, used to show or hide it, and a LayoutElement.
	/// </summary>
	public Image Mask_Image;
	public LayoutElement Mask_LayoutElement;


	private void Awake()
	{
		UIEasterPassItemProp_Free = this.transform.Find("UIEasterPassItemProp_Free#").GetComponent<RectTransform>();
		UIEasterPassItemProgress = this.transform.Find("UIEasterPassItemProgress#").GetComponent<LayoutElement>();
		UIEasterPassItemProp_Premium = this.transform.Find("UIEasterPassItemProp_Premium#").GetComponent<RectTransform>();
		Mask_Image = this.transform.Find("Mask").GetComponent<Image>();
		Mask_LayoutElement = this.transform.Find("Mask").GetComponent<LayoutElement>();
	}
}
