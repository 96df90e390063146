/*
 * Caches references to the chest-selection window's UI parts so other code can reach them without
 * searching the hierarchy. Awake runs once, finds each child by a fixed slash-separated path under
 * this transform, and takes one component from it. These lookups overwrite anything assigned to
 * the public fields in the Inspector. If a path stops matching the hierarchy, Find returns null
 * and the GetComponent call on it throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIOpenChestSelectWindow : MonoBehaviour
{
public Image Image;
public Spine.Unity.SkeletonGraphic spineChest;
public ScrollRect sclvChestList;
public HorizontalLayoutGroup tranChestList_HorizontalLayoutGroup;
public ContentSizeFitter tranChestList_ContentSizeFitter;
public ButtonPress btnClose;
public MyText txtChestName_MyText;
public ContentSizeFitter txtChestName_ContentSizeFitter;
public ButtonPress btnChestDetails;
public ButtonPress imgPropChestDetail;
public Image imgArrow_Image;
public LayoutElement imgArrow_LayoutElement;
public ButtonPress btnCloseBubble;
public ScrollRect sclvRewardList;
public HorizontalLayoutGroup tranRewardList_HorizontalLayoutGroup;
public ContentSizeFitter tranRewardList_ContentSizeFitter;
public HorizontalLayoutGroup tranBtnList;
public ButtonPress btnOpenOneChest;
public MyText txtOpenOneChest;
public ButtonPress btnOpenManyChest;
public MyText txtOpenManyChest;
/// <summary>
/// Unity calls Awake before Start on an active object, so the fields are already filled by the time
/// this window's Start or later calls run.
/// </summary>
private void Awake()
{
    Image = this.transform.Find("#bg/#bg_2/Image").GetComponent<Image>();
    spineChest = this.transform.Find("#bg/#base/spineChest").GetComponent<Spine.Unity.SkeletonGraphic>();
    sclvChestList = this.transform.Find("#bg/#chestListBg/sclvChestList").GetComponent<ScrollRect>();
    // This node is looked up twice, here and on the next line, because it carries both a
    // HorizontalLayoutGroup and a ContentSizeFitter and each has its own field.
    tranChestList_HorizontalLayoutGroup = this.transform.Find("#bg/#chestListBg/sclvChestList/#Viewport/tranChestList").GetComponent<HorizontalLayoutGroup>();
    tranChestList_ContentSizeFitter = this.transform.Find("#bg/#chestListBg/sclvChestList/#Viewport/tranChestList").GetComponent<ContentSizeFitter>();
    btnClose = this.transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
    txtChestName_MyText = this.transform.Find("#bg/txtChestName").GetComponent<MyText>();
    txtChestName_ContentSizeFitter = this.transform.Find("#bg/txtChestName").GetComponent<ContentSizeFitter>();
    btnChestDetails = this.transform.Find("#bg/txtChestName/btnChestDetails").GetComponent<ButtonPress>();
    imgPropChestDetail = this.transform.Find("#bg/txtChestName/btnChestDetails/imgPropChestDetail").GetComponent<ButtonPress>();
    // The arrow's Image and LayoutElement likewise come from one node fetched twice.
    imgArrow_Image = this.transform.Find("#bg/txtChestName/btnChestDetails/imgPropChestDetail/imgArrow").GetComponent<Image>();
    imgArrow_LayoutElement = this.transform.Find("#bg/txtChestName/btnChestDetails/imgPropChestDetail/imgArrow").GetComponent<LayoutElement>();
    btnCloseBubble = this.transform.Find("#bg/txtChestName/btnChestDetails/imgPropChestDetail/btnCloseBubble").GetComponent<ButtonPress>();
    sclvRewardList = this.transform.Find("#bg/txtChestName/btnChestDetails/imgPropChestDetail/sclvRewardList").GetComponent<ScrollRect>();
    // The paths depend on exact node names, including the child named "#" between sclvRewardList
    // and tranRewardList.
    tranRewardList_HorizontalLayoutGroup = this.transform.Find("#bg/txtChestName/btnChestDetails/imgPropChestDetail/sclvRewardList/#/tranRewardList").GetComponent<HorizontalLayoutGroup>();
    tranRewardList_ContentSizeFitter = this.transform.Find("#bg/txtChestName/btnChestDetails/imgPropChestDetail/sclvRewardList/#/tranRewardList").GetComponent<ContentSizeFitter>();
    tranBtnList = this.transform.Find("#bg/tranBtnList").GetComponent<HorizontalLayoutGroup>();
    // Both open buttons are children of tranBtnList, so its HorizontalLayoutGroup positions them
    // side by side.
    btnOpenOneChest = this.transform.Find("#bg/tranBtnList/btnOpenOneChest").GetComponent<ButtonPress>();
    txtOpenOneChest = this.transform.Find("#bg/tranBtnList/btnOpenOneChest/txtOpenOneChest").GetComponent<MyText>();
    btnOpenManyChest = this.transform.Find("#bg/tranBtnList/btnOpenManyChest").GetComponent<ButtonPress>();
    txtOpenManyChest = this.transform.Find("#bg/tranBtnList/btnOpenManyChest/txtOpenManyChest").GetComponent<MyText>();
}
}
