/*
 * View holder for the blueprint slot. When Unity calls Awake, it caches the filled and empty
 * nodes, the spine graphic, the background, the icon and the level text by fixed child path.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

namespace Dortario.Game
{
    public class uiUIBuildGearNeedPrintItem : MonoBehaviour
    {
        public RectTransform HasNode;
        public SkeletonGraphic spine;
        public Image printBg_Image;
        public BoneFollowerGraphic printBg_BoneFollowerGraphic;
        public Image printIcon;
        public MyText txtLv;
        public RectTransform NoNode;
        private void Awake()
        {
            HasNode = transform.Find("HasNode").GetComponent<RectTransform>();
            spine = transform.Find("HasNode/spine").GetComponent<SkeletonGraphic>();
            printBg_Image = transform.Find("HasNode/printBg").GetComponent<Image>();
            // The background Image and its BoneFollowerGraphic come from the same child, so the
            // bone moves the same image that shows the blueprint, with its icon and level text as
            // children.
            printBg_BoneFollowerGraphic = transform.Find("HasNode/printBg").GetComponent<BoneFollowerGraphic>();
            printIcon = transform.Find("HasNode/printBg/printIcon").GetComponent<Image>();
            txtLv = transform.Find("HasNode/printBg/txtLv").GetComponent<MyText>();
            NoNode = transform.Find("NoNode").GetComponent<RectTransform>();
        }
    }
}
