/*
 * Electric tower: each product step moves the spine's "R" bone by the zombie's offset from the
 * tower so the arc reaches the target, then plays "attack".
 */
using ET;
using Spine.Unity;

public class ElectricTower : TowerBase
{
    public override void OnShow()
    {
        base.OnShow();
    }
    
    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        base.Play(duration, autonomyModule).Coroutine();
    }

    public override async ETTask PreGenerateProduct(AutonomyModule autonomyModule)
    {
        base.PreGenerateProduct(autonomyModule).Coroutine();
        //电
        const string boneName = "R";
        var bone = this.TowerSpine.Skeleton.FindBone(boneName);
        // The base call has no await, so it has already stored CurAttackZombie by this line.
        var deltaPos = this.CurAttackZombie.transform.position - this.TowerSpine.transform.position;
        bone.SetLocalPosition(deltaPos);
        TowerSpine.Play("attack");
    }
}
