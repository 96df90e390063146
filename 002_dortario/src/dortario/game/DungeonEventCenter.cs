/*
 * Listens for the ticket-consume event and, when its argument carries an int dungeon ID, asks
 * GameEntity.Dungeon to check ticket recovery for that dungeon.
 */
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    public class DungeonEventCenter : MonoEventBinder
    {
        [EventBinding("DungeonTicketConsume")]
        void OnTicketConsume(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> realArgs)
            {
                var id = realArgs.param1;
                GameEntity.Dungeon.CheckTicketRecover(id);
            }
        }
    }
}
