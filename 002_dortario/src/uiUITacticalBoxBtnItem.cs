/*
 * Binds the lottery button panel's controls by child path when Awake runs. These are two draw
 * buttons with a label, cost and red dot each, a watch-ad count area, an ad button with two
 * content areas, and a countdown. Every path must exist, because a null result from Find makes the
 * following GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalBoxBtnItem : MonoBehaviour
{
    public Button TenLotteryBtn;
    public MyText TenLotteryBtnTxt;
    public MyText TenLotteryCostNum;
    public Image TenLotteryRedDot;
    public Button TwentyLotteryBtn;
    public MyText TwentyLotteryBtnTxt;
    public MyText TwentyLotteryCostNum;
    public Image TwentyLotteryRedDot;
    /// <summary>
    /// The Image and the RectMask2D are two components of the same WatchAdCountMask node.
    /// </summary>
    public Image WatchAdCountMask_Image;
    public RectMask2D WatchAdCountMask_RectMask2D;
    public MyText WatchAdCount;
    public Button WatchAdCountTipBtn;
    public VideoButton WatchAdBtn;
    public RectTransform WatchAdArea;
    public RectTransform UseTicketArea;
    public Image CountdownButton;
    public MyText CountDown;
    void Awake()
    {
        // Each draw button's label, cost and red dot are looked up beneath it, so renaming the
        // button node means changing three more paths.
        TenLotteryBtn = this.transform.Find("TenLotteryBtn").GetComponent<Button>();
        TenLotteryBtnTxt = this.transform.Find("TenLotteryBtn/TenLotteryBtnTxt").GetComponent<MyText>();
        TenLotteryCostNum = this.transform.Find("TenLotteryBtn/TenLotteryCostNum").GetComponent<MyText>();
        TenLotteryRedDot = this.transform.Find("TenLotteryBtn/TenLotteryRedDot").GetComponent<Image>();
        TwentyLotteryBtn = this.transform.Find("TwentyLotteryBtn").GetComponent<Button>();
        TwentyLotteryBtnTxt = this.transform.Find("TwentyLotteryBtn/TwentyLotteryBtnTxt").GetComponent<MyText>();
        TwentyLotteryCostNum = this.transform.Find("TwentyLotteryBtn/TwentyLotteryCostNum").GetComponent<MyText>();
        TwentyLotteryRedDot = this.transform.Find("TwentyLotteryBtn/TwentyLotteryRedDot").GetComponent<Image>();
        // The #ProgressBar container has no field of its own; only its children are bound.
        WatchAdCountMask_Image = this.transform.Find("#ProgressBar/WatchAdCountMask").GetComponent<Image>();
        WatchAdCountMask_RectMask2D = this.transform.Find("#ProgressBar/WatchAdCountMask").GetComponent<RectMask2D>();
        WatchAdCount = this.transform.Find("#ProgressBar/WatchAdCount").GetComponent<MyText>();
        WatchAdCountTipBtn = this.transform.Find("#ProgressBar/WatchAdCountTipBtn").GetComponent<Button>();
        WatchAdBtn = this.transform.Find("WatchAdBtn").GetComponent<VideoButton>();
        // Both areas sit under WatchAdBtn/#btn, so they move and deactivate with the ad button.
        WatchAdArea = this.transform.Find("WatchAdBtn/#btn/WatchAdArea").GetComponent<RectTransform>();
        UseTicketArea = this.transform.Find("WatchAdBtn/#btn/UseTicketArea").GetComponent<RectTransform>();
        CountdownButton = this.transform.Find("CountdownButton").GetComponent<Image>();
        // The CountDown text is nested under the CountdownButton image.
        CountDown = this.transform.Find("CountdownButton/CountDown").GetComponent<MyText>();

    }

}
