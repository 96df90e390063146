/*
 * Holds the task panel's background, its layout, the title text and the task line template. Awake
 * finds each one by path.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGuideTaskDescItem : MonoBehaviour
{
	public Image Bg_Image;
	public VerticalLayoutGroup Bg_VerticalLayoutGroup;
	public MyText txtTittle;
	public HorizontalLayoutGroup TaskNode;

	void Awake()
	{
		Bg_Image = transform.Find("Bg").GetComponent<Image>();
		Bg_VerticalLayoutGroup = transform.Find("Bg").GetComponent<VerticalLayoutGroup>();
		txtTittle = transform.Find("Bg/txtTittle").GetComponent<MyText>();
		// This row is the template that UIGuideTaskDescItem hides and clones for each task.
		TaskNode = transform.Find("Bg/TaskNode#").GetComponent<HorizontalLayoutGroup>();
	}
}
