/*
 * Holds the view references for the Christmas tree main window, each resolved once in Awake by a
 * fixed child path under this transform. Most fields are components. The last three hold the root
 * objects named after the personal, server and invite panels.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasTree : MonoBehaviour
{
    public SkeletonGraphic spineTree;
    public RectTransform otherUserNode;
    public MyText topCollect_MyText;
    public ContentSizeFitter topCollect_ContentSizeFitter;
    public MyText leftTime;
    public ButtonPress infoBtn;
    public ButtonPress closeBtn;
    public ButtonPress personalBtn;
    public Image peresonalReddot;
    public ButtonPress serverBtn;
    public Image serverReddot;
    public ButtonPress shareBtn;
    public Image shareReddot;
    public Image chosenTab;
    public Image chooseIcon;
    public MyText chooseText;
    public Text totalCandies;
    public GameObject uiUIChristmasTreePersonal;
    public GameObject uiUIChristmasTreeServer;
    public GameObject uiUIChristmasTreeInvite;

    /// <summary>
    /// Every lookup runs once. If a path no longer matches the hierarchy, Find returns null and the
    /// following GetComponent call throws. Renaming or moving a child therefore needs the matching
    /// string changed here.
    /// </summary>
    private void Awake()
    {
        this.spineTree = this.transform.Find("#bg/spineTree").GetComponent<SkeletonGraphic>();
        this.otherUserNode = this.transform.Find("otherUserNode").GetComponent<RectTransform>();
        this.topCollect_MyText = this.transform.Find("topCollect").GetComponent<MyText>();
        // Two components come from the same topCollect node, which also parents leftTime and
        // infoBtn.
        this.topCollect_ContentSizeFitter = this.transform.Find("topCollect").GetComponent<ContentSizeFitter>();
        this.leftTime = this.transform.Find("topCollect/leftTime").GetComponent<MyText>();
        this.infoBtn = this.transform.Find("topCollect/infoBtn").GetComponent<ButtonPress>();
        this.closeBtn = this.transform.Find("#bottomNode/closeBtn").GetComponent<ButtonPress>();
        this.personalBtn = this.transform.Find("#bottomNode/personalBtn").GetComponent<ButtonPress>();
        this.peresonalReddot = this.transform.Find("#bottomNode/personalBtn/peresonalReddot").GetComponent<Image>();
        this.serverBtn = this.transform.Find("#bottomNode/serverBtn").GetComponent<ButtonPress>();
        this.serverReddot = this.transform.Find("#bottomNode/serverBtn/serverReddot").GetComponent<Image>();
        this.shareBtn = this.transform.Find("#bottomNode/shareBtn").GetComponent<ButtonPress>();
        this.shareReddot = this.transform.Find("#bottomNode/shareBtn/shareReddot").GetComponent<Image>();
        this.chosenTab = this.transform.Find("#bottomNode/chosenTab").GetComponent<Image>();
        this.chooseIcon = this.transform.Find("#bottomNode/chosenTab/chooseIcon").GetComponent<Image>();
        this.chooseText = this.transform.Find("#bottomNode/chosenTab/chooseText").GetComponent<MyText>();
        this.totalCandies = this.transform.Find("#candyItem/totalCandies").GetComponent<Text>();
        // These three entries keep the GameObject rather than a component.
        this.uiUIChristmasTreePersonal = this.transform.Find("ui#UIChristmasTreePersonal").gameObject;
        this.uiUIChristmasTreeServer = this.transform.Find("ui#UIChristmasTreeServer").gameObject;
        this.uiUIChristmasTreeInvite = this.transform.Find("ui#UIChristmasTreeInvite").gameObject;
    }
}
