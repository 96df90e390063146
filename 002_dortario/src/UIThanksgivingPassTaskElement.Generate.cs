/*
 * Holds the view references for the pass task page: the experience slider and its text, the fly
 * target image, the level text, and the scroll view whose layout group parents the task rows.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingPassTaskElement:MonoBehaviour
{
    public Slider slider;
    public MyText sliderTxt;
    public Image flyNode;
    public MyText currentLvTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;

    /// <summary>
    /// Each component is looked up once by its child path, so renaming a node in the prefab breaks
    /// these lookups.
    /// </summary>
    void Awake()
    {
        slider = transform.Find("#expNode/slider").GetComponent<Slider>();
        sliderTxt = transform.Find("#expNode/slider/sliderTxt").GetComponent<MyText>();
        flyNode = transform.Find("#expNode/flyNode").GetComponent<Image>();
        currentLvTxt = transform.Find("#expNode/#lv/currentLvTxt").GetComponent<MyText>();
        scrollView = transform.Find("#scrollViewNode/scrollView").GetComponent<ScrollRect>();
        content = transform.Find("#scrollViewNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
    }
}
