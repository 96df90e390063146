/*
 * Declares the bound view of the settings button.
 */
using Dortario.Framework;
using UnityEngine;

public partial class UIMainSettingsItem : UIElement
{
    [UIViewBinding]
    private uiUIMainSettingsItem ui;
}
