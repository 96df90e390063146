/*
 * Finds the notice window's title, close button, scroll view parts and the body text on Awake. The
 * body text sits inside the scroll content, so long notices scroll.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICommonNoticeWindow : MonoBehaviour
{
    public MyText title;
    public Button btnClose;

    public ScrollRect ScrollRect;
    public Image View_Image;
    public Mask View_Mask;
    public VerticalLayoutGroup Content;
    public MyText txtMid;
    private void Awake()
    {
        title = transform.Find("#contentBg/#titleBg/title").GetComponent<MyText>();
        btnClose = transform.Find("#contentBg/btnClose").GetComponent<Button>();
        ScrollRect = transform.Find("#contentBg/ScrollRect").GetComponent<ScrollRect>();
        View_Image = transform.Find("#contentBg/ScrollRect/View").GetComponent<Image>();
        // Same View node as the line above; the node carries both an Image and a Mask, and the
        // mask clips the content.
        View_Mask = transform.Find("#contentBg/ScrollRect/View").GetComponent<Mask>();
        Content = transform.Find("#contentBg/ScrollRect/View/Content").GetComponent<VerticalLayoutGroup>();
        txtMid = transform.Find("#contentBg/ScrollRect/View/Content/txtMid").GetComponent<MyText>();
    }
}
