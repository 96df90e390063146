/*
 * Caches references to the instruction window's title text, the centre panel's adaption and
 * canvas-group components, and the numbered instruction images with the arrows between them. Awake
 * resolves each one by a fixed child path under this object's transform, so the fields can be used
 * once Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUIActivityPassInstructionWindow:MonoBehaviour
{
	public MyText txtTitle;
	public WindowAdaption Center_WindowAdaption;
	public CanvasGroup Center_CanvasGroup;
	public Image Instruction1;
	public Image Arrow1;
	public Image Instruction2;
	public Image Arrow2;
	public Image Instruction3;
	public Image UpArrow;
	public Image Arrow3;
	public Image Instruction4;
	public Image Arrow4;
	public Image Instruction5;
	

	/// <summary>
	/// If any path no longer matches the hierarchy, Find returns null and the chained GetComponent
	/// call throws, which stops the remaining lookups.
	/// </summary>
	private void Awake()
	{
		txtTitle = transform.Find("txtTitle").GetComponent<MyText>();
		Center_WindowAdaption = transform.Find("Center").GetComponent<WindowAdaption>();
		Center_CanvasGroup = transform.Find("Center").GetComponent<CanvasGroup>();
		Instruction1 = transform.Find("Center/Instruction1").GetComponent<Image>();
		Arrow1 = transform.Find("Center/Arrow1").GetComponent<Image>();
		Instruction2 = transform.Find("Center/Instruction2").GetComponent<Image>();
		Arrow2 = transform.Find("Center/Arrow2").GetComponent<Image>();
		Instruction3 = transform.Find("Center/Instruction3").GetComponent<Image>();
		// UpArrow sits under Instruction3 rather than directly under Center, so moving
		// Instruction3 in the hierarchy also changes this path.
		UpArrow = transform.Find("Center/Instruction3/UpArrow").GetComponent<Image>();
		Arrow3 = transform.Find("Center/Arrow3").GetComponent<Image>();
		Instruction4 = transform.Find("Center/Instruction4").GetComponent<Image>();
		Arrow4 = transform.Find("Center/Arrow4").GetComponent<Image>();
		Instruction5 = transform.Find("Center/Instruction5").GetComponent<Image>();
		
	}
}
