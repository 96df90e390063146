/*
 * Wraps an AutomaticItem on a follow entity and passes the lifecycle through: Awake on OnAwake,
 * Init on OnInit, and Destroy on OnDestroy. OnShow starts the item's asynchronous show as a
 * fire-and-forget coroutine with the manager id and activation flag.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class AutomaticItem_AutoFollow : SceneAutoFollowEntityBase
{
    private AutomaticItem m_AutomaticItem;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_AutomaticItem = new AutomaticItem();
        m_AutomaticItem.Awake(gameObject);
    }

    protected override void OnInit()
    {
        base.OnInit();
        m_AutomaticItem.Init();
    }

    protected override void OnDestroy()
    {
        m_AutomaticItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(int managerId, bool canActiveAutomatic)
    {
        m_AutomaticItem.OnShow(managerId, canActiveAutomatic).Coroutine();
    }
}
