/*
 * Binds the discount popup's widgets by child path in Awake. "#" names containers at several
 * depths, so paths differ only in how deep the child sits. Every Find must match the prefab's
 * hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineDiscount : MonoBehaviour
{
	public MyText discountTime_MyText;
	public ContentSizeFitter discountTime_ContentSizeFitter;
	public ButtonPress btnClose;
	public Image banner;
	public MyText disCountTxt1;
	public MyText disCountTxt2;
	public MyText dicountTxt;
	public ButtonPress btnSure;

	private void Awake()
	{
		discountTime_MyText = transform.Find("#/#/discountTime").GetComponent<MyText>();
		// The same discountTime object carries both the text and its size fitter.
		discountTime_ContentSizeFitter = transform.Find("#/#/discountTime").GetComponent<ContentSizeFitter>();
		btnClose = transform.Find("#/btnClose").GetComponent<ButtonPress>();
		banner = transform.Find("#/banner").GetComponent<Image>();
		disCountTxt1 = transform.Find("#/#/disCountTxt1").GetComponent<MyText>();
		disCountTxt2 = transform.Find("#/#/#/disCountTxt2").GetComponent<MyText>();
		dicountTxt = transform.Find("#/dicountTxt").GetComponent<MyText>();
		btnSure = transform.Find("#/btnSure").GetComponent<ButtonPress>();
	}
}
