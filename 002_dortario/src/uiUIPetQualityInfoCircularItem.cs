/*
 * Resolves the nodes of one quality info row on Awake: the quality badge and its parts, and the
 * Desc text that UIPetQualityInfoCircularItem fills.
 */
using UnityEngine;
using UnityEngine.UI;

/// ui的代码，用于快捷获取节点
public class uiUIPetQualityInfoCircularItem : MonoBehaviour
{
    /// <summary>
    /// Root handed to the row's UIQualityItem, which draws the quality badge.
    /// </summary>
    public ButtonPress UIQualityItem;
    public Image SelectBg;
    public MyText QualityText_MyText;
    public ContentSizeFitter QualityText_ContentSizeFitter;
    public RectTransform StarNode;
    public Image StarImg1;
    public Image StarImg2;
    public MyText Desc;
    void Awake()
    {
        UIQualityItem = transform.Find("UIQualityItem").GetComponent<ButtonPress>();
        SelectBg = transform.Find("UIQualityItem/SelectBg").GetComponent<Image>();
        QualityText_MyText = transform.Find("UIQualityItem/QualityText").GetComponent<MyText>();
        QualityText_ContentSizeFitter = transform.Find("UIQualityItem/QualityText").GetComponent<ContentSizeFitter>();
        StarNode = transform.Find("UIQualityItem/QualityText/StarNode").GetComponent<RectTransform>();
        StarImg1 = transform.Find("UIQualityItem/QualityText/StarNode/StarImg1").GetComponent<Image>();
        StarImg2 = transform.Find("UIQualityItem/QualityText/StarNode/StarImg2").GetComponent<Image>();
        // Desc sits under a child named # rather than under UIQualityItem, so moving it breaks
        // this lookup.
        Desc = transform.Find("#/Desc").GetComponent<MyText>();
    }
}
