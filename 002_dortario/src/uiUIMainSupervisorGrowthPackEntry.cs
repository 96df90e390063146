/*
 * Binds the growth-pack entry's button, icon, red dot and countdown text under Button, plus the
 * Tip image that sits beside Button, when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainSupervisorGrowthPackEntry : MonoBehaviour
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
		CountDown = this.transform.Find("Button/#CountDownBackground/CountDown").GetComponent<MyText>();
		Tip = this.transform.Find("Tip").GetComponent<Image>();
	}
}
