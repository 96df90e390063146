/*
 * Binds a super-gift button in Awake: button, countdown image and text, and a manager icon. Paths
 * match the numbered variants.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUISuperGiftBtn : MonoBehaviour
{
	public ButtonPress Btn;
	public Image CountDown;
	public MyText CountDownTxt;
	public Image imgManagerIcon;
	void Awake()
	{
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		CountDown = transform.Find("CountDown").GetComponent<Image>();
		CountDownTxt = transform.Find("CountDown/CountDownTxt").GetComponent<MyText>();
		imgManagerIcon = transform.Find("imgManagerIcon").GetComponent<Image>();
	}
}
