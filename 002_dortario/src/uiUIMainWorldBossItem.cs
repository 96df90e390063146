/*
 * Caches a world-boss entry in Awake. The enter button holds an icon, a Spine graphic, a red dot
 * fetched as a ButtonPress, and a rank node with rank text. A countdown background with its text
 * sits beside the button.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainWorldBossItem : MonoBehaviour
{
	public ButtonPress BtnEnter;

	public Image Icon;

	public SkeletonGraphic spine;

	public ButtonPress Reddot;

	public RectTransform rankNode;

	public MyText txtRank;

	public Image imgCountDownBg;

	public MyText txtCountDown;

	void Awake()
	{
		BtnEnter = this.transform.Find("BtnEnter").GetComponent<ButtonPress>();
		Icon = this.transform.Find("BtnEnter/Icon").GetComponent<Image>();
		spine = this.transform.Find("BtnEnter/spine").GetComponent<SkeletonGraphic>();
		Reddot = this.transform.Find("BtnEnter/Reddot").GetComponent<ButtonPress>();
		rankNode = this.transform.Find("BtnEnter/rankNode").GetComponent<RectTransform>();
		// txtRank sits under an intermediate "#" child of rankNode.
		txtRank = this.transform.Find("BtnEnter/rankNode/#/txtRank").GetComponent<MyText>();
		imgCountDownBg = this.transform.Find("imgCountDownBg").GetComponent<Image>();
		txtCountDown = this.transform.Find("imgCountDownBg/txtCountDown").GetComponent<MyText>();
	}
}
