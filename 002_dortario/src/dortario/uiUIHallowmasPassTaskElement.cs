/*
 * Binds the task panel's view. Awake caches the exp slider, its text, the fly target, the level
 * text and the scroll list by fixed child paths. UIHallowmasPassTaskElement reads these fields,
 * and a wrong path throws when GetComponent runs on the null Find result.
 */
namespace Dortario
{
    using UnityEngine;
    using UnityEngine.UI;
#pragma warning disable 649
    public class uiUIHallowmasPassTaskElement : MonoBehaviour {
        public Slider slider;
        public MyText sliderTxt;
        public Image flyNode;
        public MyText currentLvTxt;
        public ScrollRect scrollView;
        public VerticalLayoutGroup content;

        void Awake()
        {
            this.slider = this.transform.Find("#expNode/slider").GetComponent<Slider>();
            this.sliderTxt = this.transform.Find("#expNode/slider/sliderTxt").GetComponent<MyText>();
            this.flyNode = this.transform.Find("#expNode/flyNode").GetComponent<Image>();
            this.currentLvTxt = this.transform.Find("#expNode/#lv/currentLvTxt").GetComponent<MyText>();
            this.scrollView = this.transform.Find("#scrollViewNode/scrollView").GetComponent<ScrollRect>();
            // Task rows are created under this layout group, which stacks them vertically in list
            // order.
            this.content = this.transform.Find("#scrollViewNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
        }
    }
}
