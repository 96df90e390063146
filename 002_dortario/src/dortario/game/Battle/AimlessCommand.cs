/*
 * Abstract battle command base that adds no target to its parent.
 */
using ET;

namespace Dortario.Game.Battle
{
    public abstract class AimlessCommand : BattleCommandBase
    {
        protected AimlessCommand()
        {
        }
    }
}
