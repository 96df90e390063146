/*
 * The larger node, placed at even positions of the progress track; all of its fill colouring comes
 * from the base node class.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleProgressBigNodeItem : UIBattleProgressNodeItem
{
    [UIViewBinding]
    private uiUIBattleProgressBigNodeItem ui;

    protected override async ETTask OnAwake()
    {
        await base.OnAwake();
    }

    protected override void OnDestroy()
    {
    }
}
