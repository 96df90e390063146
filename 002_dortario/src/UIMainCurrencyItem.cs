/*
 * Declares the bound view and the four sub-element instances of the currency bar; they are built
 * with the object and then woken, updated and destroyed by the other parts of the class.
 */
using Dortario.Framework;
using UnityEngine;

public partial class UIMainCurrencyItem : UIElement
{
    [UIViewBinding]
    private uiUIMainCurrencyItem ui;
    private UIMainCoinItem uiUIMainCoinItem = new UIMainCoinItem();
    private UIMainDiamondItem uiUIMainDiamondItem = new UIMainDiamondItem();
    private UIMainAdTicketItem uiUIMainAdTicketItem = new UIMainAdTicketItem();
    private UIMainTopArenaItem uiUIMainTopArenaItem = new UIMainTopArenaItem();
}
