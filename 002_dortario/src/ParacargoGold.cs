/*
 * Runs a pooled gold airdrop that opens the gold ad window when clicked and returns itself to the
 * pool when AD_GoldBubbleTimeEnd fires. OnBeginUse gets the skeleton, subscribes and creates the
 * follow bubble. OnShow places the crate, plays smoke and shows the bubble once it exists.
 * OnEndUse unsubscribes and drops the bubble.
 */
using System;
using UnityEngine;
using Dortario.Framework;
using ET;

public class ParacargoGold : GameObjectPoolItem,IClickable
{
    private GameObject m_GameObject;
    private Spine.Unity.SkeletonAnimation m_SkeletonAnimation;

    private ActGoblinBubble_AutoFollow bubbleUI;

    private void Awake()
    {
        m_GameObject = gameObject;
    }
#region 继承方法

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        GetAllComponents();
        GameEntity.EventCtrl.AddListener("AD_GoldBubbleTimeEnd", OnGoldBubbleEnd);
        CreateOrGetGoldBubbleUI().Coroutine();
    }
    
    public async ETTask OnShow(Vector3 spawnPosition)
    {
        transform.position = spawnPosition;
        m_SkeletonAnimation.Play("smoke");
        // Not awaited, so OnShow returns at once while the bubble may still be loading.
        ShowBubbleWhenReady().Coroutine();
    }

    private async ETTask ShowBubbleWhenReady()
    {
        await ETTaskUtils.WaitUntil(()=>bubbleUI != null);
        bubbleUI.OnInvestorShow();
    }

    private async ETTask CreateOrGetGoldBubbleUI(){
        if (bubbleUI == null)
            bubbleUI = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActGoblinBubble_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/ActGoblinBubble.prefab", transform.Find("BubbleRoot"), float.PositiveInfinity, Vector2.up);
    }
    protected override void OnEndUse()
    {
        bubbleUI?.Hide();
        bubbleUI = null;
        GameEntity.EventCtrl.RemoveListener("AD_GoldBubbleTimeEnd", OnGoldBubbleEnd);
        base.OnEndUse();
    }

#endregion

    private void GetAllComponents()
    {
        m_SkeletonAnimation = GetComponent<Spine.Unity.SkeletonAnimation>();
    }
    public void OnClick(){
        GameEntity.UICtrl.OpenWindow<UIGoldAdWindow>();
    }
    private void Release()
    {
        // Unity's null check is true once the object is destroyed, so a destroyed crate is not
        // released to the pool.
        if (m_GameObject == null) return;
        GameEntity.GameObjectPool.Release(this);
    }

    private void OnGoldBubbleEnd(BaseEventArgs obj)
    {
        Release();
    }
}
