/*
 * Finds the button, countdown background and text, and red dot under a child named "#" in Awake,
 * so every lookup fails if that intermediate node is renamed.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainReturnItem : MonoBehaviour
{
	public ButtonPress btn;

	public Image imgCountDownBg;

	public MyText txtCountDown;

	public RedDoter RedDot;

	void Awake()
	{
		btn = this.transform.Find("#/btn").GetComponent<ButtonPress>();
		imgCountDownBg = this.transform.Find("#/imgCountDownBg").GetComponent<Image>();
		txtCountDown = this.transform.Find("#/imgCountDownBg/txtCountDown").GetComponent<MyText>();
		RedDot = this.transform.Find("#/RedDot").GetComponent<RedDoter>();
	}
}
