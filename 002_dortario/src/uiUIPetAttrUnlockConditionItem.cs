/*
 * Holds the unlock-condition row's quality node and its children, found by path in Awake; the row
 * hands this UIQualityItem node's game object to a separate quality wrapper.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetAttrUnlockConditionItem : MonoBehaviour
{
    public ButtonPress UIQualityItem;
	public Image SelectBg;
	public MyText QualityText_MyText;
	public ContentSizeFitter QualityText_ContentSizeFitter;
	public RectTransform StarNode;
	public Image StarImg1;
	public Image StarImg2;

    /// <summary> 自动查找所有孩子节点 </summary>
    private void Awake()
    {
        this.UIQualityItem = transform.Find(@"UIQualityItem").GetComponent<ButtonPress>();
		SelectBg = transform.Find(@"UIQualityItem/SelectBg").GetComponent<Image>();
		// QualityText carries two components, so each gets its own field, with the component type
		// as a suffix.
		QualityText_MyText = transform.Find(@"UIQualityItem/QualityText").GetComponent<MyText>();
		QualityText_ContentSizeFitter = transform.Find(@"UIQualityItem/QualityText").GetComponent<ContentSizeFitter>();
		StarNode = transform.Find(@"UIQualityItem/QualityText/StarNode").GetComponent<RectTransform>();
		StarImg1 = transform.Find(@"UIQualityItem/QualityText/StarNode/StarImg1").GetComponent<Image>();
		StarImg2 = transform.Find(@"UIQualityItem/QualityText/StarNode/StarImg2").GetComponent<Image>();
	}
}
