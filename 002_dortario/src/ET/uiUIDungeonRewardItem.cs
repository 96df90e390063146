/*
 * Looks up the prop reward button and its icon by child path when Unity wakes the object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ET
{
    public class uiUIDungeonRewardItem : MonoBehaviour
    {
        public ButtonPress Button;
        public Image Icon;

        private void Awake()
        {
            Button = transform.Find("Button").GetComponent<ButtonPress>();
            Icon = transform.Find("Button/Icon").GetComponent<Image>();
        }
    }
}
