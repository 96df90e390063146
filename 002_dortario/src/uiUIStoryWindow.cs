/*
 * Holds the story window's view references, the story parent and the skip button, which Awake
 * finds by child name.
 */
using ET;
using UnityEngine;

/// <summary>
/// ui cs class
/// ps:该文件由editor工具targetF8自动生成，请勿手动修改
/// </summary>
public class uiUIStoryWindow : MonoBehaviour
{
	public RectTransform StoryParent;
	public ButtonPress BtnJump;	private void Awake()
	{
		StoryParent = transform.Find("StoryParent").GetComponent<RectTransform>();
		BtnJump = transform.Find("BtnJump").GetComponent<ButtonPress>();
	}

}
