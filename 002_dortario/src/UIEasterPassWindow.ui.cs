/*
 * Holds the pass window's view references, filled in Awake by child path. Main contains the
 * banner, the content area and the tab area. DrawingMask sits beside Main at the root, and the tab
 * object names end with "#".
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterPassWindow : MonoBehaviour
{
	public RectTransform Main;
	public ButtonPress Nick;
	public ButtonPress Judy;
	public MyText PropCount;
	public ButtonPress CloseButton;
	public MyText CountDown;
	public RectTransform ContentArea;
	public RectTransform UIEasterTab_Pass;
	public RectTransform UIEasterTab_Task;
	public RectTransform UIEasterTab_Spin;
	public RectTransform UIEasterTab_Pack;
	public Image DrawingMask;
	/// <summary>
	/// All paths must exist; Find returning null makes GetComponent throw, and UIEasterPassWindow
	/// then cannot awake its tabs or place its content.
	/// </summary>
	private void Awake()
	{
		Main = transform.Find("Main").GetComponent<RectTransform>();
		Nick = transform.Find("Main/#BannerBackground/Nick").GetComponent<ButtonPress>();
		Judy = transform.Find("Main/#BannerBackground/Judy").GetComponent<ButtonPress>();
		PropCount = transform.Find("Main/#BannerBackground/#PropBackground/PropCount").GetComponent<MyText>();
		CloseButton = transform.Find("Main/#BannerBackground/CloseButton").GetComponent<ButtonPress>();
		CountDown = transform.Find("Main/#BannerBackground/#CountDownBackground/CountDown").GetComponent<MyText>();
		// Parent transform under which ShowContent creates each tab's content prefab.
		ContentArea = transform.Find("Main/ContentArea").GetComponent<RectTransform>();
		UIEasterTab_Pass = transform.Find("Main/#TabArea/UIEasterTab_Pass#").GetComponent<RectTransform>();
		UIEasterTab_Task = transform.Find("Main/#TabArea/UIEasterTab_Task#").GetComponent<RectTransform>();
		UIEasterTab_Spin = transform.Find("Main/#TabArea/UIEasterTab_Spin#").GetComponent<RectTransform>();
		UIEasterTab_Pack = transform.Find("Main/#TabArea/UIEasterTab_Pack#").GetComponent<RectTransform>();
		DrawingMask = transform.Find("DrawingMask").GetComponent<Image>();
	}
}
