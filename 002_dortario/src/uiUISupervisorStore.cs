/*
 * Holds references to the supervisor store screen's widgets and fills them in Awake by looking up
 * fixed child paths under this transform. The widgets fall into a title bar with two prop
 * counters, a "#Common" section and a "#Super" section, plus a finger animation at the root. Each
 * section has a level bar, a spine book, and one-draw and ten-draw buttons with label and cost
 * texts. The common section also has free, cooldown and video draw controls. The super section
 * also has a cumulative reward card and a rate-up group. Awake overwrites whatever was assigned to
 * these public fields in the inspector.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Dortario.Framework;
public class uiUISupervisorStore : MonoBehaviour {
    /// <summary>
    /// The two prop counters and their add buttons, under "#Title/#Prop1" and "#Title/#Prop2".
    /// </summary>
    public MyText PropNum1;
    public Button AddPropBtn1;
    public MyText PropNum2;
    public Button AddPropBtn2;
    /// <summary>
    /// The common section's level text, its fill image nested under two "#BarBg" objects, the exp
    /// text and the info button.
    /// </summary>
    public MyText LevelText;
    public Image CommonBar;
    public MyText CommonExpText;
    public ButtonPress CommonInfoBtn;
    public SkeletonGraphic BlueBook;
    /// <summary>
    /// The one-draw common button, with its label and its cost as children.
    /// </summary>
    public ButtonPress OneDrawCommon;
    public MyText OneDrawCommonText;
    public MyText OneDrawCommonCost_MyText;
    /// <summary>
    /// Two components of the same "OneDrawCommonCost" object: the text and its content size fitter.
    /// </summary>
    public MyContentSizeFitter OneDrawCommonCost_MyContentSizeFitter;
    public ButtonPress TenDrawCommon;
    public MyText TenDrawCommonText;
    public MyText TenDrawCommonCost_MyText;
    public MyContentSizeFitter TenDrawCommonCost_MyContentSizeFitter;
    /// <summary>
    /// The free draw button, plus the wait image that holds the cooldown tip and the cooldown time
    /// texts as its children.
    /// </summary>
    public ButtonPress FreeDraw;
    public Image WaitBtnImg;
    public MyText CoolTimeTips;
    public MyText CoolTime;
    /// <summary>
    /// The video button. WatchAdArea and UseTicketArea are two areas inside its "#btn" child.
    /// </summary>
    public VideoButton VideoButton;
    public RectTransform WatchAdArea;
    public RectTransform UseTicketArea;
    /// <summary>
    /// The super section's level bar image and exp text, under "#Super/#LevelGroup/#BarBg".
    /// </summary>
    public Image SuperBar;
    public MyText SuperExpText;
    /// <summary>
    /// The cumulative reward card button, with the CumulaticeRedot image as its child.
    /// </summary>
    public ButtonPress CumulativeRewardCard;
    public Image CumulaticeRedot;
    public SkeletonGraphic RedBook;
    /// <summary>
    /// The super draw buttons mirror the common ones: a label, plus cost text and fitter sharing
    /// one object.
    /// </summary>
    public ButtonPress OneDrawSuper;
    public MyText OneDrawSuperText;
    public MyText OneDrawSuperCost_MyText;
    public MyContentSizeFitter OneDrawSuperCost_MyContentSizeFitter;
    public ButtonPress TenDrawSuper;
    public MyText TenDrawSuperText;
    public MyText TenDrawSuperCost_MyText;
    public MyContentSizeFitter TenDrawSuperCost_MyContentSizeFitter;
    /// <summary>
    /// The rate-up group holds the TimeLeft text, the slot scroll view, the super info button and
    /// the rate-up button.
    /// </summary>
    public Image RateUpGroup;
    public MyText TimeLeft;
    public ScrollRect RateUpSlotGroup;
    public ButtonPress SuperInfoBtn;
    public ButtonPress RateUpBtn;
    public MyText Draw30Text;
    public SkeletonGraphic SpineFinger;
    void Awake()
    {
        // Every lookup is Find then GetComponent. If a child is renamed or moved, Find returns
        // null and the GetComponent call throws, stopping the rest of Awake.
        PropNum1=transform.Find("#Title/#Prop1/PropNum1").GetComponent<MyText>();
        AddPropBtn1=transform.Find("#Title/#Prop1/AddPropBtn1").GetComponent<Button>();
        PropNum2=transform.Find("#Title/#Prop2/PropNum2").GetComponent<MyText>();
        AddPropBtn2=transform.Find("#Title/#Prop2/AddPropBtn2").GetComponent<Button>();
        LevelText=transform.Find("#Common/#LevelGroup/LevelText").GetComponent<MyText>();
        CommonBar=transform.Find("#Common/#LevelGroup/#BarBg/#BarBg/CommonBar").GetComponent<Image>();
        CommonExpText=transform.Find("#Common/#LevelGroup/#BarBg/CommonExpText").GetComponent<MyText>();
        CommonInfoBtn=transform.Find("#Common/#LevelGroup/CommonInfoBtn").GetComponent<ButtonPress>();
        BlueBook=transform.Find("#Common/BlueBook").GetComponent<SkeletonGraphic>();
        OneDrawCommon=transform.Find("#Common/OneDrawCommon").GetComponent<ButtonPress>();
        OneDrawCommonText=transform.Find("#Common/OneDrawCommon/OneDrawCommonText").GetComponent<MyText>();
        OneDrawCommonCost_MyText=transform.Find("#Common/OneDrawCommon/OneDrawCommonCost").GetComponent<MyText>();
        // The same path is looked up a second time to fetch the second component on that object.
        OneDrawCommonCost_MyContentSizeFitter=transform.Find("#Common/OneDrawCommon/OneDrawCommonCost").GetComponent<MyContentSizeFitter>();
        TenDrawCommon=transform.Find("#Common/TenDrawCommon").GetComponent<ButtonPress>();
        TenDrawCommonText=transform.Find("#Common/TenDrawCommon/TenDrawCommonText").GetComponent<MyText>();
        TenDrawCommonCost_MyText=transform.Find("#Common/TenDrawCommon/TenDrawCommonCost").GetComponent<MyText>();
        TenDrawCommonCost_MyContentSizeFitter=transform.Find("#Common/TenDrawCommon/TenDrawCommonCost").GetComponent<MyContentSizeFitter>();
        FreeDraw=transform.Find("#Common/FreeDraw").GetComponent<ButtonPress>();
        WaitBtnImg=transform.Find("#Common/WaitBtnImg").GetComponent<Image>();
        CoolTimeTips=transform.Find("#Common/WaitBtnImg/CoolTimeTips").GetComponent<MyText>();
        CoolTime=transform.Find("#Common/WaitBtnImg/CoolTime").GetComponent<MyText>();
        VideoButton=transform.Find("#Common/VideoButton").GetComponent<VideoButton>();
        // These areas are nested under the video button's "#btn" child, not directly under the
        // button.
        WatchAdArea=transform.Find("#Common/VideoButton/#btn/WatchAdArea").GetComponent<RectTransform>();
        UseTicketArea=transform.Find("#Common/VideoButton/#btn/UseTicketArea").GetComponent<RectTransform>();
        SuperBar=transform.Find("#Super/#LevelGroup/#BarBg/SuperBar").GetComponent<Image>();
        SuperExpText=transform.Find("#Super/#LevelGroup/#BarBg/SuperExpText").GetComponent<MyText>();
        CumulativeRewardCard=transform.Find("#Super/#LevelGroup/CumulativeRewardCard").GetComponent<ButtonPress>();
        CumulaticeRedot=transform.Find("#Super/#LevelGroup/CumulativeRewardCard/CumulaticeRedot").GetComponent<Image>();
        RedBook=transform.Find("#Super/RedBook").GetComponent<SkeletonGraphic>();
        OneDrawSuper=transform.Find("#Super/OneDrawSuper").GetComponent<ButtonPress>();
        OneDrawSuperText=transform.Find("#Super/OneDrawSuper/OneDrawSuperText").GetComponent<MyText>();
        OneDrawSuperCost_MyText=transform.Find("#Super/OneDrawSuper/OneDrawSuperCost").GetComponent<MyText>();
        OneDrawSuperCost_MyContentSizeFitter=transform.Find("#Super/OneDrawSuper/OneDrawSuperCost").GetComponent<MyContentSizeFitter>();
        TenDrawSuper=transform.Find("#Super/TenDrawSuper").GetComponent<ButtonPress>();
        TenDrawSuperText=transform.Find("#Super/TenDrawSuper/TenDrawSuperText").GetComponent<MyText>();
        TenDrawSuperCost_MyText=transform.Find("#Super/TenDrawSuper/TenDrawSuperCost").GetComponent<MyText>();
        TenDrawSuperCost_MyContentSizeFitter=transform.Find("#Super/TenDrawSuper/TenDrawSuperCost").GetComponent<MyContentSizeFitter>();
        RateUpGroup=transform.Find("#Super/RateUpGroup").GetComponent<Image>();
        TimeLeft=transform.Find("#Super/RateUpGroup/TimeLeft").GetComponent<MyText>();
        RateUpSlotGroup=transform.Find("#Super/RateUpGroup/RateUpSlotGroup").GetComponent<ScrollRect>();
        SuperInfoBtn=transform.Find("#Super/RateUpGroup/SuperInfoBtn").GetComponent<ButtonPress>();
        RateUpBtn=transform.Find("#Super/RateUpGroup/RateUpBtn").GetComponent<ButtonPress>();
        Draw30Text=transform.Find("#Super/Draw30Text").GetComponent<MyText>();
        // Unlike the other widgets, SpineFinger sits directly under the root.
        SpineFinger=transform.Find("SpineFinger").GetComponent<SkeletonGraphic>();
    }

}
