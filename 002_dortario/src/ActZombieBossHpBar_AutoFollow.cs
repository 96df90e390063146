/*
 * Wraps a zombie boss HP bar on a follow entity: its async Awake is started but not awaited, and
 * HP value and boss-icon visibility are forwarded to it.
 */
using UnityEngine;
using Dortario.Framework;

public class ActZombieBossHpBar_AutoFollow : SceneAutoFollowEntityBase
{
    ActZombieBossHpBar m_hpBar;
    
    protected override void OnAwake()
    {
        base.OnAwake();
        m_hpBar = new ActZombieBossHpBar();
        m_hpBar.Awake(gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_hpBar.Destroy();
    }

    public void UpdateHpBar(float value)
    {
        m_hpBar.UpdateHpBar(value);
    }
    
    public void SetBossIconShow(bool isShow)
    {
        m_hpBar.SetBossIconShow(isShow);
    }
    
    /// <summary>
    /// Toggles the bar's own GameObject directly instead of calling a bar method, so that
    /// GameObject must already be set.
    /// </summary>
    public void SetActive(bool isShow)
    {
        m_hpBar.gameObject.SetActive(isShow);
    }
}
