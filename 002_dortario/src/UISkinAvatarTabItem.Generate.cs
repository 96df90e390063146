/*
 * Caches the tab's active and inactive buttons, found by path under this object when Unity wakes
 * the component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiUISkinAvatarTabItem : UnityEngine.MonoBehaviour
{ 
	public ButtonPress InactiveNode;
	public ButtonPress ActiveNode;

	private void Awake() 
	{
		var tabViewTrans = this.transform;
		InactiveNode = tabViewTrans.Find("InactiveNode").GetComponent<ButtonPress>();
		ActiveNode = tabViewTrans.Find("ActiveNode").GetComponent<ButtonPress>();
	}
}
