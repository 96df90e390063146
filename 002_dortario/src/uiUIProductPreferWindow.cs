/*
 * Caches the product-prefer window's child components for UIProductPreferWindow. When the object
 * first wakes, Awake finds each child by its path under this transform and stores one component
 * per field. The paths must match the prefab's hierarchy: Transform.Find returns null for a
 * missing path, and calling GetComponent on that null throws. The public fields are how the window
 * reaches its buttons, texts, slider and list container.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
public class uiUIProductPreferWindow:MonoBehaviour
{
	public Image bg;
	public ButtonPress btnClose;
	public MyText selectTxt;
	public Image selectBg;
	public Image selectIcon;
	public Image unSelectNode;
	public Slider selectTimeSlider;
	public MyText selectTimeTxt;
	public MyText cdTxt;
	public MyText curSelectContinueTxt;
	public MyText curMaxIncomeTxt;
	public ScrollRect scrollView;
	/// <summary>
	/// Parent transform under which the window creates its device items.
	/// </summary>
	public GridLayoutGroup content;
	public ButtonPress btnStart;
	public MyText btnStartTxt;
	private void Awake()
	{
		this.bg=this.transform.Find("bg").GetComponent<Image>();
		this.btnClose=this.transform.Find("bg/btnClose").GetComponent<ButtonPress>();
		this.selectTxt=this.transform.Find("bg/#topNode/selectTxt").GetComponent<MyText>();
		this.selectBg=this.transform.Find("bg/#topNode/selectBg").GetComponent<Image>();
		this.selectIcon=this.transform.Find("bg/#topNode/selectBg/selectIcon").GetComponent<Image>();
		this.unSelectNode=this.transform.Find("bg/#topNode/unSelectNode").GetComponent<Image>();
		this.selectTimeSlider=this.transform.Find("bg/#topNode/selectTimeSlider").GetComponent<Slider>();
		this.selectTimeTxt=this.transform.Find("bg/#topNode/selectTimeSlider/selectTimeTxt").GetComponent<MyText>();
		this.cdTxt=this.transform.Find("bg/#topNode/cdTxt").GetComponent<MyText>();
		this.curSelectContinueTxt=this.transform.Find("bg/#topNode/curSelectContinueTxt").GetComponent<MyText>();
		this.curMaxIncomeTxt=this.transform.Find("bg/#topNode/curMaxIncomeTxt").GetComponent<MyText>();
		this.scrollView=this.transform.Find("bg/scrollView").GetComponent<ScrollRect>();
		// Found through the literal "#" child between scrollView and content.
		this.content=this.transform.Find("bg/scrollView/#/content").GetComponent<GridLayoutGroup>();
		this.btnStart=this.transform.Find("bg/btnStart").GetComponent<ButtonPress>();
		this.btnStartTxt=this.transform.Find("bg/btnStart/btnStartTxt").GetComponent<MyText>();
	}
}
