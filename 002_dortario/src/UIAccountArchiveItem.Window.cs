/*
 * An empty window shell that only binds its generated view and adds no behaviour.
 */
using ET;
using Dortario.Framework;

[UIWindowConfigBinding(0)]
public class UIAccountArchiveItem : UIWindow
{
    [UIViewBinding]
    private uiUIAccountArchiveItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
}
