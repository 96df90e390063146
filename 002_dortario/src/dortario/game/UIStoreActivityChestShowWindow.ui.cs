/*
 * Binds every widget of the chest preview window in Awake, using fixed paths below this object.
 * This gives the window logic typed fields for the top strip, the three tier rows and the button
 * area. Several nodes are looked up twice to take two components each, so imgBg and each tier's
 * content supply both an Image and a layout group. A renamed or moved node makes Find return null,
 * and the chained GetComponent call then throws, so these paths must match the prefab exactly.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class uiUIStoreActivityChestShowWindow : MonoBehaviour
    {
        /// <summary>
        /// The window forces this node's RectTransform to rebuild after filling the tiers, so the
        /// background height follows which rows are visible.
        /// </summary>
        public Image imgBg_Image;
        public VerticalLayoutGroup imgBg_VerticalLayoutGroup;
        public MyText txtBoxName;
        public ButtonPress btnClose;
        public Image imgBoxIcon;
        public Image leftPorp;
        public MyText leftCount;
        public Image leftIcon;
        public Image rightCoin;
        public MyText rightCount;
        public VerticalLayoutGroup midContent_VerticalLayoutGroup;
        public Image midContent_Image;
        public MyText allCount;
        /// <summary>
        /// The window activates this whole row only when the config lists device ids; the two
        /// manager rows below work the same way with their own id arrays.
        /// </summary>
        public RectTransform deviceChestItem;
        public Image deviceContent_Image;
        /// <summary>
        /// The window sets this group's spacing by icon count, and its children are the icons the
        /// window creates; their number decides how many new ones are needed.
        /// </summary>
        public HorizontalLayoutGroup deviceContent_HorizontalLayoutGroup;
        public MyText deviceItemNum;
        public MyText deviceItemOdds;
        public RectTransform rareMgrChestItem;
        public Image rareMgrContent_Image;
        public HorizontalLayoutGroup rareMgrContent_HorizontalLayoutGroup;
        public MyText mgrItemNum;
        public MyText mgrItemOdds;
        public RectTransform epicMgrChestItem;
        public Image epicMgrContent_Image;
        public HorizontalLayoutGroup epicMgrContent_HorizontalLayoutGroup;
        public MyText epicMgrItemNum;
        public MyText epicMgrItemOdds;
        /// <summary>
        /// Shown only for advert-priced products while the free chest can be received.
        /// </summary>
        public VideoButton WatchAdBtn;
        public Button BuyBtn;
        public Image CostIcon;
        public MyText CostCount;
        /// <summary>
        /// Shown in place of the advert button while the free chest is recovering; it holds the
        /// countdown text.
        /// </summary>
        public ButtonPress CountDownArea;
        public MyText CountDown;

        private void Awake()
        {
            imgBg_Image = transform.Find("imgBg").GetComponent<Image>();
            imgBg_VerticalLayoutGroup = transform.Find("imgBg").GetComponent<VerticalLayoutGroup>();
            txtBoxName = transform.Find("imgBg/#Top/#titleBg/txtBoxName").GetComponent<MyText>();
            btnClose = transform.Find("imgBg/#Top/btnClose").GetComponent<ButtonPress>();
            imgBoxIcon = transform.Find("imgBg/#Top/#boxShadow/imgBoxIcon").GetComponent<Image>();
            leftPorp = transform.Find("imgBg/#Top/#/leftPorp").GetComponent<Image>();
            leftCount = transform.Find("imgBg/#Top/#/leftPorp/leftCount").GetComponent<MyText>();
            leftIcon = transform.Find("imgBg/#Top/#/leftPorp/leftIcon").GetComponent<Image>();
            rightCoin = transform.Find("imgBg/#Top/#/rightCoin").GetComponent<Image>();
            rightCount = transform.Find("imgBg/#Top/#/rightCoin/rightCount").GetComponent<MyText>();
            midContent_VerticalLayoutGroup = transform.Find("imgBg/midContent").GetComponent<VerticalLayoutGroup>();
            midContent_Image = transform.Find("imgBg/midContent").GetComponent<Image>();
            allCount = transform.Find("imgBg/midContent/#title/allCount").GetComponent<MyText>();
            deviceChestItem = transform.Find("imgBg/midContent/deviceChestItem").GetComponent<RectTransform>();
            deviceContent_Image =
                transform.Find("imgBg/midContent/deviceChestItem/deviceContent").GetComponent<Image>();
            deviceContent_HorizontalLayoutGroup = transform.Find("imgBg/midContent/deviceChestItem/deviceContent")
                .GetComponent<HorizontalLayoutGroup>();
            deviceItemNum = transform.Find("imgBg/midContent/deviceChestItem/deviceItemNum").GetComponent<MyText>();
            deviceItemOdds = transform.Find("imgBg/midContent/deviceChestItem/deviceItemOdds").GetComponent<MyText>();
            rareMgrChestItem = transform.Find("imgBg/midContent/rareMgrChestItem").GetComponent<RectTransform>();
            rareMgrContent_Image =
                transform.Find("imgBg/midContent/rareMgrChestItem/rareMgrContent").GetComponent<Image>();
            rareMgrContent_HorizontalLayoutGroup = transform.Find("imgBg/midContent/rareMgrChestItem/rareMgrContent")
                .GetComponent<HorizontalLayoutGroup>();
            mgrItemNum = transform.Find("imgBg/midContent/rareMgrChestItem/mgrItemNum").GetComponent<MyText>();
            mgrItemOdds = transform.Find("imgBg/midContent/rareMgrChestItem/mgrItemOdds").GetComponent<MyText>();
            epicMgrChestItem = transform.Find("imgBg/midContent/epicMgrChestItem").GetComponent<RectTransform>();
            epicMgrContent_Image =
                transform.Find("imgBg/midContent/epicMgrChestItem/epicMgrContent").GetComponent<Image>();
            epicMgrContent_HorizontalLayoutGroup = transform.Find("imgBg/midContent/epicMgrChestItem/epicMgrContent")
                .GetComponent<HorizontalLayoutGroup>();
            epicMgrItemNum = transform.Find("imgBg/midContent/epicMgrChestItem/epicMgrItemNum").GetComponent<MyText>();
            epicMgrItemOdds =
                transform.Find("imgBg/midContent/epicMgrChestItem/epicMgrItemOdds").GetComponent<MyText>();
            // The trailing # is part of the node name and must match the prefab for Find to
            // succeed.
            WatchAdBtn = transform.Find("imgBg/#Btn/WatchAdBtn#").GetComponent<VideoButton>();
            BuyBtn = transform.Find("imgBg/#Btn/BuyBtn").GetComponent<Button>();
            CostIcon = transform.Find("imgBg/#Btn/BuyBtn/CostIcon").GetComponent<Image>();
            CostCount = transform.Find("imgBg/#Btn/BuyBtn/CostCount").GetComponent<MyText>();
            CountDownArea = transform.Find("imgBg/#Btn/CountDownArea").GetComponent<ButtonPress>();
            CountDown = transform.Find("imgBg/#Btn/CountDownArea/CountDown").GetComponent<MyText>();
        }
    }
}
