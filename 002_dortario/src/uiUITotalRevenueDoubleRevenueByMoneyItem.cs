/*
 * Binds the money purchase row in Awake. BuyBtn supplies both an Image and a PurchaseButton from
 * the same object, and the price text sits under it next to a separate bought button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITotalRevenueDoubleRevenueByMoneyItem : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Image BuyBtn_Image;
	public PurchaseButton BuyBtn_PurchaseButton;
	public MyText Price;
	public ButtonPress BoughtBtn;
	private void Awake()
	{
		this.BuyBtn_Image = base.transform.Find("BuyBtn").GetComponent<UnityEngine.UI.Image>();
		this.BuyBtn_PurchaseButton = base.transform.Find("BuyBtn").GetComponent<PurchaseButton>();
		this.Price = base.transform.Find("BuyBtn/Price").GetComponent<MyText>();
		this.BoughtBtn = base.transform.Find("BoughtBtn").GetComponent<ButtonPress>();
	}
}
