/*
 * Base class for towers driven by a TowerDefenceModule. Play and PreGenerateProduct both store the
 * module and its current target zombie, and subclasses call them first before aiming.
 * GetRotateAngle turns the tower-to-zombie direction into a bone rotation, which
 * RotateTowerToZombie and RocketGunTower use.
 */
using ET;
using Spine;
using Spine.Unity;
using UnityEngine;

public class TowerBase : DongHuaableBase
{
    [SerializeField]
    protected SkeletonAnimation TowerSpine;
    /// <summary>
    /// Replaced on every Play and PreGenerateProduct call with the module's current target.
    /// </summary>
    protected ZombieBase CurAttackZombie;
    protected TowerDefenceModule TowerDefenceModule;

    public override void OnShow()
    {
        base.OnShow();
        // The product stays hidden until a subclass fires it.
        m_Product.SetActive(false);
        // Subscribed on every OnShow; any earlier subscription is removed first so the handler is added once.
        TowerSpine.AnimationState.Event -= onTowerSpineEvent;
        TowerSpine.AnimationState.Event += onTowerSpineEvent;
    }

    protected virtual void onTowerSpineEvent(TrackEntry trackEntry, Spine.Event e)
    {
    }

    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        TowerDefenceModule = autonomyModule as TowerDefenceModule;
        this.CurAttackZombie = this.TowerDefenceModule.CurAttackZombie;
    }

    public override async ETTask PreGenerateProduct(AutonomyModule autonomyModule)
    {
        TowerDefenceModule = autonomyModule as TowerDefenceModule;
        this.CurAttackZombie = this.TowerDefenceModule.CurAttackZombie;
    }

    protected void RotateTowerToZombie()
    {
        const string boneName = "R";
        var bone = this.TowerSpine.Skeleton.FindBone(boneName);
        if (bone != null)
        {
            // Overwrites the bone's rotation in degrees on every call rather than adding to it.
            bone.Rotation = this.GetRotateAngle();
        }
        else
        {
            UnityEngine.Debug.LogError("Bone not found: " + boneName);
        }
    }

    protected float GetRotateAngle()
    {
        var dir = CurAttackZombie.transform.position - TowerSpine.transform.position;
        // Z is cleared so depth difference doesn't affect the direction.
        dir.z = 0;
        dir.Normalize();
        // Atan2 measures from +X; subtracting 90 makes 0 point straight up. A zombie directly
        // right gives -90, and one directly above gives 0.
        var rotateAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90;
        return rotateAngle;
    }
}
