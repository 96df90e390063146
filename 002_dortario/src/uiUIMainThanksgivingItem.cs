/*
 * Caches this entry's button, countdown background and text, red dot and tip image, all located
 * beneath the intermediate child "#", when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainThanksgivingItem : MonoBehaviour
{
	public ButtonPress btn;

	public Image imgCountDownBg;

	public MyText txtCountDown;

	public RedDoter RedDot;

	public Image Tip;

	void Awake()
	{
		btn = this.transform.Find("#/btn").GetComponent<ButtonPress>();
		imgCountDownBg = this.transform.Find("#/imgCountDownBg").GetComponent<Image>();
		txtCountDown = this.transform.Find("#/imgCountDownBg/txtCountDown").GetComponent<MyText>();
		RedDot = this.transform.Find("#/RedDot").GetComponent<RedDoter>();
		Tip = this.transform.Find("#/Tip").GetComponent<Image>();
	}
}
