/*
 * Binds the milestone item's views in Awake: remaining time, phase text, progress slider with
 * fill, progress label with icon, and reward button.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIActMainMilestoneItem : MonoBehaviour
{
	public MyText txtLeftTime;
	public MyText txtPhase;
	public Slider ProgressBar;
	public Image imgProgressBar;
	public MyText txtProgress_MyText;
	public ContentSizeFitter txtProgress_ContentSizeFitter;
	public Image imgMilestoneIcon;
	public ButtonPress BtnReward;
	public RectTransform guideTarget;
	void Awake()
	{
		// The "#timeNode" segment is part of the child's name as written in the hierarchy.
		txtLeftTime = transform.Find("#timeNode/txtLeftTime").GetComponent<MyText>();
		txtPhase = transform.Find("txtPhase").GetComponent<MyText>();
		ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
		imgProgressBar = transform.Find("ProgressBar/imgProgressBar").GetComponent<Image>();
		// The same txtProgress object provides both the text and its ContentSizeFitter, so label
		// width follows its content.
		txtProgress_MyText = transform.Find("ProgressBar/txtProgress").GetComponent<MyText>();
		txtProgress_ContentSizeFitter = transform.Find("ProgressBar/txtProgress").GetComponent<ContentSizeFitter>();
		imgMilestoneIcon = transform.Find("ProgressBar/txtProgress/imgMilestoneIcon").GetComponent<Image>();
		BtnReward = transform.Find("BtnReward").GetComponent<ButtonPress>();
		// guideTarget sits under BtnReward and gives a RectTransform anchored to the reward
		// button.
		guideTarget = transform.Find("BtnReward/guideTarget").GetComponent<RectTransform>();
	}
}
