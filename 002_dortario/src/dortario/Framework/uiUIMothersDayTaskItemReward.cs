using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    /// <summary>
    /// Child references for the reward icon prefab, with the icon and count under Btn.
    /// </summary>
    public class uiUIMothersDayTaskItemReward : MonoBehaviour
    {
        public ButtonPress Btn;
        public Image Icon;
        public MyText Count;

        private void Awake()
        {
            Btn = transform.Find("Btn").GetComponent<ButtonPress>();
            Icon = transform.Find("Btn/Icon").GetComponent<Image>();
            Count = transform.Find("Btn/Count").GetComponent<MyText>();
        }
    }
}
