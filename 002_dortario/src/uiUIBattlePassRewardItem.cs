/*
 * Binds the parts of one battle pass reward row by looking up fixed child paths under the row and
 * taking their components. The row has three reward columns under #FreeNode, #vipLowNode and
 * #vipHighNode. Each column has a pressable background, an icon, count text, a red mark, a print
 * background and icon, and a mask, and the two vip columns also carry a lock image with a lock
 * button. Below them sit three progress segments and a level node.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassRewardItem : MonoBehaviour
{
   /// <summary>
   /// Free column parts; its lock is a button only, with no lock image.
   /// </summary>
   public ButtonPress normalBg;
   public Image awardIcon1;
   public MyText rewardNum1;
   public Image normalRed;
   public ButtonPress normalLockBtn;
   public Image printBg1;
   public Image printIncon1;
   public Image item1Mask;
   /// <summary>
   /// First vip column; lowLockBtn sits under lowLock, so both hide together when lowLock's
   /// GameObject is deactivated.
   /// </summary>
   public ButtonPress vipLowBg;
   public Image awardIcon2;
   public MyText rewardNum2;
   public Image vipLowRed;
   public Image printBg2;
   public Image printIncon2;
   public Image lowLock;
   public ButtonPress lowLockBtn;
   public Image item2Mask;
   /// <summary>
   /// Second vip column, laid out like the first, with its highLock and highLockBtn.
   /// </summary>
   public ButtonPress vipHighBg;
   public Image awardIcon3;
   public MyText rewardNum3;
   public Image vipHighRed;
   public Image printBg3;
   public Image printIncon3;
   public Image highLock;
   public ButtonPress highLockBtn;
   public Image item3Mask;
   /// <summary>
   /// The upper and lower segments are RectMask2D clip areas around their bars, while the middle
   /// segment is a plain Image.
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


    /// <summary>
    /// Runs when the object first activates and overwrites any values assigned in the Inspector. A
    /// renamed or moved child makes Find return null and the following GetComponent call throw,
    /// which leaves the later fields unbound.
    /// </summary>
    private void Awake()
    {

       normalBg = transform.Find("#FreeNode/normalBg").GetComponent<ButtonPress>();
       awardIcon1 = transform.Find("#FreeNode/normalBg/awardIcon1").GetComponent<Image>();
       rewardNum1 = transform.Find("#FreeNode/normalBg/rewardNum1").GetComponent<MyText>();
       normalRed = transform.Find("#FreeNode/normalBg/normalRed").GetComponent<Image>();
       normalLockBtn = transform.Find("#FreeNode/normalBg/normalLockBtn").GetComponent<ButtonPress>();
       printBg1 = transform.Find("#FreeNode/normalBg/printBg1").GetComponent<Image>();
       printIncon1 = transform.Find("#FreeNode/normalBg/printBg1/printIncon1").GetComponent<Image>();
       item1Mask = transform.Find("#FreeNode/normalBg/item1Mask").GetComponent<Image>();
       vipLowBg = transform.Find("#vipLowNode/vipLowBg").GetComponent<ButtonPress>();
       awardIcon2 = transform.Find("#vipLowNode/vipLowBg/awardIcon2").GetComponent<Image>();
       rewardNum2 = transform.Find("#vipLowNode/vipLowBg/rewardNum2").GetComponent<MyText>();
       vipLowRed = transform.Find("#vipLowNode/vipLowBg/vipLowRed").GetComponent<Image>();
       printBg2 = transform.Find("#vipLowNode/vipLowBg/printBg2").GetComponent<Image>();
       printIncon2 = transform.Find("#vipLowNode/vipLowBg/printBg2/printIncon2").GetComponent<Image>();
       lowLock = transform.Find("#vipLowNode/vipLowBg/lowLock").GetComponent<Image>();
       lowLockBtn = transform.Find("#vipLowNode/vipLowBg/lowLock/lowLockBtn").GetComponent<ButtonPress>();
       item2Mask = transform.Find("#vipLowNode/vipLowBg/item2Mask").GetComponent<Image>();
       vipHighBg = transform.Find("#vipHighNode/vipHighBg").GetComponent<ButtonPress>();
       awardIcon3 = transform.Find("#vipHighNode/vipHighBg/awardIcon3").GetComponent<Image>();
       rewardNum3 = transform.Find("#vipHighNode/vipHighBg/rewardNum3").GetComponent<MyText>();
       vipHighRed = transform.Find("#vipHighNode/vipHighBg/vipHighRed").GetComponent<Image>();
       printBg3 = transform.Find("#vipHighNode/vipHighBg/printBg3").GetComponent<Image>();
       printIncon3 = transform.Find("#vipHighNode/vipHighBg/printBg3/printIncon3").GetComponent<Image>();
       highLock = transform.Find("#vipHighNode/vipHighBg/highLock").GetComponent<Image>();
       highLockBtn = transform.Find("#vipHighNode/vipHighBg/highLock/highLockBtn").GetComponent<ButtonPress>();
       item3Mask = transform.Find("#vipHighNode/vipHighBg/item3Mask").GetComponent<Image>();
       progressUp = transform.Find("progressUp").GetComponent<RectMask2D>();
       progressBarUp = transform.Find("progressUp/progressBarUp").GetComponent<Image>();
       progressMid = transform.Find("progressMid").GetComponent<Image>();
       progressBarMid = transform.Find("progressMid/progressBarMid").GetComponent<Image>();
       progressDown = transform.Find("progressDown").GetComponent<RectMask2D>();
       progressBarDown = transform.Find("progressDown/progressBarDown").GetComponent<Image>();
       lvNode = transform.Find("lvNode").GetComponent<Image>();
       lvText = transform.Find("lvNode/lvText").GetComponent<MyText>();
       // Found at the row root, separate from the per-column item masks.
       mask = transform.Find("mask").GetComponent<Image>();
    }
}
