// Is UI Prefab

using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Caches the tab prefab's parts: the clickable inactive visual with its red dot and text, and the
/// non-clickable active visual with its text. UIBirthdayOneTab toggles between the two visuals.
/// </summary>
public class uiUIBirthdayOneTab: MonoBehaviour
{
    public ButtonPress InactiveTab;
	public Image RedDot;
	public MyText InactiveTabText;
	public Image ActiveTab;
	public MyText ActiveTabText;

    private void Awake()
    {
        InactiveTab = transform.Find("InactiveTab").GetComponent<ButtonPress>();
		// RedDot sits under InactiveTab, so hiding the inactive visual also hides the dot.
		RedDot = transform.Find("InactiveTab/RedDot").GetComponent<Image>();
		InactiveTabText = transform.Find("InactiveTab/InactiveTabText").GetComponent<MyText>();
		ActiveTab = transform.Find("ActiveTab").GetComponent<Image>();
		ActiveTabText = transform.Find("ActiveTab/ActiveTabText").GetComponent<MyText>();
    }
}
