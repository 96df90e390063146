/*
 * Caches the components of one progress reward node, looking each up by a fixed child path in
 * Awake. Everything except nodeImg and lvText lives under normalBg, so the node's button, icons,
 * markers and mask are grouped together.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIChristmasTreeProgressAward : MonoBehaviour
{
	/// <summary>
	/// Tinted by progress state; its rect is what GetNodeTrans returns.
	/// </summary>
	public Image nodeImg;
	public MyText lvText;
	public ButtonPress normalBg;
	public Image awardIcon1;
	/// <summary>
	/// Blueprint rewards show this background with printIncon1 nested inside it. Other rewards hide
	/// it and use awardIcon1 instead.
	/// </summary>
	public Image printBg1;
	public Image printIncon1;
	public MyText rewardNum1;
	public Image normalRed;
	/// <summary>
	/// Visible only while the tier is neither reached nor claimed.
	/// </summary>
	public ButtonPress normalLockBtn;
	public SkeletonGraphic spineAnim;
	/// <summary>
	/// Covers the reward once it has been claimed.
	/// </summary>
	public Image item1Mask;
  
	// auto generate [ViewElement][ ""nodeImg"", ""nodeImg/lvText"", ""normalBg"", ""normalBg/awardIcon1"", ""normalBg/printBg1"", ""normalBg/printBg1/printIncon1"", ""normalBg/rewardNum1"", ""normalBg/normalRed"", ""normalBg/normalLockBtn"", ""normalBg/spineAnim"", ""normalBg/item1Mask"" ]
	private void Awake()
	{
    	nodeImg = this.transform.Find("nodeImg").GetComponent<Image>();
    	lvText = this.transform.Find("nodeImg/lvText").GetComponent<MyText>();
    	normalBg = this.transform.Find("normalBg").GetComponent<ButtonPress>();
    	awardIcon1 = this.transform.Find("normalBg/awardIcon1").GetComponent<Image>();
    	printBg1 = this.transform.Find("normalBg/printBg1").GetComponent<Image>();
    	printIncon1 = this.transform.Find("normalBg/printBg1/printIncon1").GetComponent<Image>();
    	rewardNum1 = this.transform.Find("normalBg/rewardNum1").GetComponent<MyText>();
    	normalRed = this.transform.Find("normalBg/normalRed").GetComponent<Image>();
    	normalLockBtn = this.transform.Find("normalBg/normalLockBtn").GetComponent<ButtonPress>();
    	spineAnim = this.transform.Find("normalBg/spineAnim").GetComponent<SkeletonGraphic>();
    	item1Mask = this.transform.Find("normalBg/item1Mask").GetComponent<Image>();
	}
}
