
/// <summary>
/// Holds the widgets of a seven-day tab, filled in Awake from fixed child paths and used by
/// UISevenDayTabItem through its ui field.
/// </summary>
public class uiUISevenDayTabItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.RectTransform notSelectNode;
    public ButtonPress notSelectBtn;
    public UnityEngine.UI.Image bg;
    public MyText dayTxt1;
    public UnityEngine.UI.Image lineNode;
    public UnityEngine.RectTransform selectNode;
    public MyText dayTxt2;
    public UnityEngine.UI.Image redDot;
    private void Awake()
    {
        notSelectNode = transform.Find("notSelectNode").GetComponent<UnityEngine.RectTransform>();
        // Only notSelectNode holds a button, so a selected tab has no click target of its own.
        notSelectBtn = transform.Find("notSelectNode/notSelectBtn").GetComponent<ButtonPress>();
        bg = transform.Find("notSelectNode/bg").GetComponent<UnityEngine.UI.Image>();
        dayTxt1 = transform.Find("notSelectNode/dayTxt1").GetComponent<MyText>();
        lineNode = transform.Find("lineNode").GetComponent<UnityEngine.UI.Image>();
        selectNode = transform.Find("selectNode").GetComponent<UnityEngine.RectTransform>();
        dayTxt2 = transform.Find("selectNode/dayTxt2").GetComponent<MyText>();
        redDot = transform.Find("redDot").GetComponent<UnityEngine.UI.Image>();
    }
}
