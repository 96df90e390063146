/*
 * Binds the child views of an active-pass entry: icon background, reward spine, collected and
 * finished marks, button with red dot, and countdown. Awake fills every field by path.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIActActivePassItem : MonoBehaviour
{
	public Image imgIconBg;
	public SkeletonGraphic spineHaveReward;
	public Image imgCollection;
	public Image imgFinish;
	public ButtonPress Btn;
	public RedDoter RedDot;
	public Image imgCountDownBg;
	public MyText txtCountDown;
	/// <summary>
	/// Paths are relative to this object; a renamed or moved child makes Find return null and
	/// GetComponent then throws.
	/// </summary>
	void Awake()
	{
		imgIconBg = transform.Find("imgIconBg").GetComponent<Image>();
		spineHaveReward = transform.Find("imgIconBg/spineHaveReward").GetComponent<SkeletonGraphic>();
		imgCollection = transform.Find("imgIconBg/imgCollection").GetComponent<Image>();
		imgFinish = transform.Find("imgIconBg/imgFinish").GetComponent<Image>();
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		RedDot = transform.Find("Btn/RedDot").GetComponent<RedDoter>();
		imgCountDownBg = transform.Find("imgCountDownBg").GetComponent<Image>();
		txtCountDown = transform.Find("imgCountDownBg/txtCountDown").GetComponent<MyText>();
	}
}
