/*
 * Binds the diamond purchase row in Awake. It holds a buy button with its count text and a bought
 * button with its countdown text, and each text is found under its button by path.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITotalRevenueDoubleRevenueByDiamondItem : UnityEngine.MonoBehaviour
{
	public MyText txtDuringTime;
	public ButtonPress BuyBtn;
	public MyText Count;
	public ButtonPress BoughtBtn;
	public MyText CountDown;
	private void Awake()
	{
		this.txtDuringTime = base.transform.Find("txtDuringTime").GetComponent<MyText>();
		this.BuyBtn = base.transform.Find("BuyBtn").GetComponent<ButtonPress>();
		this.Count = base.transform.Find("BuyBtn/Count").GetComponent<MyText>();
		this.BoughtBtn = base.transform.Find("BoughtBtn").GetComponent<ButtonPress>();
		this.CountDown = base.transform.Find("BoughtBtn/CountDown").GetComponent<MyText>();
	}
}
