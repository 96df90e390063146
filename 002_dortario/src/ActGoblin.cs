/*
 * Spawns a pooled, clickable goblin that plays Spine animations and carries a speech bubble that
 * follows it. When taken from the pool it adjusts the goblin's ad level, caches its skeleton and
 * subscribes to the ad-cooldown event. It also starts building the bubble asynchronously, and
 * OnShow waits for that bubble before notifying it. Returning to the pool hides the bubble,
 * unsubscribes and increments m_ActionVersion, so callbacks scheduled during the previous use do
 * nothing.
 */
using Action = System.Action;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using ET;
using UnityEngine;

public class ActGoblin : GameObjectPoolItem, IClickable
{
    private SkeletonAnimation m_SkeletonAnimation;
    private ActGoblinBubble_AutoFollow bubbleUI;
    /// <summary>
    /// Generation counter: each scheduled animation callback captures its value and returns early
    /// once a pool release has incremented it, so a reused goblin never runs stale animation steps.
    /// </summary>
    private int m_ActionVersion;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        GameEntity.DataCtrl.AdData.AdjustActGoblinLv();
        GetAllComponents();
        GameEntity.EventCtrl.AddListener("AD_ActGoblinCDStart", AfterWatchAD);
        // Fire-and-forget, so bubbleUI may still be null when OnShow runs; OnShow polls for it
        // instead of assuming it exists.
        initBubbles().Coroutine();
    }

    public async ETTask OnShow(Vector3 spawnPosition)
    {
        transform.position = spawnPosition;
        m_SkeletonAnimation.Play("idle", 0, true);
        RandomGoblinAction();
        // Blocks until initBubbles has assigned the bubble, even if OnShow is called first.
        await ETTaskUtils.WaitUntil(() => bubbleUI != null);
        bubbleUI.OnGoblinShow();
    }
    private async ETTask initBubbles()
    {
        // Creates at most one bubble per use, because OnEndUse clears the field back to null.
        if (bubbleUI == null)
        {
            var ui = await GameEntity.AutoFollowCtrl
                .CreateAutoFollowEntityAsync<ActGoblinBubble_AutoFollow>(
                    "Assets/ResBundles/Prefabs/AutoFollow/ActGoblinBubble.prefab",
                    gameObject.transform.Find("BubbleRoot"),
                    float.PositiveInfinity,
                    Vector2.up);
            bubbleUI = ui;
        }
    }

    protected override void OnEndUse()
    {
        bubbleUI?.Hide();
        // Cleared so the next use's initBubbles creates a fresh bubble and OnShow waits for that
        // one.
        bubbleUI = null;
        GameEntity.EventCtrl.RemoveListener("AD_ActGoblinCDStart", AfterWatchAD);
        // Invalidates any pending timer or animation-complete callback from this use.
        m_ActionVersion++;
        base.OnEndUse();
    }
   
    public void SetFaceToLeft(bool isLeft)
    {
        // Mirrors the sprite by flipping the x scale: -1 faces left, 1 faces right.
        transform.SetLocalScaleX(isLeft ? -1 : 1);
    }

    private void GetAllComponents()
    {
        m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
    }

    public void OnClick()
    {
        if (!GameEntity.AdsCtrl.CanClickActGoblin())
        {
            return;
        }

        GameEntity.UICtrl.OpenWindow<UIActAD1Window>();
    }

    private void Release()
    {
        GameEntity.GameObjectPool.Release(this);
    }

    private void RandomGoblinAction()
    {
        int version = m_ActionVersion;
        // Fires once, after a random 3 to 5 seconds. It plays the one-shot "action" animation,
        // then returns to looping "idle" and schedules itself again, forming an endless loop until
        // the version changes.
        GameEntity.TimerCtrl.AddTimer("RandomGoblinAction", Random.Range(3f, 5f), 1, delegate
        {
            if (version != m_ActionVersion) return;
            m_SkeletonAnimation.Play("action", 0, false).OnComplete(delegate
            {
                if (version != m_ActionVersion) return;
                m_SkeletonAnimation.Play("idle", 0, true);
                RandomGoblinAction();
            });
        });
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
        // Only events carrying an int argument trigger the fly effect; arg.param1 is passed
        // straight to PlayPropFly.
        if (args is EventArgsOne<int> arg)
        {
            // Converts the goblin's world position into UI camera space so the prop flight starts
            // on screen where the goblin stands.
            Vector3 pos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(transform.position);
            GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)GameEntity.Manager.CurUpgradePropId, pos, arg.param1, null, true);
        }
    }
}
