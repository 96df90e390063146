/*
 * Declares the bound view and the portrait element. IsSysOpen re-reads the Blueprint unlock each
 * time it is read.
 */
using Dortario;
using Dortario.PB;
using Dortario.Framework;
using UnityEngine;

public partial class UIMainRoleItem : UIElement
{
    [UIViewBinding]
    private uiUIMainRoleItem ui;
    private CommonPlayerItem commonPlayerItem = new CommonPlayerItem();

    private bool IsSysOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint);
}
