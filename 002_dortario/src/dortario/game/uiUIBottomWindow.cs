/*
 * View holder for the bottom window. When Unity calls Awake, it looks up the seven element roots
 * under "#Bg" by fixed child path and caches their RectTransforms for UIBottomWindow to read. If a
 * child is renamed or moved, Find returns null and the GetComponent call throws.
 */
using UnityEngine;

namespace Dortario.Game
{
    public class uiUIBottomWindow : MonoBehaviour
    {
        public RectTransform UIMainGearBagItem;
        public RectTransform UIMainArenaItem;
        public RectTransform UIMainSupervisorItem;
        public RectTransform UIMainDoubleItem;
        public RectTransform UIMainNoneOpenSystem;
        public RectTransform UIMainExploreItem;
        public RectTransform UIMainStoreItem;
        /// <summary>
        /// Each path must match the prefab hierarchy exactly, including the '#' markers.
        /// </summary>
        private void Awake()
        {
            UIMainGearBagItem = transform.Find("#Bg/UIMainGearBagItem#").GetComponent<RectTransform>();
            UIMainArenaItem = transform.Find("#Bg/UIMainArenaItem#").GetComponent<RectTransform>();
            UIMainSupervisorItem = transform.Find("#Bg/UIMainSupervisorItem#").GetComponent<RectTransform>();
            UIMainDoubleItem = transform.Find("#Bg/UIMainDoubleItem#").GetComponent<RectTransform>();
            UIMainNoneOpenSystem = transform.Find("#Bg/UIMainNoneOpenSystem#").GetComponent<RectTransform>();
            UIMainExploreItem = transform.Find("#Bg/UIMainExploreItem#").GetComponent<RectTransform>();
            UIMainStoreItem = transform.Find("#Bg/UIMainStoreItem#").GetComponent<RectTransform>();
        }
    }
}
