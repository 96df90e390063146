/*
 * The smaller node, placed at odd positions of the progress track; all of its fill colouring comes
 * from the base node class.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleProgressSmallNodeItem : UIBattleProgressNodeItem
{
    [UIViewBinding]
    private uiUIBattleProgressSmallNodeItem ui;

    protected override async ETTask OnAwake()
    {
        await base.OnAwake();
    }

    protected override void OnDestroy()
    {
    }
}
