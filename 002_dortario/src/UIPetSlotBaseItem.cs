/*
 * Window class with a bound view and empty awake and destroy hooks; it adds no behaviour of its
 * own.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

[UIWindowConfigBinding(0)] 
public class UIPetSlotBaseItem : UIWindow
{
    [UIViewBinding] private uiUIPetSlotBaseItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }   
}
