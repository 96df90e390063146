/*
 * Collects the task tip window's child components by path when the object awakes. The description
 * object supplies three components: the text, its size fitter and a scroll component.
 */
using UnityEngine;

public class uiUIMainTaskTipWindow : MonoBehaviour
{
    public UnityEngine.UI.Image Bg;
    public UnityEngine.UI.Image TaskIcon;
    public UnityEngine.RectTransform Doing;
    public MyText Desc_MyText;
    public UnityEngine.UI.ContentSizeFitter Desc_ContentSizeFitter;
    public ITextScroll Desc_ITextScroll;
    public UnityEngine.UI.Slider ProgressSlider;
    public MyText ProgressValue;
    public UnityEngine.RectTransform Achieved;

    private void Awake()
    {
        // The whole view is under Bg, so hiding or tinting Bg affects all of it.
        Bg = transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
        TaskIcon = transform.Find("Bg/TaskIcon").GetComponent<UnityEngine.UI.Image>();
        Doing = transform.Find("Bg/Doing").GetComponent<UnityEngine.RectTransform>();
        // The three Desc lookups share one path; moving that object requires changing all three.
        Desc_MyText = transform.Find("Bg/Doing/#DescMask/Desc").GetComponent<MyText>();
        Desc_ContentSizeFitter = transform.Find("Bg/Doing/#DescMask/Desc").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        Desc_ITextScroll = transform.Find("Bg/Doing/#DescMask/Desc").GetComponent<ITextScroll>();
        // The progress slider and its value text sit under Doing, so they disappear in the
        // achieved state.
        ProgressSlider = transform.Find("Bg/Doing/ProgressSlider").GetComponent<UnityEngine.UI.Slider>();
        ProgressValue = transform.Find("Bg/Doing/ProgressSlider/ProgressValue").GetComponent<MyText>();
        Achieved = transform.Find("Bg/Achieved").GetComponent<UnityEngine.RectTransform>();
    }
}
