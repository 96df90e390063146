/*
 * Binding for the avatar frame content; its Awake looks up no children.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiUISkinAvatarFrameContent : UnityEngine.MonoBehaviour
{ 
	private void Awake() 
	{
	}
}
