/*
 * Holds the bubble's button, its icon image and a red dot, each found by path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGuideBubbleItem : MonoBehaviour
{
	public ButtonPress Btn;
	public Image img;
	public Image redDot;

	void Awake()
	{
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		img = transform.Find("Btn/img").GetComponent<Image>();
		redDot = transform.Find("Btn/redDot").GetComponent<Image>();
	}
}
