/*
 * Reacts to player and battle events through EventBinding attributes. Level, role and relation
 * changes refresh battle info, and level changes also request the level-up window. A rank upgrade
 * ending opens the rank-up window. Positive player-info values update a tip. Added role pieces try
 * to unlock their role.
 */
using Dortario.Framework;

namespace Dortario.Game
{
    public class PlayerEventCenter : MonoEventBinder
    {
        [EventBinding(GameEventDefines.Player_Lv_Change)]
        private void OnPlayerLvChange(BaseEventArgs args)
        {
            BattleCfgHelper.RefreshPlayerBattleInfo();
            GameEntity.Player.PlayerLevelUpWindowWantShow();
        }

        /// <summary>
        /// FinishUpgradeRank fires this before it retries a level-up. If this window is already
        /// open when the level change arrives, PlayerLevelUpWindowWantShow drops the request.
        /// </summary>
        [EventBinding(GameEventDefines.Player_Rank_UpgradeEnd)]
        private void OnPlayerRankChange(BaseEventArgs args)
        {
            GameEntity.UICtrl.OpenWindow<UIPlayerRankUpWindow>();
        }

        [EventBinding(GameEventDefines.Battle_PlayerInfo_Change)]
        private void OnPlayerInfoChange(BaseEventArgs args)
        {
            // Only double payloads above zero reach the tip. Other argument types and zero or
            // negative values are ignored.
            if (args is EventArgsOne<double> eventArgsOne)
            {
                if (eventArgsOne.param1 <= 0)
                    return;

                GameEntity.DelayShow.UpdateHoistTipValue(eventArgsOne.param1);
            }
        }

        [EventBinding(GameEventDefines.Event_RolePieceNumChanged)]
        private void OnRolePieceNumChanged(BaseEventArgs args)
        {
            if (args is EventArgsThree<int, bool, double> eventArgsThree)
            {
                int propId = eventArgsThree.param1;
                bool isAdd = eventArgsThree.param2;

                // Only piece gains try to unlock the role. A decrease, such as the piece spent by
                // TryUnlockRole, is ignored.
                if (!isAdd)
                    return;

                // The role id is taken from the first configured parameter of the piece prop.
                int roleId = GamePropCfgHelper.GetPropParams(propId)[0];

                GameEntity.Player.TryUnlockRole(roleId);
            }
        }

        /// <summary>
        /// Both unlocking and upgrading a role refresh battle info the same way.
        /// </summary>
        [EventBinding(GameEventDefines.Player_Role_Unlock)]
        [EventBinding(GameEventDefines.Player_Role_Upgrade)]
        private void OnRoleUnlockAndUpgrade(BaseEventArgs args)
        {
            BattleCfgHelper.RefreshPlayerBattleInfo();
        }

        [EventBinding(GameEventDefines.Player_Relation_Active)]
        private void OnRelationActive(BaseEventArgs args)
        {
            BattleCfgHelper.RefreshPlayerBattleInfo();
        }
    }
}
