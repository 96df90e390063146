/*
 * View bindings for UIUpgradingAreaItem. Awake resolves the progress slider and its countdown, the
 * video button with its watch-ad and ticket areas, and the immediate-complete and not-enough
 * blocks, each with its own icon and count.
 */
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

public class uiUIUpgradingAreaItem : MonoBehaviour
{
    public Slider TimeProgress;
    public MyText CountDown;
    public VideoButton SubTimeBtn;
    public RectTransform WatchAdArea;
    public MyText SubTime;
    public RectTransform UseTicketArea;
    public Button ImmediatelyCompleteBtn;
    public Image CostPropIcon;
    public MyText CostPropCount;
    public Image NotEnoughBtn;
    public Image NotEnoughPropIcon;
    public MyText NotEnoughPropCount;
    void Awake()
    {
        TimeProgress=transform.Find("TimeProgress").GetComponent<Slider>();
        CountDown=transform.Find("TimeProgress/CountDown").GetComponent<MyText>();
        SubTimeBtn=transform.Find("SubTimeBtn").GetComponent<VideoButton>();
        WatchAdArea=transform.Find("SubTimeBtn/#btn/WatchAdArea").GetComponent<RectTransform>();
        // SubTime is nested inside the video button's watch-ad area; the panel writes the
        // reduction time here.
        SubTime=transform.Find("SubTimeBtn/#btn/WatchAdArea/SubTime").GetComponent<MyText>();
        UseTicketArea=transform.Find("SubTimeBtn/#btn/UseTicketArea").GetComponent<RectTransform>();
        ImmediatelyCompleteBtn=transform.Find("ImmediatelyCompleteBtn").GetComponent<Button>();
        CostPropIcon=transform.Find("ImmediatelyCompleteBtn/CostPropIcon").GetComponent<Image>();
        CostPropCount=transform.Find("ImmediatelyCompleteBtn/CostPropCount").GetComponent<MyText>();
        // NotEnoughBtn is typed as an Image, so the panel only toggles its GameObject and never
        // adds a click to it.
        NotEnoughBtn=transform.Find("NotEnoughBtn").GetComponent<Image>();
        NotEnoughPropIcon=transform.Find("NotEnoughBtn/NotEnoughPropIcon").GetComponent<Image>();
        NotEnoughPropCount=transform.Find("NotEnoughBtn/NotEnoughPropCount").GetComponent<MyText>();
    }
}
