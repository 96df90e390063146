/*
 * Caches the main task button's parts in Awake. Under Btn sit a spine animation, a task icon
 * button with a red dot, and two state panels. Doing holds a scrolling description and a progress
 * slider with its value text and a reward button. Achieved holds a reward row made of an icon and
 * a count. A finger image and a TaskGuideTarget rect sit outside Btn.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainTaskBtnItem : MonoBehaviour
{
	public ButtonPress Btn;

	public SkeletonGraphic spineNode;

	public ButtonPress btnTask;

	public Image TaskIcon;

	public Image redDot;

	public RectTransform Doing;

	public MyText Desc_MyText;

	public ContentSizeFitter Desc_ContentSizeFitter;

	public ITextScroll Desc_ITextScroll;

	public Slider ProgressSlider;

	public MyText ProgressValue;

	public ButtonPress Reward;

	public RectTransform Achieved;

	public HorizontalLayoutGroup AchievedRewardItem_HorizontalLayoutGroup;

	public ContentSizeFitter AchievedRewardItem_ContentSizeFitter;

	public LayoutElement AchievedRewardIcon_LayoutElement;

	public ButtonPress AchievedRewardIcon_ButtonPress;

	public MyText RewardCount;

	public Image finger;

	public RectTransform TaskGuideTarget;

	void Awake()
	{
		// Each lookup throws if its path is missing, so a renamed child stops Awake at that line
		// and leaves every later field unassigned.
		Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
		spineNode = this.transform.Find("Btn/spineNode").GetComponent<SkeletonGraphic>();
		btnTask = this.transform.Find("Btn/btnTask").GetComponent<ButtonPress>();
		TaskIcon = this.transform.Find("Btn/btnTask/TaskIcon").GetComponent<Image>();
		redDot = this.transform.Find("Btn/btnTask/redDot").GetComponent<Image>();
		Doing = this.transform.Find("Btn/Doing").GetComponent<RectTransform>();
		// Desc is read three times for three components: its text, a ContentSizeFitter that sizes
		// it to that text, and an ITextScroll.
		Desc_MyText = this.transform.Find("Btn/Doing/#DescMask/Desc").GetComponent<MyText>();
		Desc_ContentSizeFitter = this.transform.Find("Btn/Doing/#DescMask/Desc").GetComponent<ContentSizeFitter>();
		Desc_ITextScroll = this.transform.Find("Btn/Doing/#DescMask/Desc").GetComponent<ITextScroll>();
		ProgressSlider = this.transform.Find("Btn/Doing/ProgressSlider").GetComponent<Slider>();
		// The progress value text and the reward button are children of the slider, so they move
		// and hide with it.
		ProgressValue = this.transform.Find("Btn/Doing/ProgressSlider/ProgressValue").GetComponent<MyText>();
		Reward = this.transform.Find("Btn/Doing/ProgressSlider/Reward").GetComponent<ButtonPress>();
		Achieved = this.transform.Find("Btn/Achieved").GetComponent<RectTransform>();
		// AchievedRewardItem's HorizontalLayoutGroup and ContentSizeFitter lay out its icon and
		// count in a row and size the row to fit them.
		AchievedRewardItem_HorizontalLayoutGroup = this.transform.Find("Btn/Achieved/AchievedRewardItem").GetComponent<HorizontalLayoutGroup>();
		AchievedRewardItem_ContentSizeFitter = this.transform.Find("Btn/Achieved/AchievedRewardItem").GetComponent<ContentSizeFitter>();
		AchievedRewardIcon_LayoutElement = this.transform.Find("Btn/Achieved/AchievedRewardItem/AchievedRewardIcon").GetComponent<LayoutElement>();
		AchievedRewardIcon_ButtonPress = this.transform.Find("Btn/Achieved/AchievedRewardItem/AchievedRewardIcon").GetComponent<ButtonPress>();
		RewardCount = this.transform.Find("Btn/Achieved/AchievedRewardItem/RewardCount").GetComponent<MyText>();
		finger = this.transform.Find("finger").GetComponent<Image>();
		TaskGuideTarget = this.transform.Find("TaskGuideTarget").GetComponent<RectTransform>();
	}
}
