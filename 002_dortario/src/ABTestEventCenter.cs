/*
 * Switches ABTestCtrl's IAP-value flag from events: a value type change while any window is open
 * turns it off, and the no-window event turns it back on.
 */
using Dortario.Framework;
using UnityEngine;

public class ABTestEventCenter : MonoEventBinder
{
    [EventBinding(GameEventDefines.Event_UserIAPValueType_Change)]
    private void OnUserIAPValueTypeChange(BaseEventArgs args)
    {
        if (GameEntity.UICtrl.HasOpenWindow())
        {
            GameEntity.ABTest.SetIAPABTestValueCanUse(false);
        }
    }
    [EventBinding(GameEventDefines.Event_NoWindow)]
    private void OnNoWindow(BaseEventArgs args)
    {
        GameEntity.ABTest.SetIAPABTestValueCanUse(true);
    }
}
