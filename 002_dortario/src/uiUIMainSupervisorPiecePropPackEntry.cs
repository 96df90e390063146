/*
 * Caches a piece-prop pack entry in Awake: the button, an icon with a Head image layered inside
 * it, the red dot, the countdown text below #CountDownBackground, and the Tip image next to the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainSupervisorPiecePropPackEntry : MonoBehaviour
{
	public ButtonPress Button;

	public Image Icon;

	public Image Head;

	public RedDoter RedDot;

	public MyText CountDown;

	public Image Tip;

	void Awake()
	{
		Button = this.transform.Find("Button").GetComponent<ButtonPress>();
		Icon = this.transform.Find("Button/Icon").GetComponent<Image>();
		// Head is a child of Icon, so it follows the icon's position and visibility.
		Head = this.transform.Find("Button/Icon/Head").GetComponent<Image>();
		RedDot = this.transform.Find("Button/RedDot").GetComponent<RedDoter>();
		CountDown = this.transform.Find("Button/#CountDownBackground/CountDown").GetComponent<MyText>();
		Tip = this.transform.Find("Tip").GetComponent<Image>();
	}
}
