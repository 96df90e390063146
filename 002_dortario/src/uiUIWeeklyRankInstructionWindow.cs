/// <summary>
/// Binds the instruction window's child widgets by hierarchy path when the component awakes, so the
/// window class can use them as typed fields. Each lookup uses Transform.Find with an exact path,
/// which returns null if a node is renamed or moved. The following GetComponent call would then
/// throw. Any values assigned to these public fields in the inspector are overwritten here.
/// </summary>
public class uiUIWeeklyRankInstructionWindow : UnityEngine.MonoBehaviour
{
    public MyText Tip_MyText;
    public MyText Instruction1;
    public MyText Instruction2;
    public MyText Instruction3;
    public MyText Instruction4;
    public UnityEngine.UI.Image Arrow1;
    public UnityEngine.UI.Image Arrow2;
    public UnityEngine.UI.Image Arrow3;
    public ButtonPress Btn_MyButton;
    public UnityEngine.RectTransform RollingNumIcon;
    public MyText RollingNumCount;
    private void Awake()
    {
        // The tip text sits directly under Viewport. The instructions and arrows sit one level
        // deeper, under #content.
        Tip_MyText = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/Tip_MyText").GetComponent<MyText>();
        Instruction1 = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/#content/Instruction1").GetComponent<MyText>();
        Instruction2 = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/#content/Instruction2").GetComponent<MyText>();
        Instruction3 = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/#content/Instruction3").GetComponent<MyText>();
        Instruction4 = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/#content/Instruction4").GetComponent<MyText>();
        Arrow1 = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/#content/Arrow1").GetComponent<UnityEngine.UI.Image>();
        Arrow2 = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/#content/Arrow2").GetComponent<UnityEngine.UI.Image>();
        Arrow3 = this.transform.Find("BG1/BG1/#content/scrollview/Viewport/#content/Arrow3").GetComponent<UnityEngine.UI.Image>();
        // The button lives outside the scroll view under BG1.
        Btn_MyButton = this.transform.Find("BG1/Btn_MyButton").GetComponent<ButtonPress>();
        // The rolling-number nodes hang under their own #RollingNum branch from the window root.
        RollingNumIcon = this.transform.Find("#RollingNum/#group1/RollingNumIcon").GetComponent<UnityEngine.RectTransform>();
        RollingNumCount = this.transform.Find("#RollingNum/#group1/RollingNumCount").GetComponent<MyText>();
    }
}
