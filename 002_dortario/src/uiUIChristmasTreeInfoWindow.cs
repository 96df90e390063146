/*
 * Holds the child components of the Christmas tree info window, found once in Awake by path under
 * the window's transform.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIChristmasTreeInfoWindow : MonoBehaviour
{
	public ButtonPress btnInfo;
	public ButtonPress btnClose;
	public SkeletonGraphic spine;
	public MyText txtName;
	public MyText txtDesc;
	public ScrollRect sclvRewardList;
	/// <summary>
	/// UIChristmasTreeInfoWindow creates the reward icons as children of this layout's transform.
	/// </summary>
	public HorizontalLayoutGroup tranRewardList;
  
	// auto generate [ViewElement][ ""#bg/btnInfo"", ""#bg/btnClose"", ""#bg/spine"", ""#bg/txtName"", ""#bg/txtDesc"", ""#/sclvRewardList"", ""#/tranRewardList"" ]
	private void Awake()
	{
    	btnInfo = this.transform.Find("#bg/btnInfo").GetComponent<ButtonPress>();
    	btnClose = this.transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
    	spine = this.transform.Find("#bg/spine").GetComponent<SkeletonGraphic>();
    	txtName = this.transform.Find("#bg/txtName").GetComponent<MyText>();
    	txtDesc = this.transform.Find("#bg/txtDesc").GetComponent<MyText>();
    	// Both list lookups go through intermediate "#" nodes under "#bg". These paths must match
    	// the prefab hierarchy exactly, or Find returns null.
    	sclvRewardList = this.transform.Find("#bg/#/sclvRewardList").GetComponent<ScrollRect>();
    	tranRewardList = this.transform.Find("#bg/#/sclvRewardList/#/tranRewardList").GetComponent<HorizontalLayoutGroup>();
	}
}
