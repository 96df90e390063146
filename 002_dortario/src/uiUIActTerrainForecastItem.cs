/*
 * View holder for one terrain forecast list item: Awake finds every child under BtnBg by path and
 * caches its component. BtnBg is a ButtonPress that receives the item's tap. The state badge,
 * time, milestone, rank, enter and bubble nodes are plain Images that the item toggles or
 * recolours.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIActTerrainForecastItem : MonoBehaviour
{
	public ButtonPress BtnBg;
	public Image StateNode;
	public MyText txtState;
	public MyText txtName;
	public Image TimeNode;
	public MyText txtTime;
	public Image MilestoneNode;
	public Image imgMilestone;
	public MyText txtMilestone_MyText;
	public ContentSizeFitter txtMilestone_ContentSizeFitter;
	public Image RankNode;
	public MyText txtRank_MyText;
	public ContentSizeFitter txtRank_ContentSizeFitter;
	public Image BtnEnter;
	public Image BubbleNode;
	private void Awake()
	{
		BtnBg = transform.Find("BtnBg").GetComponent<ButtonPress>();
		StateNode = transform.Find("BtnBg/StateNode").GetComponent<Image>();
		txtState = transform.Find("BtnBg/StateNode/txtState").GetComponent<MyText>();
		txtName = transform.Find("BtnBg/txtName").GetComponent<MyText>();
		TimeNode = transform.Find("BtnBg/TimeNode").GetComponent<Image>();
		txtTime = transform.Find("BtnBg/TimeNode/txtTime").GetComponent<MyText>();
		MilestoneNode = transform.Find("BtnBg/MilestoneNode").GetComponent<Image>();
		imgMilestone = transform.Find("BtnBg/MilestoneNode/imgMilestone").GetComponent<Image>();
		// txtMilestone and txtRank each supply two fields: the text and the ContentSizeFitter on
		// the same node.
		txtMilestone_MyText = transform.Find("BtnBg/MilestoneNode/txtMilestone").GetComponent<MyText>();
		txtMilestone_ContentSizeFitter = transform.Find("BtnBg/MilestoneNode/txtMilestone").GetComponent<ContentSizeFitter>();
		RankNode = transform.Find("BtnBg/RankNode").GetComponent<Image>();
		txtRank_MyText = transform.Find("BtnBg/RankNode/txtRank").GetComponent<MyText>();
		txtRank_ContentSizeFitter = transform.Find("BtnBg/RankNode/txtRank").GetComponent<ContentSizeFitter>();
		BtnEnter = transform.Find("BtnBg/BtnEnter").GetComponent<Image>();
		// BubbleNode is cached as an Image, but the item only scales its transform.
		BubbleNode = transform.Find("BtnBg/BubbleNode").GetComponent<Image>();
	}
}
