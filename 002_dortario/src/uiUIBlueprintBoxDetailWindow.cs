/*
 * Holds the box detail window's background, close button, scroll view and grid, found by child
 * path in Awake; a missing path makes GetComponent throw on a null transform.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIBlueprintBoxDetailWindow : MonoBehaviour
{
	public Image imgBg;
	public ButtonPress btnClose;
	public ScrollRect scvBlueprintList;
	public GridLayoutGroup tranBlueprintList;

	private void Awake()
	{
		imgBg = transform.Find("imgBg").GetComponent<Image>();
		btnClose = transform.Find("imgBg/btnClose").GetComponent<ButtonPress>();
		scvBlueprintList = transform.Find("imgBg/scvBlueprintList").GetComponent<ScrollRect>();
		tranBlueprintList = transform.Find("imgBg/scvBlueprintList/#/tranBlueprintList").GetComponent<GridLayoutGroup>();
	}
}
