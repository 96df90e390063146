/*
 * Holds the component references of one Christmas pass row, resolved once in Awake by child path.
 * UIChristmasPassItem reads them through its bound ui field.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Dortario;

public class uiUIChristmasPassItem : MonoBehaviour
{
    /// <summary>
    /// Fields ending in 1 belong to the free reward slot under #FreeNode/normalBg.
    /// </summary>
    public ButtonPress              normalBg;
    public Image                    awardIcon1;
    public Image                    printBg1;
    public Image                    printIncon1;
    public MyText                   rewardNum1;
    public Image                    normalRed;
    public ButtonPress              normalLockBtn;
    public Image                    item1Mask;
    /// <summary>
    /// Fields ending in 3, plus the spine, red dot and lock references here, belong to the VIP slot
    /// under #vipHighNode.
    /// </summary>
    public SkeletonGraphic          vipSpineNode;
    public ButtonPress              vipHighBg;
    public Image                    awardIcon3;
    public Image                    printBg3;
    public Image                    printIncon3;
    public MyText                   rewardNum3;
    public Image                    vipHighRed;
    public Image                    highLock;
    public ButtonPress              highLockBtn;
    public Image                    item3Mask;
    /// <summary>
    /// progressUp and progressDown are RectMask2D components, while the middle segment is an Image.
    /// Each of the three holds its own filled bar child.
    /// </summary>
    public RectMask2D               progressUp;
    public Image                    progressBarUp;
    public Image                    progressMid;
    public Image                    progressBarMid;
    public RectMask2D               progressDown;
    public Image                    progressBarDown;
    /// <summary>
    /// lvNode is the level badge sprite. lvText must also carry a Text2DOutline component, which
    /// UIChristmasPassItem looks up to recolour the outline.
    /// </summary>
    public Image                    lvNode;
    public MyText                   lvText;
    /// <summary>
    /// mask is a direct child of the row and is shown on levels not yet reached.
    /// </summary>
    public Image                    mask;

    private void Awake()
    {
        // Paths must match the row prefab exactly. A missing child makes Find return null and
        // GetComponent throw, so renaming a node means updating its path here.
        normalBg = transform.Find("#FreeNode/normalBg").GetComponent<ButtonPress>();
        awardIcon1 = transform.Find("#FreeNode/normalBg/awardIcon1").GetComponent<Image>();
        printBg1 = transform.Find("#FreeNode/normalBg/printBg1").GetComponent<Image>();
        // Printed icons sit under their print backgrounds, so activating printBg1 or printBg3 also
        // shows them.
        printIncon1 = transform.Find("#FreeNode/normalBg/printBg1/printIncon1").GetComponent<Image>();
        rewardNum1 = transform.Find("#FreeNode/normalBg/rewardNum1").GetComponent<MyText>();
        normalRed = transform.Find("#FreeNode/normalBg/normalRed").GetComponent<Image>();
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
        lvNode = transform.Find("lvNode").GetComponent<Image>();
        lvText = transform.Find("lvNode/lvText").GetComponent<MyText>();
        mask = transform.Find("mask").GetComponent<Image>();
    }
}
