
/// <summary>
/// Holds the widgets of a points reward item, filled in Awake from fixed child paths;
/// UISevenDayPointsRewardItem drives them through its ui field.
/// </summary>
public class uiUISevenDayPointsRewardItem : UnityEngine.MonoBehaviour
{
    public Spine.Unity.SkeletonGraphic spineNode;
    public UnityEngine.RectTransform printNode;
    public ButtonPress printBgBtn;
    public UnityEngine.UI.Image printIcon;
    public UnityEngine.UI.Image printGetNode;
    public ButtonPress iconBtn_ButtonPress;
    /// <summary>
    /// iconBtn carries both a ButtonPress and a Spine BoneFollowerGraphic on one object.
    /// </summary>
    public Spine.Unity.BoneFollowerGraphic iconBtn_BoneFollowerGraphic;
    public UnityEngine.UI.Image getNode;
    public MyText count;
    public UnityEngine.UI.Image lockIcon;
    public MyText needPointsTxt;
    private void Awake()
    {
        spineNode = transform.Find("spineNode").GetComponent<Spine.Unity.SkeletonGraphic>();
        printNode = transform.Find("printNode").GetComponent<UnityEngine.RectTransform>();
        // The background button and its icon sit under printNode, so hiding printNode hides both,
        // while printGetNode is a sibling of the button.
        printBgBtn = transform.Find("printNode/printBgBtn").GetComponent<ButtonPress>();
        printIcon = transform.Find("printNode/printBgBtn/printIcon").GetComponent<UnityEngine.UI.Image>();
        printGetNode = transform.Find("printNode/printGetNode").GetComponent<UnityEngine.UI.Image>();
        iconBtn_ButtonPress = transform.Find("iconBtn").GetComponent<ButtonPress>();
        iconBtn_BoneFollowerGraphic = transform.Find("iconBtn").GetComponent<Spine.Unity.BoneFollowerGraphic>();
        getNode = transform.Find("iconBtn/getNode").GetComponent<UnityEngine.UI.Image>();
        count = transform.Find("count").GetComponent<MyText>();
        lockIcon = transform.Find("lockIcon").GetComponent<UnityEngine.UI.Image>();
        needPointsTxt = transform.Find("needPointsTxt").GetComponent<MyText>();
    }
}
