/*
 * Binds one task row's view. Awake caches the description, slider, reward strip container, both
 * buttons and the claimed mark by fixed child paths. UIHallowmasPassTaskItem reads these fields,
 * and each path must exist under the row prefab.
 */
namespace Dortario
{
    using UnityEngine;
    using UnityEngine.UI;
#pragma warning disable 649
    public class uiUIHallowmasPassTaskItem : MonoBehaviour
    {
        public MyText descTxt;
        public Slider slider;
        public MyText sliderTxt;
        public RectTransform content;
        public ButtonPress btnGet;
        public ButtonPress btnJump;
        public Image getNode;
        void Awake()
        {
            this.descTxt = this.transform.Find("descTxt").GetComponent<MyText>();
            this.slider = this.transform.Find("slider").GetComponent<Slider>();
            this.sliderTxt = this.transform.Find("slider/sliderTxt").GetComponent<MyText>();
            // Reward cells are placed here by anchoredPosition rather than by a layout group.
            this.content = this.transform.Find("content").GetComponent<RectTransform>();
            this.btnGet = this.transform.Find("btnGet").GetComponent<ButtonPress>();
            this.btnJump = this.transform.Find("btnJump").GetComponent<ButtonPress>();
            this.getNode = this.transform.Find("getNode").GetComponent<Image>();
        }
    }
}
