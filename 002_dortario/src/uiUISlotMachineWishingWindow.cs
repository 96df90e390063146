/*
 * Caches the wishing window's UI parts for UISlotMachineWishingWindow, each found by path once in
 * Awake. Some nodes supply several fields with different components, such as RateButtonArea, Icon
 * and WishingText.
 */
using UnityEngine;
using MoreMountains.Feedbacks;
using UnityEngine.UI;
using Spine.Unity;

public class uiUISlotMachineWishingWindow: MonoBehaviour
{
	public ButtonPress TipButton;
	public ButtonPress CloseButton;
	public SkeletonGraphic CrystalBallSpine;
	/// <summary>
	/// Its children mark where rewards appear; the window reads their world positions once.
	/// </summary>
	public RectTransform RewardPosition;
	public HorizontalLayoutGroup RateButtonArea_HorizontalLayoutGroup;
	/// <summary>
	/// Its transform is the parent under which the rate buttons are created.
	/// </summary>
	public ContentSizeFitter RateButtonArea_ContentSizeFitter;
	public ButtonPress WishingButton;
	public Image Icon_Image;
	public LayoutElement Icon_LayoutElement;
	public MyText CurrentCount;
	public MyText Slash;
	public MyText CostCount;
	/// <summary>
	/// Strike line nested under CostCount, shown only during a discount.
	/// </summary>
	public Image DeleteLine;
	public MyText DiscountCount;
	public MyText WishingText_MyText;
	public ContentSizeFitter WishingText_ContentSizeFitter;
	public HorizontalLayoutGroup WeeklyRankReward;
	public MyText Score;
	/// <summary>
	/// Lies outside both backgrounds and is shown during a draw to block input.
	/// </summary>
	public Image Mask;
	
	/// <summary>
	/// Paths are relative to this object; a missing node makes Find return null and GetComponent
	/// throw.
	/// </summary>
	private void Awake()
	{
		TipButton = transform.Find("#TopBackground/#Title/TipButton").GetComponent<ButtonPress>();
		CloseButton = transform.Find("#TopBackground/CloseButton").GetComponent<ButtonPress>();
		// Spine graphic whose "appear" animation event triggers reward collection.
		CrystalBallSpine = transform.Find("#BottomBackground/CrystalBallSpine").GetComponent<SkeletonGraphic>();
		RewardPosition = transform.Find("#BottomBackground/CrystalBallSpine/RewardPosition").GetComponent<RectTransform>();
		RateButtonArea_HorizontalLayoutGroup = transform.Find("#BottomBackground/RateButtonArea").GetComponent<HorizontalLayoutGroup>();
		RateButtonArea_ContentSizeFitter = transform.Find("#BottomBackground/RateButtonArea").GetComponent<ContentSizeFitter>();
		WishingButton = transform.Find("#BottomBackground/WishingButton").GetComponent<ButtonPress>();
		Icon_Image = transform.Find("#BottomBackground/WishingButton/#WishingInfo/Icon").GetComponent<Image>();
		Icon_LayoutElement = transform.Find("#BottomBackground/WishingButton/#WishingInfo/Icon").GetComponent<LayoutElement>();
		CurrentCount = transform.Find("#BottomBackground/WishingButton/#WishingInfo/#Center/CurrentCount").GetComponent<MyText>();
		Slash = transform.Find("#BottomBackground/WishingButton/#WishingInfo/#Center/Slash").GetComponent<MyText>();
		CostCount = transform.Find("#BottomBackground/WishingButton/#WishingInfo/#Center/CostCount").GetComponent<MyText>();
		DeleteLine = transform.Find("#BottomBackground/WishingButton/#WishingInfo/#Center/CostCount/DeleteLine").GetComponent<Image>();
		DiscountCount = transform.Find("#BottomBackground/WishingButton/#WishingInfo/DiscountCount").GetComponent<MyText>();
		WishingText_MyText = transform.Find("#BottomBackground/WishingButton/WishingText").GetComponent<MyText>();
		WishingText_ContentSizeFitter = transform.Find("#BottomBackground/WishingButton/WishingText").GetComponent<ContentSizeFitter>();
		WeeklyRankReward = transform.Find("#BottomBackground/WeeklyRankReward").GetComponent<HorizontalLayoutGroup>();
		Score = transform.Find("#BottomBackground/WeeklyRankReward/Score").GetComponent<MyText>();
		Mask = transform.Find("Mask").GetComponent<Image>();
	}
}
