/*
 * Binds the currency bar's child nodes by path in Unity's Awake. A missing path makes Find return
 * null, and the following GetComponent call then throws.
 */
using UnityEngine;

#pragma warning disable
public class uiUIMainCurrencyItem:MonoBehaviour
{
    public  UnityEngine.UI.Image  UIMainCoinItem;
	public  RectTransform  UIMainDiamondItem;
	public  RectTransform  UIMainAdTicketItem;
	/// <summary>
	/// Kept as a GameObject because UIMainTopArenaItem.Awake takes it directly.
	/// </summary>
	public  GameObject  uiUIMainTopArenaItem;
	private void Awake()
	{
		UIMainCoinItem  = transform.Find("#/UIMainCoinItem#").GetComponent<UnityEngine.UI.Image>();
		UIMainDiamondItem  = transform.Find("#/UIMainDiamondItem#").GetComponent<RectTransform>();
		UIMainAdTicketItem  = transform.Find("#/UIMainAdTicketItem#").GetComponent<RectTransform>();
		uiUIMainTopArenaItem  = transform.Find("#/ui#UIMainTopArenaItem").gameObject;
			}
}
