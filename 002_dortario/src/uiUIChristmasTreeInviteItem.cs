/*
 * Caches the invite row's child components in Awake by looking up fixed child paths.
 * UIChristmasTreeInviteItem uses them to drive the row.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasTreeInviteItem : MonoBehaviour
{
	public MyText descTxt;
	public Slider slider;
	public MyText sliderTxt;
	/// <summary>
	/// Parent transform under which the row's reward icon elements are created.
	/// </summary>
	public RectTransform content;
	public ButtonPress btnGet;
	public ButtonPress btnJump;
	/// <summary>
	/// Shown only after the tier's reward has been claimed.
	/// </summary>
	public Image getNode;
  
	// auto generate [ViewElement][ ""descTxt"", ""slider"", ""slider/sliderTxt"", ""content"", ""btnGet"", ""btnJump"", ""getNode"" ]
	private void Awake()
	{
    	descTxt = this.transform.Find("descTxt").GetComponent<MyText>();
    	slider = this.transform.Find("slider").GetComponent<Slider>();
    	// The label sits inside the slider node, hence the nested path.
    	sliderTxt = this.transform.Find("slider/sliderTxt").GetComponent<MyText>();
    	content = this.transform.Find("content").GetComponent<RectTransform>();
    	btnGet = this.transform.Find("btnGet").GetComponent<ButtonPress>();
    	btnJump = this.transform.Find("btnJump").GetComponent<ButtonPress>();
    	getNode = this.transform.Find("getNode").GetComponent<Image>();
	}
}
