/*
 * Holds references to the circular item's child components and fills them in Awake by finding each
 * child by its path under this transform. Every node except NoNode and HasNode sits under
 * HasNode/Btn, so hiding HasNode hides all content and overlays at once; imgMinor is nested inside
 * imgMain.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGearBagCircItem : MonoBehaviour
{
    public RectTransform NoNode;
    public RectTransform HasNode;
    public ButtonPress Btn;
    public Image Bg;
    public Image imgMain;
    public Image imgMinor;
    public MyText txtLv;
    public Image select_Image;
    public UIOutline select_UIOutline;
    public Image dress;
    public Image selected_Image;
    public UIOutline selected_UIOutline;
    public MyText txtCount;
    public Slider progressBar;
    public MyText progressText_MyText;
    public ContentSizeFitter progressText_ContentSizeFitter;
    public Image imgNew;
    public Image imgArrow;
    public Image decompose;
    private void Awake()
    {
        // Transform.Find returns null for a missing path, so renaming or moving any child in the
        // prefab makes the GetComponent call throw here.
        NoNode = this.transform.Find("NoNode").GetComponent<RectTransform>();
        HasNode = this.transform.Find("HasNode").GetComponent<RectTransform>();
        Btn = this.transform.Find("HasNode/Btn").GetComponent<ButtonPress>();
        Bg = this.transform.Find("HasNode/Btn/Bg").GetComponent<Image>();
        imgMain = this.transform.Find("HasNode/Btn/imgMain").GetComponent<Image>();
        imgMinor = this.transform.Find("HasNode/Btn/imgMain/imgMinor").GetComponent<Image>();
        txtLv = this.transform.Find("HasNode/Btn/txtLv").GetComponent<MyText>();
        // select and selected resolve to two distinct nodes, and each is read for both an Image
        // and a UIOutline on the same object.
        select_Image = this.transform.Find("HasNode/Btn/select").GetComponent<Image>();
        select_UIOutline = this.transform.Find("HasNode/Btn/select").GetComponent<UIOutline>();
        dress = this.transform.Find("HasNode/Btn/dress").GetComponent<Image>();
        selected_Image = this.transform.Find("HasNode/Btn/selected").GetComponent<Image>();
        selected_UIOutline = this.transform.Find("HasNode/Btn/selected").GetComponent<UIOutline>();
        txtCount = this.transform.Find("HasNode/Btn/txtCount").GetComponent<MyText>();
        progressBar = this.transform.Find("HasNode/Btn/progressBar").GetComponent<Slider>();
        // progressText is nested in progressBar, so toggling the bar's visibility also shows or
        // hides the count text.
        progressText_MyText = this.transform.Find("HasNode/Btn/progressBar/progressText").GetComponent<MyText>();
        progressText_ContentSizeFitter = this.transform.Find("HasNode/Btn/progressBar/progressText").GetComponent<ContentSizeFitter>();
        imgNew = this.transform.Find("HasNode/Btn/imgNew").GetComponent<Image>();
        imgArrow = this.transform.Find("HasNode/Btn/imgArrow").GetComponent<Image>();
        decompose = this.transform.Find("HasNode/Btn/decompose").GetComponent<Image>();
    }
}
