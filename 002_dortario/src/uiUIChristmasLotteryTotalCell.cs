using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
#if KINGIDIOM_JUMP
#elif KINGIDIOM
#elif MODEL_BALL
#elif LINK
#elif SORT
#endif

public class uiUIChristmasLotteryTotalCell : MonoBehaviour{
    public MyText Point_MyText;
    public ContentSizeFitter Point_ContentSizeFitter;
    public ButtonPress CommonBackground;
    public Image imgQuality;
    public Image Icon;
    public Image TacticalBackground_Image;
    public CanvasGroup TacticalBackground_CanvasGroup;
    public Image TaticalIcon;
    public HorizontalLayoutGroup StarArea;
    public Image Star;
    public Image EquipBackground_Image;
    public CanvasGroup EquipBackground_CanvasGroup;
    public Image EquipIcon;
    public MyText Count_MyText;
    public ContentSizeFitter Count_ContentSizeFitter;
    public ButtonPress CanReceiveBackground;
    public SkeletonGraphic SpineNode;
    public SkeletonGraphic spineHead;
    public RectTransform CheckedBackground;
    public Image RedDot;
    public SkeletonGraphic BigPrizeSpine;
    private void Awake ()
	{
		this.Point_MyText = this.transform.Find("Point").GetComponent<MyText>();
		this.Point_ContentSizeFitter = this.transform.Find("Point").GetComponent<ContentSizeFitter>();
		this.CommonBackground = this.transform.Find("CommonBackground").GetComponent<ButtonPress>();
		this.imgQuality = this.transform.Find("CommonBackground/imgQuality").GetComponent<Image>();
		this.Icon = this.transform.Find("CommonBackground/Icon").GetComponent<Image>();
		this.TacticalBackground_Image = this.transform.Find("TacticalBackground").GetComponent<Image>();
		this.TacticalBackground_CanvasGroup = this.transform.Find("TacticalBackground").GetComponent<CanvasGroup>();
		this.TaticalIcon = this.transform.Find("TacticalBackground/TaticalIcon").GetComponent<Image>();
		this.StarArea = this.transform.Find("TacticalBackground/StarArea").GetComponent<HorizontalLayoutGroup>();
		this.Star = this.transform.Find("TacticalBackground/StarArea/Star").GetComponent<Image>();
		this.EquipBackground_Image = this.transform.Find("EquipBackground").GetComponent<Image>();
		this.EquipBackground_CanvasGroup = this.transform.Find("EquipBackground").GetComponent<CanvasGroup>();
		this.EquipIcon = this.transform.Find("EquipBackground/EquipIcon").GetComponent<Image>();
		this.Count_MyText = this.transform.Find("Count").GetComponent<MyText>();
		this.Count_ContentSizeFitter = this.transform.Find("Count").GetComponent<ContentSizeFitter>();
		this.CanReceiveBackground = this.transform.Find("CanReceiveBackground").GetComponent<ButtonPress>();
		this.SpineNode = this.transform.Find("CanReceiveBackground/SpineNode").GetComponent<SkeletonGraphic>();
		this.spineHead = this.transform.Find("spineHead").GetComponent<SkeletonGraphic>();
		this.CheckedBackground = this.transform.Find("CheckedBackground").GetComponent<RectTransform>();
		this.RedDot = this.transform.Find("RedDot").GetComponent<Image>();
		this.BigPrizeSpine = this.transform.Find("BigPrizeSpine").GetComponent<SkeletonGraphic>();
	}
}
