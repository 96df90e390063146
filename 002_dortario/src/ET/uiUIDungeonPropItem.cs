/*
 * Looks up the reward tile's widgets by child path when Unity wakes the object. UIDungeonPropItem
 * toggles propNode and PrintNode to pick a layout and always writes count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ET
{
    public class uiUIDungeonPropItem : MonoBehaviour
    {
        public ButtonPress btn;
        public RectTransform propNode;
        public Image icon;
        public RectTransform PrintNode;
        public Image printBg;
        public Image printIcon;
        public MyText count;

        private void Awake()
        {
            btn = transform.Find("btn").GetComponent<ButtonPress>();
            propNode = transform.Find("btn/propNode").GetComponent<RectTransform>();
            icon = transform.Find("btn/propNode/icon").GetComponent<Image>();
            PrintNode = transform.Find("btn/PrintNode").GetComponent<RectTransform>();
            printBg = transform.Find("btn/PrintNode/printBg").GetComponent<Image>();
            // printIcon is a child of printBg, so it hides together with PrintNode.
            printIcon = transform.Find("btn/PrintNode/printBg/printIcon").GetComponent<Image>();
            // count is a direct child of btn, outside both layout nodes, so it shows in either
            // layout.
            count = transform.Find("btn/count").GetComponent<MyText>();
        }
    }
}
