/*
 * Looks up the panel's widgets by fixed child paths in Awake and exposes them to the panel
 * element. Any renamed or moved child makes its lookup fail.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasPassTaskElement : MonoBehaviour
{
    private void Awake()
    {
        slider =  transform.Find("#expNode/slider").GetComponent<Slider>();
        sliderTxt =  transform.Find("#expNode/slider/sliderTxt").GetComponent<MyText>();
        flyNode =  transform.Find("#expNode/flyNode").GetComponent<Image>();
        currentLvTxt =  transform.Find("#expNode/#lv/currentLvTxt").GetComponent<MyText>();
        scrollView =  transform.Find("#scrollViewNode/scrollView").GetComponent<ScrollRect>();
        // Layout parent for the task rows created at runtime.
        content =  transform.Find("#scrollViewNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
    }

    public Slider slider;
    public MyText sliderTxt;
    public Image flyNode;
    public MyText currentLvTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;

}
