/*
 * Caches the slot's background button, item icon and count text, found by child path in Awake, for
 * UISupervisorPassExpiredSlot.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPassExpiredSlot : MonoBehaviour
{
	public ButtonPress Bg;
	public Image ItemIcon;
	public MyText Count;
	private void Awake()
	{
		Bg = transform.Find("Bg").GetComponent<ButtonPress>();

		ItemIcon = transform.Find("Bg/ItemIcon").GetComponent<Image>();

		Count = transform.Find("Bg/Count").GetComponent<MyText>();
	}
}
