/*
 * Binding view for the Halloween window. On Awake it resolves each public field by a fixed child
 * path under this transform and takes the matching component, so the window code can use them.
 * Renaming or moving a child in the prefab breaks its lookup.
 */
using UnityEngine;

public class uiUIHallowmasWindow : MonoBehaviour
{
    public MyText CurrencyCount_MyText;
    public UnityEngine.UI.ContentSizeFitter CurrencyCount_ContentSizeFitter;
    public MyText txtCountDown;
    public ButtonPress btnClose;
    
    public Spine.Unity.SkeletonGraphic spineStatue;
    public ButtonPress pumpkinButton;
    
    public Spine.Unity.SkeletonGraphic petSpine;
    public ButtonPress petSkinButton;
    
    public UnityEngine.UI.Image contentBg;
    public UnityEngine.RectTransform tranContent;
    public UnityEngine.UI.HorizontalLayoutGroup tranPageList;

    /// <summary>
    /// Transform.Find returns null for a missing path, so GetComponent then throws and the later
    /// fields stay unassigned. The currency text and its size fitter are read from the same child.
    /// </summary>
    private void Awake()
    {
        this.CurrencyCount_MyText = base.transform.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<MyText>();
        this.CurrencyCount_ContentSizeFitter = base.transform.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        this.txtCountDown = base.transform.Find("#banner/#bannerInfo/#cdBg/txtCountDown").GetComponent<MyText>();
        this.btnClose = base.transform.Find("#banner/#bannerInfo/btnClose").GetComponent<ButtonPress>();
        this.spineStatue = base.transform.Find("#banner/#bannerInfo/#pumpkin/spineStatue").GetComponent<Spine.Unity.SkeletonGraphic>();
        this.pumpkinButton = base.transform.Find("#banner/#bannerInfo/#pumpkin/pumpkinButton").GetComponent<ButtonPress>();
        this.petSpine = base.transform.Find("#banner/#bannerInfo/#petSkin/petSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
        this.petSkinButton = base.transform.Find("#banner/#bannerInfo/#petSkin/petSkinButton").GetComponent<ButtonPress>();
        this.contentBg = base.transform.Find("contentBg").GetComponent<UnityEngine.UI.Image>();
        this.tranContent = base.transform.Find("contentBg/tranContent").GetComponent<UnityEngine.RectTransform>();
        this.tranPageList = base.transform.Find("contentBg/tranPageList").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
    }
}
