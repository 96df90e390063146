/*
 * Runs FlipBoxCtrl.CheckFreeBoxCD again whenever a flip starts or finishes, so the CD timer starts
 * once the box stops being usable.
 */
using UnityEngine;
using Dortario.Framework;

namespace Dortario.Game
{
    public class FlipBoxEventCenter : MonoEventBinder
    {
        [EventBinding("FlipBox_StartFlipBoxSuccess")]
        [EventBinding("FlipBox_FinishFlipOneTime")]
        private void OnFlipBoxStateChange(BaseEventArgs args)
        {
            GameEntity.FlipBox.CheckFreeBoxCD();
        }
    }
}
