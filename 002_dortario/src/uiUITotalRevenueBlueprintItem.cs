/*
 * Looks up a blueprint revenue row's texts, gear group layout and go button by child path in
 * Awake, replacing any values set in the inspector. Transform.Find returns null for a path that
 * does not match, and the GetComponent call after it then throws.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITotalRevenueBlueprintItem : UnityEngine.MonoBehaviour
{
	public MyText curLvTxt;
	public MyText needLvTxt;
	public MyText TotalRevenue;
	public UnityEngine.UI.HorizontalLayoutGroup GearGroup_HorizontalLayoutGroup;
	public UnityEngine.UI.ContentSizeFitter GearGroup_ContentSizeFitter;
	public ButtonPress BtnGo;
	private void Awake()
	{
		this.curLvTxt = base.transform.Find("#/curLvTxt").GetComponent<MyText>();
		this.needLvTxt = base.transform.Find("#/needLvTxt").GetComponent<MyText>();
		this.TotalRevenue = base.transform.Find("#/#LeftNode/TotalRevenue").GetComponent<MyText>();
		// The gear group's HorizontalLayoutGroup and ContentSizeFitter both come from the same
		// GearGroup object.
		this.GearGroup_HorizontalLayoutGroup = base.transform.Find("#/#/#/GearGroup").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		this.GearGroup_ContentSizeFitter = base.transform.Find("#/#/#/GearGroup").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.BtnGo = base.transform.Find("#/BtnGo").GetComponent<ButtonPress>();
	}
}
