/*
 * Command that resets the unit's per-turn attack count, then awaits its attack on the set target.
 */
using ET;

namespace Dortario.Game.Battle
{
    public class AttackCommand : TargetedCommand
    {
        public override async ETTask Execute(CombatUnit unit)
        {
            unit.ResetAttackCountThisTurn();
            await unit.Attack(target);
        }
    }
}
