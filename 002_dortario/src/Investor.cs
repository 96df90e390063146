/*
 * Pooled clickable character that idles, plays an occasional extra animation and carries a gold
 * bubble; clicking it opens the gold ad window. OnBeginUse fetches the skeleton, picks its skin,
 * listens for the gold bubble end event, which returns it to the pool, and starts creating the
 * bubble. OnShow places it, starts idle and the random action chain, and notifies the bubble once
 * it exists.
 */
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;


public class Investor : GameObjectPoolItem, IClickable
{
    GameObject m_GameObject;
    // 动画相关
    SkeletonAnimation m_SkeletonAnimation;
    ActGoblinBubble_AutoFollow bubbleUI;

    private void Awake()
    {
        m_GameObject = this.gameObject;
    }

    #region Life Cycle
    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        GetAllComponents();
        updateSkin();
        GameEntity.EventCtrl.AddListener("AD_GoldBubbleTimeEnd", OnGoldBubbleEnd);
        lazyCreateBubble().Coroutine();
    }

    public async ETTask OnShow(Vector3 spawnPosition)
    {
        transform.position = spawnPosition;
        m_SkeletonAnimation.Play("idle", 0, true);
        RandomAction();
        waitBubbleAndShow().Coroutine();
    }

    protected override void OnEndUse()
    {
        bubbleUI?.Hide();
        bubbleUI = null;
        GameEntity.EventCtrl.RemoveListener("AD_GoldBubbleTimeEnd", OnGoldBubbleEnd);
        base.OnEndUse();
    }

    void updateSkin()
    {
        // Terrain 105 uses the "default" skin and every other terrain "shadow";
        // SetSlotsToSetupPose makes the slots show the new skin's attachments.
        bool isCurrentNormalTerrain = GameEntity.Terrain.CurrentTerrainId != 105;
        m_SkeletonAnimation.skeleton.SetSkin(isCurrentNormalTerrain ? "shadow" : "default");
        m_SkeletonAnimation.skeleton.SetSlotsToSetupPose();
    }
    #endregion

    #region private methods
    void GetAllComponents()
    {
        m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
    }
    #endregion

    #region onclick
    public void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIGoldAdWindow>();
    }
    #endregion

    #region buss methods
    void Release()
    {
        if (m_GameObject == null)
        {
            return;
        }
        GameEntity.GameObjectPool.Release(this);
    }

    void RandomAction()
    {
        // A one-shot timer after 3 to 5 seconds plays "sc" once, then returns to looping idle and
        // schedules the next timer, so the chain repeats.
        GameEntity.TimerCtrl.AddTimer("RandomAction", Random.Range(3f, 5f), 1, () =>
        {
            if(m_GameObject == null)
            {
                return;
            }
            m_SkeletonAnimation.Play("sc", 0, false).OnComplete((t) =>
            {
                m_SkeletonAnimation.Play("idle", 0, true);
                RandomAction();
            });
        });
    }
    #endregion

    #region event handle
    void OnGoldBubbleEnd(BaseEventArgs obj)
    {
        Release();
    }
    #endregion

    #region 懒创建弹出框相关
    async ETTask lazyCreateBubble()
    {
        if (bubbleUI == null)
        {
            // Created once under the child BubbleRoot with no time limit; later calls keep the
            // existing bubble.
            bubbleUI = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActGoblinBubble_AutoFollow>(
                      "Assets/ResBundles/Prefabs/AutoFollow/ActGoblinBubble.prefab",
                      gameObject.transform.Find("BubbleRoot"),
                      float.PositiveInfinity,
                      Vector2.up);
        }
    }

    async ETTask waitBubbleAndShow()
    {
        // Creation started in OnBeginUse may still be pending, so this polls until bubbleUI is
        // assigned.
        await ETTaskUtils.WaitUntil(() => bubbleUI != null);

        bubbleUI.OnInvestorShow();
    }
    #endregion
}
