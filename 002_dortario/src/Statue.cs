/*
 * Runs a pooled, clickable statue in the scene. OnBeginUse subscribes to the statue-changed and
 * Hallowmas state events, and OnEndUse unsubscribes and hides the bubble, so events reach it only
 * while it is in use. OnShow places the statue, plays a looping lock animation or starts the
 * idle/action cycle, and then creates an income bubble that follows TranBubblePos. A click opens
 * the Hallowmas lottery page while the statue is locked and the statue info window once it is
 * unlocked. When the activity is Close or None and the statue is still locked, it releases itself
 * to the pool.
 */
using System;
using Dortario.Framework;
using ET;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Statue : GameObjectPoolItem, IClickable
{
    public SkeletonAnimation SpineStatue;
    public Transform TranBubblePos;

    private StatueIncomeBubble_AutoFollow m_bubble;

    protected override void OnBeginUse()
    {
        GameEntity.EventCtrl.AddListener("Event_StatueChanged",onStatueChange);
        GameEntity.EventCtrl.AddListener("Hallowmas_ActivityStateChange",onActivityStateChange);
    }

    protected override void OnEndUse()
    {
        GameEntity.EventCtrl.RemoveListener("Event_StatueChanged",onStatueChange);
        GameEntity.EventCtrl.RemoveListener("Hallowmas_ActivityStateChange",onActivityStateChange);
        // The bubble is null if OnShow never finished creating it.
        m_bubble?.Hide();
    }
    
    public void OnShow(Vector3 spawnPosition)
    {
        async ETTask showAsync()
        {
            transform.position = spawnPosition;
            updateLockShow();
            await initIncomeBubble();
        }
        showAsync().Coroutine();
    }

    private void playSpine()
    {
        playSpineAsync().Coroutine();
    }

    private async ETTask playSpineAsync()
    {
        // Saves the terrain id so that a cycle started on one terrain stops after the terrain
        // changes.
        var tempTerrID = GameEntity.Terrain.CurrentTerrainId;
        SpineStatue.Play("idle",isLoop:true);
        // Random.Range with int bounds excludes the maximum, so the wait is 3, 4 or 5 whole
        // seconds.
        await new WaitForSeconds(UnityEngine.Random.Range(3, 6));
        // Unity's overloaded == makes this null once the object has been destroyed during the
        // wait.
        if (tempTerrID != GameEntity.Terrain.CurrentTerrainId || this == null)
            return;
        // When the action animation completes, the cycle starts again: idle, random wait, action.
        SpineStatue.Play("action").OnComplete(t =>
        {
            playSpineAsync().Coroutine();
        });
    }


    public void OnClick()
    {
        if (!GameEntity.Statue.IsUnlockStatue())
        {
            GameEntity.UICtrl.OpenWindow<UIHallowmasWindow>((UIHallowmasWindow win) =>
            {
                win.InitView(UIHallowmasPageEnum.Lottery);
            });
            return;
        }
        
        GameEntity.UICtrl.OpenWindow<UIStatueInfoWindow>((UIStatueInfoWindow win) =>
        {
            win.InitView();
        });
    }
    
    private async ETTask initIncomeBubble()
    {
        // m_bubble stays null until this await completes, which is why the other handlers use ?.
        // on it.
        var win =await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<StatueIncomeBubble_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/StatueIncomeBubble.prefab",
            TranBubblePos, float.MaxValue
        );
        m_bubble = win;
        m_bubble.UpdateView();
    }

    private void updateLockShow()
    {
        if (!GameEntity.Statue.IsUnlockStatue())
        {
            // Locked statues loop the lock animation and never start the idle/action cycle.
            SpineStatue.Play("lock", 0, true);
            return;
        }
        playSpine();
    }
    
    private void onStatueChange(BaseEventArgs args)
    {
        updateLockShow();
        m_bubble?.UpdateView();
        // The income timer is started again on every statue change event.
        GameEntity.Statue.StartIncomeTimer();
    }

    private void onActivityStateChange(BaseEventArgs args)
    {
        if (GameEntity.Hallowmas.State == HallowmasState.Close || GameEntity.Hallowmas.State == HallowmasState.None)
        {
            // Releases only when the statue is still locked; an unlocked statue stays after the
            // activity ends.
            if (!GameEntity.Statue.IsUnlockStatue())
            {
                GameEntity.GameObjectPool.Release(this);
            }
        }
    }
}
