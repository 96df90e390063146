/*
 * Binds the total-revenue button and the revenue text nested inside it during Awake, by path under
 * this transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainTotalRevenueItem : MonoBehaviour
{
	public ButtonPress TotalRevenueBtn;

	public MyText TotalRevenue;

	void Awake()
	{
		TotalRevenueBtn = this.transform.Find("TotalRevenueBtn").GetComponent<ButtonPress>();
		TotalRevenue = this.transform.Find("TotalRevenueBtn/TotalRevenue").GetComponent<MyText>();
	}
}
