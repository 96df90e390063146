/*
 * Looks up the tab's widgets by path in Awake. All of them sit under Bg except Tip, which is a
 * direct child of this object. A missing path makes GetComponent on the null Find result throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPassTabEnum : MonoBehaviour
{
	public ButtonPress Bg;
	public Image InActiveIcon;
	public Image ActiveIcon;
	public MyText Tips;
	public Image RedDot;
	public Image Locked;
	public Image Tip;

	private void Awake()
	{
		Bg = transform.Find("Bg").GetComponent<ButtonPress>();
		InActiveIcon = transform.Find("Bg/InActiveIcon").GetComponent<Image>();
		ActiveIcon = transform.Find("Bg/ActiveIcon").GetComponent<Image>();
		Tips = transform.Find("Bg/Tips").GetComponent<MyText>();
		RedDot = transform.Find("Bg/RedDot").GetComponent<Image>();
		Locked = transform.Find("Bg/Locked").GetComponent<Image>();
		Tip = transform.Find("Tip").GetComponent<Image>();
	}
}
