/*
 * Battle event binder that adds nothing to MonoEventBinder.
 */
using Dortario.Framework;
using ET;
using Dortario.PB;


namespace Dortario.Game.Battle
{
    public class BattleEventCenter : MonoEventBinder
    {
    }
}
