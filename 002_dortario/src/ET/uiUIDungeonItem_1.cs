/*
 * Looks up the first dungeon view's widgets by child path when Unity wakes the object.
 * UIDungeonItem_1 writes the two texts and parents reward tiles under the content node.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ET
{
    public class uiUIDungeonItem_1 : MonoBehaviour
    {
        public MyText maxScoreTxt;
        public MyText maxBoxCount;
        public ScrollRect scrollView;
        public HorizontalLayoutGroup content_HorizontalLayoutGroup;
        public ContentSizeFitter content_ContentSizeFitter;

        private void Awake()
        {
            maxScoreTxt = transform.Find("#nodeScore/maxScoreTxt").GetComponent<MyText>();
            maxBoxCount = transform.Find("#nodeScore/#/maxBoxCount").GetComponent<MyText>();
            scrollView = transform.Find("#nodeReward/scrollView").GetComponent<ScrollRect>();
            // One content object gives both the layout group and the size fitter; the fitter's
            // transform is the parent for new tiles.
            content_HorizontalLayoutGroup = transform.Find("#nodeReward/scrollView/#/content").GetComponent<HorizontalLayoutGroup>();
            content_ContentSizeFitter = transform.Find("#nodeReward/scrollView/#/content").GetComponent<ContentSizeFitter>();
        }
    }
}
