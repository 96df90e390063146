/*
 * Caches the quality label's components. Awake looks up children by path and stores them;
 * QualityText gives both the text and its size fitter.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
public class uiUIQualityItem:MonoBehaviour
{
	public Image SelectBg;
	public MyText QualityText_MyText;
	public ContentSizeFitter QualityText_ContentSizeFitter;
	public RectTransform StarNode;
	public Image StarImg1;
	public Image StarImg2;
	private void Awake()
	{
		this.SelectBg=this.transform.Find("SelectBg").GetComponent<Image>();
		this.QualityText_MyText=this.transform.Find("QualityText").GetComponent<MyText>();
		// Same node as the field above; it holds a second component.
		this.QualityText_ContentSizeFitter=this.transform.Find("QualityText").GetComponent<ContentSizeFitter>();
		this.StarNode=this.transform.Find("QualityText/StarNode").GetComponent<RectTransform>();
		this.StarImg1=this.transform.Find("QualityText/StarNode/StarImg1").GetComponent<Image>();
		this.StarImg2=this.transform.Find("QualityText/StarNode/StarImg2").GetComponent<Image>();
	}
}
