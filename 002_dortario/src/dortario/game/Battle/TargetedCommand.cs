/*
 * Base for commands that act on one combat unit, which SetTarget stores for Execute to use.
 */
namespace Dortario.Game.Battle
{
    public abstract class TargetedCommand : BattleCommandBase
    {
        public CombatUnit target;

        public void SetTarget(CombatUnit target)
        {
            this.target = target;
        }
    }
}
