/*
 * Follow-entity wrapper for a slot-machine bubble: OnAwake starts the bubble's async Awake and
 * stores its task, and Init runs InitAsync as a fire-and-forget coroutine.
 */
using System;
using ET;
using Dortario.Framework;

/// <summary>
/// 老虎机气泡AF组件
/// </summary>
public class ActSlotMachineBubble_AutoFollow : SceneAutoFollowEntityBase
{
    private ActSlotMachineBubble bubble;
    private ETTask task;
    
    protected override void OnAwake()
    {
        base.OnAwake();
        bubble = new ActSlotMachineBubble();
        task = bubble.Awake(gameObject);
    }

    protected override void OnDestroy()
    {
        bubble.Destroy();
        base.OnDestroy();
    }
    
    public void Init()
    {
        InitAsync().Coroutine();
    }

    private async ETTask InitAsync()
    {
        // Waiting while the GameObject is null makes the click handler and CheckShow apply only
        // after the bubble has loaded.
        if (bubble.gameObject == null) await task;
        bubble.SetOnClick(() =>
        {
            GameEntity.SlotMachine.OpenWindow();
        });
        bubble.CheckShow();
    }
}
