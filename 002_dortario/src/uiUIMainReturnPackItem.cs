/*
 * Binds a return-pack entry's button, countdown background, countdown text and red dot in Awake,
 * each found under the intermediate child "#", so all four paths depend on that one node.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainReturnPackItem : MonoBehaviour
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
