/*
 * Binds the ReturnPlayer row's title revenue text and remaining time text by child path in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITotalRevenueReturnPlayerItem : UnityEngine.MonoBehaviour
{
	public MyText txtTitleRevenue;
	public MyText txtLeftTime;
	private void Awake()
	{
		this.txtTitleRevenue = base.transform.Find("txtTitleRevenue").GetComponent<MyText>();
		this.txtLeftTime = base.transform.Find("txtLeftTime").GetComponent<MyText>();
	}
}
