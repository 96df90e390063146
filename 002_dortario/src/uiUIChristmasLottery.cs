using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
#if KINGIDIOM_JUMP
#elif KINGIDIOM
#elif MODEL_BALL
#elif LINK
#elif SORT
#endif

public class uiUIChristmasLottery : MonoBehaviour{
    public MyText txtWheatCount;
    public RectTransform Center;
    public SkeletonGraphic slotMachine;
    public SkeletonSubmeshGraphic Renderer0;
    public ButtonPress btnSlotMachineInfo;
    public SkeletonSubmeshGraphic Renderer1;
    public SkeletonGraphic slot1;
    public SkeletonGraphic slot2;
    public SkeletonGraphic slot3;
    public SkeletonGraphic cheerful;
    public RectTransform showRewardPosList;
    public RectTransform rewardNode;
    public MyText rewardTxt;
    public MyText rewardCountTxt_MyText;
    public ContentSizeFitter rewardCountTxt_ContentSizeFitter;
    public Image rewardIcon;
    public Image clickerMask_Image;
    public Canvas clickerMask_Canvas;
    public GraphicRaycaster clickerMask_GraphicRaycaster;
    public MyText DrawCount_MyText;
    public ContentSizeFitter DrawCount_ContentSizeFitter;
    public ScrollRect ScrollView;
    public Image Viewport_Image;
    public Mask Viewport_Mask;
    public ContentSizeFitter Content_ContentSizeFitter;
    public HorizontalLayoutGroup Content_HorizontalLayoutGroup;
    public Slider Progress_Slider;
    public LayoutElement Progress_LayoutElement;
    public RectTransform BigPrizeArea;
    public MyText BigPrizePoint_MyText;
    public ContentSizeFitter BigPrizePoint_ContentSizeFitter;
    public SkeletonGraphic BigPrizeSpine;
    public ButtonPress CommonBackground;
    public SkeletonGraphic spineHead;
    public Image BigPrizeIcon;
    public MyText BigPrizeNumber_MyText;
    public ContentSizeFitter BigPrizeNumber_ContentSizeFitter;
    public Image RedDot;
    public RectTransform CheckedBackground;
    public GridLayoutGroup RewardArea;
    public RectTransform Bottom;
    public ButtonPress DrawOnce;
    public MyText DrawOnceCount_MyText;
    public ContentSizeFitter DrawOnceCount_ContentSizeFitter;
    public MyText DrawOnceText;
    public ButtonPress DrawTenTimes;
    public MyText DrawTenTimesCount_MyText;
    public ContentSizeFitter DrawTenTimesCount_ContentSizeFitter;
    public MyText DrawTenTimesText;
    public Image Mask;
    private void Awake ()
	{
		this.txtWheatCount = this.transform.Find("#Top/#Background/#WheatCount/txtWheatCount").GetComponent<MyText>();
		this.Center = this.transform.Find("#ScrollView/#Viewport/#Content/Center").GetComponent<RectTransform>();
		this.slotMachine = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine").GetComponent<SkeletonGraphic>();
		this.Renderer0 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/Renderer0").GetComponent<SkeletonSubmeshGraphic>();
		this.btnSlotMachineInfo = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/#title/btnSlotMachineInfo").GetComponent<ButtonPress>();
		this.Renderer1 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/Renderer1").GetComponent<SkeletonSubmeshGraphic>();
		this.slot1 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/#list/slot1#").GetComponent<SkeletonGraphic>();
		this.slot2 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/#list/slot2#").GetComponent<SkeletonGraphic>();
		this.slot3 = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/#list/slot3#").GetComponent<SkeletonGraphic>();
		this.cheerful = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/cheerful").GetComponent<SkeletonGraphic>();
		this.showRewardPosList = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/slotMachine/showRewardPosList").GetComponent<RectTransform>();
		this.rewardNode = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/rewardNode").GetComponent<RectTransform>();
		this.rewardTxt = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/rewardNode/rewardTxt").GetComponent<MyText>();
		this.rewardCountTxt_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/rewardNode/rewardCountTxt").GetComponent<MyText>();
		this.rewardCountTxt_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/rewardNode/rewardCountTxt").GetComponent<ContentSizeFitter>();
		this.rewardIcon = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/#content/rewardNode/rewardCountTxt/rewardIcon").GetComponent<Image>();
		this.clickerMask_Image = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/clickerMask").GetComponent<Image>();
		this.clickerMask_Canvas = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/clickerMask").GetComponent<Canvas>();
		this.clickerMask_GraphicRaycaster = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#slotMachine/clickerMask").GetComponent<GraphicRaycaster>();
		this.DrawCount_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<MyText>();
		this.DrawCount_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<ContentSizeFitter>();
		this.ScrollView = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView").GetComponent<ScrollRect>();
		this.Viewport_Image = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Image>();
		this.Viewport_Mask = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Mask>();
		this.Content_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<ContentSizeFitter>();
		this.Content_HorizontalLayoutGroup = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<HorizontalLayoutGroup>();
		this.Progress_Slider = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<Slider>();
		this.Progress_LayoutElement = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<LayoutElement>();
		this.BigPrizeArea = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea").GetComponent<RectTransform>();
		this.BigPrizePoint_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<MyText>();
		this.BigPrizePoint_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<ContentSizeFitter>();
		this.BigPrizeSpine = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/BigPrizeSpine").GetComponent<SkeletonGraphic>();
		this.CommonBackground = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground").GetComponent<ButtonPress>();
		this.spineHead = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/spineHead").GetComponent<SkeletonGraphic>();
		this.BigPrizeIcon = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeIcon").GetComponent<Image>();
		this.BigPrizeNumber_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<MyText>();
		this.BigPrizeNumber_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<ContentSizeFitter>();
		this.RedDot = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/RedDot").GetComponent<Image>();
		this.CheckedBackground = this.transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CheckedBackground").GetComponent<RectTransform>();
		this.RewardArea = this.transform.Find("#ScrollView/#Viewport/#Content/Center/RewardArea").GetComponent<GridLayoutGroup>();
		this.Bottom = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom").GetComponent<RectTransform>();
		this.DrawOnce = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce").GetComponent<ButtonPress>();
		this.DrawOnceCount_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<MyText>();
		this.DrawOnceCount_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<ContentSizeFitter>();
		this.DrawOnceText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/DrawOnceText").GetComponent<MyText>();
		this.DrawTenTimes = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes").GetComponent<ButtonPress>();
		this.DrawTenTimesCount_MyText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<MyText>();
		this.DrawTenTimesCount_ContentSizeFitter = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<ContentSizeFitter>();
		this.DrawTenTimesText = this.transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/DrawTenTimesText").GetComponent<MyText>();
		this.Mask = this.transform.Find("Mask").GetComponent<Image>();
	}
}
