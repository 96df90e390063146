/*
 * Caches the fishing window's Spine graphics, buttons, layout nodes and input blocker by child
 * path when the object wakes. The followSpine node supplies both a BoneFollowerGraphic and the
 * Canvas that the window toggles for the chest, and spineChest is its child, so hiding that canvas
 * hides the chest. The children of showRewardPosList serve as reward target positions, and mulNode
 * is the parent of the multiple buttons. Each path must match the prefab hierarchy exactly, since
 * a null from Find makes GetComponent throw.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

    public class uiUISlotMachineFishing : MonoBehaviour
    {
        public RectTransform spineNode;
        public SkeletonGraphic spineBg;
        public SkeletonGraphic spineUpReward;
        public SkeletonGraphic spineCardReward;
        public SkeletonGraphic spineCoinReward;
        public SkeletonGraphic spineFishingrod;
        public BoneFollowerGraphic followSpine_BoneFollowerGraphic;
        public Canvas followSpine_Canvas;
        public SkeletonGraphic spineChest;
        public ButtonPress btnTip;
        public ButtonPress btnClose;
        public RectTransform showRewardPosList;
        public HorizontalLayoutGroup mulNode;
        public RectTransform BtnStartRaffle;
        public HorizontalLayoutGroup extraReward;
        public MyText txtExtraRewardCount;
        public Image notClick;

        private void Awake()
        {
            this.spineNode = this.transform.Find("spineNode").GetComponent<RectTransform>();
            this.spineBg = this.transform.Find("spineNode/spineBg").GetComponent<SkeletonGraphic>();
            this.spineUpReward = this.transform.Find("spineNode/spineUpReward#").GetComponent<SkeletonGraphic>();
            this.spineCardReward = this.transform.Find("spineNode/spineCardReward#").GetComponent<SkeletonGraphic>();
            this.spineCoinReward = this.transform.Find("spineNode/spineCoinReward#").GetComponent<SkeletonGraphic>();
            this.spineFishingrod = this.transform.Find("spineNode/spineFishingrod").GetComponent<SkeletonGraphic>();
            this.followSpine_BoneFollowerGraphic = this.transform.Find("spineNode/followSpine").GetComponent<BoneFollowerGraphic>();
            // Same node as the bone follower above; the fishing window turns this Canvas on and
            // off to show or hide the chest.
            this.followSpine_Canvas = this.transform.Find("spineNode/followSpine").GetComponent<Canvas>();
            this.spineChest = this.transform.Find("spineNode/followSpine/spineChest").GetComponent<SkeletonGraphic>();
            this.btnTip = this.transform.Find("#/#topNode/#title/btnTip").GetComponent<ButtonPress>();
            this.btnClose = this.transform.Find("#/#topNode/btnClose").GetComponent<ButtonPress>();
            this.showRewardPosList = this.transform.Find("#/#bottomNode/showRewardPosList").GetComponent<RectTransform>();
            this.mulNode = this.transform.Find("#/#bottomNode/mulNode").GetComponent<HorizontalLayoutGroup>();
            this.BtnStartRaffle = this.transform.Find("#/#bottomNode/BtnStartRaffle#").GetComponent<RectTransform>();
            this.extraReward = this.transform.Find("#/extraReward").GetComponent<HorizontalLayoutGroup>();
            this.txtExtraRewardCount = this.transform.Find("#/extraReward/txtExtraRewardCount").GetComponent<MyText>();
            // Image raised during a draw to block input until the reward is granted.
            this.notClick = this.transform.Find("notClick").GetComponent<Image>();

        }

    }
