/// <summary>
/// Caches the exchange shop window's title, close button, countdown text, coin count and scroll
/// view by hierarchy path in Awake, for UIMothersDayBossExchangeShopWindow to use.
/// </summary>
public class uiUIMothersDayBossExchangeShopWindow : UnityEngine.MonoBehaviour 
{
    public MyText TitleText = null;
    public ButtonPress CloseButton = null;
    public MyText CountDownText_MyText = null;
    public UnityEngine.UI.ContentSizeFitter CountDownText_ContentSizeFitter = null;
    public MyText CurrencyNumber = null;
    public UnityEngine.UI.ScrollRect ScrollView = null;
    public UnityEngine.RectTransform Content = null;
    private void Awake()
    {
        // The # characters are literal parts of object names. A renamed object makes Find return
        // null, and then GetComponent throws.
        TitleText = transform.Find("#Content/TitleText").GetComponent<MyText>();
        CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        CountDownText_MyText = transform.Find("#Content/#TopBackground/CountDownText").GetComponent<MyText>();
        CountDownText_ContentSizeFitter = transform.Find("#Content/#TopBackground/CountDownText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        CurrencyNumber = transform.Find("#Content/#TopBackground/#CurrencyBackground/CurrencyNumber").GetComponent<MyText>();
        ScrollView = transform.Find("#Content/ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
        Content = transform.Find("#Content/ScrollView/Content").GetComponent<UnityEngine.RectTransform>();
    }
}
