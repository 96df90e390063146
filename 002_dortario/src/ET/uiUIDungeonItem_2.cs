/*
 * Looks up the second dungeon view's widgets by child path when Unity wakes the object.
 * UIDungeonItem_2 wires the two step buttons, writes the level text and parents reward tiles under
 * the content node.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ET
{
    public class uiUIDungeonItem_2 : MonoBehaviour
    {
        public ButtonPress btnLeft;
        public ButtonPress btnRight;
        public MyText levelTxt;
        public ScrollRect scrollView;
        public HorizontalLayoutGroup content_HorizontalLayoutGroup;
        public ContentSizeFitter content_ContentSizeFitter;

        private void Awake()
        {
            // Both buttons sit under #nodeLevel, and their images are the ones tinted to show the
            // limits.
            btnLeft = transform.Find("#nodeLevel/btnLeft").GetComponent<ButtonPress>();
            btnRight = transform.Find("#nodeLevel/btnRight").GetComponent<ButtonPress>();
            levelTxt = transform.Find("#nodeLevel/#/levelTxt").GetComponent<MyText>();
            scrollView = transform.Find("#nodeReward/scrollView").GetComponent<ScrollRect>();
            content_HorizontalLayoutGroup = transform.Find("#nodeReward/scrollView/#/content").GetComponent<HorizontalLayoutGroup>();
            content_ContentSizeFitter = transform.Find("#nodeReward/scrollView/#/content").GetComponent<ContentSizeFitter>();
        }
    }
}
