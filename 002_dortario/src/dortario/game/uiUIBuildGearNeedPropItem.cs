/*
 * View holder for the prop slot. When Unity calls Awake, it caches the filled and empty nodes, the
 * spine graphic, the prop image with its bone follower, and the count text.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

namespace Dortario.Game
{
    public class uiUIBuildGearNeedPropItem : MonoBehaviour
    {
        public RectTransform HasNode;
        public SkeletonGraphic spine;
        public Image prop_Image;
        public BoneFollowerGraphic prop_BoneFollowerGraphic;
        public MyText txtCount;
        public RectTransform NoNode;
        private void Awake()
        {
            HasNode = transform.Find("HasNode").GetComponent<RectTransform>();
            spine = transform.Find("HasNode/spine").GetComponent<SkeletonGraphic>();
            prop_Image = transform.Find("HasNode/prop").GetComponent<Image>();
            prop_BoneFollowerGraphic = transform.Find("HasNode/prop").GetComponent<BoneFollowerGraphic>();
            // The count text is a child of the prop image, so it moves with the image while the
            // bone follower drives it.
            txtCount = transform.Find("HasNode/prop/txtCount").GetComponent<MyText>();
            NoNode = transform.Find("NoNode").GetComponent<RectTransform>();
        }
    }
}
