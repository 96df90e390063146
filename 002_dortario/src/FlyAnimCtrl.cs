/*
 * Plays UI fly animations for rewards: icon bursts that fly to a target, prefab flights, drops,
 * piece bursts and delayed flights. Each kind has its own queue pool. Get methods dequeue and
 * reactivate a spare item or create one under the Effect UI group. Release methods deactivate an
 * item and queue it again. Public Play methods start the async work fire-and-forget through
 * Coroutine, and a registry maps position ids to target transforms so callers can look up fly
 * destinations by id.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Enumerable = System.Linq.Enumerable;
using Math = System.Math;

public class FlyAnimCtrl : BaseCtrl
{
    //UIImageFlyAnim对象池
    private const string FLY_PROP_ANIM = "FLY_PROP_ANIM";

    /// <summary>
    /// Registers a game-object pool for the UIImageFlyAnim prefab with int.MaxValue capacity that
    /// is never cleared automatically.
    /// </summary>
    public override void InitCtrl()
    {
        //创建对象池
        GameEntity.GameObjectPool.AddNewPool(FLY_PROP_ANIM, "Assets/ResBundles/Prefabs/UI/UIImageFlyAnim.prefab", int.MaxValue,
            PoolIsFullGetStrategy.ReturnFirst, PoolAutoClearType.Never);
    }

    #region 实物属性飞出动画对象池

    /// <summary>
    /// Spare items for each animation kind; a queue holds only items that have been released and
    /// deactivated.
    /// </summary>
    readonly Queue<UIImgFlyItem> m_PropsCollectingItemPool = new Queue<UIImgFlyItem>();
    readonly Queue<UIPrefabFlyItem> m_PrefabFlyItemPool = new Queue<UIPrefabFlyItem>();
    readonly Queue<UIDropItem> m_DropItemsPool = new Queue<UIDropItem>();
    readonly Queue<UIPieceFlyItem> m_PieceItemsPool = new Queue<UIPieceFlyItem>();
    readonly Queue<UIDelayFlyItem> m_DelayFlyItemPool = new Queue<UIDelayFlyItem>();

    /// <summary>
    /// Invalid anims are ignored; valid ones go back to the shared game-object pool.
    /// </summary>
    [Obsolete]
    public void Release(UIImageFlyAnim anim)
    {
        if (!anim.IsValid())
        {
            return;
        }

        GameEntity.GameObjectPool.Release(anim);
    }
    #endregion

    #region 动画飞行设置接口
    public void PlayImgFly(string spritePath,Vector3 startUIWorldPos,RectTransform target,int particleAmount = 10,
        float flySpeed = 1)
    {
        // Fire-and-forget: the returned item is dropped, so callers that need it use
        // PlayImgFlyAsync instead.
        PlayImgFlyAsync(spritePath, startUIWorldPos, target, particleAmount, flySpeed).Coroutine();
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="spritePath">图标</param>
    /// <param name="startUIWorldPos">初始位置</param>
    /// <param name="target">目标位置</param>
    /// <param name="particleAmount">总数量</param>
    /// <param name="flySpeed"></param>
    public async ETTask<UIImgFlyItem> PlayImgFlyAsync(string spritePath, Vector3 startUIWorldPos, RectTransform target,
        int particleAmount = 10, float flySpeed = 1)
    {
        var item = await GetImgFlyItem();
        // A null item means none could be obtained, so nothing is shown and no sound plays.
        if (item == null)
        {
            return null;
        }

        ImgFlyShow(item, spritePath, startUIWorldPos, target, particleAmount, flySpeed);
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.GetItem);
        return item;
    }

    private void ImgFlyShow(UIImgFlyItem item, string spritePath, Vector3 startPos, RectTransform target,
        int particleAmount, float flySpeed = 1)
    {
        //所有图标飞行完后，目标播放大小变化的tween
        Sequence sequence = null;
        // The target pulse scales to 1.25 over 0.15 s and back to 1 over 0.1 s. It is built paused
        // so that it only runs from the first-particle callback.
        if (target != null)
        {
            sequence = DOTween.Sequence();
            sequence.Append(target.transform.DOScale(Vector2.one * 1.25f, 0.15f));
            sequence.Append(target.transform.DOScale(Vector2.one, 0.1f));
            sequence.Pause();
        }

        //头铛粒子飞完后播放目标尺寸变化的tween
        item.AddOnFirstParticleFinishEvent(() =>
        {
            if (target != null)
            {
                //播放过程中有其他道具飞到目标则重新播放
                if (sequence != null && sequence.IsPlaying())
                {
                    return;
                }

                sequence.Restart();
            }

            return;
        });
        //最后一个粒子飞完后进池子
        item.AddOnLastParticleFinishEvent(() =>
        {
            // The item returns to its pool only after the last particle lands, so it is never
            // reused mid-flight.
            ReleaseImgFlyItem(item);
            return;
        });

        // Caps the burst at 10 particles: 25 requested shows 10, while 4 shows 4.
        particleAmount = Math.Min(10, particleAmount);
        item.OnShow(spritePath, target, startPos, particleAmount, flySpeed);
    }

    public void PlayPrefabFly(UIElement prefab, Vector3 startUIWorldPos, Vector3 endWorldPos, float duration = 0.5f,
        Action onFinishAction = null)
    {
        PlayPrefabFlyAsync(prefab, startUIWorldPos, endWorldPos, duration, onFinishAction).Coroutine();
    }

    private async ETTask<UIPrefabFlyItem> PlayPrefabFlyAsync(UIElement prefab, Vector3 startUIWorldPos,
        Vector3 endWorldPos, float duration = 0.5f, Action onFinishAction = null)
    {
        var item = await GetPrefabFlyItem();
        if (item == null)
        {
            return null;
        }

        item.OnShow(prefab, startUIWorldPos, endWorldPos, duration, onFinishAction);
        return item;
    }

    public void PlayDrop(string spritePath, Vector2 startPos, Vector2 targetPos, Action onFirstArrived)
    {
        PlayDropAsync(spritePath, startPos, targetPos, onFirstArrived).Coroutine();
    }

    private async ETTask PlayDropAsync(string spritePath, Vector2 startPos, Vector2 targetPos, Action onFirstArrived)
    {
        var item = await GetDropItem();
        await item.OnShow(spritePath, startPos, targetPos, onFirstArrived);
    }

    public void PlayPiece(BasePropDetail prop, Vector3 startWorldPos, Vector3 endWorldPos, float duration = 1f,
        Action onFinishAction = null)
    {
        // A local async runner lets the public method stay synchronous while the pieces are spaced
        // out in time.
        async ETTask RunPlayPiece()
        {
            var num = (int)prop.PropCount;
            // PropCount is truncated to int and capped at 5. For example, 12.7 gives 12 and so 5
            // pieces, started 0.05 s apart with the first after 0.05 s. A count of 0 or less
            // starts none.
            var count = Mathf.Min(5, num);
            for (int i = 0; i < count; i++)
            {
                await new WaitForSeconds(0.05f);
                // Pieces are not awaited, so they overlap in flight; every piece receives the same
                // onFinishAction.
                PlayPieceFlyAnim(prop, startWorldPos, endWorldPos, duration, onFinishAction).Coroutine();
            }
        }

        RunPlayPiece().Coroutine();
    }

    private async ETTask PlayPieceFlyAnim(BasePropDetail prop, Vector3 startWorldPos, Vector3 endWorldPos,
        float duration = 0.5f, Action onFinishAction = null)
    {
        var item = await GetPieceItem();
        // A pooled item may keep an old parent and transform. Each one is reparented to the Effect
        // group, moved last so it draws above its siblings, and reset before playing.
        item.transform.SetParent(GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect));
        item.transform.SetAsLastSibling();
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
        item.PlayAnim(prop, startWorldPos, endWorldPos, duration, onFinishAction);
    }

    public void PlayDelayFly(BasePropDetail prop, float delayTime, Vector3 startWorldPos, Vector3 endWorldPos,
        float duration = 0.7f, Action onFinishAction = null)
    {
        // The wrapper always passes its own duration, 0.7 s by default, so the private method's
        // 0.5 s default does not apply on this path.
        PlayDelayFlyAnim(prop, delayTime, startWorldPos, endWorldPos, duration, onFinishAction).Coroutine();
    }

    private async ETTask PlayDelayFlyAnim(BasePropDetail prop, float delayTime, Vector3 startWorldPos,
        Vector3 endWorldPos, float duration = 0.5f, Action onFinishAction = null)
    {
        var item = await GetDelayFlyItem();
        // Gets the same reparent and reset as the pieces; PlayAnim then handles the delay itself.
        item.transform.SetParent(GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect));
        item.transform.SetAsLastSibling();
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = Vector3.one;
        item.PlayAnim(prop, delayTime, startWorldPos, endWorldPos, duration, onFinishAction);
    }
    #endregion

    #region 对象池对象获取管理
    private async ETTask<UIImgFlyItem> GetImgFlyItem()
    {
        UIImgFlyItem item;
        // An empty queue means every item is in use, so a new one is created; otherwise a spare is
        // dequeued and reactivated.
        if (m_PropsCollectingItemPool.Count == 0)
        {
            var UINode = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect);
            item = await GameEntity.UICtrl.CreateElement<UIImgFlyItem>(UINode, "Assets/ResBundles/Prefabs/UI/Common/UIImgFlyItem.prefab");
        }
        else
        {
            item = m_PropsCollectingItemPool.Dequeue();
            item.SetActivatedState(true);
        }

        return item;
    }

    private async ETTask<UIPrefabFlyItem> GetPrefabFlyItem()
    {
        UIPrefabFlyItem item;
        if (m_PrefabFlyItemPool.Count == 0)
        {
            var UINode = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect);
            item = await GameEntity.UICtrl.CreateElement<UIPrefabFlyItem>(UINode, "Assets/ResBundles/Prefabs/UI/Common/UIPrefabFlyItem.prefab");
        }
        else
        {
            item = m_PrefabFlyItemPool.Dequeue();
            item.SetActivatedState(true);
        }

        return item;
    }

    private async ETTask<UIDropItem> GetDropItem()
    {
        UIDropItem item;
        if (m_DropItemsPool.Count == 0)
        {
            var UINode = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect);
            item = await GameEntity.UICtrl.CreateElement<UIDropItem>(UINode, "Assets/ResBundles/Prefabs/UI/Common/UIDropItem.prefab");
        }
        else
        {
            item = m_DropItemsPool.Dequeue();
            item.SetActivatedState(true);
        }

        return item;
    }

    private async ETTask<UIPieceFlyItem> GetPieceItem()
    {
        UIPieceFlyItem item;
        if (m_PieceItemsPool.Count == 0)
        {
            var UINode = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect);
            item = await GameEntity.UICtrl.CreateElement<UIPieceFlyItem>(UINode, "Assets/ResBundles/Prefabs/UI/Common/UIPieceFlyItem.prefab");
        }
        else
        {
            item = m_PieceItemsPool.Dequeue();
            item.SetActivatedState(true);
        }

        return item;
    }

    private async ETTask<UIDelayFlyItem> GetDelayFlyItem()
    {
        UIDelayFlyItem item;
        if (m_DelayFlyItemPool.Count == 0)
        {
            var UINode = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect);
            item = await GameEntity.UICtrl.CreateElement<UIDelayFlyItem>(UINode, "Assets/ResBundles/Prefabs/UI/Common/UIDelayFlyItem.prefab");
        }
        else
        {
            item = m_DelayFlyItemPool.Dequeue();
            item.SetActivatedState(true);
        }

        return item;
    }

    private void ReleaseImgFlyItem(UIImgFlyItem item)
    {
        // Image and drop items are cleared before deactivation; prefab, piece and delay items are
        // only deactivated.
        item.Clear();
        item.SetActivatedState(false);
        m_PropsCollectingItemPool.Enqueue(item);
    }

    /// <summary>
    /// Public so items can be handed back from outside this class once their flight ends.
    /// </summary>
    public void ReleasePrefabFlyItem(UIPrefabFlyItem item)
    {
        item.SetActivatedState(false);
        m_PrefabFlyItemPool.Enqueue(item);
    }

    public void ReleaseDropItem(UIDropItem item)
    {
        item.Clear();
        item.SetActivatedState(false);
        m_DropItemsPool.Enqueue(item);
    }

    public void ReleasePieceItem(UIPieceFlyItem item)
    {
        item.SetActivatedState(false);
        m_PieceItemsPool.Enqueue(item);
    }

    public void ReleseDelayFlyItem(UIDelayFlyItem item)
    {
        item.SetActivatedState(false);
        m_DelayFlyItemPool.Enqueue(item);
    }
    #endregion

    #region 目标位置相关

    /// <summary>
    /// Maps position id to target transform; SetAnimTarget overwrites any earlier entry for the
    /// same id.
    /// </summary>
    private Dictionary<int, Transform> endPosDic = new Dictionary<int, Transform>();

    public void SetAnimTarget(int posId, Transform trans)
    {
        endPosDic[posId] = trans;
    }

    public Transform GetAnimTarget(int posId)
    {
        // Unregistered ids log an error and return null.
        if (endPosDic.ContainsKey(posId))
        {
            return endPosDic[posId].transform;
        }

        Debug.LogError($"没有预先设置{posId}的目标！");
        return null;
    }

    public Vector3 GetAnimTargetPos(int posId)
    {
        // A missing target falls back to Vector3.zero, so callers always get a position.
        return GetAnimTarget(posId)?.position ?? Vector3.zero;
    }
    #endregion
}
