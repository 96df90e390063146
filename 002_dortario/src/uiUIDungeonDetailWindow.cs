/*
 * Collects the detail window's title, buttons and Center container by path in Awake, for
 * UIDungeonDetailWindow.
 */
using UnityEngine.UI;
using UnityEngine;
using Dortario.Game;
using Spine.Unity;
using DG.Tweening;

public class uiUIDungeonDetailWindow: MonoBehaviour
{
	public MyText TitleText;
	public ButtonPress CloseButton;
	public RectTransform Center;
	public ButtonPress EnterButton;

	void Awake()
	{
		TitleText = transform.Find("#Content/#TitleArea/TitleText").GetComponent<MyText>();
		CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
		// UIDungeonDetailWindow uses Center as the parent of the per-dungeon detail elements it
		// creates.
		Center = transform.Find("#Content/Center").GetComponent<RectTransform>();
		EnterButton = transform.Find("#Content/EnterButton").GetComponent<ButtonPress>();
	}
}
