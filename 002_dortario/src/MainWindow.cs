/*
 * Builds the main screen out of many sub-items that are created with the window, bound to their
 * own views on awake, and torn down on destroy. Before each show the window refreshes a few of
 * these sub-items in a fixed order. It also exposes helpers that other code calls to toggle screen
 * regions, fade the whole window, place the guide bubble and fetch fly-target positions. The
 * sub-items live in the fields of the second partial part, so the field list, OnAwake and
 * OnDestroy must stay in step whenever one is added or removed.
 */
using Crosstales;
using ET;
using Dortario.PB;
using DG.Tweening;
using Google.Protobuf.Collections;
using Dortario.Framework;
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// 主界面
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.MainWindow)]
public partial class MainWindow : UIWindow
{
    /// <summary>
    /// Filled in by the UIViewBinding attribute. OnAwake hands each sub-item one of its child
    /// objects, so this view must be set before OnAwake runs.
    /// </summary>
    [UIViewBinding]
    uiMainWindow ui;
    /// <summary>
    /// Stays null until the first SetRender call, which fetches or adds the component and caches it
    /// here.
    /// </summary>
    CanvasGroup canvasGroup;
    protected override async ETTask OnAwake()
    {
        // Each Awake is started with Coroutine() and is not awaited. OnAwake therefore returns
        // without waiting for any sub-item to finish its setup, and the sub-items need not finish
        // in the order listed.
        uiUIMainMapItem.Awake(ui.uiUIMainMapItem).Coroutine();
        uiUIMainTechnologyItem.Awake(ui.uiUIMainTechnologyItem).Coroutine();
        uiUIMainUpgradeItem.Awake(ui.uiUIMainUpgradeItem).Coroutine();
        uiUIMainTaskItem.Awake(ui.uiUIMainTaskItem).Coroutine();
        uiUIMainSavingPotItem.Awake(ui.uiUIMainSavingPotItem).Coroutine();
        uiUIMainSignInItem.Awake(ui.uiUIMainSignInItem).Coroutine();
        uiUIMainFreeRewardItem.Awake(ui.uiUIMainFreeRewardItem).Coroutine();
        uiUIMainBattlePassItem.Awake(ui.uiUIMainBattlePassItem).Coroutine();
        uiUIMainChestItem.Awake(ui.uiUIMainChestItem).Coroutine();
        uiUIMainTotalRevenueItem.Awake(ui.uiUIMainTotalRevenueItem).Coroutine();
        uiUIMainVIPItem.Awake(ui.uiUIMainVIPItem).Coroutine();
        uiUIMainActivityTerrainItem.Awake(ui.uiUIMainActivityTerrainItem).Coroutine();
        uiUIMainEmailItem.Awake(ui.uiUIMainEmailItem).Coroutine();
        uiUIMainSprintActItem.Awake(ui.uiUIMainSprintActItem).Coroutine();
        uiUIMainFlipBoxItem.Awake(ui.uiUIMainFlipBoxItem).Coroutine();
        uiUIMainTurntableItem.Awake(ui.uiUIMainTurntableItem).Coroutine();
        uiUIMainNewPlayerPackItem.Awake(ui.uiUIMainNewPlayerPackItem).Coroutine();
        uiUIMainSevenDayItem.Awake(ui.uiUIMainSevenDayItem).Coroutine();
        uiUIMainProductPreferItem.Awake(ui.uiUIMainProductPreferItem).Coroutine();
        uiUIMainOrderItem.Awake(ui.uiUIMainOrderItem).Coroutine();
        uiUIMainReturnPackItem.Awake(ui.uiUIMainReturnPackItem).Coroutine();
        uiUIMainReturnItem.Awake(ui.uiUIMainReturnItem).Coroutine();
        uiUIMainGuideBubbleTopItem.Awake(ui.uiUIMainGuideBubbleTopItem).Coroutine();
        uiUIMainGuideBubbleBottomItem.Awake(ui.uiUIMainGuideBubbleBottomItem).Coroutine();
        uiUIMainHallowmasItem.Awake(ui.uiUIMainHallowmasItem).Coroutine();
        // The weekly rank item receives the GameObject of its view field, while the other
        // sub-items receive the view object itself.
        uiUIMainWeeklyRankItem.Awake(ui.UIMainWeeklyRankItem.gameObject).Coroutine();
        uiUIMainActivePassItem.Awake(ui.uiUIMainActivePassItem).Coroutine();
        uiUIMainThanksgivingItem.Awake(ui.uiUIMainThanksgivingItem).Coroutine();
        uiUIMainChristmasItem.Awake(ui.uiUIMainChristmasItem).Coroutine();
        uiUIMainWorldBossItem.Awake(ui.uiUIMainWorldBossItem).Coroutine();
        uiUIMainChristmasTree.Awake(ui.uiUIMainChristmasTree).Coroutine();
        uiUIMainValentinesDay.Awake(ui.uiUIMainValentinesDay).Coroutine();
        uiUIMainCumulativePayItem.Awake(ui.uiUIMainCumulativePayItem).Coroutine();
        uiUIMainNewYearItem.Awake(ui.uiUIMainNewYearItem).Coroutine();
        uiUIMainNewYearCumulativePayItem.Awake(ui.uiUIMainNewYearCumulativePayItem).Coroutine();
        uiUIMainBirthdayOneItem.Awake(ui.uiUIMainBirthdayOneItem).Coroutine();
        uiUIMainBirthdayOneCumulativePayItem.Awake(ui.uiUIMainBirthdayOneCumulativePayItem).Coroutine();
        uiUIMainBirthdayOneSubmit.Awake(ui.uiUIMainBirthdayOneSubmit).Coroutine();
        uiUIMainEasterItem.Awake(ui.uiUIMainEasterItem).Coroutine();
        uiUIMainEasterCumulativePayItem.Awake(ui.uiUIMainEasterCumulativePayItem).Coroutine();
        uiUIMainMothersDayItem.Awake(ui.uiUIMainMothersDayItem).Coroutine();
        uiUIMainSupervisorDrawPackEntry.Awake(ui.uiUIMainSupervisorDrawPackEntry).Coroutine();
        uiUIMainSupervisorPiecePropPackEntry.Awake(ui.uiUIMainSupervisorPiecePropPackEntry).Coroutine();
        uiUIMainSupervisorGrowthPackEntry.Awake(ui.uiUIMainSupervisorGrowthPackEntry).Coroutine();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // Upgrade is awaited before technology, and both finish before the synchronous steps
        // below. The task view, bubble reset and fly target are therefore set only after those two
        // have refreshed.
        await uiUIMainUpgradeItem.OnBeforeShow();
        await uiUIMainTechnologyItem.OnBeforeShow();
        uiUIMainTaskItem.InitView();
        // Each show starts with both guide bubbles hidden, so a bubble left over from an earlier
        // display does not carry over.
        HideGuideBubble();
        uiUIMainWeeklyRankItem.SetPropsFlyTarget();
    }

