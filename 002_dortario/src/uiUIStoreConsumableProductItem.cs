/*
 * Binds one product cell's views by finding fixed child paths in Awake; each path must exist, or
 * GetComponent on the missing child throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIStoreConsumableProductItem : MonoBehaviour
{
	public MyText Name;
	public Image Icon;
	public MyText Count;
	public Button ExchangeBtn;
	public Image CostIcon;
	public MyText CostCount;
	public Button PurchaseBtn;
	public MyText Price;
	public Button DetailBtn;
	public Button FreeBtn;

	private void Awake()
	{
		Name = transform.Find("Name").GetComponent<MyText>();
		Icon = transform.Find("Icon").GetComponent<Image>();
		Count = transform.Find("Count").GetComponent<MyText>();
		ExchangeBtn = transform.Find("ExchangeBtn").GetComponent<Button>();
		// Cost icon and count are children of the exchange button, and the local price is a child
		// of the purchase button, so each shows only with its button.
		CostIcon = transform.Find("ExchangeBtn/CostIcon").GetComponent<Image>();
		CostCount = transform.Find("ExchangeBtn/CostCount").GetComponent<MyText>();
		PurchaseBtn = transform.Find("PurchaseBtn").GetComponent<Button>();
		Price = transform.Find("PurchaseBtn/Price").GetComponent<MyText>();
		DetailBtn = transform.Find("DetailBtn").GetComponent<Button>();
		FreeBtn = transform.Find("FreeBtn").GetComponent<Button>();
	}
}
