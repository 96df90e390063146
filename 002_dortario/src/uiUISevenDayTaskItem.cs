
/// <summary>
/// Holds the widgets of a seven-day task row, filled in Awake from fixed child paths and used by
/// UISevenDayTaskItem through its ui field.
/// </summary>
public class uiUISevenDayTaskItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image bg;
    public UnityEngine.UI.Image iconBg;
    public UnityEngine.UI.Image icon;
    public MyText count;
    public MyText desc;
    public UnityEngine.UI.Slider bar;
    public MyText progressTxt;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public MyText btnJumpTxt;
    public UnityEngine.UI.Image getNode;
    public UnityEngine.RectTransform lockNode;
    private void Awake()
    {
        bg = transform.Find("bg").GetComponent<UnityEngine.UI.Image>();
        iconBg = transform.Find("iconBg").GetComponent<UnityEngine.UI.Image>();
        // icon and count are children of iconBg.
        icon = transform.Find("iconBg/icon").GetComponent<UnityEngine.UI.Image>();
        count = transform.Find("iconBg/count").GetComponent<MyText>();
        desc = transform.Find("desc").GetComponent<MyText>();
        bar = transform.Find("bar").GetComponent<UnityEngine.UI.Slider>();
        progressTxt = transform.Find("bar/progressTxt").GetComponent<MyText>();
        btnGet = transform.Find("btnGet").GetComponent<ButtonPress>();
        btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
        // UISevenDayTaskItem reads the Text2DOutline from this text to gray it together with
        // btnJump.
        btnJumpTxt = transform.Find("btnJump/btnJumpTxt").GetComponent<MyText>();
        getNode = transform.Find("getNode").GetComponent<UnityEngine.UI.Image>();
        lockNode = transform.Find("lockNode").GetComponent<UnityEngine.RectTransform>();
    }
}
