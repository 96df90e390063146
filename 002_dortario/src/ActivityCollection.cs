/*
 * A pooled world pickup for the pass activity that shows an icon with a floating count label,
 * animates into a slot and, when clicked, grants pass experience within the daily and pass limits
 * before going back to the pool. OnBeginUse subscribes to the clear event. OnShow then sets the
 * icon and position and awaits the count label. Either PlayGenerateAnimation (entry animation) or
 * PlayIdleAnimation (re-spawn) records positionId and makes the pickup clickable. OnClick, the
 * clear event or PlayBrokenAnimation release it, and OnEndUse detaches the label and unsubscribes.
 * deviceId and positionId together identify the pickup's record for removal on click.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;

public class ActivityCollection : GameObjectPoolItem, IClickable
{
    /// <summary>
    /// Travel speed in world units per second: the move duration is distance / speed, so a 5-unit
    /// trip at 10 takes 0.5 seconds.
    /// </summary>
    [SerializeField]
    private int speed = 10;
    [SerializeField]
    private SkeletonAnimation skeletonAnimation;
    [SerializeField]
    private SpriteRenderer spriteRenderer;
    [SerializeField]
    private Collider2D clickCollider;
    /// <summary>
    /// Offset in the sprite's local space where the count label is attached; OnDrawGizmos draws it
    /// in green.
    /// </summary>
    [SerializeField]
    private Vector3 countPosition;
    /// <summary>
    /// Offset passed to the finger tip guide; OnDrawGizmos draws it in white.
    /// </summary>
    [SerializeField]
    private Vector3 guidePosition;
    
    /// <summary>
    /// Assigned by OnShow and dereferenced in OnEndUse, so OnShow must finish before the pickup is
    /// released.
    /// </summary>
    private CurrencyItem_AutoFollow countAutoFollow;

    private int deviceId;
    private int positionId;
    private string iconPath;

    /// <summary>
    /// Amount shown on the label; the experience actually granted on click can be lower.
    /// </summary>
    public int Count { get; private set; }

    protected override void OnBeginUse()
    {
        // Paired with RemoveListener in OnEndUse so a pooled instance only reacts to clears while
        // it is in use.
        GameEntity.EventCtrl.AddListener("ActivityPassAct_ClearCollection", OnClear);
    }

    protected override void OnEndUse()
    {
        // Undoes the centred pivot set in OnShow before the label is handed back.
        countAutoFollow.ChangePivot(new Vector2(0.5f, 0));
        GameEntity.AutoFollowCtrl.RemoveAutoFollowEntity(countAutoFollow);
        GameEntity.EventCtrl.RemoveListener("ActivityPassAct_ClearCollection", OnClear);
    }

    public async ETTask OnShow(int deviceId, Vector3 spawnPosition, string iconPath, int count)
    {
        // Clicking stays off until PlayGenerateAnimation finishes landing or PlayIdleAnimation is
        // called.
        clickCollider.enabled = false;
        this.deviceId = deviceId;
        this.iconPath = iconPath;
        transform.position = spawnPosition;
        spriteRenderer.SetSpritePath(iconPath);
        countAutoFollow = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<CurrencyItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/CurrencyItem.prefab", spriteRenderer.transform, float.MaxValue, countPosition);
        countAutoFollow.OnShow(count, false,"Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin_M.png");
        countAutoFollow.ChangePivot(new Vector2(0.5f, 0.5f));
        Count = count;
    }

    public void PlayGenerateAnimation(int positionId, Vector3 targetPosition)
    {
        this.positionId = positionId;

        // Plays "arrive" once, then "up". When "up" ends, "down" is started but frozen while the
        // pickup moves to targetPosition. After the move, "down" resumes, and when it finishes the
        // pickup idles and becomes clickable.
        Spine.AnimationState state = skeletonAnimation.AnimationState;
        state.SetAnimation(0, "arrive", false);
        state.AddAnimation(0, "up", false, 0)
            .OnComplete(_ =>
            {
                Spine.TrackEntry entry = state.SetAnimation(0, "down", false)
                    .OnComplete(_ =>
                    {
                        clickCollider.enabled = true;
                        state.SetAnimation(0, "idle", true);
                        // The finger tip is shown at most once, guarded by a flag kept in the data
                        // controller.
                        if (GameEntity.DataCtrl.ActivityPassAct.HasDisplayedFingerTip)
                        {
                            return;
                        }
                        GameEntity.TipCtrl.TipFingerWorld(transform, guidePosition);
                        GameEntity.DataCtrl.ActivityPassAct.HasDisplayedFingerTip = true;
                    });
                // With no crossfade, TrackTime 0 and TimeScale 0, "down" holds on its first frame
                // during the move; the tween's callback sets TimeScale to 1 to play it out.
                entry.MixDuration = 0;
                entry.TrackTime = 0;
                entry.TimeScale = 0;
                DOTween.Sequence()
                    .Append(transform.DOMove(targetPosition, Vector3.Distance(transform.position, targetPosition)/speed))
                    .AppendCallback(() =>
                    {
                        entry.TimeScale = 1;
                    });
            });
    }

    /// <summary>
    /// 重新生成时进入待点击状态
    /// </summary>
    public void PlayIdleAnimation(int positionId)
    {
        // Re-spawn path: skips the entry animation, so the pickup is clickable at once.
        clickCollider.enabled = true;
        this.positionId = positionId;
        skeletonAnimation.AnimationState.SetAnimation(0, "idle", true);
    }

    public void PlayBrokenAnimation()
    {
        // Breaking grants nothing; the pickup returns to the pool when the "break" animation
        // completes.
        skeletonAnimation.AnimationState.SetAnimation(0, "break", false)
            .OnComplete(_ => { GameEntity.GameObjectPool.Release(this); });
    }

    private void HideFingerTip()
    {
        // Only the first hide acts; the flag makes later calls return early.
        if (GameEntity.DataCtrl.ActivityPassAct.HasClickedFingerTip)
        {
            return;
        }
        GameEntity.TipCtrl.HideTipFinger();
        GameEntity.DataCtrl.ActivityPassAct.HasClickedFingerTip = true;
    }

    public void OnClick()
    {
        HideFingerTip();
        skeletonAnimation.AnimationState.SetEmptyAnimation(0, 0);

        // Converts the world position into UI camera space so the fly animation starts where the
        // pickup appeared on screen.
        var start = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(this.transform.position);

        var end = GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>().GetActivityPassItemFlyTarget();
        // Takes the smallest of the count, today's remaining allowance and the experience left in
        // the pass. For example, Count 30, limit 100 with 90 collected gives 10, and a pass max of
        // 500 with 495 earned gives 5, so max = 5.
        var max = Math.Min(Count,
            Math.Min(GameEntity.DataCtrl.ActivityPassAct.CollectionLimit - GameEntity.DataCtrl.ActivityPassAct.TodayCollectionCount,
                ActivityPassCfgHelper.GetPassMaxExp(GameEntity.ActivityPassAct.CurPassId) - GameEntity.DataCtrl.ActivityPassAct.AllExp));
        GameEntity.GameObjectPool.Release(this);

        GameEntity.ActivityPassAct.AddPassExp(max);
        // Adds the same capped amount to the daily tally, so the daily limit tracks the experience
        // actually granted.
        GameEntity.DataCtrl.ActivityPassAct.TodayCollectionCount+=max;
        // Drops the stored record keyed by deviceId and positionId.
        GameEntity.ActivityPassAct.RemoveActivityCollection(deviceId,positionId);
        // The fly animation shows Count, the labelled amount, not max.
        GameEntity.FlyAnim.PlayImgFly(this.iconPath, start, end, Count);
    }

    private void OnClear(BaseEventArgs args)
    {
        // A clear hides the finger and releases the pickup without granting experience.
        HideFingerTip();
        GameEntity.GameObjectPool.Release(this);
    }
    
    
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        // Both gizmos are transformed from the sprite's local space, matching how the label and
        // guide offsets are applied.
        Gizmos.DrawWireSphere(spriteRenderer.transform.TransformPoint(countPosition), 0.1f);
        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(spriteRenderer.transform.TransformPoint(guidePosition), 0.1f);
    }
}
