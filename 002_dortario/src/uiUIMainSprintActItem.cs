/*
 * Binds a sprint activity entry in Awake: an enter button that holds a red-dot button and a rank
 * node with rank text, a countdown background with its text, and a reward bubble with text and its
 * own button. Reddot is fetched as a ButtonPress, not a RedDoter.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainSprintActItem : MonoBehaviour
{
	public ButtonPress BtnEnter;

	public ButtonPress Reddot;

	public Image rankNode;

	public MyText txtRank;

	public Image imgCountDownBg;

	public MyText txtCountDown;

	public Image imgGetRewardBubble;

	public MyText getRewardTxt;

	public ButtonPress btnGetRewardBubble;

	void Awake()
	{
		BtnEnter = this.transform.Find("BtnEnter").GetComponent<ButtonPress>();
		Reddot = this.transform.Find("BtnEnter/Reddot").GetComponent<ButtonPress>();
		rankNode = this.transform.Find("BtnEnter/rankNode").GetComponent<Image>();
		// The rank text sits one level below an intermediate "#" child of rankNode.
		txtRank = this.transform.Find("BtnEnter/rankNode/#/txtRank").GetComponent<MyText>();
		imgCountDownBg = this.transform.Find("imgCountDownBg").GetComponent<Image>();
		txtCountDown = this.transform.Find("imgCountDownBg/txtCountDown").GetComponent<MyText>();
		imgGetRewardBubble = this.transform.Find("imgGetRewardBubble").GetComponent<Image>();
		getRewardTxt = this.transform.Find("imgGetRewardBubble/getRewardTxt").GetComponent<MyText>();
		btnGetRewardBubble = this.transform.Find("imgGetRewardBubble/btnGetRewardBubble").GetComponent<ButtonPress>();
	}
}
