/*
 * Resolves the pet info window's nodes by path on Awake: the close button, the quality badge with
 * its parts, and the quality list.
 */
using UnityEngine;
using UnityEngine.UI;

/// ui的代码，用于快捷获取节点
public class uiUIPetInfoWindow : MonoBehaviour
{
    public Button CloseBtn;
    /// <summary>
    /// Root handed to UIQualityItem, which shows the pet's current quality.
    /// </summary>
    public ButtonPress UIQualityItem;
    public Image SelectBg;
    public MyText QualityText_MyText;
    public ContentSizeFitter QualityText_ContentSizeFitter;
    public RectTransform StarNode;
    public Image StarImg1;
    public Image StarImg2;
    /// <summary>
    /// UIPetInfoWindow fetches the circular scroll view component from this same node, so both
    /// components must sit on it.
    /// </summary>
    public ScrollRect QulaityInfoGroup;
    void Awake()
    {
        // Every path runs through the #Bg child, and a missing node makes GetComponent throw on
        // the null returned by Find.
        CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
        UIQualityItem = transform.Find("#Bg/UIQualityItem").GetComponent<ButtonPress>();
        SelectBg = transform.Find("#Bg/UIQualityItem/SelectBg").GetComponent<Image>();
        QualityText_MyText = transform.Find("#Bg/UIQualityItem/QualityText").GetComponent<MyText>();
        QualityText_ContentSizeFitter = transform.Find("#Bg/UIQualityItem/QualityText").GetComponent<ContentSizeFitter>();
        StarNode = transform.Find("#Bg/UIQualityItem/QualityText/StarNode").GetComponent<RectTransform>();
        StarImg1 = transform.Find("#Bg/UIQualityItem/QualityText/StarNode/StarImg1").GetComponent<Image>();
        StarImg2 = transform.Find("#Bg/UIQualityItem/QualityText/StarNode/StarImg2").GetComponent<Image>();
        QulaityInfoGroup = transform.Find("#Bg/QulaityInfoGroup").GetComponent<ScrollRect>();
    }
}
