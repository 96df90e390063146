/*
 * A task node element bound to its view, with empty lifecycle hooks.
 */
using ET;
using Dortario.Framework;

public class UIMainTaskNodeItem : UIElement
{
    [UIViewBinding]
    private uiUIMainTaskNodeItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
}
