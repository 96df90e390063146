/*
 * Holds the widgets of one store tab, looked up by child path when the component wakes, and the
 * logic class reads them through its ui field. The selected and unselected halves each carry their
 * own label, so both labels are set together.
 */
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActStoreTabItem : MonoBehaviour
{
    public ButtonPress selectTab;
    public MyText tabName1;
    public RectMask2D unselectTab;
    public ButtonPress unselectTabBtn;
    public MyText tabName2;
    public Image redDot;
    public Image rankListNode;
    public MyText rankText;

	void Awake()
	{
		// Paths must match the prefab hierarchy: a renamed child makes Find return null, and the
		// following GetComponent call then throws.
		selectTab = transform.Find("selectTab").GetComponent<ButtonPress>();
		tabName1 = transform.Find("selectTab/tabName1").GetComponent<MyText>();
		unselectTab = transform.Find("unselectTab").GetComponent<RectMask2D>();
		unselectTabBtn = transform.Find("unselectTab/unselectTabBtn").GetComponent<ButtonPress>();
		tabName2 = transform.Find("unselectTab/tabName2").GetComponent<MyText>();
		redDot = transform.Find("redDot").GetComponent<Image>();
		rankListNode = transform.Find("rankListNode").GetComponent<Image>();
		rankText = transform.Find("rankListNode/rankText").GetComponent<MyText>();
	}
}
