/*
 * Drives the top bar of activity screens, holding a currency strip and a settings item that are
 * built on child objects of the bound view. OnAwake awaits both in turn, each show starts a
 * currency refresh without waiting for it, and OnDestroy releases both.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;

/* uiStart */
[UIWindowConfigBinding(110)]
public class UIActTopWindow : UIWindow
{
    [UIViewBinding]
    private uiUIActTopWindow ui;
    private UIActMainCurrencyItem uiUIActMainCurrencyItem = new UIActMainCurrencyItem();
    private UIMainSettingsItem uiUIMainSettingsItem = new UIMainSettingsItem();

    protected override async ETTask OnAwake()
    {
        await uiUIActMainCurrencyItem.Awake(ui.uiUIActMainCurrencyItem, this);
        await uiUIMainSettingsItem.Awake(ui.UIMainSettingsItem.gameObject, this);
    }

    protected override void OnDestroy()
    {
        uiUIActMainCurrencyItem.Destroy();
        uiUIMainSettingsItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // The refresh runs as a detached task, so showing the window never waits on the currency
        // items loading.
        RefreshAsync().Coroutine();
    }

    async ETTask RefreshAsync()
    {
        // Awaited so the animation target and displayed values are applied to the freshly updated
        // currency items.
        await this.uiUIActMainCurrencyItem.UpdateCurrencyItems();

        this.uiUIActMainCurrencyItem.SetAnimTarget();
        this.uiUIActMainCurrencyItem.UpdateValue();
    }
    /* uiEnd */
}
