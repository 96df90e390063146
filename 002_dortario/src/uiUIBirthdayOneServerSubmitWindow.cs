// Is UI Prefab

using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Holds references to a window prefab's child components, found by path in Awake; each path and
/// component type must match the prefab hierarchy.
/// </summary>
public class uiUIBirthdayOneServerSubmitWindow: MonoBehaviour
{
    public MyText CountDownText;
	public ButtonPress TipButton;
	public ButtonPress btnTokenShop;
	public Image imgTokenShopReddot;
	public ButtonPress CloseButton;
	public ButtonPress PersonalButton;
	/// <summary>
	/// This is the red dot under PersonalButton. The field name and the node name share this
	/// spelling, so they must be changed together.
	/// </summary>
	public Image PeresonalRedDot;
	public ButtonPress GlobalButton;
	public Image GlobalRedDot;
	public ButtonPress SignInButton;
	public Image ShareRedDot;
	public Image SelectedTab;
	public Image SelectedIcon;
	public MyText SelectedText;
	/// <summary>
	/// These three fields are child page roots, found by their "ui#" names and kept as GameObjects
	/// rather than components.
	/// </summary>
	public GameObject uiUIBirthdayOnePersonal;
	public GameObject uiUIBirthdayOneGlobal;
	public GameObject uiUIBirthdayOneSignIn;

    /// <summary>
    /// transform.Find returns null for a missing path, and calling GetComponent on that null
    /// throws, so renaming or moving a node in the prefab breaks Awake.
    /// </summary>
    private void Awake()
    {
        // Paths under "#Title" and "#BottomBackground" go through container nodes that have no
        // field of their own.
        CountDownText = transform.Find("#Title/CountDownText").GetComponent<MyText>();
		TipButton = transform.Find("#Title/TipButton").GetComponent<ButtonPress>();
		btnTokenShop = transform.Find("btnTokenShop").GetComponent<ButtonPress>();
		imgTokenShopReddot = transform.Find("btnTokenShop/imgTokenShopReddot").GetComponent<Image>();
		CloseButton = transform.Find("#BottomBackground/CloseButton").GetComponent<ButtonPress>();
		PersonalButton = transform.Find("#BottomBackground/PersonalButton").GetComponent<ButtonPress>();
		PeresonalRedDot = transform.Find("#BottomBackground/PersonalButton/PeresonalRedDot").GetComponent<Image>();
		GlobalButton = transform.Find("#BottomBackground/GlobalButton").GetComponent<ButtonPress>();
		GlobalRedDot = transform.Find("#BottomBackground/GlobalButton/GlobalRedDot").GetComponent<Image>();
		SignInButton = transform.Find("#BottomBackground/SignInButton").GetComponent<ButtonPress>();
		ShareRedDot = transform.Find("#BottomBackground/SignInButton/ShareRedDot").GetComponent<Image>();
		SelectedTab = transform.Find("#BottomBackground/SelectedTab").GetComponent<Image>();
		SelectedIcon = transform.Find("#BottomBackground/SelectedTab/SelectedIcon").GetComponent<Image>();
		SelectedText = transform.Find("#BottomBackground/SelectedTab/SelectedText").GetComponent<MyText>();
		uiUIBirthdayOnePersonal = transform.Find("ui#UIBirthdayOnePersonal").gameObject;
		uiUIBirthdayOneGlobal = transform.Find("ui#UIBirthdayOneGlobal").gameObject;
		uiUIBirthdayOneSignIn = transform.Find("ui#UIBirthdayOneSignIn").gameObject;
    }
}
