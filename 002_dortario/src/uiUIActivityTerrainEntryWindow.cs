/*
 * Caches the widgets of window 115 in public fields, looking each one up by its hierarchy path
 * under the root transform in Awake. UIActivityTerrainEntryWindow reads and toggles these fields
 * through its ui field. Every path must match the prefab hierarchy exactly: if a node is renamed
 * or moved, Find returns null and the chained GetComponent call throws. Some nodes are looked up
 * more than once to fetch different components, among them Viewport, txtDesc, both reward-list
 * nodes and txtRankRewardTip.
 */
using UnityEngine;
using UnityEngine.UI;

///<summary>
/// windowId: 115
///</summary>
public class uiUIActivityTerrainEntryWindow : MonoBehaviour
{
    #region MemberProperty
    public Image imgBg;
    public MyText txtTitleName;
    public Image imgBanner;
    public Image imgCountDownBg;
    public MyText txtCountDown;
    /// <summary>
    /// The window sets verticalNormalizedPosition to 1 on each show so the description starts at
    /// the top.
    /// </summary>
    public ScrollRect descSV;
    public Image Viewport_Image;
    public Mask Viewport_Mask;
    public MyText txtDesc_MyText;
    public ContentSizeFitter txtDesc_ContentSizeFitter;
    public RectTransform tranActivityEndDesc;
    public MyText txtActivityEndDesc1;
    public MyText txtActivityEndDesc2;
    public Image imgMilestoneRewardBg;
    public HorizontalLayoutGroup tranMilestoneRewardList_HorizontalLayoutGroup;
    /// <summary>
    /// Its transform is the parent for newly created milestone reward items.
    /// </summary>
    public ContentSizeFitter tranMilestoneRewardList_ContentSizeFitter;
    public Image imgActivityEndRewardBg;
    /// <summary>
    /// Its transform is the parent for season-end reward items, which are laid out as a grid.
    /// </summary>
    public GridLayoutGroup tranActivityEndRewardList;
    /// <summary>
    /// Typed as Image despite its prefix; the window toggles it as the rank reward panel.
    /// </summary>
    public Image tranRankRewardBg;
    public HorizontalLayoutGroup tranRankRewardList_HorizontalLayoutGroup;
    /// <summary>
    /// Its transform is the parent for newly created rank reward items.
    /// </summary>
    public ContentSizeFitter tranRankRewardList_ContentSizeFitter;
    /// <summary>
    /// Shown only in the season-end layout, where the rank panel is hidden.
    /// </summary>
    public MyText txtRankRewardTip_MyText;
    public ContentSizeFitter txtRankRewardTip_ContentSizeFitter;
    public TextSetMaxWidth txtRankRewardTip_TextSetMaxWidth;
    public ButtonPress btnClose;
    public ButtonPress btnEnter;
    public ButtonPress btnGetReward;
    public ButtonPress btnExit;
    /// <summary>
    /// Only shown or hidden by the window; no click handler is attached to it.
    /// </summary>
    public ButtonPress btnWaitOpen;


    #endregion


    /// <summary>
    /// Unity calls Awake when the object first becomes active, which fills every field before the
    /// window code reads them.
    /// </summary>
    private void Awake()
    {
        // Paths are relative to this object's transform, so the component must sit on the window's
        // root node.
        imgBg = transform.Find("imgBg").GetComponent<Image>();
        txtTitleName = transform.Find("imgBg/#titleBg/txtTitleName").GetComponent<MyText>();
        imgBanner = transform.Find("imgBg/imgBanner").GetComponent<Image>();
        imgCountDownBg = transform.Find("imgBg/imgBanner/imgCountDownBg").GetComponent<Image>();
        txtCountDown = transform.Find("imgBg/imgBanner/imgCountDownBg/txtCountDown").GetComponent<MyText>();
        descSV = transform.Find("imgBg/descSV").GetComponent<ScrollRect>();
        Viewport_Image = transform.Find("imgBg/descSV/Viewport").GetComponent<Image>();
        // The same Viewport node as the line above, fetched a second time for its Mask component.
        Viewport_Mask = transform.Find("imgBg/descSV/Viewport").GetComponent<Mask>();
        txtDesc_MyText = transform.Find("imgBg/descSV/Viewport/txtDesc").GetComponent<MyText>();
        txtDesc_ContentSizeFitter = transform.Find("imgBg/descSV/Viewport/txtDesc").GetComponent<ContentSizeFitter>();
        tranActivityEndDesc = transform.Find("imgBg/tranActivityEndDesc").GetComponent<RectTransform>();
        txtActivityEndDesc1 = transform.Find("imgBg/tranActivityEndDesc/txtActivityEndDesc1").GetComponent<MyText>();
        txtActivityEndDesc2 = transform.Find("imgBg/tranActivityEndDesc/txtActivityEndDesc2").GetComponent<MyText>();
        imgMilestoneRewardBg = transform.Find("imgBg/imgMilestoneRewardBg").GetComponent<Image>();
        // The path includes nodes named #slcvRewardList and #; those exact names must exist in the
        // prefab.
        tranMilestoneRewardList_HorizontalLayoutGroup = transform.Find("imgBg/imgMilestoneRewardBg/#slcvRewardList/#/tranMilestoneRewardList").GetComponent<HorizontalLayoutGroup>();
        tranMilestoneRewardList_ContentSizeFitter = transform.Find("imgBg/imgMilestoneRewardBg/#slcvRewardList/#/tranMilestoneRewardList").GetComponent<ContentSizeFitter>();
        imgActivityEndRewardBg = transform.Find("imgBg/imgActivityEndRewardBg").GetComponent<Image>();
        tranActivityEndRewardList = transform.Find("imgBg/imgActivityEndRewardBg/#slcvRewardList/#/tranActivityEndRewardList").GetComponent<GridLayoutGroup>();
        tranRankRewardBg = transform.Find("imgBg/tranRankRewardBg").GetComponent<Image>();
        tranRankRewardList_HorizontalLayoutGroup = transform.Find("imgBg/tranRankRewardBg/#slcvRewardList/#/tranRankRewardList").GetComponent<HorizontalLayoutGroup>();
        tranRankRewardList_ContentSizeFitter = transform.Find("imgBg/tranRankRewardBg/#slcvRewardList/#/tranRankRewardList").GetComponent<ContentSizeFitter>();
        txtRankRewardTip_MyText = transform.Find("imgBg/txtRankRewardTip").GetComponent<MyText>();
        txtRankRewardTip_ContentSizeFitter = transform.Find("imgBg/txtRankRewardTip").GetComponent<ContentSizeFitter>();
        // Three components are taken from the same txtRankRewardTip node, and each one must be
        // present there.
        txtRankRewardTip_TextSetMaxWidth = transform.Find("imgBg/txtRankRewardTip").GetComponent<TextSetMaxWidth>();
        btnClose = transform.Find("imgBg/btnClose").GetComponent<ButtonPress>();
        btnEnter = transform.Find("imgBg/btnEnter").GetComponent<ButtonPress>();
        btnGetReward = transform.Find("imgBg/btnGetReward").GetComponent<ButtonPress>();
        btnExit = transform.Find("imgBg/btnExit").GetComponent<ButtonPress>();
        btnWaitOpen = transform.Find("imgBg/btnWaitOpen").GetComponent<ButtonPress>();

    }
}
