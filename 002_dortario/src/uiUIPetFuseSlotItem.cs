/*
 * Resolves the fuse slot row's nodes by path on Awake: the QualityItem badge with its background,
 * text and two stars, and the Slots container.
 */
using UnityEngine;
using UnityEngine.UI;

/// ui的代码，用于快捷获取节点
public class uiUIPetFuseSlotItem : MonoBehaviour
{
    public ButtonPress QualityItem;
    public Image SelectBg;
    public MyText QualityText_MyText;
    public ContentSizeFitter QualityText_ContentSizeFitter;
    public RectTransform StarNode;
    public Image StarImg1;
    public Image StarImg2;
    /// <summary>
    /// Each child of this container becomes one selected-pet slot in UIPetFuseSlotItem, in child
    /// order.
    /// </summary>
    public RectTransform Slots;
    void Awake()
    {
        // Transform.Find returns null for a missing path, so a renamed or moved node makes Awake
        // throw on GetComponent.
        QualityItem = transform.Find("QualityItem").GetComponent<ButtonPress>();
        SelectBg = transform.Find("QualityItem/SelectBg").GetComponent<Image>();
        QualityText_MyText = transform.Find("QualityItem/QualityText").GetComponent<MyText>();
        QualityText_ContentSizeFitter = transform.Find("QualityItem/QualityText").GetComponent<ContentSizeFitter>();
        StarNode = transform.Find("QualityItem/QualityText/StarNode").GetComponent<RectTransform>();
        StarImg1 = transform.Find("QualityItem/QualityText/StarNode/StarImg1").GetComponent<Image>();
        StarImg2 = transform.Find("QualityItem/QualityText/StarNode/StarImg2").GetComponent<Image>();
        Slots = transform.Find("Slots").GetComponent<RectTransform>();
    }
}
