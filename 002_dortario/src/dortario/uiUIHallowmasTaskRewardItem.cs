/*
 * Binds a reward cell's view. Awake caches the tap button and, nested under it, the icon and count
 * text, for UIHallowmasTaskRewardItem to read.
 */
namespace Dortario
{
    using UnityEngine;
    using UnityEngine.UI;
#pragma warning disable 649
    public class uiUIHallowmasTaskRewardItem : MonoBehaviour 
    {
	    public ButtonPress Btn;
        public Image Icon;
        public MyText Count;
        void Awake()
        {
            this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
            this.Icon = this.transform.Find("Btn/Icon").GetComponent<Image>();
            this.Count = this.transform.Find("Btn/Count").GetComponent<MyText>();
        }
    }
}
