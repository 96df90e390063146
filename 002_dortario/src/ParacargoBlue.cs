/*
 * Runs a pooled airdrop crate that opens an ad window. OnBeginUse fetches the skeleton, hooks the
 * ad cooldown events and creates a follow bubble. OnEndUse removes the hooks and hides the bubble.
 * The smoke animation shows the crate can be clicked, and idle_01 shows the ad is on cooldown.
 * OnShow must come after OnBeginUse, which supplies the skeleton and the bubble OnShow waits for.
 */
using System;
using UnityEngine;
using Dortario.Framework;
using ET;

public class ParacargoBlue : GameObjectPoolItem, IClickable
{
    private Spine.Unity.SkeletonAnimation m_SkeletonAnimation;

    private ActGoblinBubble_AutoFollow bubbleUI;
#region 继承方法

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        // The ad level is adjusted every time a crate comes out of the pool, before anything is
        // shown.
        GameEntity.DataCtrl.AdData.AdjustActGoblinLv();
        GetAllComponents();
        GameEntity.EventCtrl.AddListener("AD_ActGoblinCDStart", AfterWatchAD);
        GameEntity.EventCtrl.AddListener("AD_ActGoblinCDEnd", ActGoblinCDEnd);
        // Started without awaiting; OnShow waits until this sets bubbleUI.
        CreateOrGetGoldBubbleUI().Coroutine();
    }

    protected override void OnEndUse()
    {
        bubbleUI?.Hide();
        // Cleared so the next use of this pooled crate creates a fresh bubble.
        bubbleUI = null;
        GameEntity.EventCtrl.RemoveListener("AD_ActGoblinCDStart", AfterWatchAD);
        GameEntity.EventCtrl.RemoveListener("AD_ActGoblinCDEnd", ActGoblinCDEnd);
        base.OnEndUse();
    }

#endregion
    private async ETTask CreateOrGetGoldBubbleUI()
    {
        if (bubbleUI == null)
            bubbleUI = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActGoblinBubble_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/ActGoblinBubble.prefab", transform.Find("BubbleRoot"), float.PositiveInfinity, Vector2.up);
    }

    public async ETTask OnShow(Vector3 spawnPosition)
    {
        transform.position = spawnPosition;
        // Starts in smoke when the ad can be clicked, otherwise in idle_01 as during the cooldown.
        var name = GameEntity.AdsCtrl.CanClickActGoblin() ? "smoke" : "idle_01";
        m_SkeletonAnimation.Play(name);
        //等待出现气泡UI弹出
        await ETTaskUtils.WaitUntil(() => bubbleUI != null);
        bubbleUI.OnGoblinShow();
    }
    private void GetAllComponents()
    {
        m_SkeletonAnimation = GetComponent<Spine.Unity.SkeletonAnimation>();
    }
    public void OnClick()
    {
        if (GameEntity.AdsCtrl.CanClickActGoblin() == false)
            return;
        const string path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/Common/Img_Activity5_Airdrop.png";
        GameEntity.UICtrl.OpenWindow<UIActAD1Window>((UIActAD1Window win) =>
        {
            win.ChangeBigIcon(path);
        });
    }
    
    private void Release()
    {
        GameEntity.GameObjectPool.Release(this);
    }

    private void OnGoldBubbleEnd(BaseEventArgs obj)
    {
        Release();
    }
    
    private void OnTerrainStartUnload(BaseEventArgs obj)
    {
        Release();
    }
    private void AfterWatchAD(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> eventArgs)
        {
            // The prop flies from the crate's screen position, worked out in UI camera space, with
            // the amount taken from the event; AdsCtrl granted it before the event, so it only flies.
            var endPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(transform.position);
            GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)GameEntity.Manager.CurUpgradePropId, endPos, eventArgs.param1, null, true);
            // Stays in idle_01 until AD_ActGoblinCDEnd switches it back to smoke.
            m_SkeletonAnimation.Play("idle_01");
        }
    }
    private void ActGoblinCDEnd(BaseEventArgs args)
    {
        m_SkeletonAnimation.Play("smoke");
    }
}
