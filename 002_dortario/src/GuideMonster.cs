/*
 * A guide-only monster with no AI graph, because its mask is 0. It dies from any hit, and when
 * IsCanClick is true it runs a click callback set from outside. It can also wander inside a box
 * around where it stands, driven by a repeating timer. Awake and OnDestroy pair OnBeginUse with
 * OnEndUse, and OnDestroy also stops the patrol timer before the object goes away.
 */
using System;
using ET;
using UnityEngine;

public class GuideMonster : Monster
{
    private Action m_OnClick;
    public bool IsCanClick = true;

    protected override int AIGraphMask { get {return 0;} }
    
    private void Awake()
    {
        OnBeginUse();
    }

    private void OnDestroy()
    {
        StopPatrol();
        OnEndUse();
    }
    
    public override void OnClick()
    {
        if (!IsCanClick) return;
        m_OnClick?.Invoke();
    }

    public void SetOnClick(Action onclickAction)
    {
        m_OnClick = onclickAction;
    }
    
    public async ETTask OnShow(int monsterId)
    {
        await OnShow(transform.position, monsterId);
    }
    
    /// <summary>
    /// The damage value and attacker are ignored: every hit plays the default hit effect and starts
    /// the death sequence without awaiting it.
    /// </summary>
    public override void OnHit(float damage, CombatModule attacker)
    {
        GameEntity.EffectCtrl.Play(EffectEnum.Hit_Default, HitTrans.position);
        Death().Coroutine();
    }

    /// <summary>
    /// The box is fixed from the position at call time; at (2,3) with xRange 1 and yRange 0.5 each
    /// target is picked in x 1..3, y 2.5..3.5, z 0. The timer key includes GetHashCode so
    /// StopPatrol can remove the same timer.
    /// </summary>
    public void Patrol(float xRange, float yRange)
    {
        var center = transform.position;
        var xMin = center.x - xRange;
        var xMax = center.x + xRange;
        var yMin = center.y - yRange;
        var yMax = center.y + yRange;
        
        GameEntity.TimerCtrl.AddTimer($"Patrol{GetHashCode()}", (float)RandomUtils.GetRandom(1, 4), -1, () =>
        {
            Vector3 destination = new Vector3(UnityEngine.Random.Range(xMin, xMax), UnityEngine.Random.Range(yMin, yMax), 0);
            Go(destination);
        });
    }

    public void StopPatrol()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey($"Patrol{GetHashCode()}");
    }

    /// <summary>
    /// Patrol and movement are stopped first so no new destination interrupts the die animation,
    /// which is awaited to completion.
    /// </summary>
    public override async ETTask Death()
    {
        StopPatrol();
        Stop();
        m_Shadow?.SetActive(false);
        string animName = SpineConst.GetAnimName(MonsterAnim.Die, m_MonsterId);
        await m_SkeletonAnimation.PlayAndWaitComplete(animName);
    }

    /// <summary>
    /// Plays on track 0; the callback fires only for non-looping animations.
    /// </summary>
    public void PlayAnim(string animName, bool isLoop, Action callback = null)
    {
        m_SkeletonAnimation.Play(animName, 0, isLoop).OnComplete(t =>
        {
            if (!isLoop)
            {
                callback?.Invoke();
            }
        });
    }

    public void AddSkeletonEvent(Spine.AnimationState.TrackEntryEventDelegate callback)
    {
        m_SkeletonAnimation.AnimationState.Event += callback;
    }

    public void RemoveSkeletonEvent(Spine.AnimationState.TrackEntryEventDelegate callback)
    {
        m_SkeletonAnimation.AnimationState.Event -= callback;
    }
}
