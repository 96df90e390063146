/*
 * Caches references to the rank window's UI parts: a countdown label, close and jump buttons, four
 * horizontal reward rows, and a scroll area with its vertical container. Awake resolves each one
 * once by its path under this object.
 */
using UnityEngine;
using MoreMountains.Feedbacks;
using UnityEngine.UI;

public class uiUISlotMachineWishingRankWindow: MonoBehaviour
{
	public MyText CountDown;
	public ButtonPress CloseButton;
	public HorizontalLayoutGroup RewardContent1;
	public HorizontalLayoutGroup RewardContent2;
	public HorizontalLayoutGroup RewardContent3;
	public HorizontalLayoutGroup RewardContent4;
	public ButtonPress JumpButton;
	public ScrollRect ScrollArea;
	public VerticalLayoutGroup Container;
	
	private void Awake()
	{
		// transform.Find returns null for a missing path, so a renamed node makes Awake throw on
		// GetComponent. The paths must match the prefab hierarchy exactly.
		CountDown = transform.Find("#Background/#BoardArea/#Background/CountDown").GetComponent<MyText>();
		CloseButton = transform.Find("#Background/#BoardArea/CloseButton").GetComponent<ButtonPress>();
		RewardContent1 = transform.Find("#Background/#BoardArea/#RankArea/#RankReward1/#ScrollView/#Viewport/RewardContent1").GetComponent<HorizontalLayoutGroup>();
		RewardContent2 = transform.Find("#Background/#BoardArea/#RankArea/#RankReward2/#ScrollView/#Viewport/RewardContent2").GetComponent<HorizontalLayoutGroup>();
		RewardContent3 = transform.Find("#Background/#BoardArea/#RankArea/#RankReward3/#ScrollView/#Viewport/RewardContent3").GetComponent<HorizontalLayoutGroup>();
		RewardContent4 = transform.Find("#Background/#BoardArea/#RankArea/#RankReward4/#ScrollView/#Viewport/RewardContent4").GetComponent<HorizontalLayoutGroup>();
		JumpButton = transform.Find("#Background/#BoardArea/JumpButton").GetComponent<ButtonPress>();
		ScrollArea = transform.Find("#Background/ScrollArea").GetComponent<ScrollRect>();
		Container = transform.Find("#Background/ScrollArea/#Viewport/Container#").GetComponent<VerticalLayoutGroup>();
	}
}
