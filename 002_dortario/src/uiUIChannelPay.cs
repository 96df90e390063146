/*
 * Holds the offer window's widget references, found by path under this object's transform when
 * Unity calls Awake. UIChannelPay reads them through its bound ui field. The paths follow the
 * prefab hierarchy, so renaming or moving a node means changing its path here. Transform.Find
 * returns null for a missing path, and the GetComponent call after it then throws.
 */
using UnityEngine.UI;

public class uiUIChannelPay : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// These fields are public but reassigned in Awake, so any values set in the Inspector are
    /// replaced.
    /// </summary>
    public ButtonPress close;
    public ButtonPress iapPayBtn;
    public MyText iapPrice;
    public MyText txtDiamondGet;
    public ButtonPress channelBtn;
    public MyText chanelPrice;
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
        close = this.transform.Find("#/close").GetComponent<ButtonPress>();
        iapPayBtn = this.transform.Find("#/#iap/iapPayBtn").GetComponent<ButtonPress>();
        iapPrice = this.transform.Find("#/#iap/iapPayBtn/iapPrice").GetComponent<MyText>();
        txtDiamondGet = this.transform.Find("#/#chanel/#Top/#Diamond/txtDiamondGet").GetComponent<MyText>();
        channelBtn = this.transform.Find("#/#chanel/#Top/channelBtn").GetComponent<ButtonPress>();
        chanelPrice = this.transform.Find("#/#chanel/#Top/channelBtn/chanelPrice").GetComponent<MyText>();
        txtPayTimes = this.transform.Find("#/#chanel/#Bottom/txtPayTimes").GetComponent<MyText>();
        scrollView = this.transform.Find("#/#chanel/#Bottom/#/scrollView").GetComponent<ScrollRect>();
        // The slider and its fill sit under Mask2, apart from the content under Mask1; the window
        // syncs their x on scroll.
        slider = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask2/slider").GetComponent<Image>();
        sliderFill = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask2/slider/sliderFill").GetComponent<Image>();
        // The ContentSizeFitter and the HorizontalLayoutGroup both come from the same content
        // node, which is the parent of the reward nodes.
        content_ContentSizeFitter = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask1/content").GetComponent<ContentSizeFitter>();
        content_HorizontalLayoutGroup = this.transform.Find("#/#chanel/#Bottom/#/scrollView/#/#Mask1/content").GetComponent<HorizontalLayoutGroup>();
        currentLvTxt = this.transform.Find("#/#chanel/#Bottom/#/#lv/currentLvTxt").GetComponent<MyText>();
        txtRefreshTime = this.transform.Find("#/#chanel/#Bottom/txtRefreshTime").GetComponent<MyText>();
    }
}
