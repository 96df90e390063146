/*
 * Looks up the close button, scroll view and grid content by path; UISlotMachineFinishingInfo
 * places its created items under content.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineFinishingInfo : MonoBehaviour
{
	public ButtonPress btnClose;
	public ScrollRect scrollView;
	public GridLayoutGroup content;

	private void Awake()
	{
		btnClose = transform.Find("#/btnClose").GetComponent<ButtonPress>();
		scrollView = transform.Find("#/scrollView").GetComponent<ScrollRect>();
		content = transform.Find("#/scrollView/#/content").GetComponent<GridLayoutGroup>();
	}
}
