/*
 * Holds references to the widgets of the activity pass main window. These are the body, close and
 * tip buttons, countdown text and the top progress bar with its collection icon, award button,
 * count and progress texts. It also covers the scrollable award list with its top and bottom
 * shadows, and the footer with reward-scale texts, a product image, worth texts and an invoke
 * button. Awake resolves every public field once by a fixed path under the "#Content" child, so
 * the window script can read the fields directly afterwards. The paths in the field summaries
 * leave out that "#Content" prefix.
 */
using BehaviorDesigner.Runtime;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public fields form the window's view and are filled in Awake, so they hold their widgets
/// only after this component has awoken.
/// </summary>
public class uiUIActivityPassActWindow : MonoBehaviour
{
    /************************************导出代码开始************************************/
	/// <summary>
	/// Body
	/// </summary>
	public Image Body;
	/// <summary>
	/// Body/CloseButton
	/// </summary>
	public ButtonPress CloseButton;
	/// <summary>
	/// Body/Background
	/// </summary>
	public Image Background;
	/// <summary>
	/// Body/Background/TopBackground
	/// </summary>
	public Image TopBackground;
	/// <summary>
	/// Body/Background/TopBackground/CountDownText
	/// </summary>
	public MyText CountDownText;
	/// <summary>
	/// Body/Background/TopBackground/TipButton
	/// </summary>
	public ButtonPress TipButton;
	/// <summary>
	/// Body/Background/TopBackground/ProgressBar
	/// </summary>
	public Slider ProgressBar;
	/// <summary>
	/// Body/Background/TopBackground/ProgressBar/CollectionIcon
	/// </summary>
	public Image CollectionIcon;
	/// <summary>
	/// Body/Background/TopBackground/ProgressBar/btnAwardIcon
	/// </summary>
	public ButtonPress btnAwardIcon;
	/// <summary>
	/// Body/Background/TopBackground/ProgressBar/btnAwardIcon/AwardCount
	/// </summary>
	public MyText AwardCount_MyText;
	/// <summary>
	/// Body/Background/TopBackground/ProgressBar/btnAwardIcon/AwardCount
	/// </summary>
	public ContentSizeFitter AwardCount_ContentSizeFitter;
	/// <summary>
	/// Body/Background/TopBackground/ProgressBar/ProgressText
	/// </summary>
	public MyText ProgressText_MyText;
	/// <summary>
	/// Body/Background/TopBackground/ProgressBar/ProgressText
	/// </summary>
	public ContentSizeFitter ProgressText_ContentSizeFitter;
	/// <summary>
	/// Body/Background/BottomBackground
	/// </summary>
	public Image BottomBackground;
	/// <summary>
	/// Body/Background/BottomBackground/BackgroundPattern
	/// </summary>
	public Image BackgroundPattern;
	/// <summary>
	/// Body/Background/BottomBackground/AwardScrollView
	/// </summary>
	public ScrollRect AwardScrollView;
	/// <summary>
	/// Body/Background/BottomBackground/AwardScrollView/AwardContent
	/// </summary>
	public RectTransform AwardContent;
	/// <summary>
	/// Body/Background/BottomBackground/AwardScrollView/ScrollUpShadow
	/// </summary>
	public Image ScrollUpShadow_Image;
	/// <summary>
	/// Body/Background/BottomBackground/AwardScrollView/ScrollUpShadow
	/// </summary>
	public UIGradient ScrollUpShadow_UIGradient;
	/// <summary>
	/// Body/Background/BottomBackground/AwardScrollView/ScrollDownShadow
	/// </summary>
	public Image ScrollDownShadow_Image;
	/// <summary>
	/// Body/Background/BottomBackground/AwardScrollView/ScrollDownShadow
	/// </summary>
	public UIGradient ScrollDownShadow_UIGradient;
	/// <summary>
	/// Footer
	/// </summary>
	public SkeletonGraphic Footer;
	/// <summary>
	/// Footer/#Line1/txtRewardScale1
	/// </summary>
	public MyText txtRewardScale1;
	/// <summary>
	/// Footer/#Line2/imgProduct
	/// </summary>
	public Image imgProduct;
	/// <summary>
	/// Footer/#Line2/txtRewardScale2
	/// </summary>
	public MyText txtRewardScale2;
	/// <summary>
	/// Footer/VIPWorth
	/// </summary>
	public MyText VIPWorth;
	/// <summary>
	/// Footer/VIPWorth/WorthCount
	/// </summary>
	public MyText WorthCount;
	/// <summary>
	/// Footer/InvokeButton
	/// </summary>
	public ButtonPress InvokeButton;
    /************************************导出代码结束************************************/

