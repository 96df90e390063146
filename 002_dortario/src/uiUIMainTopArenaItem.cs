/*
 * Binds the arena ticket button, its icon and its count text by path under "Btn".
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable
public class uiUIMainTopArenaItem:MonoBehaviour
{
    public  ButtonPress  Btn;
	public  Image  icon;
	public  Text  ticketCountTxt;
	private void Awake()
	{
		Btn  = transform.Find("Btn").GetComponent<ButtonPress>();
		icon  = transform.Find("Btn/icon").GetComponent<Image>();
		ticketCountTxt  = transform.Find("Btn/ticketCountTxt").GetComponent<Text>();
			}
}
