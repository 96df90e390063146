/*
 * Binds the ad-based double revenue row in Awake: title and time texts, the watch-ad button and
 * the texts under it, and a limit image with its own text. Every path must match the prefab's
 * child names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITotalRevenueDoubleRevenueByAdItem : UnityEngine.MonoBehaviour
{
	public MyText txtTitleRevenue;
	public MyText txtLeftTime;
	public ButtonPress WatchAdBtn;
	public MyText txtMultiple;
	public MyText Duration1;
	public UnityEngine.UI.Image ArriveLimit;
	public MyText Duration2;
	private void Awake()
	{
		this.txtTitleRevenue = base.transform.Find("txtTitleRevenue").GetComponent<MyText>();
		this.txtLeftTime = base.transform.Find("txtLeftTime").GetComponent<MyText>();
		this.WatchAdBtn = base.transform.Find("WatchAdBtn").GetComponent<ButtonPress>();
		this.txtMultiple = base.transform.Find("WatchAdBtn/txtMultiple").GetComponent<MyText>();
		this.Duration1 = base.transform.Find("WatchAdBtn/Duration1").GetComponent<MyText>();
		// ArriveLimit holds a second duration text, separate from Duration1 under the ad button.
		this.ArriveLimit = base.transform.Find("ArriveLimit").GetComponent<UnityEngine.UI.Image>();
		this.Duration2 = base.transform.Find("ArriveLimit/Duration2").GetComponent<MyText>();
	}
}
