/*
 * Caches a skin tab's button, highlight background, label and red dot by path in Awake. The red
 * dot is nested under the label, and the label and background sit under the button.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUISkinTabItem : MonoBehaviour
{
	public ButtonPress TabButton;
	public Image ActiveBackground;
	public MyText TabText;
	public Image RedDot;

	private void Awake()
	{
		TabButton = transform.Find("TabButton").GetComponent<ButtonPress>();
		ActiveBackground = transform.Find("TabButton/ActiveBackground").GetComponent<Image>();
		TabText = transform.Find("TabButton/TabText").GetComponent<MyText>();
		RedDot = transform.Find("TabButton/TabText/RedDot").GetComponent<Image>();
	}
}
