/*
 * Caches the skin pack select window's close button, scroll area and claim button from fixed child
 * paths in Awake. If a path does not resolve, Find returns null and GetComponent throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUISkinPackSelectWindow : MonoBehaviour
{
	public ButtonPress CloseButton;
	public ScrollRect ScrollArea;
	public ButtonPress ClaimButton;

	private void Awake()
	{
		CloseButton = transform.Find("#Main/CloseButton").GetComponent<ButtonPress>();
		ScrollArea = transform.Find("#Main/ScrollArea").GetComponent<ScrollRect>();
		ClaimButton = transform.Find("#Main/ClaimButton").GetComponent<ButtonPress>();
	}
}
