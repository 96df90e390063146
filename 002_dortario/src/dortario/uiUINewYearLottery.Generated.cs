/*
 * Caches references to the lottery panel's UI components so other code can read them as fields.
 * Awake resolves each field with Transform.Find on a path relative to this object, then
 * GetComponent of the field's type. The hierarchy covers a central area with ten reward slots and
 * light Spine animations, a record area with the draw count, a horizontal progress bar and the
 * big-prize slot, a reward grid, a bottom bar with one-draw and ten-draw buttons, and a top-level
 * Mask. Awake overwrites any values assigned to these public fields beforehand.
 */
namespace Dortario
{
	public class uiUINewYearLottery : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Center holds the lottery area and record area; every path below it starts with the
		/// #ScrollView/#Viewport/#Content prefix, so the whole panel body scrolls together.
		/// </summary>
		public UnityEngine.RectTransform Center;
		public UnityEngine.UI.Image ImgInternal;
		public UnityEngine.RectTransform LotteryArea;
		/// <summary>
		/// Ten slots, RewardItem1 to RewardItem10, all children of LotteryArea; each node name ends
		/// in '#'.
		/// </summary>
		public UnityEngine.RectTransform RewardItem1;
		public UnityEngine.RectTransform RewardItem2;
		public UnityEngine.RectTransform RewardItem3;
		public UnityEngine.RectTransform RewardItem4;
		public UnityEngine.RectTransform RewardItem5;
		public UnityEngine.RectTransform RewardItem6;
		public UnityEngine.RectTransform RewardItem7;
		public UnityEngine.RectTransform RewardItem8;
		public UnityEngine.RectTransform RewardItem9;
		public UnityEngine.RectTransform RewardItem10;
		/// <summary>
		/// Five light animations, Spine2 to Spine6, under #LightSpines, a sibling of ImgInternal
		/// inside #Background.
		/// </summary>
		public Spine.Unity.SkeletonGraphic Spine2;
		public Spine.Unity.SkeletonGraphic Spine3;
		public Spine.Unity.SkeletonGraphic Spine4;
		public Spine.Unity.SkeletonGraphic Spine5;
		public Spine.Unity.SkeletonGraphic Spine6;
		/// <summary>
		/// Same node as DrawCount_ContentSizeFitter, so the fitter can resize the node to the
		/// text's preferred size.
		/// </summary>
		public MyText DrawCount_MyText;
		public UnityEngine.UI.ContentSizeFitter DrawCount_ContentSizeFitter;
		/// <summary>
		/// ScrollRect of the record area, nested inside the outer #ScrollView; the next fields are
		/// its viewport and content.
		/// </summary>
		public UnityEngine.UI.ScrollRect ScrollView;
		public UnityEngine.UI.Image Viewport_Image;
		public UnityEngine.UI.Mask Viewport_Mask;
		/// <summary>
		/// Content carries a ContentSizeFitter and a HorizontalLayoutGroup, so its children are
		/// laid out in a row and its size can follow them.
		/// </summary>
		public UnityEngine.UI.ContentSizeFitter Content_ContentSizeFitter;
		public UnityEngine.UI.HorizontalLayoutGroup Content_HorizontalLayoutGroup;
		/// <summary>
		/// The progress slider is a child of Content with a LayoutElement, so its width takes part
		/// in the row layout of Content.
		/// </summary>
		public UnityEngine.UI.Slider Progress_Slider;
		public UnityEngine.UI.LayoutElement Progress_LayoutElement;
		/// <summary>
		/// Big-prize slot: a point text, a Spine animation, the pressable CommonBackground holding
		/// icon, number and red dot, and a CheckedBackground beside it under #Center.
		/// </summary>
		public UnityEngine.RectTransform BigPrizeArea;
		public MyText BigPrizePoint_MyText;
		public UnityEngine.UI.ContentSizeFitter BigPrizePoint_ContentSizeFitter;
		public Spine.Unity.SkeletonGraphic BigPrizeSpine;
		/// <summary>
		/// BigPrizeIcon, BigPrizeNumber and RedDot are children of this ButtonPress node, so they
		/// hide when it is deactivated.
		/// </summary>
		public ButtonPress CommonBackground;
		public UnityEngine.UI.Image BigPrizeIcon;
		public MyText BigPrizeNumber_MyText;
		public UnityEngine.UI.ContentSizeFitter BigPrizeNumber_ContentSizeFitter;
		public UnityEngine.UI.Image RedDot;
		/// <summary>
		/// CheckedBackground is a sibling of CommonBackground, not a child, so it stays visible
		/// when CommonBackground is hidden.
		/// </summary>
		public UnityEngine.RectTransform CheckedBackground;
		/// <summary>
		/// Grid layout directly under Center, outside #RecordArea.
		/// </summary>
		public UnityEngine.UI.GridLayoutGroup RewardArea;
		/// <summary>
		/// Bottom is a sibling of Center inside #Content and holds the two draw buttons.
		/// </summary>
		public UnityEngine.RectTransform Bottom;
		/// <summary>
		/// One-draw button, with its cost text under #Currency and a label DrawOnceText.
		/// </summary>
		public ButtonPress DrawOnce;
		public MyText DrawOnceCount_MyText;
		public UnityEngine.UI.ContentSizeFitter DrawOnceCount_ContentSizeFitter;
		public MyText DrawOnceText;
		/// <summary>
		/// Ten-draw button, laid out the same way as DrawOnce.
		/// </summary>
		public ButtonPress DrawTenTimes;
		public MyText DrawTenTimesCount_MyText;
		public UnityEngine.UI.ContentSizeFitter DrawTenTimesCount_ContentSizeFitter;
		public MyText DrawTenTimesText;
		/// <summary>
		/// Mask is looked up directly under this object, outside #ScrollView, so it does not move
		/// with the scrolled content.
		/// </summary>
		public UnityEngine.UI.Image Mask;
		/// <summary>
		/// Transform.Find returns null for a missing path and GetComponent on it then throws, so
		/// renaming or moving any listed node in the prefab breaks Awake at that line and leaves
		/// later fields unset.
		/// </summary>
		private void Awake()
		{
			// Path segments are exact node names: '#' is part of the name, as in '#ScrollView' or
			// 'RewardItem1#', and must match the hierarchy character for character.
			Center = transform.Find("#ScrollView/#Viewport/#Content/Center").GetComponent<UnityEngine.RectTransform>();
			ImgInternal = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal").GetComponent<UnityEngine.UI.Image>();
			LotteryArea = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea").GetComponent<UnityEngine.RectTransform>();
			RewardItem1 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem1#").GetComponent<UnityEngine.RectTransform>();
			RewardItem2 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem2#").GetComponent<UnityEngine.RectTransform>();
			RewardItem3 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem3#").GetComponent<UnityEngine.RectTransform>();
			RewardItem4 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem4#").GetComponent<UnityEngine.RectTransform>();
			RewardItem5 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem5#").GetComponent<UnityEngine.RectTransform>();
			RewardItem6 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem6#").GetComponent<UnityEngine.RectTransform>();
			RewardItem7 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem7#").GetComponent<UnityEngine.RectTransform>();
			RewardItem8 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem8#").GetComponent<UnityEngine.RectTransform>();
			RewardItem9 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem9#").GetComponent<UnityEngine.RectTransform>();
			RewardItem10 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem10#").GetComponent<UnityEngine.RectTransform>();
			Spine2 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine2").GetComponent<Spine.Unity.SkeletonGraphic>();
			Spine3 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine3").GetComponent<Spine.Unity.SkeletonGraphic>();
			Spine4 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine4").GetComponent<Spine.Unity.SkeletonGraphic>();
			Spine5 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine5").GetComponent<Spine.Unity.SkeletonGraphic>();
			Spine6 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine6").GetComponent<Spine.Unity.SkeletonGraphic>();
			// Two lookups of the same path fill two fields from different components on one node;
			// the same pattern repeats for each _MyText and _ContentSizeFitter pair.
			DrawCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<MyText>();
			DrawCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			ScrollView = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
			Viewport_Image = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<UnityEngine.UI.Image>();
			Viewport_Mask = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<UnityEngine.UI.Mask>();
			Content_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			Content_HorizontalLayoutGroup = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
			Progress_Slider = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<UnityEngine.UI.Slider>();
			Progress_LayoutElement = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<UnityEngine.UI.LayoutElement>();
			BigPrizeArea = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea").GetComponent<UnityEngine.RectTransform>();
			BigPrizePoint_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<MyText>();
			BigPrizePoint_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			BigPrizeSpine = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/BigPrizeSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
			CommonBackground = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground").GetComponent<ButtonPress>();
			BigPrizeIcon = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeIcon").GetComponent<UnityEngine.UI.Image>();
			BigPrizeNumber_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<MyText>();
			BigPrizeNumber_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			RedDot = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/RedDot").GetComponent<UnityEngine.UI.Image>();
			CheckedBackground = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CheckedBackground").GetComponent<UnityEngine.RectTransform>();
			RewardArea = transform.Find("#ScrollView/#Viewport/#Content/Center/RewardArea").GetComponent<UnityEngine.UI.GridLayoutGroup>();
			Bottom = transform.Find("#ScrollView/#Viewport/#Content/Bottom").GetComponent<UnityEngine.RectTransform>();
			DrawOnce = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce").GetComponent<ButtonPress>();
			DrawOnceCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<MyText>();
			DrawOnceCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			DrawOnceText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/DrawOnceText").GetComponent<MyText>();
			DrawTenTimes = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes").GetComponent<ButtonPress>();
			DrawTenTimesCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<MyText>();
			DrawTenTimesCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
			DrawTenTimesText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/DrawTenTimesText").GetComponent<MyText>();
			Mask = transform.Find("Mask").GetComponent<UnityEngine.UI.Image>();
		}
	}
}
