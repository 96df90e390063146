/*
 * Base for battle commands; default Execute completes immediately and does nothing.
 */
using ET;

namespace Dortario.Game.Battle
{
    public abstract class BattleCommandBase
    {
        public virtual async ETTask Execute(CombatUnit unit)
        {

        }
    }
}
