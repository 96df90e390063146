/*
 * When Unity calls Awake, this resolves the immediate-get item's child components from fixed paths
 * under this object and exposes them as public fields for UITerrainUpgradeImmediatelyGetItem. The
 * paths must match the prefab hierarchy exactly. If a node is missing, Transform.Find returns null
 * and the chained GetComponent call throws a NullReferenceException during Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUITerrainUpgradeImmediatelyGetItem : MonoBehaviour
{
    public Image Bg;
    public Image UpgradeItemIcon;
    public MyText UpgradeItemName;
    public MyText UpgradeItemDesc;
    public ButtonPress AddUpgradeBtn_ButtonPress;
    public HorizontalLayoutGroup AddUpgradeBtn_HorizontalLayoutGroup;
    public MyText CostCount_MyText;
    public ContentSizeFitter CostCount_ContentSizeFitter;
    public VideoButton WatchAdBtn;
    public RectTransform WatchAdArea;
    public RectTransform UseTicketArea;

    private void Awake()
    {
        Bg = this.transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
        UpgradeItemIcon = this.transform.Find("Bg/#/UpgradeItemIcon").GetComponent<UnityEngine.UI.Image>();
        UpgradeItemName = this.transform.Find("Bg/#/UpgradeItemName").GetComponent<MyText>();
        UpgradeItemDesc = this.transform.Find("Bg/#/UpgradeItemDesc").GetComponent<MyText>();
        AddUpgradeBtn_ButtonPress = this.transform.Find("Bg/#/AddUpgradeBtn").GetComponent<ButtonPress>();
        // The AddUpgradeBtn node supplies two components, the press handler and its horizontal
        // layout. CostCount likewise supplies both its text and its size fitter.
        AddUpgradeBtn_HorizontalLayoutGroup = this.transform.Find("Bg/#/AddUpgradeBtn").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        CostCount_MyText = this.transform.Find("Bg/#/AddUpgradeBtn/CostCount").GetComponent<MyText>();
        CostCount_ContentSizeFitter = this.transform.Find("Bg/#/AddUpgradeBtn/CostCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        WatchAdBtn = this.transform.Find("Bg/#/WatchAdBtn").GetComponent<VideoButton>();
        // Both the watch-ad area and the use-ticket area sit under WatchAdBtn's child named #btn,
        // so both lookups depend on that inner node keeping its name.
        WatchAdArea = this.transform.Find("Bg/#/WatchAdBtn/#btn/WatchAdArea").GetComponent<UnityEngine.RectTransform>();
        UseTicketArea = this.transform.Find("Bg/#/WatchAdBtn/#btn/UseTicketArea").GetComponent<UnityEngine.RectTransform>();
    }
}
