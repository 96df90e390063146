/*
 * Rocket tower that fires from its left and right barrels in turn. Each shot aims the "R" bone,
 * then plays attack followed by reload: the left side on track 0, the right on track 1. It also
 * sends the projectile (m_Product) from that side's muzzle, rotated by the aim angle, to the
 * zombie in 0.3 s. The side then flips for the next shot.
 */
using DG.Tweening;
using ET;
using Spine;
using UnityEngine;

public class RocketGunTower : TowerBase
{
    public Transform LeftPoint;
    public Transform RightPoint;
    
    /// <summary>
    /// Starts false, so the first shot uses the right barrel.
    /// </summary>
    private bool m_isLeftAttack;    //是否是左边进攻
    private const string m_leftAttack = "attack_L";
    private const string m_rightAttack = "attack_R";
    private const string m_leftReload = "reload_L";
    private const string m_rightReload = "reload_R";

    public override void OnShow()
    {
        base.OnShow();
    }

    /// <summary>
    /// Empty override, so this tower takes no action on spine events.
    /// </summary>
    protected override void onTowerSpineEvent(TrackEntry trackEntry, Spine.Event e)
    {
    }

    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        base.Play(duration, autonomyModule).Coroutine();
    }

    public override async ETTask PreGenerateProduct(AutonomyModule autonomyModule)
    {
        base.PreGenerateProduct(autonomyModule).Coroutine();
        RotateTowerToZombie();
        if (m_isLeftAttack)
        {
            TowerSpine.Play(m_leftAttack)
                .OnComplete(t => TowerSpine.Play(m_leftReload));
        }
        else
        {
            // The right side plays on track 1 while the left side plays on the default track.
            TowerSpine.Play(m_rightAttack, 1)
                .OnComplete(t => TowerSpine.Play(m_rightReload, 1));
        }
        var angle = GetRotateAngle();
        m_Product.transform.rotation = Quaternion.Euler(0, 0, angle);
        // Turns the muzzle points about the spine origin by the aim angle. At 90 degrees, a point
        // 1 unit right of the pivot ends up 1 unit above it.
        var leftPoint = rotatePointAroundPivot(LeftPoint.position, TowerSpine.transform.position, angle);
        var rightPoint = rotatePointAroundPivot(RightPoint.position, TowerSpine.transform.position, angle);
        
        m_Product.transform.position = m_isLeftAttack ? leftPoint : rightPoint;
        m_Product.SetActive(true);
        // The target position is read once, so the projectile flies to where the zombie stood at
        // fire time.
        m_Product.transform.DOMove(this.CurAttackZombie.transform.position, 0.3f)
            .SetEase(Ease.InQuint).OnComplete(() =>
        {
            m_Product.SetActive(false);
        });
        
        this.m_isLeftAttack = !this.m_isLeftAttack;
    }

    private Vector3 rotatePointAroundPivot(Vector3 point, Vector3 pivot, float angle)
    {
        Quaternion rotation = Quaternion.Euler(0f, 0f, angle);
        Vector3 dir = point - pivot;
        dir = rotation * dir;
        return dir + pivot;
    }
}
