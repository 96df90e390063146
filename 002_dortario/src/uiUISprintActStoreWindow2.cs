/*
 * View holder for the sprint activity store window. Awake looks up each named child under fixed
 * paths from this object and caches the component in a public field for the window script. The
 * paths must match the prefab hierarchy: if a node is renamed or moved, Find returns null and the
 * GetComponent call on it throws a NullReferenceException in Awake. The fields cover the title
 * bar, a banner, three scroll views, the player's own rank row with a gift bubble, and a tab bar.
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
///UISprintActStoreWindow2 
///</sunmary>
public class uiUISprintActStoreWindow2 : MonoBehaviour
{
	/// <summary>
	/// Close and info buttons live under the title area and the background.
	/// </summary>
	public ButtonPress btnClose;
	public MyText sprintName;
	public ButtonPress btnInfo;
	public Image mainNode;
	public RectTransform bannerNode2;
	public Image banner2Img;
	/// <summary>
	/// Each of the three scroll views is paired with its own content node inside a "#Mask" child.
	/// </summary>
	public ScrollRect ScrollRect1;
	public RectTransform Content1;
	public ScrollRect ScrollRect2;
	public RectTransform Content2;
	/// <summary>
	/// Sits next to Content2 inside the second scroll view's mask, not inside Content2.
	/// </summary>
	public RectTransform UIGameLoadingItem;
	public ScrollRect ScrollRect3;
	public RectTransform Content3;
	/// <summary>
	/// The player's own rank row: rank number, name, score and a gift icon.
	/// </summary>
	public Image myRankNode;
	public MyText myRankNum;
	public MyText myRankName;
	public RectTransform rankScoreNode;
	public MyText scoretext;
	/// <summary>
	/// The gift icon holds a bubble with a transparent button and a grid of gifts.
	/// </summary>
	public ButtonPress giftIcon;
	public RectTransform giftBubbleNode;
	public ButtonPress giftTransparentBtn;
	public GridLayoutGroup giftGrid;
	/// <summary>
	/// Tab bar, found directly under "#Bg" rather than under mainNode.
	/// </summary>
	public HorizontalLayoutGroup tabNode;

	private void Awake()
	{
		btnClose = transform.Find("#Bg/btnClose").GetComponent<ButtonPress>();
		sprintName = transform.Find("#Bg/#titleNode/sprintName").GetComponent<MyText>();
		btnInfo = transform.Find("#Bg/#titleNode/btnInfo").GetComponent<ButtonPress>();
		mainNode = transform.Find("#Bg/mainNode").GetComponent<Image>();
		bannerNode2 = transform.Find("#Bg/mainNode/bannerNode2").GetComponent<RectTransform>();
		banner2Img = transform.Find("#Bg/mainNode/bannerNode2/banner2Img").GetComponent<Image>();
		ScrollRect1 = transform.Find("#Bg/mainNode/ScrollRect1").GetComponent<ScrollRect>();
		Content1 = transform.Find("#Bg/mainNode/ScrollRect1/#Mask/Content1").GetComponent<RectTransform>();
		ScrollRect2 = transform.Find("#Bg/mainNode/ScrollRect2").GetComponent<ScrollRect>();
		Content2 = transform.Find("#Bg/mainNode/ScrollRect2/#Mask/Content2").GetComponent<RectTransform>();
		// The node name is matched literally, including its trailing "#".
		UIGameLoadingItem = transform.Find("#Bg/mainNode/ScrollRect2/#Mask/UIGameLoadingItem#").GetComponent<RectTransform>();
		ScrollRect3 = transform.Find("#Bg/mainNode/ScrollRect3").GetComponent<ScrollRect>();
		Content3 = transform.Find("#Bg/mainNode/ScrollRect3/#Mask/Content3").GetComponent<RectTransform>();
		myRankNode = transform.Find("#Bg/mainNode/myRankNode").GetComponent<Image>();
		myRankNum = transform.Find("#Bg/mainNode/myRankNode/myRankNum").GetComponent<MyText>();
		myRankName = transform.Find("#Bg/mainNode/myRankNode/myRankName").GetComponent<MyText>();
		rankScoreNode = transform.Find("#Bg/mainNode/myRankNode/rankScoreNode").GetComponent<RectTransform>();
		scoretext = transform.Find("#Bg/mainNode/myRankNode/rankScoreNode/scoretext").GetComponent<MyText>();
		giftIcon = transform.Find("#Bg/mainNode/myRankNode/giftIcon").GetComponent<ButtonPress>();
		giftBubbleNode = transform.Find("#Bg/mainNode/myRankNode/giftIcon/giftBubbleNode").GetComponent<RectTransform>();
		giftTransparentBtn = transform.Find("#Bg/mainNode/myRankNode/giftIcon/giftBubbleNode/giftTransparentBtn").GetComponent<ButtonPress>();
		giftGrid = transform.Find("#Bg/mainNode/myRankNode/giftIcon/giftBubbleNode/#Bg/giftGrid").GetComponent<GridLayoutGroup>();
		tabNode = transform.Find("#Bg/tabNode").GetComponent<HorizontalLayoutGroup>();
	}
}
