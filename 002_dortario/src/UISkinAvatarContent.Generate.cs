/*
 * Caches the avatar list's ScrollRect when Unity wakes the component, looking it up by its path
 * under this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiUISkinAvatarContent : UnityEngine.MonoBehaviour
{ 
	public ScrollRect AvatarScroll;

	private void Awake() 
	{
		var tabViewTrans = this.transform;
		AvatarScroll = tabViewTrans.Find("#Background/AvatarScroll").GetComponent<ScrollRect>();
	}
}