    protected override void OnDestroy()
    {
        // Destroys the same 44 sub-items that OnAwake starts. A new sub-item field needs an entry
        // in both lists, or it is either never started or never destroyed.
        uiUIMainMapItem.Destroy();
        uiUIMainTechnologyItem.Destroy();
        uiUIMainUpgradeItem.Destroy();
        uiUIMainTaskItem.Destroy();
        uiUIMainSavingPotItem.Destroy();
        uiUIMainSignInItem.Destroy();
        uiUIMainFreeRewardItem.Destroy();
        uiUIMainBattlePassItem.Destroy();
        uiUIMainChestItem.Destroy();
        uiUIMainTotalRevenueItem.Destroy();
        uiUIMainVIPItem.Destroy();
        uiUIMainActivityTerrainItem.Destroy();
        uiUIMainEmailItem.Destroy();
        uiUIMainSprintActItem.Destroy();
        uiUIMainFlipBoxItem.Destroy();
        uiUIMainTurntableItem.Destroy();
        uiUIMainNewPlayerPackItem.Destroy();
        uiUIMainSevenDayItem.Destroy();
        uiUIMainProductPreferItem.Destroy();
        uiUIMainOrderItem.Destroy();
        uiUIMainReturnPackItem.Destroy();
        uiUIMainReturnItem.Destroy();
        uiUIMainGuideBubbleTopItem.Destroy();
        uiUIMainGuideBubbleBottomItem.Destroy();
        uiUIMainHallowmasItem.Destroy();
        uiUIMainWeeklyRankItem.Destroy();
        uiUIMainActivePassItem.Destroy();
        uiUIMainThanksgivingItem.Destroy();
        uiUIMainChristmasItem.Destroy();
        uiUIMainWorldBossItem.Destroy();
        uiUIMainChristmasTree.Destroy();
        uiUIMainCumulativePayItem.Destroy();
        uiUIMainNewYearItem.Destroy();
        uiUIMainNewYearCumulativePayItem.Destroy();
        uiUIMainValentinesDay.Destroy();
        uiUIMainBirthdayOneItem.Destroy();
        uiUIMainBirthdayOneCumulativePayItem.Destroy();
        uiUIMainBirthdayOneSubmit.Destroy();
        uiUIMainEasterItem.Destroy();
        uiUIMainEasterCumulativePayItem.Destroy();
        uiUIMainMothersDayItem.Destroy();
        uiUIMainSupervisorDrawPackEntry.Destroy();
        uiUIMainSupervisorPiecePropPackEntry.Destroy();
        uiUIMainSupervisorGrowthPackEntry.Destroy();
    }

