/*
 * Binds the second super-gift button: button, countdown image and text, and manager icon, found by
 * the same paths as the others.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUISuperGiftBtn_2 : MonoBehaviour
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
