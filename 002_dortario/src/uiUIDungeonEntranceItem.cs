/*
 * Looks up every node of an entrance row by path in Awake, for UIDungeonEntranceItem. Some nodes
 * carry several components, such as MyText with ContentSizeFitter, and each component is fetched
 * separately from the same path.
 */
using UnityEngine.UI;
using UnityEngine;
using Dortario.Game;
using Spine.Unity;
using DG.Tweening;

public class uiUIDungeonEntranceItem: MonoBehaviour
{
	public Image Background;
	public RectTransform Content;
	public MyText Title_MyText;
	public ContentSizeFitter Title_ContentSizeFitter;
	public ButtonPress TipsButton;
	public MyText Description;
	public MyText BestRecord_MyText;
	public ContentSizeFitter BestRecord_ContentSizeFitter;
	public ButtonPress EnterButton;
	public Image RedDot;
	public Image TicketArea;
	public Image TicketIcon;
	public MyText TicketNum;
	public ScrollRect RewardArea;
	public GridLayoutGroup Container;
	public RectTransform GuideArea;
	public Image LockArea;
	public MyText LockText_MyText;
	public ContentSizeFitter LockText_ContentSizeFitter;
	public TextSetMaxWidth LockText_TextSetMaxWidth;
	public MyText EmptyArea;

	void Awake()
	{
		Background = transform.Find("Background").GetComponent<Image>();
		Content = transform.Find("Content").GetComponent<RectTransform>();
		Title_MyText = transform.Find("Content/Title").GetComponent<MyText>();
		Title_ContentSizeFitter = transform.Find("Content/Title").GetComponent<ContentSizeFitter>();
		TipsButton = transform.Find("Content/Title/TipsButton").GetComponent<ButtonPress>();
		Description = transform.Find("Content/Title/Description").GetComponent<MyText>();
		BestRecord_MyText = transform.Find("Content/BestRecord").GetComponent<MyText>();
		BestRecord_ContentSizeFitter = transform.Find("Content/BestRecord").GetComponent<ContentSizeFitter>();
		EnterButton = transform.Find("Content/EnterButton").GetComponent<ButtonPress>();
		// RedDot is a child of EnterButton, so it disappears with the button when RefreshLockArea
		// hides the button on a locked row.
		RedDot = transform.Find("Content/EnterButton/RedDot").GetComponent<Image>();
		TicketArea = transform.Find("Content/TicketArea").GetComponent<Image>();
		TicketIcon = transform.Find("Content/TicketArea/TicketIcon").GetComponent<Image>();
		TicketNum = transform.Find("Content/TicketArea/TicketNum").GetComponent<MyText>();
		RewardArea = transform.Find("Content/RewardArea").GetComponent<ScrollRect>();
		// Reward items are parented to Container, which is a sibling of RewardArea under Content,
		// not a child of RewardArea.
		Container = transform.Find("Content/Container").GetComponent<GridLayoutGroup>();
		GuideArea = transform.Find("Content/GuideArea").GetComponent<RectTransform>();
		LockArea = transform.Find("Content/LockArea").GetComponent<Image>();
		LockText_MyText = transform.Find("Content/LockArea/LockText").GetComponent<MyText>();
		LockText_ContentSizeFitter = transform.Find("Content/LockArea/LockText").GetComponent<ContentSizeFitter>();
		LockText_TextSetMaxWidth = transform.Find("Content/LockArea/LockText").GetComponent<TextSetMaxWidth>();
		// EmptyArea is a sibling of Content, so it stays visible when InitView hides Content for
		// the placeholder row.
		EmptyArea = transform.Find("EmptyArea").GetComponent<MyText>();
	}
}
