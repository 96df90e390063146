/*
 * Holds references to the entrance item's child widgets. Awake fills them by finding fixed child
 * paths under this transform and taking one component from each. The sprintName and lockTxt
 * children each supply two components. If a child is renamed or moved, Find returns null and the
 * following GetComponent call throws, so these paths must match the prefab hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActEntranceItem : MonoBehaviour
{
	public ButtonPress btnEnter;
	public MyText btnEnterText;
	public Image btnEnterRed;
	public MyText sprintCountDown;
	public Image actIcon;
	public MyText sprintName_MyText;
	public UITextGradient sprintName_UITextGradient;
	public Image imgGetRewardBubble;
	public Image rankNode;
	public MyText rankText;
	public RectTransform lockNode;
	public MyText lockTxt_MyText;
	public ContentSizeFitter lockTxt_ContentSizeFitter;

	private void Awake()
	{
		// btnEnterText and btnEnterRed sit under btnEnter, so they move and hide with the button.
		this.btnEnter = this.transform.Find("btnEnter").GetComponent<ButtonPress>();
		this.btnEnterText = this.transform.Find("btnEnter/btnEnterText").GetComponent<MyText>();
		this.btnEnterRed = this.transform.Find("btnEnter/btnEnterRed").GetComponent<Image>();
		this.sprintCountDown = this.transform.Find("sprintCountDown").GetComponent<MyText>();
		this.actIcon = this.transform.Find("actIcon").GetComponent<Image>();
		this.sprintName_MyText = this.transform.Find("sprintName").GetComponent<MyText>();
		this.sprintName_UITextGradient = this.transform.Find("sprintName").GetComponent<UITextGradient>();
		this.imgGetRewardBubble = this.transform.Find("imgGetRewardBubble").GetComponent<Image>();
		this.rankNode = this.transform.Find("rankNode").GetComponent<Image>();
		this.rankText = this.transform.Find("rankNode/rankText").GetComponent<MyText>();
		this.lockNode = this.transform.Find("lockNode").GetComponent<RectTransform>();
		this.lockTxt_MyText = this.transform.Find("lockNode/lockTxt").GetComponent<MyText>();
		this.lockTxt_ContentSizeFitter = this.transform.Find("lockNode/lockTxt").GetComponent<ContentSizeFitter>();
	}
}
