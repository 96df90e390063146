/*
 * Binds an entry's button, a Spine SkeletonGraphic inside that button, the countdown background
 * and text, and a red dot in Awake, all found under the child "#".
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainValentinesDay : MonoBehaviour
{
	public ButtonPress btn;

	public SkeletonGraphic spine;

	public Image imgCountDownBg;

	public MyText txtCountDown;

	public RedDoter RedDot;

	void Awake()
	{
		btn = this.transform.Find("#/btn").GetComponent<ButtonPress>();
		spine = this.transform.Find("#/btn/spine").GetComponent<SkeletonGraphic>();
		imgCountDownBg = this.transform.Find("#/imgCountDownBg").GetComponent<Image>();
		txtCountDown = this.transform.Find("#/imgCountDownBg/txtCountDown").GetComponent<MyText>();
		RedDot = this.transform.Find("#/RedDot").GetComponent<RedDoter>();
	}
}
