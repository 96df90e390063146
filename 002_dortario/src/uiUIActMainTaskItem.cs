/*
 * Binds the task item in Awake: background image and its Canvas, a parent holding three task
 * slots, and a completion tip with a spine.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIActMainTaskItem : MonoBehaviour
{
	public Image Bg_Image;
	public Canvas Bg_Canvas;
	public RectTransform TaskParent;
	public RectTransform Task1;
	public RectTransform Task2;
	public RectTransform Task3;
	public RectTransform CompleteTip;
	public SkeletonGraphic spine;
	void Awake()
	{
		// Bg supplies both an Image and a Canvas component from one object.
		Bg_Image = transform.Find("Bg").GetComponent<Image>();
		Bg_Canvas = transform.Find("Bg").GetComponent<Canvas>();
		TaskParent = transform.Find("TaskParent").GetComponent<RectTransform>();
		// The trailing "#" belongs to each slot's child name, so the paths must match it exactly.
		Task1 = transform.Find("TaskParent/Task1#").GetComponent<RectTransform>();
		Task2 = transform.Find("TaskParent/Task2#").GetComponent<RectTransform>();
		Task3 = transform.Find("TaskParent/Task3#").GetComponent<RectTransform>();
		CompleteTip = transform.Find("CompleteTip").GetComponent<RectTransform>();
		spine = transform.Find("CompleteTip/spine").GetComponent<SkeletonGraphic>();
	}
}
