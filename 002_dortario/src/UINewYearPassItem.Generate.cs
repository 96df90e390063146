/*
 * Caches references to the child widgets of one New Year pass row prefab, so the row's logic class
 * can drive them. Awake looks each widget up by a fixed path under this transform and overwrites
 * whatever was assigned to the public fields in the editor. The paths fall into groups: the free
 * reward slot under "#FreeNode", the VIP reward slot under "#vipHighNode", three progress
 * connector segments, the level badge and a whole-row mask. If a path is missing from the prefab,
 * Find returns null and the GetComponent call on it throws a NullReferenceException during Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearPassItem : MonoBehaviour
{
    public ButtonPress normalBg;
    public Image awardIcon1;
    public Image printBg1;
    public Image printIncon1;
    public MyText rewardNum1;
    public Image normalRed;
    public ButtonPress normalLockBtn;
    public Image item1Mask;
    public Spine.Unity.SkeletonGraphic vipSpineNode;
    public ButtonPress vipHighBg;
    public Image awardIcon3;
    public Image printBg3;
    public Image printIncon3;
    public MyText rewardNum3;
    public Image vipHighRed;
    public Image highLock;
    public ButtonPress highLockBtn;
    public Image item3Mask;
    public RectMask2D progressUp;
    public Image progressBarUp;
    public Image progressMid;
    public Image progressBarMid;
    public RectMask2D progressDown;
    public Image progressBarDown;
    public Image lvNode;
    public MyText lvText;
    public Image mask;
    /// <summary>
    /// Runs when Unity wakes the component, which is before the owning UIElement reads these
    /// fields.
    /// </summary>
    private void Awake()
    {
        // Free-slot widgets; the "1" suffix marks this slot, matching the "1" names used by the
        // logic class.
        normalBg = transform.Find("#FreeNode/normalBg").GetComponent<ButtonPress>();
        awardIcon1 = transform.Find("#FreeNode/normalBg/awardIcon1").GetComponent<Image>();
        printBg1 = transform.Find("#FreeNode/normalBg/printBg1").GetComponent<Image>();
        printIncon1 = transform.Find("#FreeNode/normalBg/printBg1/printIncon1").GetComponent<Image>();
        rewardNum1 = transform.Find("#FreeNode/normalBg/rewardNum1").GetComponent<MyText>();
        normalRed = transform.Find("#FreeNode/normalBg/normalRed").GetComponent<Image>();
        normalLockBtn = transform.Find("#FreeNode/normalBg/normalLockBtn").GetComponent<ButtonPress>();
        item1Mask = transform.Find("#FreeNode/normalBg/item1Mask").GetComponent<Image>();
        // VIP-slot widgets use the "3" suffix. The spine node sits beside the slot background
        // rather than inside it.
        vipSpineNode = transform.Find("#vipHighNode/vipSpineNode").GetComponent<Spine.Unity.SkeletonGraphic>();
        vipHighBg = transform.Find("#vipHighNode/vipHighBg").GetComponent<ButtonPress>();
        awardIcon3 = transform.Find("#vipHighNode/vipHighBg/awardIcon3").GetComponent<Image>();
        printBg3 = transform.Find("#vipHighNode/vipHighBg/printBg3").GetComponent<Image>();
        printIncon3 = transform.Find("#vipHighNode/vipHighBg/printBg3/printIncon3").GetComponent<Image>();
        rewardNum3 = transform.Find("#vipHighNode/vipHighBg/rewardNum3").GetComponent<MyText>();
        vipHighRed = transform.Find("#vipHighNode/vipHighBg/vipHighRed").GetComponent<Image>();
        highLock = transform.Find("#vipHighNode/vipHighBg/highLock").GetComponent<Image>();
        highLockBtn = transform.Find("#vipHighNode/vipHighBg/highLockBtn").GetComponent<ButtonPress>();
        item3Mask = transform.Find("#vipHighNode/vipHighBg/item3Mask").GetComponent<Image>();
        // Only one of the three segments is shown per row, chosen by the row's level position in
        // the pass.
        progressUp = transform.Find("progressUp").GetComponent<RectMask2D>();
        progressBarUp = transform.Find("progressUp/progressBarUp").GetComponent<Image>();
        progressMid = transform.Find("progressMid").GetComponent<Image>();
        progressBarMid = transform.Find("progressMid/progressBarMid").GetComponent<Image>();
        progressDown = transform.Find("progressDown").GetComponent<RectMask2D>();
        progressBarDown = transform.Find("progressDown/progressBarDown").GetComponent<Image>();
        lvNode = transform.Find("lvNode").GetComponent<Image>();
        lvText = transform.Find("lvNode/lvText").GetComponent<MyText>();
        mask = transform.Find("mask").GetComponent<Image>();
    }
}
