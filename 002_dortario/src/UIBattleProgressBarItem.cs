/*
 * A bar segment between progress nodes; it reuses the base node's fill colouring and only adds a
 * bound view.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleProgressBarItem : UIBattleProgressNodeItem
{
    [UIViewBinding]
    private uiUIBattleProgressBarItem ui;

    protected override async ETTask OnAwake()
    {
        await base.OnAwake();
    }

    protected override void OnDestroy()
    {
    }
}
