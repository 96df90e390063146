/*
 * Drives the boss fight from events. Kill-count changes start it when the threshold is met and
 * auto-challenge is on. The last boss dying means victory, and a zombie reaching the end with a
 * true flag means defeat. Upgrade events can start it even when auto-challenge is off, if some
 * tower can kill the boss.
 */
using System.Linq;
using Dortario.Framework;
using UnityEngine;

public class ZombieTDEventCenter : MonoEventBinder
{
    [EventBinding("ActivityTerrain_KillZombieCountChange")]
    void onKillZombieCountChange(BaseEventArgs args)
    {
        if (GameEntity.ZombieTD.CanChallengeBoss && !GameEntity.ZombieTD.IsChallengingBoss && GameEntity.ZombieTD.CanAutoChallengeBoss)
        {
            GameEntity.ZombieTD.ChallengeBoss();
        }
    }

    [EventBinding("ActivityTerrain_ZombieBossDead")]
    void onZombieBossDead(BaseEventArgs args)
    {
        // With several bosses, victory waits until none is left in the list.
        if (!GameEntity.ZombieTD.ZombieList.Any(zombie => zombie.IsBoss))
        {
            GameEntity.ZombieTD.ChallengeBossVictory();
        }
    }

    [EventBinding("ActivityTerrain_ZombieToEndPoint")]
    void onZombieToEndPoint(BaseEventArgs args)
    {
        // Arguments of any other type are ignored, and a false flag changes nothing.
        if (!(args is EventArgsOne<bool> argsOne)) return;
        if (argsOne.param1)
        {
            GameEntity.ZombieTD.ChallengeBossDefeated();
        }
    }

    /// <summary>
    /// 是否自动挑战boss
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_OnDeviceUpgradeLvl")]
    [EventBinding("DeviceRenovate_LvChange")]
    [EventBinding("Manager_Lv_Change")]
    void autoChallengeBoss(BaseEventArgs args)
    {
        if (GameEntity.ZombieTD.CanChallengeBoss && !GameEntity.ZombieTD.IsChallengingBoss && !GameEntity.ZombieTD.CanAutoChallengeBoss && GameEntity.ZombieTD.CheckHaveTowerCanKillBoss())
        {
            GameEntity.ZombieTD.ChallengeBoss();
        }
    }
}
