/*
 * Caches the ticket window's close button, ticket image and jump button by path in Awake. The jump
 * button sits one level deeper, under #BottomArea.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUISkinTicketWindow : MonoBehaviour
{
	public ButtonPress CloseButton;
	public Image TicketImage;
	public ButtonPress JumpButton;

	private void Awake()
	{
		CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
		TicketImage = transform.Find("#Content/TicketImage").GetComponent<Image>();
		JumpButton = transform.Find("#Content/#BottomArea/JumpButton").GetComponent<ButtonPress>();
	}
}
