/*
 * Binds a seven-day entry's button, countdown background and text, red dot and reward count in
 * Awake, all under the child "#".
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainSevenDayItem : MonoBehaviour
{
	public ButtonPress btn;

	public Image imgCountDownBg;

	public MyText txtCountDown;

	public RedDoter RedDot;

	public MyText rewardCount;

	void Awake()
	{
		btn = this.transform.Find("#/btn").GetComponent<ButtonPress>();
		imgCountDownBg = this.transform.Find("#/imgCountDownBg").GetComponent<Image>();
		txtCountDown = this.transform.Find("#/imgCountDownBg/txtCountDown").GetComponent<MyText>();
		RedDot = this.transform.Find("#/RedDot").GetComponent<RedDoter>();
		// rewardCount lives inside RedDot, so it is visible only while the red dot's GameObject is
		// active.
		rewardCount = this.transform.Find("#/RedDot/rewardCount").GetComponent<MyText>();
	}
}
