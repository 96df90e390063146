/// <summary>
/// Binds the weekly rank window's top-level widgets by hierarchy path in Awake. This covers the
/// podium and list containers, the scroll view, buttons, a network indicator image and the
/// countdown text. Each Find path must match the prefab exactly, or GetComponent runs on null and
/// throws.
/// </summary>
public class uiUIWeeklyRankWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.RectTransform top3Node;
    public UnityEngine.RectTransform rankNode;
    public UnityEngine.UI.ScrollRect scrollView;
    /// <summary>
    /// The content node is fetched by its VerticalLayoutGroup, so that component must be present on
    /// it.
    /// </summary>
    public UnityEngine.UI.VerticalLayoutGroup content;
    public ButtonPress nextBtn;
    /// <summary>
    /// This field is an Image found at the window root, not a flag.
    /// </summary>
    public UnityEngine.UI.Image isNetworkAvailable;
    public UnityEngine.RectTransform titleNode;
    public ButtonPress tipBtn;
    public ButtonPress btnClose;
    public MyText countDownTxt;
    private void Awake()
    {
        this.top3Node = this.transform.Find("top3Node").GetComponent<UnityEngine.RectTransform>();
        this.rankNode = this.transform.Find("rankNode").GetComponent<UnityEngine.RectTransform>();
        this.scrollView = this.transform.Find("rankNode/scrollView").GetComponent<UnityEngine.UI.ScrollRect>();
        // The path passes through a child literally named "#" between the scroll view and content.
        this.content = this.transform.Find("rankNode/scrollView/#/content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.nextBtn = this.transform.Find("nextBtn").GetComponent<ButtonPress>();
        this.isNetworkAvailable = this.transform.Find("isNetworkAvailable").GetComponent<UnityEngine.UI.Image>();
        this.titleNode = this.transform.Find("titleNode").GetComponent<UnityEngine.RectTransform>();
        // The tip button is nested under the #title node, while the close button and countdown sit
        // directly under titleNode.
        this.tipBtn = this.transform.Find("titleNode/#title/tipBtn").GetComponent<ButtonPress>();
        this.btnClose = this.transform.Find("titleNode/btnClose").GetComponent<ButtonPress>();
        this.countDownTxt = this.transform.Find("titleNode/countDownTxt").GetComponent<MyText>();
    }
}
