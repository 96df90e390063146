/*
 * Caches the task page widgets by fixed child paths in Awake: the pass experience slider and its
 * text, the fly-animation target, the current level text, and the scroll view with the content
 * layout that holds task rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearTask : MonoBehaviour
{
    public Slider slider;
    public MyText sliderTxt;
    public Image flyNode;
    public MyText currentLvTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;
    private void Awake()
    {
        slider = transform.Find("#expNode/slider").GetComponent<Slider>();
        sliderTxt = transform.Find("#expNode/slider/sliderTxt").GetComponent<MyText>();
        flyNode = transform.Find("#expNode/flyNode").GetComponent<Image>();
        currentLvTxt = transform.Find("#expNode/#lv/currentLvTxt").GetComponent<MyText>();
        scrollView = transform.Find("#scrollViewNode/scrollView").GetComponent<ScrollRect>();
        content = transform.Find("#scrollViewNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
    }
}
