/*
 * Hosts a SupervisorStateItem view on a scene-following entity. OnShow forwards the star-up flag,
 * and OnDestroy destroys the view before the base teardown.
 */
using UnityEngine;

public class SupervisorStateItem_AutoFollow : SceneAutoFollowEntityBase
{
    private SupervisorStateItem supervisorStateItem;

    protected override void OnAwake()
    {
        base.OnAwake();

        supervisorStateItem = new SupervisorStateItem();
        // Awake returns a task here; Coroutine starts it without awaiting, so OnAwake returns
        // without waiting for any awaited part of the view's setup.
        supervisorStateItem.Awake(gameObject, null).Coroutine();
    }

    protected override void OnDestroy()
    {
        supervisorStateItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(bool isStarUp)
    {
        supervisorStateItem.OnShow(isStarUp);
    }
}
