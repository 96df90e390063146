/*
 * Forwards UI window show and hide events to the guide system. An attribute binds each command to
 * an event name. Each command casts its arguments to EventArgsOne<int> and passes the window id to
 * CheckGuide with the matching check type. Any other argument type, or a null argument, is ignored
 * without error.
 */
using Dortario.Framework;

namespace Dortario.Game
{
    /// <summary>
    /// These attribute strings must match, spelling included, the names the events are raised with.
    /// </summary>
    [EventCommandAttribute("Event_UIAfterShow")]
    class UIWindowAfterShowCommand : BaseCommand
    {
        protected override void Run(BaseEventArgs args)
        {
            var realArgs = args as EventArgsOne<int>;
            // The as cast yields null for a wrong argument type, so such events are dropped
            // silently.
            if (realArgs == null)
            {
                return;
            }
            var windowId = realArgs.param1;
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.UIWindowAfterShow, windowId);
        }
    }

    [EventCommandAttribute("Event_UIBeofreShow")]
    class UIWindowBeforeShowCommand : BaseCommand
    {
        protected override void Run(BaseEventArgs args)
        {
            var realArgs = args as EventArgsOne<int>;
            if (realArgs == null)
            {
                return;
            }
            var windowId = realArgs.param1;
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.UIWindowBeforeShow, windowId);
        }
    }

    [EventCommandAttribute("Event_UIAfterHide")]
    class UIWindowAfterHideCommand : BaseCommand
    {
        protected override void Run(BaseEventArgs args)
        {
            var realArgs = args as EventArgsOne<int>;
            if (realArgs == null)
            {
                return;
            }
            var windowId = realArgs.param1;
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.UIWindowAfterHide, windowId);
        }
    }

    [EventCommandAttribute("Event_UIBeofreHide")]
    class UIWindowBeforeHideCommand : BaseCommand
    {
        protected override void Run(BaseEventArgs args)
        {
            var realArgs = args as EventArgsOne<int>;
            if (realArgs == null)
            {
                return;
            }
            var windowId = realArgs.param1;
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.UIWindowBeforeHide, windowId);
        }
    }
}
