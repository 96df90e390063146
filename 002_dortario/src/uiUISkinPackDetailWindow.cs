/*
 * Binds the pack window's close button and scroll area under its main node when the object wakes.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class uiUISkinPackDetailWindow : MonoBehaviour
{
    public ButtonPress  CloseButton;
    public ScrollRect        ScrollArea;

	void Awake()
	{
        CloseButton = transform.Find("#Main/CloseButton").GetComponent<ButtonPress>();
        ScrollArea = transform.Find("#Main/ScrollArea").GetComponent<ScrollRect>();
    }
}
