/*
 * Reacts to supervisor-related game events through handlers bound by attribute. A new piece for a
 * supervisor that has no level yet triggers an unlock attempt. A processed product on a device
 * that has a supervisor plays that supervisor's celebration. Unlocking the supervisor system opens
 * the guide window and adds the statistic tasks. Each handler returns silently when the argument
 * type or a lookup does not match.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class SupervisorEventCenter : MonoEventBinder
    {
        [EventBinding("Supervisor_Piece_Change")]
        void OnSupervisorPieceChange(BaseEventArgs args)
        {
            // param1 is the supervisor id and param2 must be true; the double parameter is not
            // used here.
            if (args is EventArgsThree<int, bool, double> eventArgsThree && eventArgsThree.param2)
            {
                int nowLevelById = GameEntity.DataCtrl.Supervisor.GetNowLevelById(eventArgsThree.param1);
                // A level above 0 means the supervisor is already unlocked, so no unlock is
                // attempted.
                if (nowLevelById > 0)
                {
                    return;
                }
                GameEntity.Supervisor.TryUnlockSupervisor(eventArgsThree.param1);
            }
        }

        [EventBinding("Event_OnProductProcessed")]
        void OnProductProcessed(BaseEventArgs args)
        {
            // The args must carry two ints with a device id first, and the supervisor feature must
            // be available; the second int is not used.
            if (!(args is EventArgsTwo<int, int> eventArgsTwo) || !GameEntity.Supervisor.IsSupervisorAvailable)
            {
                return;
            }

            var device = GameEntity.Device.GetDeviceById(eventArgsTwo.param1);
            if (device == null)
            {
                return;
            }

            var supervisor = GameEntity.Character.GetSupervisorById(device.SupervisorId);
            if (supervisor == null)
            {
                return;
            }
            
            supervisor.PlayCelebrationAnimation();
        }

        [SystemStatusEventBinding(SystemIDEnum.Supervisor)]
        void OnSystemUnlock(BaseEventArgs args)
        {
            GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>(
                (win) => { win.InitView(SystemIDEnum.Supervisor, "Assets/GameMain/ArmyRes/UISpritesInAtlas/Supervisor/Icon_Main_Mgr.png", "Supervisor_1", "Supervisor_2"); });
            GameEntity.Supervisor.AddStatisticTaskData();
        }
    }
}
