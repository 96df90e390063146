/*
 * Resolves every lottery panel reference by fixed hierarchy path when the component wakes,
 * replacing whatever the public fields held. UIMothersDayLottery reads these fields once it is
 * awake, so each path here must match the prefab; a missing node makes Find return null and the
 * following GetComponent or gameObject access throw. Several fields come from the same node
 * through different components.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIMothersDayLottery : MonoBehaviour
{
    public Slider Progress_Slider;
    public Image Viewport_Image;
    public ScrollRect ScrollView;
    public MyText DrawTenTimesText;
    public MyText DrawOnceText;
    public MyText BigPrizePoint_MyText;
    public ButtonPress CommonBackground;
    public GameObject CheckedBackground;
    public Transform LotteryArea;
    public GameObject InternalBackground;
    public Image BigPrizeIcon;
    public MyText BigPrizeNumber_MyText;
    public GameObject BigPrizeSpine;
    public MyText DrawCount_MyText;
    public ContentSizeFitter Content_ContentSizeFitter;
    public HorizontalLayoutGroup Content_HorizontalLayoutGroup;
    public MyRawImage Spine2;
    public MyRawImage Spine3;
    public MyRawImage Spine4;
    public MyRawImage Spine5;
    public MyRawImage Spine6;
    public GameObject Mask;
    public GameObject RewardArea;
    public ButtonPress DrawOnce;
    public MyText DrawOnceCount_MyText;
    public ButtonPress DrawTenTimes;
    public MyText DrawTenTimesCount_MyText;
    public GameObject RedDot;

    private void Awake()
    {
        // The progress bar GetProgressValue fills, whose right offset also enters its normalising
        // length.
        Progress_Slider = transform.Find("LotteryScroll/Progress#/Progress_Slider").GetComponent<Slider>();
        // Its width is taken as the visible width when computing how far the track can scroll.
        Viewport_Image = transform.Find("LotteryScroll/Viewport#/Viewport_Image").GetComponent<Image>();
        // The ScrollRect lives on the Viewport# node itself, while the image above is its child.
        ScrollView = transform.Find("LotteryScroll/Viewport#").GetComponent<ScrollRect>();
        DrawTenTimesText = transform.Find("MothersDayDrawButtons/MothersDayDrawTenTimesButton/DrawTenTimesText").GetComponent<MyText>();
        DrawOnceText = transform.Find("MothersDayDrawButtons/MothersDayDrawOnceButton/DrawOnceText").GetComponent<MyText>();
        BigPrizePoint_MyText = transform.Find("LotteryScroll/Viewport#/Content#/BackgroundArea/BigPrizePointArea/BigPrizePoint#/BigPrizePoint#_MyText").GetComponent<MyText>();
        // Clicking this claims the big prize or shows its reward; FocusLotteryBigPrize pulses its
        // scale.
        CommonBackground = transform.Find("LotteryScroll/Viewport#/Content#/BackgroundArea/CommonBackground").GetComponent<ButtonPress>();
        CheckedBackground = transform.Find("LotteryScroll/Viewport#/Content#/BackgroundArea/CheckedBackground").gameObject;
        // LotteryArea sits inside InternalBackground, so rotating InternalBackground turns every
        // slot with it.
        LotteryArea = transform.Find("TurntableArea/TurntableScreenMask/TurntableBackground/InternalBackground/LotteryArea#");
        InternalBackground = transform.Find("TurntableArea/TurntableScreenMask/TurntableBackground/InternalBackground").gameObject;
        BigPrizeIcon = transform.Find("LotteryScroll/Viewport#/Content#/BackgroundArea/CommonBackground/BigPrizeIcon#").GetComponent<Image>();
        BigPrizeNumber_MyText = transform.Find("LotteryScroll/Viewport#/Content#/BackgroundArea/CommonBackground/BigPrizeNumber#/BigPrizeNumber#_MyText").GetComponent<MyText>();
        BigPrizeSpine = transform.Find("LotteryScroll/Viewport#/Content#/BackgroundArea/BigPrizeSpine#").gameObject;
        DrawCount_MyText = transform.Find("LotteryScroll/DrawCount#/DrawCount#_MyText").GetComponent<MyText>();
        // Content# provides both the size fitter and the layout group; the lottery reads its
        // width, padding and spacing.
        Content_ContentSizeFitter = transform.Find("LotteryScroll/Viewport#/Content#").GetComponent<ContentSizeFitter>();
        Content_HorizontalLayoutGroup = transform.Find("LotteryScroll/Viewport#/Content#").GetComponent<HorizontalLayoutGroup>();
        // The five Spine nodes are started on the same animation by PlayerSpines.
        Spine2 = transform.Find("LotteryScroll/DrawCount#/Spine2#").GetComponent<MyRawImage>();
        Spine3 = transform.Find("LotteryScroll/DrawCount#/Spine3#").GetComponent<MyRawImage>();
        Spine4 = transform.Find("LotteryScroll/DrawCount#/Spine4#").GetComponent<MyRawImage>();
        Spine5 = transform.Find("LotteryScroll/DrawCount#/Spine5#").GetComponent<MyRawImage>();
        Spine6 = transform.Find("LotteryScroll/DrawCount#/Spine6#").GetComponent<MyRawImage>();
        // Shown while rewards fly and hidden by each flight's callback.
        Mask = transform.Find("Mask").gameObject;
        // Its children give the start positions for ten-draw reward flights.
        RewardArea = transform.Find("LuckyTurntableWindow/RewardArea").gameObject;
        DrawOnce = transform.Find("MothersDayDrawButtons/MothersDayDrawOnceButton").GetComponent<ButtonPress>();
        DrawOnceCount_MyText = transform.Find("MothersDayDrawButtons/MothersDayDrawOnceButton/DrawOnceCount#_MyText").GetComponent<MyText>();
        DrawTenTimes = transform.Find("MothersDayDrawButtons/MothersDayDrawTenTimesButton").GetComponent<ButtonPress>();
        DrawTenTimesCount_MyText = transform.Find("MothersDayDrawButtons/MothersDayDrawTenTimesButton/DrawTenTimesCount#_MyText").GetComponent<MyText>();
        // Shown once the big prize threshold is reached and hidden after claiming.
        RedDot = transform.Find("RedDot").gameObject;
    }
}
