/*
 * Wakes the top bar's children in order: currency, settings, then role. It then sets background
 * visibility. Each show re-targets fly animations, refreshes currency values and recomputes the
 * background height.
 */
using Dortario;
using UnityEngine;
using Dortario.Framework;
using ET;

public partial class UITopWindow : UIWindow
{
    protected override async ETTask OnAwake()
    {
        // Fetched first because SetSortingOrder reads it.
        canvas = transform.GetComponent<Canvas>();
        await uiUIMainCurrencyItem.Awake(ui.uiUIMainCurrencyItem,this);
        await uiUIMainSettingsItem.Awake(ui.UIMainSettingsItem.gameObject,this);
        await uiUIMainRoleItem.Awake(ui.uiUIMainRoleItem, this);
        RefreshUIActive();
    }

    protected override void OnDestroy()
    {
        uiUIMainCurrencyItem.Destroy();
        uiUIMainSettingsItem.Destroy();
        uiUIMainRoleItem.Destroy();
    }
    
    protected override async ETTask OnBeforeShow(object[] args)
    {
        uiUIMainCurrencyItem.SetAnimTarget();
        uiUIMainCurrencyItem.UpdateValue();
        RefreshBgHeight();
    }
}
