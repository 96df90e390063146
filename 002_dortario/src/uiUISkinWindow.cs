/*
 * Caches the skin window's view components. Awake finds each node by path under this transform and
 * stores its component in a public field, so other code reads fields instead of searching the
 * hierarchy. The nodes cover the top info area (name, level, upgrade progress, rename and forge
 * buttons), a Spine character with a display switch, a tab bar and a content background. They also
 * cover a bottom area with close, purchase and jump buttons and a tip text. Some nodes are read
 * twice for two component types.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUISkinWindow : MonoBehaviour
{
	/// <summary>
	/// Every public field here is reassigned in Awake, so any value set in the Inspector is
	/// replaced at startup.
	/// </summary>
	public RectTransform TipPosition;
	public RectTransform CommonPlayerItem;
	public Image RedDot;
	public MyText NameText_MyText;
	public ContentSizeFitter NameText_ContentSizeFitter;
	public ButtonPress RenameButton;
	public MyText LevelText_MyText;
	public ContentSizeFitter LevelText_ContentSizeFitter;
	public Image UpgradeFiller;
	public ButtonPress JumpForgeButton;
	public SkeletonGraphic Character;
	public MyText CharacterNameText;
	public ButtonPress DisplaySwitch;
	public Image SwitchFiller;
	public Image SwitchIcon;
	public Image EyeIcon;
	public Image TabArea_Image;
	public HorizontalLayoutGroup TabArea_HorizontalLayoutGroup;
	public Image ContentBackground;
	public ButtonPress CloseButton;

	public ButtonPress PurchaseButton_ButtonPress;
	public HorizontalLayoutGroup PurchaseButton_HorizontalLayoutGroup;
	public MyText CurrentNumber;
	public MyText TargetNumber;
	public ButtonPress JumpButton;
	public MyText TipText_MyText;
	public ContentSizeFitter TipText_ContentSizeFitter;
	/// <summary>
	/// transform.Find returns null for a path that does not exist, and calling GetComponent on that
	/// null throws. A renamed or moved node therefore stops Awake at that line, and every field
	/// after it stays unassigned.
	/// </summary>
	private void Awake()
	{
		TipPosition = transform.Find("TipPosition").GetComponent<RectTransform>();
		// The "#" characters belong to the node names themselves and must match the hierarchy
		// exactly, including the trailing "#" on CommonPlayerItem# and TabArea#.
		CommonPlayerItem = transform.Find("#DisplayBackground/#TopArea/CommonPlayerItem#").GetComponent<RectTransform>();
		RedDot = transform.Find("#DisplayBackground/#TopArea/RedDot").GetComponent<Image>();
		NameText_MyText = transform.Find("#DisplayBackground/#TopArea/#RenameBackground/NameText").GetComponent<MyText>();
		// The same NameText node supplies both MyText and ContentSizeFitter. LevelText, TabArea#,
		// PurchaseButton and TipText are likewise read once per component type.
		NameText_ContentSizeFitter = transform.Find("#DisplayBackground/#TopArea/#RenameBackground/NameText").GetComponent<ContentSizeFitter>();
		RenameButton = transform.Find("#DisplayBackground/#TopArea/#RenameBackground/RenameButton").GetComponent<ButtonPress>();
		LevelText_MyText = transform.Find("#DisplayBackground/#TopArea/LevelText").GetComponent<MyText>();
		LevelText_ContentSizeFitter = transform.Find("#DisplayBackground/#TopArea/LevelText").GetComponent<ContentSizeFitter>();
		UpgradeFiller = transform.Find("#DisplayBackground/#TopArea/#UpgradeProgress/UpgradeFiller").GetComponent<Image>();
		JumpForgeButton = transform.Find("#DisplayBackground/#TopArea/JumpForgeButton").GetComponent<ButtonPress>();
		Character = transform.Find("#DisplayBackground/Character").GetComponent<SkeletonGraphic>();
		CharacterNameText = transform.Find("#DisplayBackground/CharacterNameText").GetComponent<MyText>();
		DisplaySwitch = transform.Find("#DisplayBackground/DisplaySwitch").GetComponent<ButtonPress>();
		SwitchFiller = transform.Find("#DisplayBackground/DisplaySwitch/SwitchFiller").GetComponent<Image>();
		SwitchIcon = transform.Find("#DisplayBackground/DisplaySwitch/SwitchIcon").GetComponent<Image>();
		// EyeIcon is nested under SwitchIcon, so its path runs through the display switch.
		EyeIcon = transform.Find("#DisplayBackground/DisplaySwitch/SwitchIcon/EyeIcon").GetComponent<Image>();
		TabArea_Image = transform.Find("#TabBarBackground/TabArea#").GetComponent<Image>();
		TabArea_HorizontalLayoutGroup = transform.Find("#TabBarBackground/TabArea#").GetComponent<HorizontalLayoutGroup>();
		ContentBackground = transform.Find("ContentBackground").GetComponent<Image>();
		CloseButton = transform.Find("#BottomBackground/CloseButton").GetComponent<ButtonPress>();
		// CurrentNumber and TargetNumber are found below as children of this PurchaseButton node.
		PurchaseButton_ButtonPress = transform.Find("#BottomBackground/PurchaseButton").GetComponent<ButtonPress>();
		PurchaseButton_HorizontalLayoutGroup = transform.Find("#BottomBackground/PurchaseButton").GetComponent<HorizontalLayoutGroup>();
		CurrentNumber = transform.Find("#BottomBackground/PurchaseButton/CurrentNumber").GetComponent<MyText>();
		TargetNumber = transform.Find("#BottomBackground/PurchaseButton/TargetNumber").GetComponent<MyText>();
		JumpButton = transform.Find("#BottomBackground/JumpButton").GetComponent<ButtonPress>();
		TipText_MyText = transform.Find("#BottomBackground/TipText").GetComponent<MyText>();
		TipText_ContentSizeFitter = transform.Find("#BottomBackground/TipText").GetComponent<ContentSizeFitter>();
	}
}
