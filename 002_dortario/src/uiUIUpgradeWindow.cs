/*
 * Holds references to the widgets of an upgrade window and fills every one of them in Awake by
 * looking up fixed child paths under this object's transform. The hierarchy has two branches under
 * a node named CanvasGroup. UnlockPop holds the build cost button, the shop link and the buff tip.
 * UpgradePop holds the level, product, star progress, supervisor and managed-device slots, device
 * stats, warehouse capacity and the upgrade cost button. Awake overwrites each field, so any value
 * assigned before it runs is replaced, and each path string must match the hierarchy's child names
 * exactly.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIUpgradeWindow : MonoBehaviour
{
	/// <summary>
	/// Root node of both pop-ups; every path in Awake begins with this node's name.
	/// </summary>
	public CanvasGroup CanvasGroup;
	public RectTransform UnlockPop;
	/// <summary>
	/// These two fields read different components from the same UnlockPopRect node. The suffix
	/// after the underscore names the component type, a pattern repeated for shopLvTxt, Build,
	/// SupervisorInfo, ProductRarity, GearMuti, Stars, Profit, WarehouseInfo, Upgrade and other
	/// nodes.
	/// </summary>
	public Image UnlockPopRect_Image;
	public VerticalLayoutGroup UnlockPopRect_VerticalLayoutGroup;
	public RectTransform topNode;
	public Text Name_Unlock;
	public Image Icon_Unlock;
	public RectTransform midNode;
	public Button btnJumpShop;
	/// <summary>
	/// Three components taken from the single shopLvTxt node under btnJumpShop. The underline and
	/// enoughIcon images are children of that text node rather than of the button.
	/// </summary>
	public MyText shopLvTxt_MyText;
	public ContentSizeFitter shopLvTxt_ContentSizeFitter;
	public TextSetMaxWidth shopLvTxt_TextSetMaxWidth;
	public Image shopTxtUnderline;
	public Image enoughIcon;
	/// <summary>
	/// Press handling and cost display share the Build node, and the cost text sits one level down,
	/// under a child named "#".
	/// </summary>
	public ButtonPress Build_ButtonPress;
	public CostButton Build_CostButton;
	public MyText Cost_Build;
	public HorizontalLayoutGroup SupervisorUpgradeProp;
	public MyText UnlockBuffTip;
	public Image UnlockPopArrow;
	/// <summary>
	/// Second branch under CanvasGroup; every field from here to CoinsBlast is found beneath this
	/// node.
	/// </summary>
	public RectTransform UpgradePop;
	public Image UpgradePopRect;
	/// <summary>
	/// CanvasGroup components on two children of the #tranTips node; StarMultiple below is a child
	/// of DoubleProfit.
	/// </summary>
	public CanvasGroup AddWorkingPosition;
	public CanvasGroup DoubleProfit;
	public Text StarMultiple;
	public RectTransform tranKeypointLv;
	public MyText txtKeypointLv;
	public Image imgAttrIcon;
	public MyText txtAttrMultiple;
	/// <summary>
	/// Parent of the supervisor avatar, the info and lock texts, the three managed-device slots and
	/// UnlockTip.
	/// </summary>
	public Image SupervisorBackground;
	public ButtonPress SupervisorAvatar;
	public Image SupervisorUnlockBackground;
	public MyText SupervisorUnlockText;
	public Image SupervisorLockBackground;
	public HorizontalLayoutGroup SupervisorInfo_HorizontalLayoutGroup;
	public ContentSizeFitter SupervisorInfo_ContentSizeFitter;
	public MyText SupervisorInfoValue;
	public MyText SupervisorInfoLockText_MyText;
	public ContentSizeFitter SupervisorInfoLockText_ContentSizeFitter;
	/// <summary>
	/// The three device slots share one layout of press button, Spine light animation, icon image
	/// and info image holding an unlock-level text, and the digit in each field name matches the
	/// digit in its node names.
	/// </summary>
	public ButtonPress ManagedDevice1;
	public Spine.Unity.SkeletonGraphic IconLight1;
	public Image DeviceIcon1;
	public Image ManagedDevice1Info;
	public MyText DeviceUnlockLevel1;
	public ButtonPress ManagedDevice2;
	public Spine.Unity.SkeletonGraphic IconLight2;
	public Image DeviceIcon2;
	public Image ManagedDevice2Info;
	public MyText DeviceUnlockLevel2;
	public ButtonPress ManagedDevice3;
	public Spine.Unity.SkeletonGraphic IconLight3;
	public Image DeviceIcon3;
	public Image ManagedDevice3Info;
	public MyText DeviceUnlockLevel3;
	public Image UnlockTip;
	public MyText TipDesc;
	public Image TipArrow_Image;
	public LayoutElement TipArrow_LayoutElement;
	public Text Lvl;
	public Text Name_Upgrade;
	public Button ProductRarity_Button;
	public Dortario.Game.ButtonScaleAnim ProductRarity_ButtonScaleAnim;
	public Image ProductIcon;
	public Image GearIncomeAddition;
	public Text GearMuti_Text;
	public TextSetMaxWidth GearMuti_TextSetMaxWidth;
	public Image HasBetterGear;
	public HorizontalLayoutGroup Stars_HorizontalLayoutGroup;
	public ContentSizeFitter Stars_ContentSizeFitter;
	/// <summary>
	/// StarLvlProgress is a Slider with a ProgressAnchor child, and a particle image sits under
	/// that anchor.
	/// </summary>
	public Slider StarLvlProgress;
	public RectTransform ProgressAnchor;
	public AssetKits.ParticleImage.ParticleImage ProgressFX;
	/// <summary>
	/// Five reward icons are siblings under the same "#" child of UpgradePopRect as
	/// StarLvlProgress.
	/// </summary>
	public ButtonPress RewardIcon;
	public ButtonPress WeeklyRankRewardIcon;
	public ButtonPress ChristmasRewardIcon;
	public ButtonPress ValentinesRewardIcon;
	public ButtonPress BirthdayOneRewardIcon;
	public RectTransform DeviceInfo;
	public Image DeviceInfoIcon1;
	public Text Profit_Text;
	public TextSetMaxWidth Profit_TextSetMaxWidth;
	public Image DeviceInfoIcon2;
	public Text ProductionDuration;
	public Image imgSlotBg;
	public Image imgSlot;
	public Image RawmaterialIcon;
	public Text NeedRawmaterialNum;
	/// <summary>
	/// Both WarehouseInfo fields come from one node, whose children hold the current capacity, an
	/// arrow image and the next-level capacity.
	/// </summary>
	public ContentSizeFitter WarehouseInfo_ContentSizeFitter;
	public HorizontalLayoutGroup WarehouseInfo_HorizontalLayoutGroup;
	public Text CurrentCapacity;
	public Image Arrow;
	public Text NextLvlCapacity;
	/// <summary>
	/// Press handling and cost display share the Upgrade node, mirroring the Build pair in
	/// UnlockPop.
	/// </summary>
	public ButtonPress Upgrade_ButtonPress;
	public CostButton Upgrade_CostButton;
	public MyText Cost_Upgrade;
	public Text Max;
	/// <summary>
	/// The arrow image under UpgradePop, with the CoinsBlast particle image as its child.
	/// </summary>
	public Image UpgradePopArrow;
	public AssetKits.ParticleImage.ParticleImage CoinsBlast;
	/// <summary>
	/// Unity calls Awake once, when the component is initialized. Each lookup starts again from
	/// this transform, so the statements do not depend on one another and can be reordered.
	/// Transform.Find returns null when any segment of a path has no matching child, and the
	/// chained GetComponent then throws NullReferenceException. That stops Awake and leaves every
	/// later field unassigned. When the node exists but lacks the requested component, GetComponent
	/// returns null, and the failure shows up only when that field is used.
	/// </summary>
	private void Awake()
	{
		// Find splits each path on "/" and matches names level by level, e.g.
		// "CanvasGroup/UnlockPop" means the child UnlockPop of the child CanvasGroup.
		CanvasGroup = transform.Find("CanvasGroup").GetComponent<CanvasGroup>();
		UnlockPop = transform.Find("CanvasGroup/UnlockPop").GetComponent<RectTransform>();
		UnlockPopRect_Image = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect").GetComponent<Image>();
		// Same path as the line above, walked a second time to fetch a second component type;
		// renaming UnlockPopRect means editing every string that contains it.
		UnlockPopRect_VerticalLayoutGroup = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect").GetComponent<VerticalLayoutGroup>();
		topNode = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/topNode").GetComponent<RectTransform>();
		Name_Unlock = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/topNode/Name_Unlock").GetComponent<Text>();
		// "#" here is a literal object name, not a wildcard. Several different nodes are named "#"
		// at different depths, and each is resolved only among the children of the segment before
		// it.
		Icon_Unlock = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/topNode/#/Icon_Unlock").GetComponent<Image>();
		midNode = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/midNode").GetComponent<RectTransform>();
		btnJumpShop = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/midNode/btnJumpShop").GetComponent<Button>();
		shopLvTxt_MyText = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/midNode/btnJumpShop/shopLvTxt").GetComponent<MyText>();
		shopLvTxt_ContentSizeFitter = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/midNode/btnJumpShop/shopLvTxt").GetComponent<ContentSizeFitter>();
		shopLvTxt_TextSetMaxWidth = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/midNode/btnJumpShop/shopLvTxt").GetComponent<TextSetMaxWidth>();
		shopTxtUnderline = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/midNode/btnJumpShop/shopLvTxt/shopTxtUnderline").GetComponent<Image>();
		// enoughIcon sits under the shopLvTxt text node, so moving that text in the hierarchy
		// changes this path too.
		enoughIcon = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/midNode/btnJumpShop/shopLvTxt/enoughIcon").GetComponent<Image>();
		Build_ButtonPress = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/Build").GetComponent<ButtonPress>();
		Build_CostButton = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/Build").GetComponent<CostButton>();
		// Cost_Build lives under a "#" child of Build, not directly under Build.
		Cost_Build = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/Build/#/Cost_Build").GetComponent<MyText>();
		SupervisorUpgradeProp = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/SupervisorUpgradeProp").GetComponent<HorizontalLayoutGroup>();
		UnlockBuffTip = transform.Find("CanvasGroup/UnlockPop/UnlockPopRect/SupervisorUpgradeProp/UnlockBuffTip").GetComponent<MyText>();
		UnlockPopArrow = transform.Find("CanvasGroup/UnlockPop/UnlockPopArrow").GetComponent<Image>();
		UpgradePop = transform.Find("CanvasGroup/UpgradePop").GetComponent<RectTransform>();
		UpgradePopRect = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect").GetComponent<Image>();
		// The #tranTips segment keeps its "#" prefix as part of the name; paths below it up to
		// TipArrow all pass through it.
		AddWorkingPosition = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/AddWorkingPosition").GetComponent<CanvasGroup>();
		DoubleProfit = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/DoubleProfit").GetComponent<CanvasGroup>();
		StarMultiple = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/DoubleProfit/StarMultiple").GetComponent<Text>();
		tranKeypointLv = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/tranKeypointLv").GetComponent<RectTransform>();
		// The path passes through two more literal names, "#bg" and then "#" for the attribute
		// icon and multiplier, so all three segments must match the hierarchy.
		txtKeypointLv = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/tranKeypointLv/#bg/txtKeypointLv").GetComponent<MyText>();
		imgAttrIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/tranKeypointLv/#bg/#/imgAttrIcon").GetComponent<Image>();
		txtAttrMultiple = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/tranKeypointLv/#bg/#/txtAttrMultiple").GetComponent<MyText>();
		SupervisorBackground = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground").GetComponent<Image>();
		SupervisorAvatar = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorAvatar").GetComponent<ButtonPress>();
		SupervisorUnlockBackground = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorAvatar/SupervisorUnlockBackground").GetComponent<Image>();
		SupervisorUnlockText = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorAvatar/SupervisorUnlockBackground/SupervisorUnlockText").GetComponent<MyText>();
		// This node's name ends in "#" while the field's name does not; the string keeps the "#"
		// so it matches the node as named.
		SupervisorLockBackground = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorAvatar/SupervisorLockBackground#").GetComponent<Image>();
		SupervisorInfo_HorizontalLayoutGroup = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorInfo").GetComponent<HorizontalLayoutGroup>();
		SupervisorInfo_ContentSizeFitter = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorInfo").GetComponent<ContentSizeFitter>();
		SupervisorInfoValue = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorInfo/SupervisorInfoValue").GetComponent<MyText>();
		SupervisorInfoLockText_MyText = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorInfoLockText").GetComponent<MyText>();
		SupervisorInfoLockText_ContentSizeFitter = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/SupervisorInfoLockText").GetComponent<ContentSizeFitter>();
		// The next fifteen lookups repeat one pattern for slots 1, 2 and 3. Each slot's children
		// carry the slot digit in their names, e.g.
		// ManagedDevice2/ManagedDevice2Info/DeviceUnlockLevel2, so copying a block for a new slot
		// requires changing every digit in it.
		ManagedDevice1 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice1").GetComponent<ButtonPress>();
		IconLight1 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice1/IconLight1").GetComponent<Spine.Unity.SkeletonGraphic>();
		DeviceIcon1 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice1/DeviceIcon1").GetComponent<Image>();
		ManagedDevice1Info = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice1/ManagedDevice1Info").GetComponent<Image>();
		DeviceUnlockLevel1 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice1/ManagedDevice1Info/DeviceUnlockLevel1").GetComponent<MyText>();
		ManagedDevice2 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice2").GetComponent<ButtonPress>();
		IconLight2 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice2/IconLight2").GetComponent<Spine.Unity.SkeletonGraphic>();
		DeviceIcon2 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice2/DeviceIcon2").GetComponent<Image>();
		ManagedDevice2Info = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice2/ManagedDevice2Info").GetComponent<Image>();
		DeviceUnlockLevel2 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice2/ManagedDevice2Info/DeviceUnlockLevel2").GetComponent<MyText>();
		ManagedDevice3 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice3").GetComponent<ButtonPress>();
		IconLight3 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice3/IconLight3").GetComponent<Spine.Unity.SkeletonGraphic>();
		DeviceIcon3 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice3/DeviceIcon3").GetComponent<Image>();
		ManagedDevice3Info = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice3/ManagedDevice3Info").GetComponent<Image>();
		DeviceUnlockLevel3 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/ManagedDevice3/ManagedDevice3Info/DeviceUnlockLevel3").GetComponent<MyText>();
		// UnlockTip and its text and arrow are children of SupervisorBackground, alongside the
		// device slots; TipArrow supplies both an Image and a LayoutElement.
		UnlockTip = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/UnlockTip").GetComponent<Image>();
		TipDesc = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/UnlockTip/TipDesc").GetComponent<MyText>();
		TipArrow_Image = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/UnlockTip/TipArrow").GetComponent<Image>();
		TipArrow_LayoutElement = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#tranTips/SupervisorBackground/UnlockTip/TipArrow").GetComponent<LayoutElement>();
		Lvl = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Lvl").GetComponent<Text>();
		Name_Upgrade = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Name_Upgrade").GetComponent<Text>();
		ProductRarity_Button = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/ProductRarity").GetComponent<Button>();
		// The component type is written in full with its namespace, because this class itself is
		// declared outside any namespace.
		ProductRarity_ButtonScaleAnim = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/ProductRarity").GetComponent<Dortario.Game.ButtonScaleAnim>();
		ProductIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/ProductRarity/ProductIcon").GetComponent<Image>();
		GearIncomeAddition = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/ProductRarity/GearIncomeAddition").GetComponent<Image>();
		GearMuti_Text = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/ProductRarity/GearIncomeAddition/#/GearMuti").GetComponent<Text>();
		GearMuti_TextSetMaxWidth = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/ProductRarity/GearIncomeAddition/#/GearMuti").GetComponent<TextSetMaxWidth>();
		HasBetterGear = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/ProductRarity/HasBetterGear").GetComponent<Image>();
		Stars_HorizontalLayoutGroup = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Stars").GetComponent<HorizontalLayoutGroup>();
		Stars_ContentSizeFitter = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Stars").GetComponent<ContentSizeFitter>();
		// Find resolves a name to the first matching child, so these lookups depend on
		// UpgradePopRect having exactly one child named "#".
		StarLvlProgress = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/StarLvlProgress").GetComponent<Slider>();
		ProgressAnchor = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/StarLvlProgress/ProgressAnchor").GetComponent<RectTransform>();
		ProgressFX = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/StarLvlProgress/ProgressAnchor/ProgressFX").GetComponent<AssetKits.ParticleImage.ParticleImage>();
		// The five reward icon lookups differ only in their last segment and are independent, so
		// removing one node fails only its own line, and the lines after it then never run.
		RewardIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/RewardIcon").GetComponent<ButtonPress>();
		WeeklyRankRewardIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/WeeklyRankRewardIcon").GetComponent<ButtonPress>();
		ChristmasRewardIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/ChristmasRewardIcon").GetComponent<ButtonPress>();
		ValentinesRewardIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/ValentinesRewardIcon").GetComponent<ButtonPress>();
		BirthdayOneRewardIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/#/BirthdayOneRewardIcon").GetComponent<ButtonPress>();
		DeviceInfo = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo").GetComponent<RectTransform>();
		// DeviceInfoIcon1, Profit, DeviceInfoIcon2, ProductionDuration and RawmaterialIcon sit
		// under DeviceInfo's "#" child, while imgSlotBg is a direct child of DeviceInfo.
		DeviceInfoIcon1 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/#/DeviceInfoIcon1").GetComponent<Image>();
		Profit_Text = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/#/Profit").GetComponent<Text>();
		Profit_TextSetMaxWidth = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/#/Profit").GetComponent<TextSetMaxWidth>();
		DeviceInfoIcon2 = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/#/DeviceInfoIcon2").GetComponent<Image>();
		ProductionDuration = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/#/ProductionDuration").GetComponent<Text>();
		imgSlotBg = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/imgSlotBg").GetComponent<Image>();
		imgSlot = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/imgSlotBg/imgSlot").GetComponent<Image>();
		RawmaterialIcon = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/#/RawmaterialIcon").GetComponent<Image>();
		// NeedRawmaterialNum is nested inside the RawmaterialIcon image rather than being its
		// sibling.
		NeedRawmaterialNum = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/DeviceInfo/#/RawmaterialIcon/NeedRawmaterialNum").GetComponent<Text>();
		WarehouseInfo_ContentSizeFitter = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/WarehouseInfo").GetComponent<ContentSizeFitter>();
		WarehouseInfo_HorizontalLayoutGroup = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/WarehouseInfo").GetComponent<HorizontalLayoutGroup>();
		CurrentCapacity = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/WarehouseInfo/CurrentCapacity").GetComponent<Text>();
		Arrow = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/WarehouseInfo/Arrow").GetComponent<Image>();
		NextLvlCapacity = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/WarehouseInfo/NextLvlCapacity").GetComponent<Text>();
		Upgrade_ButtonPress = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Upgrade").GetComponent<ButtonPress>();
		Upgrade_CostButton = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Upgrade").GetComponent<CostButton>();
		Cost_Upgrade = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Upgrade/#/Cost_Upgrade").GetComponent<MyText>();
		// Max is a direct child of UpgradePopRect, next to the Upgrade node, not inside it.
		Max = transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Max").GetComponent<Text>();
		UpgradePopArrow = transform.Find("CanvasGroup/UpgradePop/UpgradePopArrow").GetComponent<Image>();
		// Last lookup in Awake; a field added to this class stays unset unless a matching line is
		// added here.
		CoinsBlast = transform.Find("CanvasGroup/UpgradePop/UpgradePopArrow/CoinsBlast").GetComponent<AssetKits.ParticleImage.ParticleImage>();
	}
}
