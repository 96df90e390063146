/*
 * Binds the lottery window's view components in Awake. Each field comes from a fixed child path
 * under this transform, and each holds the component taken from that child. Everything lives under
 * the #ScrollView/#Viewport/#Content scroll content except Mask, which is a direct child. The
 * fields cover the ten pool slots, the light spine animations, the draw-count record strip with
 * its progress slider, the big prize block, the reward grid and the two draw buttons.
 * Transform.Find returns null for a path that does not exist, so any path that drifts from the
 * prefab hierarchy makes Awake throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIMothersDayLottery : MonoBehaviour {
	/// <summary>
	/// Center is the board root. It holds the background, the record area and RewardArea.
	/// </summary>
	public RectTransform Center;
	public Image InternalBackground;
	/// <summary>
	/// LotteryArea is the parent of the ten pool slots, which are kept only as RectTransforms.
	/// </summary>
	public RectTransform LotteryArea;
	/// <summary>
	/// Each slot path ends with a '#' after its number, for example RewardItem1#. The lookups below
	/// must match that.
	/// </summary>
	public RectTransform RewardItem1;
	public RectTransform RewardItem2;
	public RectTransform RewardItem3;
	public RectTransform RewardItem4;
	public RectTransform RewardItem5;
	public RectTransform RewardItem6;
	public RectTransform RewardItem7;
	public RectTransform RewardItem8;
	public RectTransform RewardItem9;
	public RectTransform RewardItem10;
	/// <summary>
	/// The light spines are numbered Spine2 to Spine6. There is no Spine1 field.
	/// </summary>
	public SkeletonGraphic Spine2;
	public SkeletonGraphic Spine3;
	public SkeletonGraphic Spine4;
	public SkeletonGraphic Spine5;
	public SkeletonGraphic Spine6;
	/// <summary>
	/// DrawCount's text and its ContentSizeFitter are two components on the same object.
	/// </summary>
	public MyText DrawCount_MyText;
	public ContentSizeFitter DrawCount_ContentSizeFitter;
	/// <summary>
	/// ScrollView is the inner scroll of the record area, separate from the outer #ScrollView at
	/// the start of every path.
	/// </summary>
	public ScrollRect ScrollView;
	public Image Viewport_Image;
	public Mask Viewport_Mask;
	public ContentSizeFitter Content_ContentSizeFitter;
	public HorizontalLayoutGroup Content_HorizontalLayoutGroup;
	/// <summary>
	/// The progress slider sits inside that inner horizontal content. A LayoutElement sits on the
	/// same object.
	/// </summary>
	public Slider Progress_Slider;
	public LayoutElement Progress_LayoutElement;
	/// <summary>
	/// The big prize block holds the point text, a spine and a clickable background.
	/// </summary>
	public RectTransform BigPrizeArea;
	public MyText BigPrizePoint_MyText;
	public ContentSizeFitter BigPrizePoint_ContentSizeFitter;
	public SkeletonGraphic BigPrizeSpine;
	/// <summary>
	/// CommonBackground is the clickable big prize button. BigPrizeIcon, BigPrizeNumber and RedDot
	/// are its children.
	/// </summary>
	public ButtonPress CommonBackground;
	public Image BigPrizeIcon;
	public MyText BigPrizeNumber_MyText;
	public ContentSizeFitter BigPrizeNumber_ContentSizeFitter;
	public Image RedDot;
	/// <summary>
	/// CheckedBackground is a sibling of CommonBackground under #Center, not a child of it.
	/// </summary>
	public RectTransform CheckedBackground;
	/// <summary>
	/// RewardArea is a grid directly under Center, next to the record area.
	/// </summary>
	public GridLayoutGroup RewardArea;
	public RectTransform Bottom;
	/// <summary>
	/// Each draw button has a cost text under its #Currency child and a separate label text.
	/// </summary>
	public ButtonPress DrawOnce;
	public MyText DrawOnceCount_MyText;
	public ContentSizeFitter DrawOnceCount_ContentSizeFitter;
	public MyText DrawOnceText;
	public ButtonPress DrawTenTimes;
	public MyText DrawTenTimesCount_MyText;
	public ContentSizeFitter DrawTenTimesCount_ContentSizeFitter;
	public MyText DrawTenTimesText;
	/// <summary>
	/// Mask is the only field found directly under the root.
	/// </summary>
	public Image Mask;

	/// <summary>
	/// Runs when Unity wakes this component. The fields are usable only after this has run.
	/// </summary>
	private void Awake() {
		this.Center = this.transform.Find("#ScrollView/#Viewport/#Content/Center").GetComponent<RectTransform>();
		this.InternalBackground = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground").GetComponent<Image>();
		this.LotteryArea = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea").GetComponent<RectTransform>();
		this.RewardItem1 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem1#").GetComponent<RectTransform>();
		this.RewardItem2 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem2#").GetComponent<RectTransform>();
		this.RewardItem3 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem3#").GetComponent<RectTransform>();
		this.RewardItem4 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem4#").GetComponent<RectTransform>();
		this.RewardItem5 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem5#").GetComponent<RectTransform>();
		this.RewardItem6 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem6#").GetComponent<RectTransform>();
		this.RewardItem7 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem7#").GetComponent<RectTransform>();
		this.RewardItem8 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem8#").GetComponent<RectTransform>();
		this.RewardItem9 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem9#").GetComponent<RectTransform>();
		this.RewardItem10 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem10#").GetComponent<RectTransform>();
		this.Spine2 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine2").GetComponent<SkeletonGraphic>();
		this.Spine3 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine3").GetComponent<SkeletonGraphic>();
		this.Spine4 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine4").GetComponent<SkeletonGraphic>();
		this.Spine5 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine5").GetComponent<SkeletonGraphic>();
		this.Spine6 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine6").GetComponent<SkeletonGraphic>();
		this.DrawCount_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<MyText>();
		// The same path is looked up again to take a second component from the same object. The
		// pairs below work the same way.
		this.DrawCount_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<ContentSizeFitter>();
		this.ScrollView = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView").GetComponent<ScrollRect>();
		this.Viewport_Image = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Image>();
		// The inner viewport carries both an Image and a Mask. The Mask clips the scrolling
		// content.
		this.Viewport_Mask = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Mask>();
		this.Content_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<ContentSizeFitter>();
		this.Content_HorizontalLayoutGroup = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<HorizontalLayoutGroup>();
		this.Progress_Slider = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<Slider>();
		this.Progress_LayoutElement = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<LayoutElement>();
		this.BigPrizeArea = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea").GetComponent<RectTransform>();
		this.BigPrizePoint_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<MyText>();
		this.BigPrizePoint_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<ContentSizeFitter>();
		this.BigPrizeSpine = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/BigPrizeSpine").GetComponent<SkeletonGraphic>();
		// The big prize button sits under #Center, beside BigPrizeSpine.
		this.CommonBackground = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground").GetComponent<ButtonPress>();
		this.BigPrizeIcon = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeIcon").GetComponent<Image>();
		this.BigPrizeNumber_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<MyText>();
		this.BigPrizeNumber_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<ContentSizeFitter>();
		// RedDot is nested inside CommonBackground.
		this.RedDot = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/RedDot").GetComponent<Image>();
		this.CheckedBackground = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CheckedBackground").GetComponent<RectTransform>();
		this.RewardArea = this.transform.Find("#ScrollView/#Viewport/#Content/Center/RewardArea").GetComponent<GridLayoutGroup>();
		// Bottom sits outside Center, directly in the scroll content. It holds both draw buttons.
		this.Bottom = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom").GetComponent<RectTransform>();
		this.DrawOnce = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce").GetComponent<ButtonPress>();
		this.DrawOnceCount_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<MyText>();
		this.DrawOnceCount_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<ContentSizeFitter>();
		this.DrawOnceText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/DrawOnceText").GetComponent<MyText>();
		// DrawTenTimes mirrors DrawOnce: a button, a cost text under #Currency and a label.
		this.DrawTenTimes = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes").GetComponent<ButtonPress>();
		this.DrawTenTimesCount_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<MyText>();
		this.DrawTenTimesCount_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<ContentSizeFitter>();
		this.DrawTenTimesText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/DrawTenTimesText").GetComponent<MyText>();
		// Mask is found by its bare name under the root, not through the scroll content.
		this.Mask = this.transform.Find("Mask").GetComponent<Image>();
	}
}
