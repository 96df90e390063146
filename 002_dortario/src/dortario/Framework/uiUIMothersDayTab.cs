using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    /// <summary>
    /// Child references for the tab prefab. The red dot lives under InactiveTab, so it is hidden
    /// whenever the tab is active.
    /// </summary>
    public class uiUIMothersDayTab : MonoBehaviour
    {
        public ButtonPress InactiveTab;
        public Image RedDot;
        public MyText InactiveTabText;
        public Image ActiveTab;
        public MyText ActiveTabText;

        private void Awake()
        {
            InactiveTab = transform.Find("InactiveTab").GetComponent<ButtonPress>();
            RedDot = transform.Find("InactiveTab/RedDot").GetComponent<Image>();
            InactiveTabText = transform.Find("InactiveTab/InactiveTabText").GetComponent<MyText>();
            ActiveTab = transform.Find("ActiveTab").GetComponent<Image>();
            ActiveTabText = transform.Find("ActiveTab/ActiveTabText").GetComponent<MyText>();
        }
    }
}
