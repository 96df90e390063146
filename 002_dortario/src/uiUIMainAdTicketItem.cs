/*
 * Caches the ticket slot's button, the AdsTicketsTarget icon that many props fly to, the ticket
 * count text, and imgInfo, whose position places the prop pool window.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIMainAdTicketItem : MonoBehaviour {
	public ButtonPress Btn;
	public Image AdsTicketsTarget;
	public Text TotalAdsTickets;
	public Image imgInfo;

	private void Awake(){
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		AdsTicketsTarget = transform.Find("Btn/AdsTicketsTarget").GetComponent<Image>();
		TotalAdsTickets = transform.Find("Btn/TotalAdsTickets").GetComponent<Text>();
		imgInfo = transform.Find("Btn/imgInfo").GetComponent<Image>();
	}
}