    public void ShowMainUIArea(UIAreaType type)
    {
        // Treats type as a bit set: a region is active only if its flag is present. For example,
        // LeftTop | RightTop shows those two regions and hides the other five, and passing no
        // flags hides all seven.
        ui.CenterTop.gameObject.SetActive((type & UIAreaType.CenterTop) != 0);
        ui.LeftTop.gameObject.SetActive((type & UIAreaType.LeftTop) != 0);
        ui.LeftMid.gameObject.SetActive((type & UIAreaType.LeftMid) != 0);
        ui.LeftBottom.gameObject.SetActive((type & UIAreaType.LeftBtm) != 0);
        ui.RightTop.gameObject.SetActive((type & UIAreaType.RightTop) != 0);
        ui.RightMid.gameObject.SetActive((type & UIAreaType.RightMid) != 0);
        ui.RightBottom.gameObject.SetActive((type & UIAreaType.RightBtm) != 0);
    }

    public void SetRender(bool render)
    {
        // The CanvasGroup is looked up or added only once and then cached. If that still yields
        // null, the call changes nothing.
        if (canvasGroup == null)
        {
            canvasGroup = transform.GetOrAddComponent<CanvasGroup>();
            if (canvasGroup == null) return;
        }
        // Only alpha changes. A window hidden with render false keeps its layout, and its
        // CanvasGroup interactable and blocksRaycasts settings stay as they were.
        canvasGroup.alpha = render ? 1 : 0;
    }

    public Vector3 GetDoubleRevenueParticleFlyTarget()
    {
        // Delegates to the total revenue sub-item, which supplies the position.
        return uiUIMainTotalRevenueItem.GetDoubleRevenueParticleFlyTarget();
    }

    public RectTransform GetActivityPassItemFlyTarget()
    {
        // Takes the RectTransform straight from the activity pass view, not from the
        // UIMainActivePassItem sub-item.
        return ui.uiUIMainActivePassItem.GetComponent<RectTransform>();
    }

    public void ShowActivityTerrainItemFinger()
    {
        uiUIMainActivityTerrainItem.ShowFinger();
    }

    public void ShowGuideBubble(string iconPath)
    {
        // StoryPosRoot supplies the height that the camera is compared against. When it is null,
        // neither bubble changes.
        var trans = GameEntity.GuideCtrl.StoryPosRoot;
        if (trans == null)
        {
            return;
        }
        // When the camera is above the anchor, the bottom bubble is shown. When the camera is at
        // the same height or lower, the top bubble is shown. In both cases the other bubble is
        // deactivated.
        if (GameEntity.CameraCtrl.mainCamera.transform.position.y > trans.transform.position.y)
        {
            uiUIMainGuideBubbleBottomItem.Show(iconPath);
            uiUIMainGuideBubbleTopItem.SetActivatedState(false);
        }
        else
        {
            uiUIMainGuideBubbleTopItem.Show(iconPath);
            uiUIMainGuideBubbleBottomItem.SetActivatedState(false);
        }
    }
    
    public void HideGuideBubble()
    {
        // Hides both bubbles whatever their current state. OnBeforeShow calls this on every show.
        uiUIMainGuideBubbleTopItem.SetActivatedState(false);
        uiUIMainGuideBubbleBottomItem.SetActivatedState(false);
    }

    public bool IsTaskBtnShow()
    {
        return uiUIMainTaskItem.IsTaskBtnShow();
    }
    
    public Transform GetChristmasTreeFlyTarget()
    {
        // Only this fly target comes from a sub-item method. The Valentine's and BirthdayOne
        // submit targets below are read directly from the view transforms.
        return uiUIMainChristmasTree.GetFlyTarget();
    }

    public Transform GetValentinesDayFlyTarget()
    {
        return ui.uiUIMainValentinesDay.transform;
    }

    public Transform GetBirthdayOneSubmitFlyTarget()
    {
        return ui.uiUIMainBirthdayOneSubmit.transform;
    }
}

