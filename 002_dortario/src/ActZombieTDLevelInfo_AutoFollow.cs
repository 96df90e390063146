/*
 * Wraps an ActZombieTDLevelInfo on a follow entity: OnAwake starts its async Awake without
 * awaiting it, OnDestroy destroys it after the base teardown, and the two public methods refresh
 * its level info and zombie reward.
 */
using UnityEngine;
using Dortario.Framework;

public class ActZombieTDLevelInfo_AutoFollow : SceneAutoFollowEntityBase
{
    ActZombieTDLevelInfo m_levelInfo;
    
    protected override void OnAwake()
    {
        base.OnAwake();
        m_levelInfo = new ActZombieTDLevelInfo();
        m_levelInfo.Awake(gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_levelInfo.Destroy();
    }

    public void UpdateLevelInfo()
    {
        m_levelInfo.UpdateLevelInfo();
    }
    
    public void UpdateZombieReward()
    {
        m_levelInfo.UpdateZombieReward();
    }
}
