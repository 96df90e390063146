using UnityEngine;
using UnityEngine.UI;
public class uiUIGoNextTerrainItem : MonoBehaviour
{
        public ButtonPress Btn;
        public Image Icon;
        public Image unlock;
        public MyText count;

        private void Awake()
        {
                Btn = transform.Find("Btn").GetComponent<ButtonPress>();
                Icon = transform.Find("Icon").GetComponent<Image>();
                unlock = transform.Find("unlock").GetComponent<Image>();
                count = transform.Find("count").GetComponent<MyText>();
        }
}