    private void Awake()
    {
		// Transform.Find returns null when a path is absent, and calling GetComponent on that null
		// throws. Renaming or moving a node in the prefab therefore breaks Awake at its line. When
		// the node exists but lacks the component, GetComponent yields null instead of throwing.
		Body = transform.Find("#Content/Body").GetComponent<Image>();
		CloseButton = transform.Find("#Content/Body/CloseButton").GetComponent<ButtonPress>();
		Background = transform.Find("#Content/Body/Background").GetComponent<Image>();
		TopBackground = transform.Find("#Content/Body/Background/TopBackground").GetComponent<Image>();
		CountDownText = transform.Find("#Content/Body/Background/TopBackground/CountDownText").GetComponent<MyText>();
		TipButton = transform.Find("#Content/Body/Background/TopBackground/TipButton").GetComponent<ButtonPress>();
		// ProgressBar is a Slider, and CollectionIcon, btnAwardIcon and ProgressText are nested
		// under it, so they sit inside the slider's hierarchy.
		ProgressBar = transform.Find("#Content/Body/Background/TopBackground/ProgressBar").GetComponent<Slider>();
		CollectionIcon = transform.Find("#Content/Body/Background/TopBackground/ProgressBar/CollectionIcon").GetComponent<Image>();
		btnAwardIcon = transform.Find("#Content/Body/Background/TopBackground/ProgressBar/btnAwardIcon").GetComponent<ButtonPress>();
		// The AwardCount node carries both its text and a ContentSizeFitter, hence two fields with
		// the same path. ProgressText, ScrollUpShadow and ScrollDownShadow below follow the same
		// pattern.
		AwardCount_MyText = transform.Find("#Content/Body/Background/TopBackground/ProgressBar/btnAwardIcon/AwardCount").GetComponent<MyText>();
		AwardCount_ContentSizeFitter = transform.Find("#Content/Body/Background/TopBackground/ProgressBar/btnAwardIcon/AwardCount").GetComponent<ContentSizeFitter>();
		ProgressText_MyText = transform.Find("#Content/Body/Background/TopBackground/ProgressBar/ProgressText").GetComponent<MyText>();
		ProgressText_ContentSizeFitter = transform.Find("#Content/Body/Background/TopBackground/ProgressBar/ProgressText").GetComponent<ContentSizeFitter>();
		BottomBackground = transform.Find("#Content/Body/Background/BottomBackground").GetComponent<Image>();
		BackgroundPattern = transform.Find("#Content/Body/Background/BottomBackground/BackgroundPattern").GetComponent<Image>();
		// AwardScrollView is the ScrollRect, and AwardContent is a RectTransform child of it.
		AwardScrollView = transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView").GetComponent<ScrollRect>();
		AwardContent = transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/AwardContent").GetComponent<RectTransform>();
		// Each shadow node pairs an Image with a UIGradient, one at the top of the scroll view and
		// one at the bottom.
		ScrollUpShadow_Image = transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollUpShadow").GetComponent<Image>();
		ScrollUpShadow_UIGradient = transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollUpShadow").GetComponent<UIGradient>();
		ScrollDownShadow_Image = transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollDownShadow").GetComponent<Image>();
		ScrollDownShadow_UIGradient = transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollDownShadow").GetComponent<UIGradient>();
		// The footer root is a Spine SkeletonGraphic rather than an Image. Its text and image
		// children sit under it in two groups named "#Line1" and "#Line2", which have no fields of
		// their own.
		Footer = transform.Find("#Content/Footer").GetComponent<SkeletonGraphic>();
		txtRewardScale1 = transform.Find("#Content/Footer/#Line1/txtRewardScale1").GetComponent<MyText>();
		imgProduct = transform.Find("#Content/Footer/#Line2/imgProduct").GetComponent<Image>();
		txtRewardScale2 = transform.Find("#Content/Footer/#Line2/txtRewardScale2").GetComponent<MyText>();
		// WorthCount is a child of VIPWorth, so moving or hiding VIPWorth also affects WorthCount.
		VIPWorth = transform.Find("#Content/Footer/VIPWorth").GetComponent<MyText>();
		WorthCount = transform.Find("#Content/Footer/VIPWorth/WorthCount").GetComponent<MyText>();
		InvokeButton = transform.Find("#Content/Footer/InvokeButton").GetComponent<ButtonPress>();
    }
}
