/*
 * Wakes the four sub-items of the top currency bar when this element wakes, and destroys them when
 * it is destroyed. Each Awake is started with Coroutine() and not awaited, so OnAwake can return
 * before the sub-items finish waking.
 */
using DG.Tweening;
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

public partial class UIMainCurrencyItem : UIElement
{
    protected override async ETTask OnAwake()
    {
        uiUIMainCoinItem.Awake(ui.UIMainCoinItem.gameObject, this).Coroutine();
        uiUIMainDiamondItem.Awake(ui.UIMainDiamondItem.gameObject, this).Coroutine();
        uiUIMainAdTicketItem.Awake(ui.UIMainAdTicketItem.gameObject, this).Coroutine();
        // The arena item takes the bound GameObject directly and a null parent, while the other
        // three take this element as parent.
        uiUIMainTopArenaItem.Awake(ui.uiUIMainTopArenaItem, null).Coroutine();
    }

    protected override void OnDestroy()
    {
        uiUIMainCoinItem.Destroy();
        uiUIMainDiamondItem.Destroy();
        uiUIMainAdTicketItem.Destroy();
        uiUIMainTopArenaItem.Destroy();
    }
}
