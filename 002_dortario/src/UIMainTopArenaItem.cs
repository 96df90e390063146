/*
 * Declares the bound view of the arena ticket button.
 */
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;

public partial class UIMainTopArenaItem : UIElement
{
    [UIViewBinding]
    private uiUIMainTopArenaItem ui;
}
