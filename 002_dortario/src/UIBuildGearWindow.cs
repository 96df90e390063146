/*
 * Hosts the gear-building screen: it awakens the build panel, the bag panel and the weapon-shop
 * level item, and wires the build panel's closeInvoker to this window's close. Before each show it
 * handles any waiting auto-build result, refreshes the selection, opens the print bag and tries a
 * random print; hiding clears the selection. A finger hint, requested by a true first show
 * argument, is checked every update and removed at the first pointer press.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using System;
[UIWindowConfigBinding((int)UIWindowEnum.UIBuildGearWindow)]
public class UIBuildGearWindow : UIWindow
{
    [UIViewBinding]
    private uiUIBuildGearWindow ui;
    private const string TK_UIBuildGearWindow_TryHideFingerAnim = "TK_UIBuildGearWindow_TryHideFingerAnim";
    private UIBuildGearBuildItem uiUIBuildGearBuildItem = new UIBuildGearBuildItem();
    private UIBuildGearBagsItem uiUIBuildGearBagsItem = new UIBuildGearBagsItem();
    private UIWeaponShopLvItem uiUIWeaponShopLvItem = new UIWeaponShopLvItem();

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
        await uiUIBuildGearBuildItem.Awake(ui.uiUIBuildGearBuildItem);
        await uiUIBuildGearBagsItem.Awake(ui.uiUIBuildGearBagsItem);
        uiUIBuildGearBuildItem.closeInvoker = () => ToCloseWindow();
        uiUIWeaponShopLvItem.Awake(ui.weaponShopLvItem.gameObject).Coroutine();
        // Registers the level item as the fly-animation target for build experience.
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.BuildGearExp, ui.weaponShopLvItem.transform);
    }
    protected override void OnDestroy()
    {
        uiUIBuildGearBuildItem.Destroy();
        uiUIBuildGearBagsItem.Destroy();
        uiUIWeaponShopLvItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // The auto-build result is handled first, because it may clear the selection that
        // UpdateSelectPrint then reads.
        uiUIBuildGearBuildItem.CheckAutoBuildResult();
        uiUIBuildGearBuildItem.UpdateSelectPrint();
        uiUIBuildGearBagsItem.OpenWindowWithBagType(UIBuildGearBagsItem.BagType.Print);
        uiUIBuildGearBagsItem.CheckNeedUpdatePrintBag?.Invoke();
        TrySelectRandomPrint();
        // When args is non-null, args[0] is cast to bool and must be one.
        if (args !=null && (bool) args[0])
        {
            TryShowFingerAnim();
        }
    }

    protected override async ETTask OnAfterHide()
    {
        GameEntity.Blueprint.SetCurSelectedPrint(null);
    }

    private void TrySelectRandomPrint()
    {
        uiUIBuildGearBagsItem.TrySelectRandomPrint();
    }

    public void TryShowFingerAnim()
    {
        // The update check is added only when the bag panel reports that the hint was shown.
        if (uiUIBuildGearBagsItem.TryShowFingerAnim())
        {
            GameEntity.TimerCtrl.AddUpdate(TK_UIBuildGearWindow_TryHideFingerAnim,TryHideFingerAnim);
        }
    }

    private void HideFingerAnim()
    {
        uiUIBuildGearBagsItem.HideFingerAnim();
    }

    private void TryHideFingerAnim()
    {
        // Runs every update until a pointer press, then hides the hint and removes its own timer.
        if (InputUtility.IsPointerDown())
        {
            HideFingerAnim();
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_UIBuildGearWindow_TryHideFingerAnim);
        }
    }

    public GameObject Guide_GetFirstNormalPrint()
    {
        return uiUIBuildGearBagsItem.Guide_GetFirstNormalPrint();
    }
}
