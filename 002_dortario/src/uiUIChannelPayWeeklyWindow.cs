/*
 * Widget references for the weekly window, found by path when Unity calls Awake and read by
 * UIChannelPayWeeklyWindow. Its paths for the close button and the bottom track section match the
 * offer window's, minus the purchase buttons and prices, so both windows drive the same track
 * layout.
 */
using UnityEngine.Events;
using UnityEngine.UI;

public class uiUIChannelPayWeeklyWindow : UnityEngine.MonoBehaviour
{
    public ButtonPress close;
    public MyText txtPayTimes;
    public ScrollRect scrollView;
    public Image slider;
    public Image sliderFill;
    public ContentSizeFitter content_ContentSizeFitter;
    public HorizontalLayoutGroup content_HorizontalLayoutGroup;
    public MyText currentLvTxt;
    public MyText txtRefreshTime;
    private void Awake()
    {
        // Public fields are reassigned here, so any Inspector values are replaced; a path missing
        // from the prefab makes GetComponent throw.
        close = this.transform.Find("#/close").GetComponent<ButtonPress>();
        txtPayTimes = this.transform.Find("#/#chanel/#Bottom/txtPayTimes").GetComponent<MyText>();
        scrollView = this.transform.Find("#/#chanel/#Bottom/#/scrollView").GetComponent<ScrollRect>();
        slider = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask2/slider").GetComponent<Image>();
        sliderFill = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask2/slider/sliderFill").GetComponent<Image>();
        // Both layout components come from the one content node that holds the reward nodes.
        content_ContentSizeFitter = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask1/content").GetComponent<ContentSizeFitter>();
        content_HorizontalLayoutGroup = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask1/content").GetComponent<HorizontalLayoutGroup>();
        currentLvTxt = this.transform.Find("#/#chanel/#Bottom/#/#lv/currentLvTxt").GetComponent<MyText>();
        txtRefreshTime = this.transform.Find("#/#chanel/#Bottom/txtRefreshTime").GetComponent<MyText>();
    }
}
