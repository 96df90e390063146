/*
 * Caches the quick-buy banner's components. Awake finds them by child path and stores them. The
 * content node holds both a horizontal layout group and a size fitter, and the banner parents its
 * reward items under the size fitter's transform.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
public class uiUIQuickBuyBanner:MonoBehaviour
{
	public Image bg;
	public Image icon;
	public ScrollRect sw;
	public HorizontalLayoutGroup content_HorizontalLayoutGroup;
	public ContentSizeFitter content_ContentSizeFitter;
	public MyText disCountTxt1;
	public MyText disCountTxt2;
	public Button buyBtn;
	public MyText btnPriceTxt;
	private void Awake()
	{
		this.bg=this.transform.Find("bg").GetComponent<Image>();
		this.icon=this.transform.Find("icon").GetComponent<Image>();
		this.sw=this.transform.Find("sw").GetComponent<ScrollRect>();
		this.content_HorizontalLayoutGroup=this.transform.Find("sw/#/content").GetComponent<HorizontalLayoutGroup>();
		// Same node as content_HorizontalLayoutGroup, read for another component.
		this.content_ContentSizeFitter=this.transform.Find("sw/#/content").GetComponent<ContentSizeFitter>();
		this.disCountTxt1=this.transform.Find("#disCountNode/disCountTxt1").GetComponent<MyText>();
		this.disCountTxt2=this.transform.Find("#disCountNode/#/disCountTxt2").GetComponent<MyText>();
		this.buyBtn=this.transform.Find("buyBtn").GetComponent<Button>();
		this.btnPriceTxt=this.transform.Find("buyBtn/btnPriceTxt").GetComponent<MyText>();
	}
}
