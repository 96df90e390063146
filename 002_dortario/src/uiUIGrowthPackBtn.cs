/*
 * Binds the growth-pack button in Awake: button, spine and red-dot image under Btn, and a
 * countdown image with its text.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIGrowthPackBtn : MonoBehaviour
{
	public ButtonPress Btn;
	public SkeletonGraphic spine;
	public Image imgRedDot;
	public Image CountDown;
	public MyText CountDownTxt;
	void Awake()
	{
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		spine = transform.Find("Btn/spine").GetComponent<SkeletonGraphic>();
		imgRedDot = transform.Find("Btn/imgRedDot").GetComponent<Image>();
		CountDown = transform.Find("CountDown").GetComponent<Image>();
		CountDownTxt = transform.Find("CountDown/CountDownTxt").GetComponent<MyText>();
	}
}
