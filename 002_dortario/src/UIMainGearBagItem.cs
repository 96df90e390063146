/*
 * Drives the main-bar tab button for the blueprint system. It greys and locks the button until
 * that system unlocks, shows either a new badge or a red dot, and registers the button and its
 * main image as landing spots for fly animations. A looping arrow tween held in arrowTweener is
 * the state that ties the parts together. A shop-level change while the shop window is closed
 * starts the arrow, and UpdateNewAndRedDot hides both badges while it runs. The next click kills
 * the arrow, opens the level-up window and restores the badges, while event bindings re-run the
 * badge, lock and finger updates when game data changes.
 */
using DG.Tweening;
using ET;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainGearBagItem : UIMainTabItemBase
{
    [UIViewBinding] private uiUIMainGearBagItem ui;

    public override MainTabEnum Tab => MainTabEnum.GearBag;

    #region 生命周期

    /// <summary>
    /// Non-null only while the bobbing arrow plays; its presence both suppresses the badges and
    /// makes the next click open the level-up window.
    /// </summary>
    private Tweener arrowTweener;
    /// <summary>
    /// Arrow's resting anchored position, captured once in OnAwake so every restart of the bounce
    /// begins from the same spot rather than from a mid-tween position.
    /// </summary>
    private Vector2 curPos;

    /// <summary>
    /// Re-queried on each read, so the lock visuals follow the system controller's current state.
    /// </summary>
    private bool isSysOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint);

    protected override async ETTask OnAwake()
    {
        base.OnAwake();
        GameEntity.SystemCtrl.BindUIElement2System(SystemIDEnum.Blueprint, this);
        // Must be read before any tween moves the arrow, since it is the base of every bounce.
        curPos = ui.imgArrow.rectTransform.anchoredPosition;
        ui.Btn.onClick.AddListener(OnClick);
        UpdateNewAndRedDot();
        SetPropsFlyTarget();
        UpdateUILock();
        //飞行目标
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.Blueprint, ui.Btn.transform);
        // Finger and arrow start hidden; only the guide-finish and shop-level events turn them on.
        ui.imgFinger_Image.SetActive(false);
        ui.imgArrow.SetActive(false);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    #endregion

    #region 点击

    protected override void OnClick()
    {
        base.OnClick();
        // The guide finger is hidden on every click, even when no arrow is running.
        CheckHideFinger();
        // A running arrow marks a pending shop-level increase, and this click consumes it: the
        // level-up window opens, the tween is stopped and cleared, and the badges are recomputed.
        if (arrowTweener != null)
        {
            ShowShopLvUpPop();
            arrowTweener.Kill();
            arrowTweener = null;
            ui.imgArrow.SetActive(false);
            // Must follow clearing arrowTweener, or UpdateNewAndRedDot would keep both badges
            // hidden.
            UpdateNewAndRedDot();
        }
    }

    #endregion

    /// <summary>
    /// Every prop of the three listed types flies to imgMain, so gear materials, random prints and
    /// gear pieces all land on the main image rather than on the button.
    /// </summary>
    private void SetPropsFlyTarget()
    {
        /*材料*/
        var propids = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.GearMaterial);
        foreach (var propid in propids) GameEntity.FlyAnim.SetAnimTarget(propid, ui.imgMain.transform);

        /*图纸*/
        var randomPrint = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.RandomPrint);
        foreach (var propid in randomPrint) GameEntity.FlyAnim.SetAnimTarget(propid, ui.imgMain.transform);

        /*装备部件*/
        var gearpieces = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.GearPiece);
        foreach (var propid in gearpieces) GameEntity.FlyAnim.SetAnimTarget(propid, ui.imgMain.transform);
    }

    #region UI
    #region UI -- 红点&new

    /// <summary>
    ///     有的话优先显示new
    /// </summary>
    private void UpdateNewAndRedDot()
    {
        // While the arrow runs, neither badge shows.
        if (arrowTweener != null)
        {
            ui.imgRedDot.SetActive(false);
            ui.imgNew.SetActive(false);
            return;
        }
        // New wins over the red dot: when new is shown, the red dot is forced off and the red-dot
        // checks are skipped.
        if (UpdateNew())
            ui.imgRedDot.SetActive(false);
        else
            UpdateRedDot();
    }

    /// <summary>
    ///     有new就显示new
    /// </summary>
    private bool UpdateNew()
    {
        var isNew = false;
        // While guide group 1032 is complete but group 10 is not, the badge is forced on
        // regardless of blueprint data; otherwise it reflects whether any print or gear is new.
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(1032) && !GameEntity.DataCtrl.Guide.IsGroupComplete(10))
        {
            isNew = true;
        }
        else
        {
            isNew = GameEntity.DataCtrl.Blueprint.IsAnyPrintNew() || GameEntity.DataCtrl.Blueprint.IsAnyGearNew();
        }
        ui.imgNew.SetActive(isNew);
        return isNew;
    }

    #endregion

    #region UI -- UnLock 系统锁

    private void UpdateUILock()
    {
        // A null material restores the image's default rendering; the gray material is applied
        // only while locked.
        ui.imgMain.material = isSysOpen ? null : UIHelper.GetUIGray();
        ui.LockNode.SetActive(!isSysOpen);

        if (!isSysOpen)
        {
            // Param0 is read as having at least two entries, shown joined by a hyphen; entries 3
            // and 5 display as 3-5.
            var unlockCondition = SystemCfgHelper.GetSystemCfg(SystemIDEnum.Blueprint).Param0;
            ui.txtUnlock.SetText($"{unlockCondition[0]}-{unlockCondition[1]}");
        }
    }

    #endregion

    #region UI -- 更新红点

    /// <summary>
    /// Checks run in order and stop at the first true one; the dot is cleared only when all five
    /// are false.
    /// </summary>
    private void UpdateRedDot()
    {
        //铁匠铺等级满等 铁匠铺资质 可突破
        if (BlueprintCfgHelper.IsShopRankHasRedDot())
        {
            ui.imgRedDot.SetActive(true);
        }
        //铁匠铺有 解锁傀儡 可升级
        else if (BlueprintCfgHelper.isShopLvHasRedDot())
        {
            ui.imgRedDot.SetActive(true);
        }
        //熟练度可升级(升级材料足够)
        else if (BlueprintCfgHelper.IsShopProficiencyLvCanUpgrade())
        {
            ui.imgRedDot.SetActive(true);
        }
        //有未拥有的图纸 可制造
        else if (BlueprintCfgHelper.IsAnyPrintOwnedCanBuildGear())
        {
            ui.imgRedDot.SetActive(true);
        }
        else if (GameEntity.AutoBuildGear.HaveGoodGear())
        {
            ui.imgRedDot.SetActive(true);
        }
        else
        {
            ui.imgRedDot.SetActive(false);
        }
    }

    #endregion

    #endregion

    #region 引导

    private void CheckHideFinger()
    {
        // DOKill stops any DOTween tween still running on the finger's transform, so a hidden
        // finger does not keep animating.
        if (ui.imgFinger_Image.gameObject.activeInHierarchy)
        {
            ui.imgFinger_Image.SetActive(false);

            ui.imgFinger_Image.transform.DOKill();
        }
    }

    #endregion

    #region 绿色箭头动画

    /// <summary>
    /// Restarts the bounce. Any existing tween is killed first so two never drive the position at
    /// once, and the arrow snaps back to curPos. It then rises 18 units over 0.7 seconds and comes
    /// back, looping without end (-1 loops, Yoyo).
    /// </summary>
    private bool SetGreenArrowAnim()
    {
        ui.imgArrow.SetActive(true);

        //只播放一次
        if (arrowTweener != null)
        {
            arrowTweener.Kill();
            arrowTweener = null;
        }

        ui.imgArrow.rectTransform.anchoredPosition = curPos;
        arrowTweener = ui.imgArrow.rectTransform.DOAnchorPosY(curPos.y + 18f, 0.7f).SetLoops(-1, LoopType.Yoyo)
            .Play();
        return true;
    }

    #endregion

    #region 铁匠铺等级提升
    private void ShowShopLvUpPop()
    {
        GameEntity.UICtrl.OpenWindow<UIGearBagCompleteWindow>();
    }

    #endregion

    #region 事件绑定

    /// <summary>
    /// Any of these shop, proficiency, material, ownership, new-flag or auto-build events
    /// re-derives both badges; the args are ignored.
    /// </summary>
    [EventBinding(GameEventDefines.ShopRankTask_StatusChange), EventBinding(GameEventDefines.Blueprint_ShopExp_Change),
        EventBinding(GameEventDefines.Event_ProficiencyLvMaterialNumChanged)
        , EventBinding(GameEventDefines.Blueprint_ProficiencyLv_UpgradeStart), EventBinding(GameEventDefines.Blueprint_ProficiencyLv_UpgradeEnd)
        , EventBinding(GameEventDefines.Event_GearMaterialNumChanged)
        , EventBinding(GameEventDefines.Blueprint_Print_OwnedChange), EventBinding(GameEventDefines.Blueprint_Gear_OwnedChange)
        , EventBinding(GameEventDefines.Blueprint_PrintAndGear_NewChange)
        , EventBinding(GameEventDefines.Blueprint_AutoBuildGoodGear)]
    private void OnNeedUpdateNewAndRedDot(BaseEventArgs args)
    {
        UpdateNewAndRedDot();
    }

    [SystemStatusEventBinding(SystemIDEnum.Blueprint)]
    private void OnStatusChange(BaseEventArgs args)
    {
        UpdateUILock();
    }

    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    private void OnSceneChange(BaseEventArgs args)
    {
        // A terrain load clears the guide finger and its tweens, so a finger started by the guide
        // does not survive a scene change.
        ui.imgFinger_Image.SetActive(false);
        ui.imgFinger_Image.transform.DOKill();
    }
    #endregion

    #region 监听

    [EventBinding(GameEventDefines.Event_Guide_FinishGuide)]
    private void OnFishGuide(BaseEventArgs args)
    {
        var evenParams = (EventArgsOne<string>)args;
        // Only the guide with this id shows the finger, and others are ignored; the cast expects
        // the event to carry one string.
        if (evenParams.param1 != "Explore16")
            return;

        ui.imgFinger_Image.SetActive(true);
        GameEntity.Finger.PlayFingerAuto(ui.imgFinger_Image.rectTransform, 2, 60, 2, 1);
    }

    [EventBinding(GameEventDefines.Blueprint_ShopLv_Change)]
    private void OnShopLvChange(BaseEventArgs args)
    {
        // If the shop window is missing or not opening, the level-up is deferred: the arrow starts
        // and the badges hide until the player clicks. If the window is open, the level-up window
        // shows at once and the badges refresh without an arrow.
        var shopWindow = GameEntity.UICtrl.GetOpenWindow<UIGearWindow>();
        if (shopWindow == null || !shopWindow.IsOpening)
        {//没打开铁匠铺
            SetGreenArrowAnim();
            UpdateNewAndRedDot();
        }
        else
        {//已经打开铁匠铺
            //烟花升级弹窗
            ShowShopLvUpPop();
            UpdateNewAndRedDot();
        }
    }

    #endregion

}
