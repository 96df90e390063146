/*
 * Collects references to the lottery page's nodes so other code can read them as fields. Awake
 * resolves each field with Transform.Find on a slash-separated path relative to this object, then
 * calls GetComponent on the node it finds, replacing anything assigned in the Inspector. Almost
 * every path runs under #ScrollView/#Viewport/#Content, so the page body sits in one outer scroll
 * view; only Mask is a direct child. A renamed or moved node makes Find return null and the
 * following GetComponent throw, which stops the rest of Awake.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class uiUIBirthdayOneLottery: MonoBehaviour{
/// <summary>
/// Center is the node under the outer scroll content that holds the background, the record area and
/// RewardArea.
/// </summary>
public	RectTransform	Center	;
public	Image	InternalBackground	;
public	RectTransform	LotteryArea	;
/// <summary>
/// RewardItem1 to RewardItem10 are ten slots under LotteryArea, each looked up by its own name with
/// a trailing '#'.
/// </summary>
public	RectTransform	RewardItem1	;
public	RectTransform	RewardItem2	;
public	RectTransform	RewardItem3	;
public	RectTransform	RewardItem4	;
public	RectTransform	RewardItem5	;
public	RectTransform	RewardItem6	;
public	RectTransform	RewardItem7	;
public	RectTransform	RewardItem8	;
public	RectTransform	RewardItem9	;
public	RectTransform	RewardItem10	;
/// <summary>
/// Five light animations, Spine2 to Spine6, are found under #Background/#LightSpines; there is no
/// Spine1 field.
/// </summary>
public	Spine.Unity.SkeletonGraphic	Spine2	;
public	Spine.Unity.SkeletonGraphic	Spine3	;
public	Spine.Unity.SkeletonGraphic	Spine4	;
public	Spine.Unity.SkeletonGraphic	Spine5	;
public	Spine.Unity.SkeletonGraphic	Spine6	;
/// <summary>
/// DrawCount and its ContentSizeFitter come from the same node, so that node needs both components.
/// </summary>
public	MyText	DrawCount_MyText	;
public	ContentSizeFitter	DrawCount_ContentSizeFitter	;
/// <summary>
/// ScrollView is an inner ScrollRect inside the record area, separate from the outer #ScrollView
/// that Awake walks through.
/// </summary>
public	ScrollRect	ScrollView	;
public	Image	Viewport_Image	;
/// <summary>
/// In type positions Mask still means UnityEngine.UI.Mask, because type lookup ignores the field
/// named Mask further down; in expressions inside this class, Mask is that Image field.
/// </summary>
public	Mask	Viewport_Mask	;
public	ContentSizeFitter	Content_ContentSizeFitter	;
public	HorizontalLayoutGroup	Content_HorizontalLayoutGroup	;
/// <summary>
/// Progress carries both a Slider and a LayoutElement; the HorizontalLayoutGroup on Content reads
/// the LayoutElement when it lays out its children.
/// </summary>
public	Slider	Progress_Slider	;
public	LayoutElement	Progress_LayoutElement	;
/// <summary>
/// The big-prize block in the record area has its own point text, icon, number, red dot and checked
/// background.
/// </summary>
public	RectTransform	BigPrizeArea	;
public	MyText	BigPrizePoint_MyText	;
public	ContentSizeFitter	BigPrizePoint_ContentSizeFitter	;
public	Spine.Unity.SkeletonGraphic	BigPrizeSpine	;
/// <summary>
/// CommonBackground is the big prize's pressable frame; BigPrizeIcon, BigPrizeNumber and RedDot are
/// its children, so hiding the frame hides them too.
/// </summary>
public	ButtonPress	CommonBackground	;
public	Image	BigPrizeIcon	;
public	MyText	BigPrizeNumber_MyText	;
public	ContentSizeFitter	BigPrizeNumber_ContentSizeFitter	;
public	Image	RedDot	;
/// <summary>
/// CheckedBackground is a sibling of CommonBackground, not a child, so it can show while the frame
/// is hidden.
/// </summary>
public	RectTransform	CheckedBackground	;
/// <summary>
/// RewardArea is found as a GridLayoutGroup, so its children are laid out as a grid.
/// </summary>
public	GridLayoutGroup	RewardArea	;
public	RectTransform	Bottom	;
/// <summary>
/// DrawOnce and DrawTenTimes each have a count text under #Currency and a label text beside it.
/// </summary>
public	ButtonPress	DrawOnce	;
public	MyText	DrawOnceCount_MyText	;
public	ContentSizeFitter	DrawOnceCount_ContentSizeFitter	;
public	MyText	DrawOnceText	;
public	ButtonPress	DrawTenTimes	;
public	MyText	DrawTenTimesCount_MyText	;
public	ContentSizeFitter	DrawTenTimesCount_ContentSizeFitter	;
public	MyText	DrawTenTimesText	;
/// <summary>
/// Mask is the only node looked up directly under this object, outside the scroll view.
/// </summary>
public	Image	Mask	;
/// <summary>
/// Each Find starts from this object's transform, so this component must sit on the page root that
/// owns #ScrollView and Mask.
/// </summary>
private void Awake(){Center = transform.Find("#ScrollView/#Viewport/#Content/Center").GetComponent<RectTransform>(); 
InternalBackground = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground").GetComponent<Image>(); 
LotteryArea = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea").GetComponent<RectTransform>(); 
RewardItem1 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem1#").GetComponent<RectTransform>(); 
RewardItem2 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem2#").GetComponent<RectTransform>(); 
RewardItem3 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem3#").GetComponent<RectTransform>(); 
RewardItem4 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem4#").GetComponent<RectTransform>(); 
RewardItem5 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem5#").GetComponent<RectTransform>(); 
RewardItem6 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem6#").GetComponent<RectTransform>(); 
RewardItem7 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem7#").GetComponent<RectTransform>(); 
RewardItem8 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem8#").GetComponent<RectTransform>(); 
RewardItem9 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem9#").GetComponent<RectTransform>(); 
RewardItem10 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/InternalBackground/LotteryArea/RewardItem10#").GetComponent<RectTransform>(); 
Spine2 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine2").GetComponent<Spine.Unity.SkeletonGraphic>(); 
Spine3 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine3").GetComponent<Spine.Unity.SkeletonGraphic>(); 
Spine4 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine4").GetComponent<Spine.Unity.SkeletonGraphic>(); 
Spine5 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine5").GetComponent<Spine.Unity.SkeletonGraphic>(); 
Spine6 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine6").GetComponent<Spine.Unity.SkeletonGraphic>(); 
// Record-area lookups start here; DrawCount and ScrollView sit directly under #RecordArea, not
// under BigPrizeArea.
DrawCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<MyText>(); 
DrawCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<ContentSizeFitter>(); 
ScrollView = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView").GetComponent<ScrollRect>(); 
Viewport_Image = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Image>(); 
Viewport_Mask = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Mask>(); 
Content_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<ContentSizeFitter>(); 
Content_HorizontalLayoutGroup = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<HorizontalLayoutGroup>(); 
// Progress is looked up under Content, so it scrolls together with the inner ScrollView's content.
Progress_Slider = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<Slider>(); 
Progress_LayoutElement = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<LayoutElement>(); 
BigPrizeArea = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea").GetComponent<RectTransform>(); 
BigPrizePoint_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<MyText>(); 
BigPrizePoint_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<ContentSizeFitter>(); 
BigPrizeSpine = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/BigPrizeSpine").GetComponent<Spine.Unity.SkeletonGraphic>(); 
CommonBackground = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground").GetComponent<ButtonPress>(); 
BigPrizeIcon = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeIcon").GetComponent<Image>(); 
BigPrizeNumber_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<MyText>(); 
BigPrizeNumber_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<ContentSizeFitter>(); 
RedDot = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/RedDot").GetComponent<Image>(); 
CheckedBackground = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CheckedBackground").GetComponent<RectTransform>(); 
RewardArea = transform.Find("#ScrollView/#Viewport/#Content/Center/RewardArea").GetComponent<GridLayoutGroup>(); 
Bottom = transform.Find("#ScrollView/#Viewport/#Content/Bottom").GetComponent<RectTransform>(); 
DrawOnce = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce").GetComponent<ButtonPress>(); 
DrawOnceCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<MyText>(); 
DrawOnceCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<ContentSizeFitter>(); 
DrawOnceText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/DrawOnceText").GetComponent<MyText>(); 
DrawTenTimes = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes").GetComponent<ButtonPress>(); 
DrawTenTimesCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<MyText>(); 
DrawTenTimesCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<ContentSizeFitter>(); 
DrawTenTimesText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/DrawTenTimesText").GetComponent<MyText>(); 
// If any earlier Find fails, Awake stops there and this and every later field stay unassigned.
Mask = transform.Find("Mask").GetComponent<Image>(); 
}
}
