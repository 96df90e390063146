/*
 * Resolves the reward slot's child widgets by path in Awake. If a child is renamed or moved, Find
 * returns null and GetComponent then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPassRewardSlot : MonoBehaviour
{
	public ButtonPress Bg;
	public Image ItemIcon;
	public MyText Count;
	public Image RedDot;
	public Image Claimed;
	public Image Locked;

	private void Awake()
	{
		Bg = transform.Find("Bg").GetComponent<ButtonPress>();
		ItemIcon = transform.Find("Bg/ItemIcon").GetComponent<Image>();
		Count = transform.Find("Bg/Count").GetComponent<MyText>();
		RedDot = transform.Find("Bg/RedDot").GetComponent<Image>();
		Claimed = transform.Find("Bg/Claimed").GetComponent<Image>();
		Locked = transform.Find("Bg/Locked").GetComponent<Image>();
	}
}
