/*
 * Holds references to the child components of one task button so other code can reach them through
 * fields. Awake fills every field by looking up fixed child paths under this transform, so the
 * prefab's names and hierarchy must match these paths. If a child is missing, Find returns null
 * and the GetComponent call on it throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using ET;
using DG.Tweening;
using Dortario;
using Dortario.Framework;

//Auto Generate
public class uiUIActMainTaskBtnItem : MonoBehaviour
{
	public ButtonPress Btn;
	public RectTransform Doing;
	public MyText Desc;
	public Slider ProgressSlider;
	public MyText ProgressValue;
	public Image Reward;
	public Image TaskIcon;
	public RectTransform Achieved;
	public HorizontalLayoutGroup AchievedRewardItem_HorizontalLayoutGroup;
	public ContentSizeFitter AchievedRewardItem_ContentSizeFitter;
	public Image AchievedRewardIcon_Image;
	public LayoutElement AchievedRewardIcon_LayoutElement;
	public MyText RewardCount;
	public Image finger;

	private void Awake()
	{
		// Paths are relative to this object: Doing and Achieved are children of Btn, while finger
		// sits beside Btn rather than under it.
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		Doing = transform.Find("Btn/Doing").GetComponent<RectTransform>();
		Desc = transform.Find("Btn/Doing/Desc").GetComponent<MyText>();
		ProgressSlider = transform.Find("Btn/Doing/ProgressSlider").GetComponent<Slider>();
		ProgressValue = transform.Find("Btn/Doing/ProgressSlider/ProgressValue").GetComponent<MyText>();
		Reward = transform.Find("Btn/Doing/ProgressSlider/Reward").GetComponent<Image>();
		TaskIcon = transform.Find("Btn/Doing/TaskIcon").GetComponent<Image>();
		Achieved = transform.Find("Btn/Achieved").GetComponent<RectTransform>();
		// The single AchievedRewardItem object supplies two components, a layout group and a size
		// fitter; AchievedRewardIcon likewise supplies an Image and a LayoutElement.
		AchievedRewardItem_HorizontalLayoutGroup = transform.Find("Btn/Achieved/AchievedRewardItem").GetComponent<HorizontalLayoutGroup>();
		AchievedRewardItem_ContentSizeFitter = transform.Find("Btn/Achieved/AchievedRewardItem").GetComponent<ContentSizeFitter>();
		AchievedRewardIcon_Image = transform.Find("Btn/Achieved/AchievedRewardItem/AchievedRewardIcon").GetComponent<Image>();
		AchievedRewardIcon_LayoutElement = transform.Find("Btn/Achieved/AchievedRewardItem/AchievedRewardIcon").GetComponent<LayoutElement>();
		RewardCount = transform.Find("Btn/Achieved/AchievedRewardItem/RewardCount").GetComponent<MyText>();
		finger = transform.Find("finger").GetComponent<Image>();
	}
}
