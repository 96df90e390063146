/*
 * Binds the combine-gift button in Awake: its button, plus a countdown image with its text child.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUICombineGiftBtn : MonoBehaviour
{
	public ButtonPress Btn;
	public Image CountDown;
	public MyText CountDownTxt;
	void Awake()
	{
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		CountDown = transform.Find("CountDown").GetComponent<Image>();
		CountDownTxt = transform.Find("CountDown/CountDownTxt").GetComponent<MyText>();
	}
}