public partial class MainWindow
{
    /// <summary>
    /// Each sub-item is constructed together with the window, so it already exists when OnAwake
    /// binds it to its view.
    /// </summary>
    UIMainMapItem uiUIMainMapItem = new UIMainMapItem();
    UIMainTechnologyItem uiUIMainTechnologyItem = new UIMainTechnologyItem();
    UIMainUpgradeItem uiUIMainUpgradeItem = new UIMainUpgradeItem();
    UIMainTaskItem uiUIMainTaskItem = new UIMainTaskItem();
    UIMainSavingPotItem uiUIMainSavingPotItem = new UIMainSavingPotItem();
    UIMainSignInItem uiUIMainSignInItem = new UIMainSignInItem();
    UIMainFreeRewardItem uiUIMainFreeRewardItem = new UIMainFreeRewardItem();
    UIMainBattlePassItem uiUIMainBattlePassItem = new UIMainBattlePassItem();
    UIMainChestItem uiUIMainChestItem = new UIMainChestItem();
    UIMainTotalRevenueItem uiUIMainTotalRevenueItem = new UIMainTotalRevenueItem();
    UIMainVIPItem uiUIMainVIPItem = new UIMainVIPItem();
    UIMainActivityTerrainItem uiUIMainActivityTerrainItem = new UIMainActivityTerrainItem();
    UIMainEmailItem uiUIMainEmailItem = new UIMainEmailItem();
    UIMainSprintActItem uiUIMainSprintActItem = new UIMainSprintActItem();
    UIMainFlipBoxItem uiUIMainFlipBoxItem = new UIMainFlipBoxItem();
    /// <summary>
    /// The turntable item is the only one named with its full Dortario.Game namespace.
    /// </summary>
    Dortario.Game.UIMainTurntableItem uiUIMainTurntableItem = new Dortario.Game.UIMainTurntableItem();
    UIMainNewPlayerPackItem uiUIMainNewPlayerPackItem = new UIMainNewPlayerPackItem();
    UIMainSevenDayItem uiUIMainSevenDayItem = new UIMainSevenDayItem();
    UIMainProductPreferItem uiUIMainProductPreferItem = new UIMainProductPreferItem();
    UIMainOrderItem uiUIMainOrderItem = new UIMainOrderItem();
    UIMainReturnPackItem uiUIMainReturnPackItem = new UIMainReturnPackItem();
    UIMainReturnItem uiUIMainReturnItem = new UIMainReturnItem();
    UIMainHallowmasItem uiUIMainHallowmasItem = new UIMainHallowmasItem();
    UIMainGuideBubbleTopItem uiUIMainGuideBubbleTopItem = new UIMainGuideBubbleTopItem();
    UIMainGuideBubbleBottomItem uiUIMainGuideBubbleBottomItem = new UIMainGuideBubbleBottomItem();
    UIMainWeeklyRankItem uiUIMainWeeklyRankItem = new UIMainWeeklyRankItem();
    UIMainActivePassItem uiUIMainActivePassItem = new UIMainActivePassItem();
    UIMainThanksgivingItem uiUIMainThanksgivingItem = new UIMainThanksgivingItem();
    UIMainChristmasItem uiUIMainChristmasItem = new UIMainChristmasItem();
    UIMainNewYearItem uiUIMainNewYearItem = new UIMainNewYearItem();
    UIMainBirthdayOneItem uiUIMainBirthdayOneItem = new UIMainBirthdayOneItem();
    UIMainEasterItem uiUIMainEasterItem = new UIMainEasterItem();
    UIMainMothersDayItem uiUIMainMothersDayItem = new UIMainMothersDayItem();
    UIMainWorldBossItem uiUIMainWorldBossItem = new UIMainWorldBossItem();
    UIMainChristmasTree uiUIMainChristmasTree = new UIMainChristmasTree();
    UIMainValentinesDay uiUIMainValentinesDay = new UIMainValentinesDay();
    UIMainCumulativePayItem uiUIMainCumulativePayItem = new UIMainCumulativePayItem();
    UIMainNewYearCumulativePayItem uiUIMainNewYearCumulativePayItem = new UIMainNewYearCumulativePayItem();
    UIMainBirthdayOneCumulativePayItem uiUIMainBirthdayOneCumulativePayItem = new UIMainBirthdayOneCumulativePayItem();
    UIMainBirthdayOneSubmit uiUIMainBirthdayOneSubmit = new UIMainBirthdayOneSubmit();
    UIMainEasterCumulativePayItem uiUIMainEasterCumulativePayItem = new UIMainEasterCumulativePayItem();
    UIMainSupervisorDrawPackEntry uiUIMainSupervisorDrawPackEntry = new UIMainSupervisorDrawPackEntry();
    UIMainSupervisorPiecePropPackEntry uiUIMainSupervisorPiecePropPackEntry = new UIMainSupervisorPiecePropPackEntry();
    UIMainSupervisorGrowthPackEntry uiUIMainSupervisorGrowthPackEntry = new UIMainSupervisorGrowthPackEntry();
}
