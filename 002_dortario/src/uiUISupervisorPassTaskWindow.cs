/*
 * Looks up the task window's close button, countdown text, scroll rect and its content by path in
 * Awake, all under #Bg. A missing path makes the lookup throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPassTaskWindow : MonoBehaviour
{
	public ButtonPress closeBtn;
	public MyText refreshTime;
	public ScrollRect ScrollRect;
	public RectTransform content;

	private void Awake()
	{
		closeBtn = transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
		refreshTime = transform.Find("#Bg/#RefreshNode/refreshTime").GetComponent<MyText>();
		ScrollRect = transform.Find("#Bg/ScrollRect").GetComponent<ScrollRect>();
		content = transform.Find("#Bg/ScrollRect/#RectMask/content").GetComponent<RectTransform>();
	}
}
