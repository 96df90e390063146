/*
 * View holder for the super gift guide button. On Awake it resolves the button, manager icon,
 * countdown image and countdown text by child name.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUISuperGiftGuideBtn : MonoBehaviour
{
	public ButtonPress Btn;
	public Image       imgManagerIcon;
	public Image       CountDown;
	public MyText      CountDownTxt;
	private void Awake()
	{
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		imgManagerIcon = transform.Find("imgManagerIcon").GetComponent<Image>();
		CountDown = transform.Find("CountDown").GetComponent<Image>();
		CountDownTxt = transform.Find("CountDown/CountDownTxt").GetComponent<MyText>();
	}
}
