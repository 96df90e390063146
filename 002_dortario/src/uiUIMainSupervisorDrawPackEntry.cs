/*
 * Caches a draw-pack entry's button, icon, red dot and countdown text, along with the Tip image
 * beside the button, during Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainSupervisorDrawPackEntry : MonoBehaviour
{
	public ButtonPress Button;

	public Image Icon;

	public RedDoter RedDot;

	public MyText CountDown;

	public Image Tip;

	void Awake()
	{
		Button = this.transform.Find("Button").GetComponent<ButtonPress>();
		Icon = this.transform.Find("Button/Icon").GetComponent<Image>();
		RedDot = this.transform.Find("Button/RedDot").GetComponent<RedDoter>();
		// #CountDownBackground is one node name, not a path separator, and the countdown text lies
		// beneath that node.
		CountDown = this.transform.Find("Button/#CountDownBackground/CountDown").GetComponent<MyText>();
		Tip = this.transform.Find("Tip").GetComponent<Image>();
	}
}
