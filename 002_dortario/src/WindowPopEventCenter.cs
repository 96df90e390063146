/*
 * Hooks the event raised once a UI window finishes hiding to a handler with an empty body.
 */
using Dortario.Framework;

public class WindowPopEventCenter : MonoEventBinder
{
    /// <summary>
    /// 当界面隐藏完成的时候
    /// </summary>
    /// <param name="args"></param>
    [EventBinding(GameEventDefines.Event_UIAfterHide)]
    private void OnUIAfterHide(BaseEventArgs args)
    {
    }
}
