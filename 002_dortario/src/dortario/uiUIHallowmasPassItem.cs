/*
 * Binds the pass level row's view. Awake finds each child by a fixed path from this transform and
 * caches its component in a public field that UIHallowmasPassItem reads. Paths must match the
 * prefab hierarchy: if Find returns null for a missing path, the GetComponent call on it throws.
 * Fields ending in 1 belong to the free slot, and those ending in 3 to the VIP slot.
 */
namespace Dortario
{
    using UnityEngine;
    using UnityEngine.UI;
#pragma warning disable 649
    public class uiUIHallowmasPassItem : MonoBehaviour 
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
        /// Spine graphic for the level-1 VIP highlight, toggled through SetActive by the row.
        /// </summary>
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
        /// <summary>
        /// The Up and Down track pieces are RectMask2D, so they clip their child bars. The middle
        /// piece is a plain Image.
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

        void Awake()
        {
            // Lock buttons, red dots and masks are children of the slot backgrounds. printIncon
            // sits inside printBg, so hiding printBg also hides the inner icon.
            this.normalBg = this.transform.Find("#FreeNode/normalBg").GetComponent<ButtonPress>();
            this.awardIcon1 = this.transform.Find("#FreeNode/normalBg/awardIcon1").GetComponent<Image>();
            this.printBg1 = this.transform.Find("#FreeNode/normalBg/printBg1").GetComponent<Image>();
            this.printIncon1 = this.transform.Find("#FreeNode/normalBg/printBg1/printIncon1").GetComponent<Image>();
            this.rewardNum1 = this.transform.Find("#FreeNode/normalBg/rewardNum1").GetComponent<MyText>();
            this.normalRed = this.transform.Find("#FreeNode/normalBg/normalRed").GetComponent<Image>();
            this.normalLockBtn = this.transform.Find("#FreeNode/normalBg/normalLockBtn").GetComponent<ButtonPress>();
            this.item1Mask = this.transform.Find("#FreeNode/normalBg/item1Mask").GetComponent<Image>();
            this.vipSpineNode = this.transform.Find("#vipHighNode/vipSpineNode").GetComponent<Spine.Unity.SkeletonGraphic>();
            this.vipHighBg = this.transform.Find("#vipHighNode/vipHighBg").GetComponent<ButtonPress>();
            this.awardIcon3 = this.transform.Find("#vipHighNode/vipHighBg/awardIcon3").GetComponent<Image>();
            this.printBg3 = this.transform.Find("#vipHighNode/vipHighBg/printBg3").GetComponent<Image>();
            this.printIncon3 = this.transform.Find("#vipHighNode/vipHighBg/printBg3/printIncon3").GetComponent<Image>();
            this.rewardNum3 = this.transform.Find("#vipHighNode/vipHighBg/rewardNum3").GetComponent<MyText>();
            this.vipHighRed = this.transform.Find("#vipHighNode/vipHighBg/vipHighRed").GetComponent<Image>();
            this.highLock = this.transform.Find("#vipHighNode/vipHighBg/highLock").GetComponent<Image>();
            this.highLockBtn = this.transform.Find("#vipHighNode/vipHighBg/highLockBtn").GetComponent<ButtonPress>();
            this.item3Mask = this.transform.Find("#vipHighNode/vipHighBg/item3Mask").GetComponent<Image>();
            // The track pieces and their bars sit outside the reward nodes, directly under the
            // row.
            this.progressUp = this.transform.Find("progressUp").GetComponent<RectMask2D>();
            this.progressBarUp = this.transform.Find("progressUp/progressBarUp").GetComponent<Image>();
            this.progressMid = this.transform.Find("progressMid").GetComponent<Image>();
            this.progressBarMid = this.transform.Find("progressMid/progressBarMid").GetComponent<Image>();
            this.progressDown = this.transform.Find("progressDown").GetComponent<RectMask2D>();
            this.progressBarDown = this.transform.Find("progressDown/progressBarDown").GetComponent<Image>();
            this.lvNode = this.transform.Find("lvNode").GetComponent<Image>();
            this.lvText = this.transform.Find("lvNode/lvText").GetComponent<MyText>();
            this.mask = this.transform.Find("mask").GetComponent<Image>();
        }
    }
}
