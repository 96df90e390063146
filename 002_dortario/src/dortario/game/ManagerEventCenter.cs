/*
 * Reacts to manager events, matched by name through EventBindingAttribute handlers. A successful
 * piece gain tries to unlock a still-locked manager and marks it new. A level change to any level
 * other than 1 opens the income multiplier window. Enabling automation refreshes the manager
 * character's idle animation.
 */
using Dortario.Framework;

namespace Dortario.Game
{
    public class ManagerEventCenter : MonoEventBinder
    {
        [EventBindingAttribute("Manager_Piece_Change")]
        void OnPieceNumChange(BaseEventArgs args)
        {
            if (args is EventArgsThree<int, bool, double>)
            {
                var pieceChangeArgs = args as EventArgsThree<int, bool, double>;
                // param1 is the manager id and param2 says whether the prop add succeeded; the
                // double param3 is not used.
                var managerId = pieceChangeArgs!.param1;

                var succAdd = pieceChangeArgs.param2;
                if (!succAdd)
                {
                    //不成功的道具添加不触发解锁
                    return;
                }

                // Only managers at level 0 are unlocked here; more pieces for an already unlocked
                // manager cause no upgrade.
                if (GameEntity.DataCtrl.Manager.GetManagerLv(managerId) <= 0)
                {
                    //Unlock
                    if (GameEntity.Manager.TryUpgradeManager(managerId))
                    {
                        GameEntity.DataCtrl.Manager.TryAddMgr2NewList(managerId);
                    }
                }
            }
        }

        [EventBindingAttribute("Manager_Lv_Change")]
        void OnManagerLvChange(BaseEventArgs args)
        {
            var lvArgs = args as EventArgsOne<int>;
            if (lvArgs == null)
            {
                return;
            }
            var managerId = lvArgs.param1;
            var curLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerId);
            // Level 1 is the unlock handled in OnPieceNumChange, so no window opens for it.
            if (curLv == 1)
            {
                return;
            }
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain, -1, -1);
            GameEntity.UICtrl.CloseAllWindow();
            GameEntity.UICtrl.OpenWindow<UIActTerrIncomeMultipleWindow>((win) =>
            {
                win.InitViewByManagerUpgradeLv(managerId);
            });
        }

        [EventBindingAttribute("Manager_ActiveAutomatic")]
        void OnManagerActivateAutomatic(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> lvArgs)
            {
                var managerId = lvArgs.param1;
                // The null checks skip managers that have no character or no SuperVisorModule.
                GameEntity.Character.GetManagerByID(managerId)?.GetModule<SuperVisorModule>()?.UpdateIdleAnim();
            }
        }
    }
}
