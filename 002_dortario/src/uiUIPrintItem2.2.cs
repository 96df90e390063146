/*
 * Binds the parts of a print item prefab to fields when the object wakes, using fixed child paths
 * under this transform. Two sibling roots split the item. The has-print node holds the button with
 * its background, icon, level text, selection marker and new marker. The no-print node sits beside
 * it, along with an arrow image.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrintItem2 : MonoBehaviour
{
	public RectTransform HasPrintNode;
	public ButtonPress Btn;
	public Image printBg;
	public Image printIcon;
	public MyText lvText;
	public Image select;
	public Image imgNew;
	public RectTransform NoPrintNode;
	public Image imgArrow;
	
	void Awake()
	{
		// If a path is missing, Find returns null and the chained GetComponent throws, so renaming
		// a prefab child breaks this step.
		HasPrintNode = transform.Find("HasPrintNode").GetComponent<RectTransform>();
		Btn = transform.Find("HasPrintNode/Btn").GetComponent<ButtonPress>();
		printBg = transform.Find("HasPrintNode/Btn/printBg").GetComponent<Image>();
		printIcon = transform.Find("HasPrintNode/Btn/printBg/printIcon").GetComponent<Image>();
		lvText = transform.Find("HasPrintNode/Btn/lvText").GetComponent<MyText>();
		select = transform.Find("HasPrintNode/Btn/select").GetComponent<Image>();
		imgNew = transform.Find("HasPrintNode/Btn/imgNew").GetComponent<Image>();
		NoPrintNode = transform.Find("NoPrintNode").GetComponent<RectTransform>();
		imgArrow = transform.Find("imgArrow").GetComponent<Image>();
	}
}
