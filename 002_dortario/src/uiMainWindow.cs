/*
 * Caches the main window's layout areas and entry objects. Awake resolves fixed child paths under
 * Panel with Transform.Find and stores the results in public fields. The areas are fetched as
 * layout or rect components. Each entry is kept as its GameObject, apart from the weekly rank
 * item, which is kept as a RectTransform. Paths must match the hierarchy exactly, including the
 * '#' characters.
 */
using Dortario.Game;
using Dortario.PB;
using Dortario.Framework;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class uiMainWindow : MonoBehaviour
{
/// <summary>
/// The CanvasGroup on the Panel root. Every other path starts under Panel.
/// </summary>
public CanvasGroup Panel;
/// <summary>
/// Grid holding the largest group of entries, 23 objects, from ui#UIMainSignInItem through
/// ui#UIMainEmailItem.
/// </summary>
public GridLayoutGroup LeftTop;
/// <summary>
/// LeftMid, RightTop and RightMid are only fetched. No child of them is looked up here.
/// </summary>
public RectTransform LeftMid;
/// <summary>
/// Vertical group holding nine entries, the pay, pack, pass, turntable, flip box and VIP items.
/// </summary>
public VerticalLayoutGroup LeftBottom;
public VerticalLayoutGroup RightTop;
public RectTransform RightMid;
/// <summary>
/// Vertical group holding the weekly rank item and five ui# entries.
/// </summary>
public VerticalLayoutGroup RightBottom;
/// <summary>
/// Kept as a RectTransform, unlike the other entries. Its child name ends in '#' rather than
/// starting with 'ui#'.
/// </summary>
public RectTransform UIMainWeeklyRankItem;
/// <summary>
/// CenterTop holds five entries, and CenterBottom holds only the bottom guide bubble.
/// </summary>
public RectTransform CenterTop;
public RectTransform CenterBottom;
public GameObject uiUIMainSignInItem;
public GameObject uiUIMainTechnologyItem;
public GameObject uiUIMainFreeRewardItem;
public GameObject uiUIMainOrderItem;
public GameObject uiUIMainChestItem;
public GameObject uiUIMainSevenDayItem;
public GameObject uiUIMainHallowmasItem;
public GameObject uiUIMainThanksgivingItem;
public GameObject uiUIMainChristmasItem;
public GameObject uiUIMainNewYearItem;
public GameObject uiUIMainBirthdayOneItem;
public GameObject uiUIMainEasterItem;
public GameObject uiUIMainMothersDayItem;
public GameObject uiUIMainWorldBossItem;
public GameObject uiUIMainChristmasTree;
public GameObject uiUIMainValentinesDay;
public GameObject uiUIMainBirthdayOneSubmit;
public GameObject uiUIMainSupervisorDrawPackEntry;
public GameObject uiUIMainSupervisorGrowthPackEntry;
public GameObject uiUIMainSupervisorPiecePropPackEntry;
public GameObject uiUIMainReturnItem;
public GameObject uiUIMainReturnPackItem;
public GameObject uiUIMainEmailItem;
public GameObject uiUIMainCumulativePayItem;
public GameObject uiUIMainNewYearCumulativePayItem;
public GameObject uiUIMainBirthdayOneCumulativePayItem;
public GameObject uiUIMainEasterCumulativePayItem;
public GameObject uiUIMainNewPlayerPackItem;
public GameObject uiUIMainBattlePassItem;
public GameObject uiUIMainTurntableItem;
public GameObject uiUIMainFlipBoxItem;
public GameObject uiUIMainVIPItem;
public GameObject uiUIMainActivePassItem;
public GameObject uiUIMainSprintActItem;
public GameObject uiUIMainActivityTerrainItem;
public GameObject uiUIMainSavingPotItem;
public GameObject uiUIMainUpgradeItem;
public GameObject uiUIMainTaskItem;
public GameObject uiUIMainProductPreferItem;
public GameObject uiUIMainMapItem;
public GameObject uiUIMainTotalRevenueItem;
public GameObject uiUIMainGuideBubbleTopItem;
public GameObject uiUIMainGuideBubbleBottomItem;
/// <summary>
/// Awake overwrites every field, so any value assigned in the Inspector is replaced. It runs before
/// this object's Start.
/// </summary>
private void Awake()
{
// Find is relative to this transform. If a path does not match, Find returns null and the
// following GetComponent or .gameObject throws. The rest of Awake is then skipped and later fields
// keep their old values.
Panel = transform.Find("Panel").GetComponent<CanvasGroup>();
LeftTop = transform.Find("Panel/LeftTop").GetComponent<GridLayoutGroup>();
LeftMid = transform.Find("Panel/LeftMid").GetComponent<RectTransform>();
LeftBottom = transform.Find("Panel/LeftBottom").GetComponent<VerticalLayoutGroup>();
RightTop = transform.Find("Panel/RightTop").GetComponent<VerticalLayoutGroup>();
RightMid = transform.Find("Panel/RightMid").GetComponent<RectTransform>();
RightBottom = transform.Find("Panel/RightBottom").GetComponent<VerticalLayoutGroup>();
// Found under RightBottom by its exact '#'-suffixed name.
UIMainWeeklyRankItem = transform.Find("Panel/RightBottom/UIMainWeeklyRankItem#").GetComponent<RectTransform>();
CenterTop = transform.Find("Panel/CenterTop").GetComponent<RectTransform>();
CenterBottom = transform.Find("Panel/CenterBottom").GetComponent<RectTransform>();
// The 23 LeftTop entries follow, each stored as the child's GameObject.
uiUIMainSignInItem = transform.Find("Panel/LeftTop/ui#UIMainSignInItem").gameObject;
uiUIMainTechnologyItem = transform.Find("Panel/LeftTop/ui#UIMainTechnologyItem").gameObject;
uiUIMainFreeRewardItem = transform.Find("Panel/LeftTop/ui#UIMainFreeRewardItem").gameObject;
uiUIMainOrderItem = transform.Find("Panel/LeftTop/ui#UIMainOrderItem").gameObject;
uiUIMainChestItem = transform.Find("Panel/LeftTop/ui#UIMainChestItem").gameObject;
uiUIMainSevenDayItem = transform.Find("Panel/LeftTop/ui#UIMainSevenDayItem").gameObject;
uiUIMainHallowmasItem = transform.Find("Panel/LeftTop/ui#UIMainHallowmasItem").gameObject;
uiUIMainThanksgivingItem = transform.Find("Panel/LeftTop/ui#UIMainThanksgivingItem").gameObject;
uiUIMainChristmasItem = transform.Find("Panel/LeftTop/ui#UIMainChristmasItem").gameObject;
uiUIMainNewYearItem = transform.Find("Panel/LeftTop/ui#UIMainNewYearItem").gameObject;
uiUIMainBirthdayOneItem = transform.Find("Panel/LeftTop/ui#UIMainBirthdayOneItem").gameObject;
uiUIMainEasterItem = transform.Find("Panel/LeftTop/ui#UIMainEasterItem").gameObject;
uiUIMainMothersDayItem = transform.Find("Panel/LeftTop/ui#UIMainMothersDayItem").gameObject;
uiUIMainWorldBossItem = transform.Find("Panel/LeftTop/ui#UIMainWorldBossItem").gameObject;
uiUIMainChristmasTree = transform.Find("Panel/LeftTop/ui#UIMainChristmasTree").gameObject;
uiUIMainValentinesDay = transform.Find("Panel/LeftTop/ui#UIMainValentinesDay").gameObject;
uiUIMainBirthdayOneSubmit = transform.Find("Panel/LeftTop/ui#UIMainBirthdayOneSubmit").gameObject;
uiUIMainSupervisorDrawPackEntry = transform.Find("Panel/LeftTop/ui#UIMainSupervisorDrawPackEntry").gameObject;
uiUIMainSupervisorGrowthPackEntry = transform.Find("Panel/LeftTop/ui#UIMainSupervisorGrowthPackEntry").gameObject;
uiUIMainSupervisorPiecePropPackEntry = transform.Find("Panel/LeftTop/ui#UIMainSupervisorPiecePropPackEntry").gameObject;
uiUIMainReturnItem = transform.Find("Panel/LeftTop/ui#UIMainReturnItem").gameObject;
uiUIMainReturnPackItem = transform.Find("Panel/LeftTop/ui#UIMainReturnPackItem").gameObject;
uiUIMainEmailItem = transform.Find("Panel/LeftTop/ui#UIMainEmailItem").gameObject;
// Nine LeftBottom entries, including ui#UIMainTurntableItem and ui#UIMainVIPItem.
uiUIMainCumulativePayItem = transform.Find("Panel/LeftBottom/ui#UIMainCumulativePayItem").gameObject;
uiUIMainNewYearCumulativePayItem = transform.Find("Panel/LeftBottom/ui#UIMainNewYearCumulativePayItem").gameObject;
uiUIMainBirthdayOneCumulativePayItem = transform.Find("Panel/LeftBottom/ui#UIMainBirthdayOneCumulativePayItem").gameObject;
uiUIMainEasterCumulativePayItem = transform.Find("Panel/LeftBottom/ui#UIMainEasterCumulativePayItem").gameObject;
uiUIMainNewPlayerPackItem = transform.Find("Panel/LeftBottom/ui#UIMainNewPlayerPackItem").gameObject;
uiUIMainBattlePassItem = transform.Find("Panel/LeftBottom/ui#UIMainBattlePassItem").gameObject;
uiUIMainTurntableItem = transform.Find("Panel/LeftBottom/ui#UIMainTurntableItem").gameObject;
uiUIMainFlipBoxItem = transform.Find("Panel/LeftBottom/ui#UIMainFlipBoxItem").gameObject;
uiUIMainVIPItem = transform.Find("Panel/LeftBottom/ui#UIMainVIPItem").gameObject;
// Five RightBottom entries, including ui#UIMainUpgradeItem.
uiUIMainActivePassItem = transform.Find("Panel/RightBottom/ui#UIMainActivePassItem").gameObject;
uiUIMainSprintActItem = transform.Find("Panel/RightBottom/ui#UIMainSprintActItem").gameObject;
uiUIMainActivityTerrainItem = transform.Find("Panel/RightBottom/ui#UIMainActivityTerrainItem").gameObject;
uiUIMainSavingPotItem = transform.Find("Panel/RightBottom/ui#UIMainSavingPotItem").gameObject;
uiUIMainUpgradeItem = transform.Find("Panel/RightBottom/ui#UIMainUpgradeItem").gameObject;
// Five CenterTop entries, ending with the top guide bubble.
uiUIMainTaskItem = transform.Find("Panel/CenterTop/ui#UIMainTaskItem").gameObject;
uiUIMainProductPreferItem = transform.Find("Panel/CenterTop/ui#UIMainProductPreferItem").gameObject;
uiUIMainMapItem = transform.Find("Panel/CenterTop/ui#UIMainMapItem").gameObject;
uiUIMainTotalRevenueItem = transform.Find("Panel/CenterTop/ui#UIMainTotalRevenueItem").gameObject;
uiUIMainGuideBubbleTopItem = transform.Find("Panel/CenterTop/ui#UIMainGuideBubbleTopItem").gameObject;
// The single CenterBottom entry.
uiUIMainGuideBubbleBottomItem = transform.Find("Panel/CenterBottom/ui#UIMainGuideBubbleBottomItem").gameObject;
}
}
