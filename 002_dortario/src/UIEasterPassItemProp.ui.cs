/*
 * Holds the reward slot's view references, filled in Awake by child path. Most elements sit under
 * "PropButton", and the weapon icon is nested inside its background.
 */
using ET;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterPassItemProp : MonoBehaviour
{
	public ButtonPress PropButton;
	public SkeletonGraphic PropSpine;
	public Image WeaponBackground;
	public Image WeaponIcon;
	public Image PropIcon;
	public MyText PropCount;
	public Image RedDot;
	public Image LockIcon;
	public Image PropMask;
	public Image Line_Image;

	public LayoutElement Line_LayoutElement;
	/// <summary>
	/// Every lookup must succeed; a missing path makes GetComponent run on a null result and throw.
	/// </summary>
	private void Awake()
	{
		PropButton = transform.Find("PropButton").GetComponent<ButtonPress>();
		PropSpine = transform.Find("PropButton/PropSpine").GetComponent<SkeletonGraphic>();
		WeaponBackground = transform.Find("PropButton/WeaponBackground").GetComponent<Image>();
		WeaponIcon = transform.Find("PropButton/WeaponBackground/WeaponIcon").GetComponent<Image>();
		PropIcon = transform.Find("PropButton/PropIcon").GetComponent<Image>();
		PropCount = transform.Find("PropButton/PropCount").GetComponent<MyText>();
		RedDot = transform.Find("PropButton/RedDot").GetComponent<Image>();
		LockIcon = transform.Find("PropButton/LockIcon").GetComponent<Image>();
		PropMask = transform.Find("PropButton/PropMask").GetComponent<Image>();
		
		// "Line" is a sibling of PropButton. It is looked up twice so both its Image and its
		// LayoutElement are held, though UIEasterPassItemProp does not read either.
		Line_Image =transform.Find("Line").GetComponent<Image>();
		Line_LayoutElement = transform.Find("Line").GetComponent<LayoutElement>();
	}
}
