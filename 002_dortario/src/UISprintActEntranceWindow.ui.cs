/*
 * Binds the window's close button, scroll rect and scroll content by fixed paths under the window
 * root in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActEntranceWindow : MonoBehaviour
{
	public ButtonPress btnClose;
	public ScrollRect ScrollRect;
	public RectTransform Content;

	private void Awake()
	{
		this.btnClose = this.transform.Find("#Bg/btnClose").GetComponent<ButtonPress>();
		this.ScrollRect = this.transform.Find("#Bg/#/ScrollRect").GetComponent<ScrollRect>();
		this.Content = this.transform.Find("#Bg/#/ScrollRect/#Mask/Content").GetComponent<RectTransform>();
	}
}
