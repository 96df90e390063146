/*
 * Resolves the pass row prefab's child widgets by fixed path into public fields when Unity calls
 * Awake; UIThanksgivingPassItem reads them through its bound ui. Free-reward widgets sit under
 * #FreeNode/normalBg and VIP widgets under #vipHighNode, while the progress segments, level badge
 * and mask sit at the root. The field names ending in 1 belong to the free slot and those ending
 * in 3 to the VIP slot.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingPassItem : MonoBehaviour
{
    public ButtonPress normalBg;
    public Image awardIcon1;
    public Image printBg1;
    public Image printIncon1;
    public MyText rewardNum1;
    public Image normalRed;
    public ButtonPress normalLockBtn;
    public Image item1Mask;
    /// <summary>
    /// A Spine SkeletonGraphic rather than an Image; the item shows it only on the level-1 row
    /// while its VIP reward is unclaimed.
    /// </summary>
    public SkeletonGraphic vipSpineNode;
    public ButtonPress vipHighBg;
    public Image awardIcon3;
    public Image printBg3;
    public Image printIncon3;
    public MyText rewardNum3;
    public Image vipHighRed;
    public Image highLock;
    public ButtonPress highLockBtn;
    public Image item3Mask;
    /// <summary>
    /// The top and bottom segments are RectMask2D components while the middle one is an Image, and
    /// each bar child is toggled separately from its segment.
    /// </summary>
    public RectMask2D progressUp;
    public Image progressBarUp;
    public Image progressMid;
    public Image progressBarMid;
    public RectMask2D progressDown;
    public Image progressBarDown;
    public Image lvNode;
    public MyText lvText;
    public Image mask;
    private void Awake()
    {
        // Every path must exist in the row prefab, or the chained GetComponent call throws and the
        // remaining fields stay unassigned.
        normalBg = transform.Find("#FreeNode/normalBg").GetComponent<ButtonPress>();
        awardIcon1 = transform.Find("#FreeNode/normalBg/awardIcon1").GetComponent<Image>();
        printBg1 = transform.Find("#FreeNode/normalBg/printBg1").GetComponent<Image>();
        printIncon1 = transform.Find("#FreeNode/normalBg/printBg1/printIncon1").GetComponent<Image>();
        rewardNum1 = transform.Find("#FreeNode/normalBg/rewardNum1").GetComponent<MyText>();
        normalRed = transform.Find("#FreeNode/normalBg/normalRed").GetComponent<Image>();
        // The lock buttons are children of the reward backgrounds, so they sit over the claim
        // buttons.
        normalLockBtn = transform.Find("#FreeNode/normalBg/normalLockBtn").GetComponent<ButtonPress>();
        item1Mask = transform.Find("#FreeNode/normalBg/item1Mask").GetComponent<Image>();
        vipSpineNode = transform.Find("#vipHighNode/vipSpineNode").GetComponent<SkeletonGraphic>();
        vipHighBg = transform.Find("#vipHighNode/vipHighBg").GetComponent<ButtonPress>();
        awardIcon3 = transform.Find("#vipHighNode/vipHighBg/awardIcon3").GetComponent<Image>();
        printBg3 = transform.Find("#vipHighNode/vipHighBg/printBg3").GetComponent<Image>();
        printIncon3 = transform.Find("#vipHighNode/vipHighBg/printBg3/printIncon3").GetComponent<Image>();
        rewardNum3 = transform.Find("#vipHighNode/vipHighBg/rewardNum3").GetComponent<MyText>();
        vipHighRed = transform.Find("#vipHighNode/vipHighBg/vipHighRed").GetComponent<Image>();
        highLock = transform.Find("#vipHighNode/vipHighBg/highLock").GetComponent<Image>();
        highLockBtn = transform.Find("#vipHighNode/vipHighBg/highLockBtn").GetComponent<ButtonPress>();
        item3Mask = transform.Find("#vipHighNode/vipHighBg/item3Mask").GetComponent<Image>();
        progressUp = transform.Find("progressUp").GetComponent<RectMask2D>();
        progressBarUp = transform.Find("progressUp/progressBarUp").GetComponent<Image>();
        progressMid = transform.Find("progressMid").GetComponent<Image>();
        progressBarMid = transform.Find("progressMid/progressBarMid").GetComponent<Image>();
        progressDown = transform.Find("progressDown").GetComponent<RectMask2D>();
        progressBarDown = transform.Find("progressDown/progressBarDown").GetComponent<Image>();
        // The badge image's sprite swaps between reached and unreached, and lvText carries a
        // Text2DOutline whose colour changes with it.
        lvNode = transform.Find("lvNode").GetComponent<Image>();
        lvText = transform.Find("lvNode/lvText").GetComponent<MyText>();
        mask = transform.Find("mask").GetComponent<Image>();
    }
}
