/*
 * Machine gun tower: after the base stores the target zombie, each product step turns the "R" bone
 * toward it and plays "attack".
 */
using ET;

public class MachineGunTower : TowerBase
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
        RotateTowerToZombie();
        TowerSpine.Play("attack");
    }
}
