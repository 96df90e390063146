/*
 * Holds references to the instruction window's children, found by path in Awake for
 * UIActivityPassActInstructionWindow to fill and animate. The instructions and arrows sit directly
 * under Center and are scaled by the window's pop-in sequence. Each description, and UpArrow, sits
 * under an instruction and so scales with it. A path that does not match the prefab makes
 * Transform.Find return null, and the GetComponent call on it then throws.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIActivityPassActInstructionWindow : MonoBehaviour
{
	public MyText txtTitle;
	public WindowAdaption Center_WindowAdaption;
	public CanvasGroup Center_CanvasGroup;
	public Image Instruction1;
	public MyText Description1;
	public Image Arrow1;
	public Image Instruction2;
	public MyText Description2;
	public Image Arrow2;
	public Image Instruction3;
	public MyText Description3;
	public Image UpArrow;
	public Image Arrow3;
	public Image Instruction4;
	public MyText Description4;
	public Image Arrow4;
	public Image Instruction5;
	public MyText Description5;

	private void Awake()
	{
		txtTitle = transform.Find("txtTitle").GetComponent<MyText>();
		// Center supplies two components, a WindowAdaption and a CanvasGroup, each found with its
		// own lookup.
		Center_WindowAdaption = transform.Find("Center").GetComponent<WindowAdaption>();
		Center_CanvasGroup = transform.Find("Center").GetComponent<CanvasGroup>();
		Instruction1 = transform.Find("Center/Instruction1").GetComponent<Image>();
		Description1 = transform.Find("Center/Instruction1/Description1").GetComponent<MyText>();
		Arrow1 = transform.Find("Center/Arrow1").GetComponent<Image>();
		Instruction2 = transform.Find("Center/Instruction2").GetComponent<Image>();
		Description2 = transform.Find("Center/Instruction2/Description2").GetComponent<MyText>();
		Arrow2 = transform.Find("Center/Arrow2").GetComponent<Image>();
		Instruction3 = transform.Find("Center/Instruction3").GetComponent<Image>();
		Description3 = transform.Find("Center/Instruction3/Description3").GetComponent<MyText>();
		// UpArrow is nested inside Instruction3, unlike Arrow1 to Arrow4, which are siblings of
		// the instructions under Center.
		UpArrow = transform.Find("Center/Instruction3/UpArrow").GetComponent<Image>();
		Arrow3 = transform.Find("Center/Arrow3").GetComponent<Image>();
		Instruction4 = transform.Find("Center/Instruction4").GetComponent<Image>();
		Description4 = transform.Find("Center/Instruction4/Description4").GetComponent<MyText>();
		Arrow4 = transform.Find("Center/Arrow4").GetComponent<Image>();
		Instruction5 = transform.Find("Center/Instruction5").GetComponent<Image>();
		Description5 = transform.Find("Center/Instruction5/Description5").GetComponent<MyText>();
	}
}
